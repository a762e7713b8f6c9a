/*
 * Summons a temporary group of soldiers for SuperPani at a road point chosen with the cursor.
 * Checking stores the cursor position and its road test, SkillTakeEffect starts the soldier's
 * animation facing the target, and Skill_CauseDamage moves the stand position to the nearest valid
 * point and spawns one Flag per soldier entry 0.14 seconds later. Every spawned soldier dies after
 * aliveTime.
 */
using data;
using DG.Tweening;
using Enemy;
using item;
using other;
using so;
using UnityEngine;
using UnityEngine.Events;
using hero;
using game;

namespace skill
{
    public class Skill_Hero_SuperPani_3 : Skill_Hero_SuperPani<Skill_Hero_SuperPani_3_Data>
    {
        private Vector3 targetPos;
        private bool canUse = true;

        private float aliveTime => 40f;

        /// <summary>
        /// Holds only the last Flag created in a cast.
        /// </summary>
        private Flag flag;


        protected override bool SkillCanUse => base.SkillCanUse && canUse;

        protected override void SkillTakeEffect()
        {
            tHero.soldier.Skill_3();
            tHero.soldier.soldierMove.FaceToTarget(targetPos);
        }


        public void Skill_CauseDamage()
        {
            // The nearest point found within 10 units of the aim becomes the spawn centre.
            Vector3 randPos = Flag.FindClosestPoint(targetPos, 10f);
            tHero.skill_3.Play(randPos);
            //扯出空地，产生刀兵阻挡
            tHero.standPos.position = randPos;
            Hero_Audio_SuperPani.Instance.Hero_SuperPani_Skill_3_Fx.PlayClip();
            AGOwner.DelayExecute(0.14f, () =>
            {
                for (int i = 0; i < data.SoldierDatas.Count; i++)
                {
                    // Entry i spawns at stand child i, so standPos needs at least as many children
                    // as there are soldier entries.
                    flag = new Flag(tHero.standPos.GetChild(i).position, data.SoldierDatas[i], 0);
                    foreach (var soldier in flag.soldierList)
                    {
                        // Every soldier is removed after 40 seconds.
                        soldier.DelayExecute(aliveTime, soldier.soldierDamageable.ImiDie);
                    }
                }
            });
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon,()=>canUse);
        }

        public override void CancelSkill()
        {
            base.CancelSkill();
            // Resets the road test so the next aim does not start blocked.
            canUse = true;
            
        }

        protected override void Checking()
        {
            canUse = CanUse();
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }
        private bool CanUse()
        {
            return Point.IsRoad(targetPos.Point());
        }
    }
}
