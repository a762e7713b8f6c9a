/*
 * Base for summon skills whose owner must itself be a TSocketGo. Init casts the owner, marks the
 * skill NoData if the cast fails, and loads the summon parameters from the skill data.
 */
using data;
using game;
using game.manager;
using so;
using hero;
using item;
using other;
using UnityEngine;

namespace skill
{
    public abstract class Summon_Skill<TSocketGo> : BaseSkill where TSocketGo : SceneGo
    {
        protected TSocketGo summoner;
        protected SummonSkill_Parameter summonSkillParameter;

        protected override void DataInit()
        {
            base.DataInit();
            summoner = AGOwner as TSocketGo;
            skillState = summoner != null ? SkillState.Ready : SkillState.NoData;
            summonSkillParameter = skillData.Summon;
        }
    }
}
