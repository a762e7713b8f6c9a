using Enemy;
using game;
using hero;
using item;
using plug;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Asuka's trap, armed when her gun reaches its last level: every Cd seconds, once an enemy can
    /// be found, it springs under a random enemy, hurting the enemies in its range and rooting
    /// them. Its hits are dealt through the gun's damager.
    /// </summary>
    public class Hero_Asuka_Trap : Hero_Asuka_Weapon
    {
        [SerializeField]
        private float Cd = 10;

        [SerializeField]
        private float rootTime = 2;

        [SerializeField]
        private DamagerParameter damagerParameter;

        private SkillCauseDamager skillCauseDamager;

        /// <summary>
        /// Time gathered toward the next trap.
        /// </summary>
        private float runtime;

        public override void SetHero(Hero_Asuka asuka)
        {
            base.SetHero(asuka);
            skillCauseDamager = new SkillCauseDamager(damagerParameter);
        }

        /// <summary>
        /// The first trap comes Cd seconds after arming.
        /// </summary>
        public override void WeaponEnable()
        {
            base.WeaponEnable();
            runtime = 0;
        }

        /// <summary>
        /// Past Cd the trap waits for an enemy that can be found, then springs at once.
        /// </summary>
        protected override void OnUpdate()
        {
            runtime += Time.deltaTime;
            if (runtime < Cd || !EnemyManager.Instance.HadCanFindEnemy)
            {
                return;
            }

            BaseEnemy enemy = EnemyManager.Instance.randomEnemy;
            if (enemy == null)
            {
                return;
            }

            runtime = 0;
            SpringTrap(enemy.FeetPos);
        }

        private void SpringTrap(Vector3 pos)
        {
            FxPlayer.PlayFx("Fx_Hero_Asuka_Trap", pos);
            Hero_Audio_Asuka.Instance.Hero_Asuka_TrapFx.PlayClip();
            foreach (Damageable damageable in skillCauseDamager.FindAttackTargets(pos))
            {
                asuka.skill_1_Gun.gunDamager.CauseDamage(skillCauseDamager, damageable);
                if (damageable.isAlive)
                {
                    (damageable.go as BaseCharacter)?.StatusContainer.AddAbnormal(StateType.Root, rootTime);
                }
            }
        }
    }
}
