/*
 * Tracks the core's hit points as a singleton, with a static flag that makes HitCore ignore
 * damage. Every write to curHp floors it at zero, raises CoreHpChange with the new value and ends
 * the game when the value reaches zero.
 */
using other;
using game.manager;
using UnityEngine;

namespace game
{
    public class CoreManager : Mono_Singleton<CoreManager>
    {
        public static bool CoreInvincible = false;
        #region 血量属性

        public int MaxHp = 10;

        int _curHp = 1;
        public int curHp
        {
            get { return _curHp; }
            // Each assignment that lands on zero calls GameOver, including repeated hits while
            // already at zero.
            private set
            {
                _curHp = value < 0 ? 0 : value;
                BaseEvent<SceneEventCenter>.Instance.EventTrigger("CoreHpChange", _curHp);
                if (_curHp == 0)
                {
                    GameShowController.Instance.GameOver();
                }
            }
        }
        public bool isMaxHp
        {
            get { return curHp == MaxHp; }
        }
        #endregion

        #region 生命周期Core

        protected override void Init()
        {
            base.Init();

            transform.SetParent(GameManager.Instance.GameStuffs);
            curHp = MaxHp;
        }

        public override void LevelPrepare()
        {
            CoreInvincible = false;
            curHp = MaxHp;
        }
        #endregion

        #region 控制血量的外部接口

        public void AddMaxHp(int extraHp)
        {
            MaxHp += extraHp;
            curHp = MaxHp;
        }
        /// <summary>
        /// Example: with MaxHp 10 and curHp 4, ReduceMaxHp(5) gives MaxHp 5 and curHp floored to 0,
        /// which ends the game.
        /// </summary>
        public void ReduceMaxHp(int extraHp)
        {
            MaxHp -= extraHp;
            curHp -= extraHp;
        }

        /// <summary>
        /// 需要注意这种情况下不会死亡
        /// </summary>
        public void SqueezePlayer(int point)
        {
            // Example: with curHp 5, a point of 5 leaves curHp at 1, and a point of 3 leaves it at
            // 2.
            if (point >= curHp)
            {
                curHp = 1;
                return;
            }

            curHp -= point;
        }

        /// <summary>
        /// 如果不为无敌情况下则扣除血量
        /// </summary>
        public static void HitCore(int damage)
        {
            // The static flag is reset by LevelPrepare. Example: damage 3 at curHp 2 floors curHp
            // to 0 and triggers GameOver.
            if (!CoreInvincible)
            {
                CoreManager.Instance.curHp -= damage;
            }
        }

        #endregion
    }
}
