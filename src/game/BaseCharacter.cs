/*
 * Base class for pooled characters in the scene. ComponentInit builds the buff, skill and status
 * holders around this instance and picks a detail data object from the runtime subtype.
 * FixedUpdate then drives the subclass OnUpdate hook each physics step unless the character is
 * disabled or pooled. Pool pop and push, and detail show and hide, fan out to each entry of
 * AbstractComponents next to the subclass hooks, and hiding also clears this character from
 * DetailManager.
 */
using buff;
using Enemy;
using UnityEngine;
using hero;
using skill;
using other;
using data;
using game.Detail;
using game.manager;
using tower;
using soldier;
using plug;

namespace game
{
    public abstract class BaseCharacter : SceneGo, game.Other.IAnimatorController, IPlug, IColliderPoolObj, IPoolObj
    {
        /// <summary>
        /// Stays null for any subclass other than tower, soldier, enemy or hero, because the
        /// default branch of ComponentInit assigns null, so code reading it must allow for null.
        /// </summary>
        public DetailData detailData { get; private set; }

        public Buffable buffable { get; protected set; }

        public Skillable skillable { get; protected set; }

        public StatusContainer StatusContainer { get; protected set; }

        public Transform uiPoint { get; protected set; }

        /// <summary>
        /// While true, FixedUpdate skips OnUpdate. OnPopObj resets it to false, so a character
        /// popped from the pool starts enabled even if it was pushed while disabled.
        /// </summary>
        public bool disableCharacter { get; protected set; } = false;

        #region 生命流程
        /// <summary>
        /// 基类中Awake中会运行身体到子类身上
        /// </summary>
        protected override void FindBodyComponent()
        {
            // Each lookup expects a child named Body holding Center, Head and Feet. If Body is
            // missing, Find returns null and the chained Find throws.
            Center = transform.Find("Body").Find("Center");
            Head = transform.Find("Body").Find("Head");
            Feet = transform.Find("Body").Find("Feet");
        }

        protected override void ComponentInit()
        {
            // All three holders receive this character. DisablePauseCharacter later uses
            // StatusContainer, so ComponentInit has to have run before it.
            buffable = new Buffable(this);
            skillable = new Skillable(this);
            StatusContainer = new StatusContainer(this);
            uiPoint = transform.Find("UiPoint");
            // Pattern matching on the runtime type picks the detail class; for example, a
            // BaseEnemy subclass gets an EnemyDetail.
            switch (this)
            {
                case BaseTower _:
                    detailData = new TowerDetail((BaseTower)this);
                    break;
                case BaseSoldier _:
                    detailData = new SoldierDetail((BaseSoldier)this);
                    break;
                case BaseEnemy _:
                    detailData = new EnemyDetail((BaseEnemy)this);
                    break;
                case BaseHero _:
                    detailData = new HeroDetail((BaseHero)this);
                    break;
                default:
                    detailData = null;
                    break;
            }
        }

        public virtual void DisableCharacter(bool disableCharacter)
        {
            this.disableCharacter = disableCharacter;
        }

        /// <summary>
        /// 极限时间点的禁止用于无法恢复的情况
        /// </summary>
        public virtual void DisablePauseCharacter(bool disableCharacter)
        {
            // Unlike DisableCharacter, this also adds or removes the Freeze abnormal state so
            // status logic sees the pause, and it hides the detail view in both directions.
            DisableCharacter(disableCharacter);
            if (disableCharacter)
                StatusContainer.AddAbnormal(StateType.Freeze);
            else
                StatusContainer.RemoveAbnormal(StateType.Freeze);
            HideDetail();
        }

        //动作组一致采用FixedUpdate更新,人物组使用Update更新
        private void FixedUpdate()
        {
            // Both flags are checked together, so a pooled character gets no OnUpdate even while
            // it is enabled.
            if (disableCharacter | isInPool) return;
            OnUpdate();
        }
        protected virtual void OnUpdate()
        {

        }

        /// <summary>
        /// 来自动画机的状态通知
        /// </summary>
        public virtual void AnimatorStateEnter() { }
        public virtual void AnimatorStateComplete() { }
        #endregion

        #region 实现小兵池与删除函数

        /// <summary>
        /// Defaults to the concrete class name, so each subclass gets its own pool entry unless it
        /// overrides this key.
        /// </summary>
        public virtual string poolId => GetType().Name;

        public bool isInPool { set; get; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            // The push uses the same poolId key, so overriding poolId changes which pool receives
            // the object.
            PoolManager.Instance.PushObj(poolId, this);
        }

        public void DestroyObj()
        {
            GameObject.Destroy(gameObject);
        }

        public virtual void OnPopObj()
        {
            disableCharacter = false;
            // The character is re-parented under GameStuffs before the components run OnPopGo, so
            // they see it already placed in the game hierarchy.
            transform.SetParent(GameManager.Instance.GameStuffs);
            OnPopGo();
        }

        public virtual void OnPushObj()
        {
            OnPushGo();
        }
        #endregion

        #region 实现root->Components->Clip的方案
        /// <summary>
        /// Components are shown first, and the subclass hook AsGoShowDetail runs after them.
        /// </summary>
        public void ShowDetail()
        {
            foreach (var i in AbstractComponents)
            {
                i.ShowDetail();
            }
            AsGoShowDetail();
        }

        protected virtual void AsGoShowDetail() { }

        public void HideDetail()
        {
            foreach (var i in AbstractComponents)
            {
                i.HideDetail();
            }
            AsGoHideDetail();
            // Runs after the components and the subclass hook, so DetailManager drops this
            // character last.
            DetailManager.Instance.ClearCharacterDetail(this);
        }

        protected virtual void AsGoHideDetail() { }
        #endregion

        #region 实现subComponent的方案
        protected void OnPushGo()
        {
            foreach (var i in AbstractComponents)
            {
                i.OnPushGo();
            }
        }

        protected void OnPopGo()
        {
            foreach (var i in AbstractComponents)
            {
                i.OnPopGo();
            }
        }
        #endregion

        #region 拓展

        /// <summary>
        /// 播放动作音效
        /// </summary>
        public virtual void PlayATkAudioFx() { }

        /// <summary>
        /// 播放受击音效
        /// </summary>
        public virtual void PlayHitAudioFx() { }

        /// <summary>
        /// 播放死亡音效
        /// </summary>
        public virtual void PlayDeadAudioFx() { }

        /// <summary>
        /// 播放技能音效
        /// </summary>
        public virtual void PlaySkillAudioFx() { }
        #endregion
    }
}
