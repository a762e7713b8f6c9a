using Enemy;
using game;
using plug;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The sniper who fights beside the player in 3-5. Every attack interval of its damager
    /// parameter it shoots the first enemy within its range (Attack, then back to Idle), through
    /// Map3Thing's damager. The level stops it when the boss hatches (DisableSniper) and sends it
    /// off during the boss fight (SniperLeave: it plays Dead and is gone).
    /// </summary>
    public class Map_3_Sniper : MonoBehaviour
    {
        [SerializeField] private DamagerParameter damagerParameter;

        private SkillCauseDamager damager;
        private Animator animator;

        private bool isEnable;

        private SniperState curState;

        private void Awake()
        {
            animator = GetComponent<Animator>();
            damager = new SkillCauseDamager(damagerParameter);
            isEnable = true;
            curState = SniperState.Idle;
        }

        private void Start()
        {
            this.LoopDelayExecute(damagerParameter.AtkInterval, Shoot);
        }

        private void Shoot()
        {
            if (!isEnable)
            {
                return;
            }

            var targets = damager.FindEnemyTargets(transform.position);
            if (targets.Count == 0)
            {
                return;
            }

            BaseEnemy target = targets[0];
            SetState(SniperState.Attack);
            Map3Thing.Instance.SingleDamagerGo.Damager.CauseDamage(damager, target.enemyDamageable);
        }

        /// <summary>
        /// Stops shooting and stands idle.
        /// </summary>
        public void DisableSniper()
        {
            isEnable = false;
            SetState(SniperState.Idle);
        }

        /// <summary>
        /// Leaves the field.
        /// </summary>
        public void SniperLeave()
        {
            isEnable = false;
            SetState(SniperState.Dead);
        }

        private void SetState(SniperState state)
        {
            curState = state;
            animator.PlayAnim(Animator.StringToHash(state.ToString()), () =>
            {
                if (curState != state)
                {
                    return;
                }
                switch (state)
                {
                    case SniperState.Attack:
                        SetState(SniperState.Idle);
                        break;
                    case SniperState.Dead:
                        gameObject.SetActive(false);
                        break;
                }
            });
        }
    }
}
