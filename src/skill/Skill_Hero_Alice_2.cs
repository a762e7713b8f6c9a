/*
 * Second Alice form skill. It has the same state blocks as the first: annihilate states and
 * teleporting out or in. Levels 1 and 4 shorten the cooldown. Casting plays the transform sound,
 * starts the second Alice buff and removes the first, so only one of the two buffs stays active.
 */
using buff;
using hero;

namespace skill
{
    public class Skill_Hero_Alice_2 : Skill_Hero_Alice<so.Skill_Hero_Alice_2_Data>
    {
        protected override bool SkillCanUse
        {
            get
            {
                // State is checked only once the base allows casting; unlisted states permit it.
                if (base.SkillCanUse)
                {
                    switch (tHero.CurState)
                    {
                        case AliceState.Annihilate_Attack:
                        case AliceState.Annihilate_Idle:
                        case AliceState.ToAnnihilate:
                        case AliceState.TeleOut:
                        case AliceState.TeleIn:
                            return false;
                        default:
                            return true;
                    }
                }
                return false;
            }
        }
        protected override void DataInit()
        {
            // Base setup is deferred 0.1 s via AGOwner, so it has not run when this returns.
            AGOwner.DelayExecute(0.1f, base.DataInit);
        }

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_4()
        {
            // Lowers Cd.ExtraValue by this level's Time.
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SkillTakeEffect()
        {
            global::hero.Hero_Audio_Alice.Instance.Hero_Alice_BianShen_Skill_12_Fx.PlayClip();
            tHero.buffable.AddUnstackableBuff<Buff_Hero_Alice_2>(tHero).StartBuff();
            tHero.buffable.RemoveUnstackableBuff<Buff_Hero_Alice_1>();
        }
    }
}
