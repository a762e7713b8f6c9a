/*
 * Asuka's laser skill. Entering aim shows the skill icon following the mouse, and Checking keeps
 * targetPos on the cursor. Casting summons the laser at that point and shakes the camera. Only
 * level 3 has an effect, lowering the cooldown.
 */
using UnityEngine;
using so;
using item;
using other;
using game;

namespace skill
{
    public class Skill_Hero_Asuka_3 : Skill_Hero_Asuka<so.Skill_Hero_Asuka_3_Data>
    {
        /// <summary>
        /// Holds the last cursor point seen during aiming; the laser fires there.
        /// </summary>
        Vector3 targetPos;
        protected override void DataInit()
        {
            // Base setup is deferred 0.1 s.
            AGOwner.DelayExecute(0.1f, base.DataInit);
        }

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
            tHero.skill_3_Laser.SummonLaser(targetPos);
            CameraShake.Instance.ShakeCamera(3f, 0.5f);
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon);
            // Called once on entry so the icon is placed before the first Checking call.
            SkillChecker.Instance.FollowMouse();
        }

        protected override void Checking()
        {
            SkillChecker.Instance.FollowMouse();
            targetPos = GameCursor.worldPosition;
        }
    }
}
