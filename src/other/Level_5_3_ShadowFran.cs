using Enemy;
using Player;
using tool;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The shadow Placia's first form summons with her skill 3. It waits at the boss's shot point
    /// (Loop) while she charges; when the skill goes through (Success) it flies at the player
    /// (Fly) and holds him dizzy for its grab clip (Grab). Light breaks it before then (ShadowBreak:
    /// the light reaching it, or the boss being stunned or killed), and it fades (Death). Either way
    /// it tells the boss it is gone and goes back to the pool.
    /// </summary>
    public class Level_5_3_ShadowFran : MonoPoolObj, IPlayerLight, INormalPoolObj
    {
        [SerializeField] private float flySpeed = 8f;

        private Animator animator;
        private Map_5_Placia_Form_1 boss;

        private ShadowFran_State curState;

        private bool isAlive => curState == ShadowFran_State.Loop || curState == ShadowFran_State.Success ||
                                curState == ShadowFran_State.Fly;

        public static Level_5_3_ShadowFran Load()
        {
            string path = "Prefab/Other/Items/Level_5_3_ShadowFran";
            return Mono_Singleton<PoolManager>.Instance.PopObj<Level_5_3_ShadowFran>("Level_5_3_ShadowFran", path);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Appears at shotPoint for boss, facing her way.
        /// </summary>
        public void SummonPoint(Map_5_Placia_Form_1 boss, Transform shotPoint, bool isFaceToRight)
        {
            this.boss = boss;
            transform.position = shotPoint.position;
            Vector3 scale = transform.localScale;
            scale.x = Mathf.Abs(scale.x) * (isFaceToRight ? 1 : -1);
            transform.localScale = scale;
            ChangeState(ShadowFran_State.Loop);
        }

        public void ChangeState(ShadowFran_State state)
        {
            curState = state;
            switch (state)
            {
                case ShadowFran_State.Success:
                    animator.PlayAnim(Animator.StringToHash(state.ToString()), () =>
                    {
                        if (curState == ShadowFran_State.Success)
                        {
                            ChangeState(ShadowFran_State.Fly);
                        }
                    });
                    break;
                case ShadowFran_State.Fly:
                    animator.PlayAnim(Animator.StringToHash(state.ToString()));
                    this.DoSpeedMove(flySpeed, PlayerController.Instance.CenterPos, () =>
                    {
                        if (curState == ShadowFran_State.Fly)
                        {
                            ChangeState(ShadowFran_State.Grab);
                        }
                    });
                    break;
                case ShadowFran_State.Grab:
                    Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_3_Hit_Fx.PlayClip();
                    PlayerController.Instance.ChangeState(PlayerState.Dizzy);
                    animator.PlayAnim(Animator.StringToHash(state.ToString()), () =>
                    {
                        PlayerController.Instance.PlayerResume();
                        End();
                    });
                    break;
                case ShadowFran_State.Death:
                    animator.PlayAnim(Animator.StringToHash(state.ToString()), End);
                    break;
                default:
                    animator.PlayAnim(Animator.StringToHash(state.ToString()));
                    break;
            }
        }

        /// <summary>
        /// Broken by light before it has grabbed: it fades.
        /// </summary>
        public void ShadowBreak()
        {
            if (!isAlive)
            {
                return;
            }
            ChangeState(ShadowFran_State.Death);
        }

        public void ShadowResume()
        {
        }

        private void End()
        {
            if (boss != null)
            {
                boss.ClearShadowFran();
            }
            ReleaseObj();
        }

        #region PoolObj

        public override void OnPushObj()
        {
            boss = null;
        }

        #endregion
    }
}
