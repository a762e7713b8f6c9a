/*
 * BlackCat's summon skill. While aiming, the target follows the cursor and counts as valid only on
 * a road point; casting summons a soldier there. Levels 1, 2, 4 and 5 cut the cooldown, and level
 * 6 adds a fear burst around the target. canUse drives both the checker icon and SkillCanUse, and
 * cancelling resets it to true.
 */
using UnityEngine;
using so;
using item;
using other;
using game;
using Enemy;
using static VectorThing;
using System.Collections.Generic;

namespace skill
{
    public class Skill_Hero_BlackCat_1 : Skill_Hero_BlackCat<so.Skill_Hero_BlackCat_1_Data>
    {
        private Vector3 targetPos;

        private bool canUse = true;

        /// <summary>
        /// These stay false or zero until level 6 fills them from its data.
        /// </summary>
        private bool canFearEnemy;
        float fearTime;
        float range;
        /// <summary>
        /// Casting also needs the last Checking result to have found a road point.
        /// </summary>
        protected override bool SkillCanUse => base.SkillCanUse && canUse;

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_2()
        {
            Cd.ExtraValue -= data.Level_2.Time;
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
            Cd.ExtraValue -= data.Level_5.Time;
        }

        protected override void SetLevel_6()
        {
            canFearEnemy = true;
            fearTime = data.Level_6.Time;
            range = data.Level_6.Range;
        }
        protected override void SkillTakeEffect()
        {
            tHero.SummonSoldier(targetPos);
            if (canFearEnemy)
            {
                // Fear is applied only after level 6; before that the cast only summons.
                MakeEnemyFear(targetPos);
            }
        }

        /// <summary>
        /// Plays an fx at the point, then gives Fear for fearTime to every enemy found within
        /// range. An empty list does nothing.
        /// </summary>
        private void MakeEnemyFear(Vector3 targetPos)
        {
            FxPlayer.PlayFx("Fx_Arcane_Skill", targetPos);
            List<BaseEnemy> enemys = tHero.damager.normalCauseDamager.FindEnemyTargets(targetPos, range);
            foreach (BaseEnemy enemy in enemys)
            {
                enemy.StatusContainer.AddAbnormal(StateType.Fear, fearTime);
            }
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            // The lambda reads canUse on each query, so the checker follows the latest Checking
            // result.
            SkillChecker.Instance.EnterCheck(skillData.icon, () => canUse);
        }
        public override void CancelSkill()
        {
            base.CancelSkill();
            // Reset so the next aim does not start blocked by a stale invalid target.
            canUse = true;
        }
        protected override void Checking()
        {
            canUse = CanUse();
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }
        /// <summary>
        /// Valid only when the target point passes Point.IsRoad.
        /// </summary>
        private bool CanUse()
        {
            return Point.IsRoad(VectorThing.Point(targetPos));
        }
    }
}
