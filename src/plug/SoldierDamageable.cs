using soldier;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// A soldier's damageable: where the soldier stands to fight (FightPos), and its hiding, during
    /// which no damager finds it.
    /// </summary>
    public class SoldierDamageable : Damageable
    {
        public BaseSoldier baseSoldier { get; }

        /// <summary>
        /// Where the soldier goes to fight the enemy it holds.
        /// </summary>
        public Vector3 FightPos { get; set; }

        public bool isInvisible { get; private set; }

        public SoldierDamageable(IDamageable iDamageable, BaseSoldier soldier) : base(iDamageable, soldier)
        {
            baseSoldier = soldier;
            FightPos = soldier.RealPos;
        }

        public void SoldierInvisible(bool isInvisible)
        {
            this.isInvisible = isInvisible;
        }

        public override bool CheckAttackable(DamagerParameter parameter)
        {
            return !isInvisible && base.CheckAttackable(parameter);
        }

        public override void OnPopGo()
        {
            isInvisible = false;
            base.OnPopGo();
        }
    }
}
