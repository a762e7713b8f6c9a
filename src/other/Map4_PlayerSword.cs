/*
 * A companion sword that follows a point behind the player. When its slash input fires, it stuns
 * and damages nearby enemies and goes on cooldown. Awake builds the mover and damager and hides
 * the object until SetFollowPlayer registers the slash, attaches Map4_SwordBack to the player and
 * shows the sword. Each frame, Update idles within 0.2 units of the stand point and walks there
 * beyond that. Crossing 2 units tweens the move speed's ExtraRate between minSpeed and 0.
 * isSwordActive swaps the two visuals and also gates the slash.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using item;
using plug;
using so;
using Enemy;
using game.manager;
using Player;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace other
{
    public class Map4_PlayerSword : SceneGo
    {
        public static Map4_PlayerSword Instance;
        [SerializeField] private GameObject activeObj;
        [SerializeField] private GameObject disActiveObj;
        [SerializeField] private Map4_SwordBack playerBack;
        
        [SerializeField] private float slashCd=5;


        /// <summary>
        /// Reads the active visual's own flag. Setting it shows one visual and hides the other.
        /// </summary>
        public bool isSwordActive
        {
            get { return activeObj.activeSelf; }
            set
            {
                activeObj.SetActive(value);
                disActiveObj.SetActive(!value);
            }
        }

        [SerializeField] private DamagerParameter damagerParameter;
        private SkillCauseDamager skillCauseDamager;

        [SerializeField] private MoveableParameter moveableParameter;
        private BasketState basketState;

        private Moveable move;

        private TweenerCore<float, float, FloatOptions> doTween;
        /// <summary>
        /// ExtraRate used while the sword is close; beyond 2 units it is tweened up to 0 over
        /// SpeedChangeTime seconds.
        /// </summary>
        [SerializeField] private float minSpeed = -0.9f;
        [SerializeField] private float SpeedChangeTime=0.5f;
        private Animator animator;
        private float leaveRange;
        private float enterRange;
        private bool isRight;
        /// <summary>
        /// True while the slow rate applies. It lets Update start a tween only when the 2 unit
        /// boundary is crossed, not every frame.
        /// </summary>
        protected bool InSpeedChangeRange;

        public Vector3 standTrans
        {
            get { return playerBack.point.transform.position; }
        }

        protected virtual bool IsInFlagRange
        {
            get
            {
                return !VectorThing.DisLongerThan(RealPos, standTrans, 0.2f);
            }
        }

        protected virtual bool SpeedChangeRange
        {
            get
            {
                return VectorThing.DisLongerThan(RealPos, standTrans, 2f);
            }
        }

        protected override  void Awake()
        {
            Instance = this;
            base.Awake();
            animator = GetComponent<Animator>();
            move = new Moveable(moveableParameter, this);
            // A short tween made here so doTween is not null when Update first kills it.
            doTween=DOTween.To(()=>move.moveSpeed.ExtraRate,x=> move.moveSpeed.ExtraRate=x, 0, 0.1f).SetEase(Ease.Linear);

            skillCauseDamager = new SkillCauseDamager(damagerParameter);
            
            // Stays hidden until SetFollowPlayer.
            gameObject.SetActive(false);
        }


        /// <summary>
        /// Runs only while the sword is active, on the Started phase and while the player can
        /// interact. The sword is hidden and dance input disabled for the whole cooldown. The hit
        /// lands 0.49 seconds after the Slash state, and after slashCd seconds (5 by default) the
        /// sword reappears and dance is allowed again.
        /// </summary>
        private void PlayerSlash(InputAction.CallbackContext context)
        {
            if(!isSwordActive)
                return;
            if (context.phase != InputActionPhase.Started)
                return;
            if (PlayerController.Instance.canInteractive)
            {
                isSwordActive = false;
                Class_Singleton<so.GamePlay_InputAction>.Instance.DisableDance(true);
                Level_Audio_Level_4_2.Instance.Level_4_2_Sward_SlashFx.PlayClip();
                PlayerController.Instance.ChangeState(PlayerState.Slash);
                Mono_Extend.DelayExecute(this, 0.49f, AttackTrigger);
                Mono_Extend.DelayExecute(this, slashCd, () =>
                {
                    isSwordActive = true;
                    FxPlayer.PlayFx("Fx_Map4_Sword_Appear", activeObj.transform.position);
                    Class_Singleton<so.GamePlay_InputAction>.Instance.DisableDance(false);
                });
            }
        }

        /// <summary>
        /// Each enemy the damager finds around the player is stunned for 2 seconds and hit once
        /// through Map4Thing's damager, so Map4Thing.Instance must exist.
        /// </summary>
        private void AttackTrigger()
        {
            
            var enemyList =
                skillCauseDamager.FindEnemyTargets(PlayerController.Instance.CenterPos);
            for (int i = enemyList.Count - 1; i >= 0; i--)
            {
                var enemy = enemyList[i];
                enemy.StatusContainer.AddAbnormal(StateType.Stun, 2f);
                Map4Thing.Instance.singleDamagerGo.Damager.CauseDamage(skillCauseDamager, enemy.enemyDamageable);
                FxPlayer.PlayFx("Fx_Map4_Sword_Hit", enemy.CenterPos).RandomFlipX();
            }
        }

        public void SetFollowPlayer()
        {
            
            Class_Singleton<so.Map4_Skill_InputAction>.Instance.Map4_SkillRegisterSlash(PlayerSlash);
            Class_Singleton<so.GamePlay_InputAction>.Instance.DisableDance(false);
            transform.SetParent(GameManager.Instance.GameStuffs);
            playerBack.InitSword(this);
            transform.position = playerBack.point.transform.position;
            gameObject.SetActive(true);
            InSpeedChangeRange = true;
            // Starts at the slow rate, matching InSpeedChangeRange set to true just above.
            move.moveSpeed.ExtraRate = minSpeed;
        }


        protected void Update()
        {
            if (!IsInFlagRange)
            {
                basketState = BasketState.Walk;
                SetAnim(game.AnimaHash.state_Walk);
            }
            else
            {
                basketState = BasketState.Idle;
                SetAnim(game.AnimaHash.state_Idle);
            }

            if (SpeedChangeRange &&InSpeedChangeRange)
            {
                
                InSpeedChangeRange = false;
                // The running tween is killed before a new one starts, so two tweens never write
                // ExtraRate at once.
                doTween.Kill();
                doTween = DOTween.To(()=>move.moveSpeed.ExtraRate,x=> move.moveSpeed.ExtraRate=x, 0, SpeedChangeTime);
            }
            else if(!SpeedChangeRange &&!InSpeedChangeRange)
            {
                
                InSpeedChangeRange = true;
                doTween.Kill();
                doTween = DOTween.To(()=>move.moveSpeed.ExtraRate,x=> move.moveSpeed.ExtraRate=x, minSpeed, SpeedChangeTime);
            }

            Move();
        }

        private void SetAnim(int hash)
        {
            // While the sword is inactive, the walk state plays whatever hash is passed.
            animator.Play(isSwordActive? hash : game.AnimaHash.state_Walk);
        }


        /// <summary>
        /// Moves only in Walk, so the sword stops once it is within 0.2 units of the stand point.
        /// </summary>
        private void Move()
        {
            if (basketState == BasketState.Walk)
            {
                move.Move(standTrans);
            }
        }
    }
}
