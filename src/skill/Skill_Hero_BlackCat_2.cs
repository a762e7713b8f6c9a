/*
 * Toggles BlackCat between soldiers; only level 3 changes anything, lowering the cooldown. After
 * SwitchSoldier, isDog chooses the icon of skill slot 1. True shows the cat sprite; false shows
 * the dog sprite.
 */
using UnityEngine;
using so;
using item;
using other;
using game;
using ui;

namespace skill
{
    public class Skill_Hero_BlackCat_2 : Skill_Hero_BlackCat<so.Skill_Hero_BlackCat_2_Data>
    {
        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            
        }

        protected override void SetLevel_2()
        {
            
        }

        protected override void SetLevel_3()
        {
            Cd.ExtraValue -= data.Level_3.Time;
        }

        protected override void SetLevel_4()
        {
            
        }

        protected override void SetLevel_5()
        {
            
        }

        protected override void SetLevel_6()
        {
        }

        protected override void SkillTakeEffect()
        {
            tHero.SwitchSoldier();
            // isDog is read after the switch, so the icon reflects the new state.
            if (tHero.isDog)
            {
                // Slot index 1 of the hero skill panel holds this skill's icon.
                SingletonPanel<GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).ChangeSkillIcon(data.catSprite);
            }
            else
            {
                SingletonPanel<GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1).ChangeSkillIcon(data.dogSprite);
            }
        }
    }
}
