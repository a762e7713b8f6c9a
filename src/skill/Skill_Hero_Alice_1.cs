/*
 * First Alice form skill. It is blocked while Alice is in any annihilate state or teleporting out
 * or in, and levels 1 and 4 shorten its cooldown. Casting plays a transform sound, starts the
 * first Alice buff and removes the second, so the two buffs do not coexist.
 */
using buff;
using hero;

namespace skill
{
    public class Skill_Hero_Alice_1 : Skill_Hero_Alice<so.Skill_Hero_Alice_1_Data>
    {
        protected override bool SkillCanUse
        {
            get
            {
                // State is checked only after the base allows casting; any state not listed
                // permits it.
                if (base.SkillCanUse )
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
            // Base setup runs 0.1 s later through AGOwner, so what it sets up is not ready when
            // this returns.
            AGOwner.DelayExecute(0.1f, base.DataInit);
        }

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            // Lowers Cd.ExtraValue by this level's Time.
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SkillTakeEffect()
        {
            global::hero.Hero_Audio_Alice.Instance.Hero_Alice_BianShen_Skill_12_Fx.PlayClip();
            tHero.buffable.AddUnstackableBuff<Buff_Hero_Alice_1>(tHero).StartBuff();
            tHero.buffable.RemoveUnstackableBuff<Buff_Hero_Alice_2>();
        }
    }
}
