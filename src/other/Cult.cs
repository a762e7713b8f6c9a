using UnityEngine;

namespace other
{
    /// <summary>
    /// 老婆婆: a cultist of level 1-5, played on the animator state named after its CultState. Its
    /// kick (Attack) goes back to Idle and its spell (Skill) turns into the Dance when they end;
    /// the other states hold.
    /// </summary>
    public class Cult : MonoBehaviour
    {
        private Animator animator;

        public CultState curState { get; private set; }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public void SetCultState(CultState state)
        {
            curState = state;
            int hash = Animator.StringToHash(state.ToString());
            switch (state)
            {
                case CultState.Attack:
                    animator.PlayAnim(hash, () => NextState(CultState.Attack, CultState.Idle));
                    break;
                case CultState.Skill:
                    animator.PlayAnim(hash, () => NextState(CultState.Skill, CultState.Dance));
                    break;
                default:
                    animator.PlayAnim(hash);
                    break;
            }
        }

        /// <summary>
        /// Only when no other state was set while the clip played.
        /// </summary>
        private void NextState(CultState played, CultState next)
        {
            if (curState == played)
            {
                SetCultState(next);
            }
        }
    }
}
