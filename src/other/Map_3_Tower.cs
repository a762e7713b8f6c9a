using UnityEngine;

namespace other
{
    /// <summary>
    /// The great tower of 3-5 that shoots the boss down when the countdown on it runs out. Its
    /// states play the animator states of the same names: Open goes on to Attack (the shot) and
    /// Attack to Close, which settles back to Idle.
    /// </summary>
    public class Map_3_Tower : MonoBehaviour
    {
        private Animator animator;

        public Map_3_TowerState curState { get; private set; }

        private void Awake()
        {
            animator = GetComponent<Animator>();
            curState = Map_3_TowerState.Idle;
        }

        public void SetState(Map_3_TowerState state)
        {
            curState = state;
            animator.PlayAnim(Animator.StringToHash(state.ToString()), () => StateComplete(state));
        }

        /// <summary>
        /// Moves on only if no other state was set while the clip played.
        /// </summary>
        private void StateComplete(Map_3_TowerState state)
        {
            if (curState != state)
            {
                return;
            }

            switch (state)
            {
                case Map_3_TowerState.Open:
                    SetState(Map_3_TowerState.Attack);
                    break;
                case Map_3_TowerState.Attack:
                    SetState(Map_3_TowerState.Close);
                    break;
                case Map_3_TowerState.Close:
                    SetState(Map_3_TowerState.Idle);
                    break;
            }
        }
    }
}
