using game;
using game.manager;
using game.Other;
using other;
using so;
using UnityEngine;

namespace item
{
    /// <summary>
    /// One pooled effect: its Animator takes the FxData's controller, plays the default state
    /// once where it was put and goes back to the pool when the clip has played through. A
    /// looping clip stays until the caller releases it.
    /// </summary>
    public class FxPlayer : MonoBehaviour, INormalPoolObj, IAnimatorController, IPlug
    {
        /// <summary>
        /// Resources folder of the effect player prefabs, one prefab per player class, named after
        /// the class (Other/Fx/FxPlayer, Other/Fx/FadeFxPlayer ...).
        /// </summary>
        private const string FxPlayerFolder = "Other/Fx/";

        protected FxAnimController fxAnimator;

        /// <summary>
        /// The sprite the effect's animation draws on, the child "Body".
        /// </summary>
        protected SpriteRenderer body;

        /// <summary>
        /// Where the next PlayParticle puts the effect.
        /// </summary>
        protected Vector3 position;

        private FxData data;

        /// <summary>
        /// Cleared when the player goes back to the pool; clearing it wipes what it showed.
        /// </summary>
        public FxData Data
        {
            get => data;
            protected set
            {
                data = value;
                if (data == null)
                {
                    OnSetDataNull();
                }
            }
        }

        protected virtual void Awake()
        {
            fxAnimator = new FxAnimController(this);
            body = transform.Find("Body").GetComponent<SpriteRenderer>();
        }

        #region 播放

        /// <summary>
        /// Plays the FxData of that name at pos; a null name plays nothing and returns null.
        /// </summary>
        public static FxPlayer PlayFx(string dataName, Vector3 pos)
        {
            if (dataName == null) return null;
            return PlayFx(ResourcesDataManager.Instance.GetFxData(dataName), pos);
        }

        /// <summary>
        /// Played at the transform's position at this moment; the effect does not follow it.
        /// </summary>
        public static FxPlayer PlayFx(string dataName, Transform trans)
        {
            return PlayFx(dataName, trans.position);
        }

        /// <summary>
        /// Null data (an effect left empty on a bullet or prefab) plays nothing and returns null.
        /// </summary>
        public static FxPlayer PlayFx(FxData data, Vector3 pos)
        {
            if (data == null) return null;
            FxPlayer player = Load<FxPlayer>();
            player.Play(data, pos);
            return player;
        }

        public static FxPlayer PlayFx(FxData data, Transform trans)
        {
            return PlayFx(data, trans.position);
        }

        /// <summary>
        /// Pops a player of type T from the pool kept under T's name.
        /// </summary>
        protected static T Load<T>() where T : FxPlayer
        {
            string name = typeof(T).Name;
            return Mono_Singleton<PoolManager>.Instance.PopObj<T>(name, FxPlayerFolder + name);
        }

        public void Play(FxData data, Vector3 pos)
        {
            Data = data;
            position = pos;
            PlayParticle();
        }

        /// <summary>
        /// Plays as a child of parent, on its position.
        /// </summary>
        public void Play(FxData data, Transform parent)
        {
            transform.SetParent(parent, false);
            transform.localPosition = Vector3.zero;
            Play(data, parent.position);
        }

        /// <summary>
        /// Plays on the target's position without becoming its child.
        /// </summary>
        public void PlayOnPos(FxData data, Transform target)
        {
            Play(data, target.position);
        }

        protected virtual void PlayParticle()
        {
            transform.position = position;
            fxAnimator.ReloadAnimator(Data.AnimatorController);
        }

        protected virtual void OnSetDataNull()
        {
            body.sprite = null;
        }

        #endregion

        #region 变换

        /// <summary>
        /// Mirrors the effect on x (true) or shows it as made (false).
        /// </summary>
        public FxPlayer FlipX(bool isFlip)
        {
            Vector3 scale = transform.localScale;
            scale.x = isFlip ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
            transform.localScale = scale;
            return this;
        }

        public FxPlayer RandomFlipX()
        {
            return FlipX(Random.Range(0, 2) == 0);
        }

        /// <summary>
        /// Sets the z angle in degrees.
        /// </summary>
        public FxPlayer Rotate(float angle)
        {
            transform.localRotation = Quaternion.Euler(0, 0, angle);
            return this;
        }

        #endregion

        #region 动画

        public virtual void AnimatorStateEnter()
        {
        }

        /// <summary>
        /// The clip has played through once: the effect is done.
        /// </summary>
        public virtual void AnimatorStateComplete()
        {
            ReleaseObj();
        }

        #endregion

        #region 对象池

        public bool isInPool { get; set; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            // An effect whose clip already ended took itself back; a caller that releases it later
            // as well (the boss icons of Level_1_5 after 1.25 s) must not push it a second time.
            if (isInPool) return;
            Mono_Singleton<PoolManager>.Instance.PushObj(GetType().Name, this);
        }

        /// <summary>
        /// Every pop starts unrotated and unmirrored, under GameStuffs.
        /// </summary>
        public virtual void OnPopObj()
        {
            transform.SetParent(Mono_Singleton<GameManager>.Instance.GameStuffs);
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        public virtual void OnPushObj()
        {
            Data = null;
        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }

        #endregion
    }
}
