/*
 * Asuka's gun upgrade skill. It is castable only when the base allows and the gun reports
 * CanUpgrade. Casting levels skill 1 up, then rechecks coins.
 */
using other;

namespace skill
{
    public class Skill_Hero_Asuka_1 : Skill_Hero_Asuka<so.Skill_Hero_Asuka_1_Data>
    {
        public override bool IsSkillCanUse
        {
            get
            {
                return base.IsSkillCanUse && tHero.skill_1_Gun.CanUpgrade;
            }
        }
        protected override void DataInit()
        {
            // Base setup is deferred 0.1 s through AGOwner.
            AGOwner.DelayExecute(0.1f, base.DataInit);
        }

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
        }

        protected override void SetLevel_4()
        {

        }

        protected override void SkillTakeEffect()
        {
            tHero.Skill_1_LevelUp();
            // Runs after the level-up, so the coin check sees the state after this upgrade.
            tHero.CheckCoinEnough();
        }
    }
}
