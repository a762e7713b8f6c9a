/*
 * A tower melee soldier whose critical damage comes from talent 2_2 when that talent exists.
 * ComponentInit fetches the talent before base setup so that SetDamager can read it. Each attack
 * plays a slash, damages the melee target, and adds a kill effect when that hit was critical.
 */
using tool;
using plug;
using data;
using so;
using UnityEngine;
using other;
using tower;

namespace soldier
{
    public class Soldier_SnakeAssassin : Tower_Soldier
    {
        Soldier_Tower_Talent_2_2 talent_2_2;


        protected override void ComponentInit()
        {
            talent_2_2 = SingletonSo<GameSetting>.Instance.soldierTowerTalentTreeData.GetTalent_2_2();
            base.ComponentInit();
        }

        protected override void SetAnimator() => animator = new SnakeAssassinSoldierAnimController(this);

        protected override void SetDamager()
        {
            // Without the talent, the damager keeps the critical damage already in TempParameter.
            if(talent_2_2 != null)
            TempParameter.damagerParameter.criticalDamage =talent_2_2.CriticalDamage;

            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            meleeDamager = new Soldier_SnakeAssassin_Damager(iDamage, this);
        }

        protected override void SetDamageable()
        {
                soldierDamageable = new plug.SoldierDamageable(this, this);
        
        }

        protected override void Attack()
        {
            item.FxPlayer.PlayFx("Fx_Slash", meleeDamager.targetAttackPos)?.RandomFlipX();
            meleeDamager.MeleeTargetCauseDamage();
            // This reads the critical flag of the hit just dealt, so it must come after the damage
            // call.
            if (meleeDamager.normalCauseDamager.lastHitIsCritical)
                item.FxPlayer.PlayFx("Fx_AssasinKill", meleeDamager.targetAttackPos);
        }
    }
}
