using game;
using plug;
using soldier;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The giant of the wall button (Gozilla_Button): it idles until GozillaAttack, then plays its
    /// Active animation (the energy flowing through it) once, whose clip event AttackTrigger hits
    /// every enemy in its attack range, and goes back to Idle.
    /// </summary>
    public class Gozilla : SceneGo
    {
        [SerializeField] private DamagerParameter damagerParameter;

        private Item_Gozilla_Damager damager;
        private Animator animator;

        public GozillaState curState { get; private set; }

        protected override void ComponentInit()
        {
            animator = GetComponent<Animator>();
            DamagerRealize damagerRealize = new DamagerRealize(this, damagerParameter);
            damager = new Item_Gozilla_Damager(damagerRealize, this);
            ChangeState(GozillaState.Idle);
        }

        /// <summary>
        /// Ignored while an attack is already playing.
        /// </summary>
        public void GozillaAttack()
        {
            if (curState == GozillaState.Active) return;
            ChangeState(GozillaState.Active);
        }

        private void ChangeState(GozillaState state)
        {
            curState = state;
            if (state == GozillaState.Active)
            {
                animator.PlayAnim(AnimaHash.state_Active, () => ChangeState(GozillaState.Idle));
            }
            else
            {
                animator.PlayAnim(AnimaHash.state_Idle);
            }
        }

        /// <summary>
        /// Clip event of the Active animation.
        /// </summary>
        private void AttackTrigger()
        {
            damager.CauseDamage();
        }
    }
}
