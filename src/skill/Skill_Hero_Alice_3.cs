/*
 * Third Alice skill. It is blocked only while teleporting out or in, so unlike the form skills it
 * works in annihilate states. Levels 1 and 4 shorten its cooldown, and level 6 sets isSkill_3_Max
 * on the hero. Casting plays its sound, removes both form buffs and then adds and starts the third
 * buff.
 */
using buff;
using hero;

namespace skill
{
    public class Skill_Hero_Alice_3 : Skill_Hero_Alice<so.Skill_Hero_Alice_3_Data>
    {
        protected override bool SkillCanUse
        {
            get
            {
                // Only TeleOut and TeleIn block the cast once the base allows it.
                if (base.SkillCanUse)
                {
                    switch (tHero.CurState)
                    {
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
            // Base setup is deferred 0.1 s, so it has not run when this returns.
            AGOwner.DelayExecute(0.1f, base.DataInit);
        }
        protected override void LoadThing()
        {
        }
        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_2()
        {
            
        }

        protected override void SetLevel_3()
        {

        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SetLevel_5()
        {
        }

        protected override void SetLevel_6()
        {
            // A flag on the hero itself, so it stays set after this skill object is done.
            tHero.isSkill_3_Max = true;
        }

        protected override void SkillTakeEffect()
        {
            global::hero.Hero_Audio_Alice.Instance.Hero_Alice_BianShen_Skill_3_Fx.PlayClip();
            // Both form buffs are cleared before the third buff is added, so it starts alone.
            tHero.buffable.RemoveUnstackableBuff<Buff_Hero_Alice_1>();
            tHero.buffable.RemoveUnstackableBuff<Buff_Hero_Alice_2>();
            tHero.buffable.AddUnstackableBuff<Buff_Hero_Alice_3>(tHero).StartBuff();
        }
    }
}
