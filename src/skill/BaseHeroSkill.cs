/*
 * Generic base for hero skills that binds a skill to one hero type and one skill-data type, then
 * applies the upgrade tiers the player has bought. DataInit runs after BaseSkill.SetUp has loaded
 * skillData and created Cd. It casts the owner and data, picks Ready or Disable, calls LoadThing
 * and, only when data is present, calls SetLevel. SetLevel reads the stored level, runs the
 * SetLevel_N hooks cumulatively and then adjusts the cooldown.
 */
using data;
using hero;
using so;
using UnityEngine;

namespace skill
{
    public abstract class BaseHeroSkill<THero, THeroSkillData> : HeroSkill where THero : BaseHero where THeroSkillData : HeroSkillData
    {
	    protected THero                             tHero;
	    public    THeroSkillData                       data;
	    public int level;

        /// <summary>
        /// BaseHeroSkill初始化技能共同
        /// </summary>
        protected override void DataInit()
        {
            base.DataInit();
            // The as casts give null rather than throwing when the owner or data is of another
            // type; null data disables the skill on the next line.
            tHero      = AGOwner as THero;
            data = skillData as THeroSkillData;
            skillState      = data == null ? SkillState.Disable : SkillState.Ready;
            // LoadThing runs even when data is null, so overrides must not assume data is set.
            LoadThing();
            if (data != null)
                SetLevel();
        }

        protected virtual void LoadThing()
        {
        }

        protected virtual void SetLevel()
        {
	        // The slot comes from the first of the characters '1', '2', '3' found in the skill
	        // name, tested in that order; a name with none of them falls back to slot 0.
	        int skillIndex = 0;
	        if(data.SkillParameter.Name.Contains('1'))skillIndex = 0;
	        else if(data.SkillParameter.Name.Contains('2'))skillIndex = 1;
	        else if(data.SkillParameter.Name.Contains('3'))skillIndex = 2;

	        // The level is read from the saved data of the hero named by BaseHero.Hero, not from
	        // tHero.
	        level = LocalHeroDataDic.GetHeroData(BaseHero.Hero.data.Name).skill_Level[skillIndex];
	        if (level > 0) //当技能以及购买时,加载购买技能效果
		        SetLevel_1();
	        // Hooks are cumulative: level 3 runs SetLevel_1, SetLevel_2 and SetLevel_3 in that
	        // order, and level 0 runs none.
	        if (level > 1)
		        SetLevel_2();
	        if (level > 2)
		        SetLevel_3();
	        if (level > 3)
		        SetLevel_4();
	        if (level > 4)
		        SetLevel_5();
	        if (level > 5)
		        SetLevel_6();
			
			//调整Cd
	        Cd.ExtraValue -= LocalGameEditorThing.GetDataHandler().Data.GetExtraHeroSkillCd(Cd.FinalValue);
	        //将强化CD共用直接设置在此处
	        if (Cd.FinalValue < 1) {
		        // When the adjusted cooldown is below 1, Cd is reset and its extra value is
		        // lowered by the reset final value minus 1. If the final value is the base plus
		        // the extra value, this leaves it at exactly 1.
		        Cd.Reset();
		        Cd.ExtraValue -= Cd.FinalValue - 1;
	        }
        }
        protected virtual void SetLevel_1(){}
        protected virtual void SetLevel_2(){}
        protected virtual void SetLevel_3(){}
        protected virtual void SetLevel_4(){}
        protected virtual void SetLevel_5(){}
        protected virtual void SetLevel_6(){}
    }
}
