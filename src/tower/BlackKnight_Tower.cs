/*
 * Adds a talent form and a BlackKnight skill component to the soldier tower. While the skill is
 * usable, summons come from the skill instead of the flag. At the final tier in form 3, the
 * soldier cap is ignored and spawning waits on skill readiness alone. Unlocking the skill empties
 * storage, then either upgrades form 3, upgrades existing soldiers when the flag is full, or
 * forces an immediate Skill state.
 */
using game;
using item;
using other;
using plug;
using so;
using soldier;
using UnityEngine.Events;

namespace tower
{
    /// <summary>
    /// 黑骑士塔
    /// </summary>
    public class BlackKnight_Tower : Base_Soldier_Tower, ISpecific_Tower
    {
        private Tower_Skill_BlackKnight skill;

        protected override bool SoldierCanSpawn => KnightCanSpawn();

        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;

        public BlackKnightTalentAttacker talentAttacker { get; set; }

        public int form => talentAttacker.form;

        public override bool isSkillCanUse => base.isSkillCanUse && skill.isUseSkill;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            skill = GetComponent<Tower_Skill_BlackKnight>();
            // The flag used here is created by base.ComponentInit, which runs first.
            skill.Init(this, flag);
        }

        protected override void DamagerInit()
        {
            // The talent attacker is created before the base damager setup runs.
            talentAttacker = new BlackKnightTalentAttacker(this);
            base.DamagerInit();
        }

        /// <summary>
        /// 最终形态3时只在技能可用时生成
        /// </summary>
        private bool KnightCanSpawn()
        {
            // Outside the final tier, or in any form other than 3, the normal soldier cap applies.
            // In final form 3, only skill readiness counts.
            if (!IsFinal) return base.SoldierCanSpawn;
            if (talentAttacker.form != 3) return base.SoldierCanSpawn;
            return isSkillCanUse;
        }

        protected override void SkillUnlock()
        {
            base.SkillUnlock();
            storageRuntime = 0;
            // Emptying storage and its timer means regular spawning must wait a full EachTime
            // after the unlock.
            storageCount = 0;
            if (talentAttacker.form == 3)
            {
                talentAttacker.Upgrade();
                // In form 3 the upgrade clears all current soldiers before the forced Skill state
                // summons again.
                flag.SoldierClear();
                towerState = TowerState.Skill;
                return;
            }

            // When the flag already has its cap of soldiers, the skill upgrades them instead of
            // summoning.
            if (!SoldierCanSpawn)
            {
                skill.SoldierUpgrade();
                return;
            }

            towerState = TowerState.Skill;
        }

        protected override void SummonSoldier()
        {
            // The skill's summon is used while the skill is usable; otherwise a regular flag
            // soldier is added.
            BaseSoldier soldier = isSkillCanUse ? skill.SkillSummon() : flag.AddSoldier(SoldierData);
            Mono_Extend.FrameEndExecute(this, new UnityAction(() =>
            {
                // Unlike the base summon, the move to TowerFont is issued once, at the end of the
                // frame.
                soldier.SetForceMove(FeetPos, TowerFont);
            }));
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            // Pooling puts the talent form back with ResumeForm.
            talentAttacker.ResumeForm();
        }
    }
}
