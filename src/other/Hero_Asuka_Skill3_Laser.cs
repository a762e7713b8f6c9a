using System.Collections.Generic;
using data;
using game;
using hero;
using plug;
using so;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Asuka's skill-3 laser, her child "Asuka_Laser": SummonLaser fires it down on a point for
    /// laserTime seconds, hitting the enemies within its range every damageInterval through her
    /// damager; from skill level 6 it moves toward the nearest enemy at moveSpeed. Its beam is the
    /// child "Laser", shown only while it fires.
    /// </summary>
    public class Hero_Asuka_Skill3_Laser : Hero_Asuka_Weapon
    {
        [SerializeField]
        private DamagerParameter damagerParameter;

        [SerializeField]
        private float laserTime = 5;

        [SerializeField]
        private float damageInterval = 0.25f;

        /// <summary>
        /// Units a second; 0 until skill level 6 adds its speed, so the laser stays where it fell.
        /// </summary>
        [SerializeField]
        private float moveSpeed = 0;

        /// <summary>
        /// How far from the laser an enemy is still followed.
        /// </summary>
        [SerializeField]
        private float followRange = 5;

        private SkillCauseDamager skillCauseDamager;

        private Transform laser;

        private bool isShooting;

        private float leftTime;

        private float damageTime;

        public override void SetHero(Hero_Asuka asuka)
        {
            base.SetHero(asuka);
            skillCauseDamager = new SkillCauseDamager(damagerParameter);
            laser = transform.Find("Laser");
            laser.gameObject.SetActive(false);
            Talent_3_Check();
        }

        /// <summary>
        /// Levels 1 and 4 add damage, 2 and 5 add seconds, 6 lets the laser move.
        /// </summary>
        private void Talent_3_Check()
        {
            int level = LocalHeroDataDic.GetHeroData(asuka.data.Name).skill_Level[2];
            Skill_Hero_Asuka_3_Data skillData = Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Asuka_3") as Skill_Hero_Asuka_3_Data;
            if (level > 0)
            {
                skillCauseDamager.Atk.ExtraValue += skillData.Level_1.ExtraDamage;
            }

            if (level > 1)
            {
                laserTime += skillData.Level_2.extraTime;
            }

            if (level > 3)
            {
                skillCauseDamager.Atk.ExtraValue += skillData.Level_4.ExtraDamage;
            }

            if (level > 4)
            {
                laserTime += skillData.Level_5.extraTime;
            }

            if (level > 5)
            {
                moveSpeed += skillData.Level_6.speed;
            }
        }

        /// <summary>
        /// A laser already firing is moved to pos and fires its full time again.
        /// </summary>
        public void SummonLaser(Vector3 pos)
        {
            transform.position = pos;
            laser.gameObject.SetActive(true);
            leftTime = laserTime;
            damageTime = 0;
            if (!isShooting)
            {
                Hero_Audio_Asuka.Instance.Hero_Asuka_Laser_Start_Fx.PlayClip();
                Hero_Audio_Asuka.Instance.Hero_Asuka_Laser_Loop_Fx.PlayClip();
            }
            isShooting = true;
        }

        protected override void OnUpdate()
        {
            if (!isShooting)
            {
                return;
            }

            Follow();

            damageTime -= Time.deltaTime;
            if (damageTime <= 0)
            {
                damageTime += damageInterval;
                asuka.damager.SkillCauseRangeDamage(skillCauseDamager, transform.position);
            }

            leftTime -= Time.deltaTime;
            if (leftTime <= 0)
            {
                LaserEnd();
            }
        }

        private void Follow()
        {
            if (moveSpeed <= 0)
            {
                return;
            }

            List<Damageable> targets = skillCauseDamager.FindAttackTargets(transform.position, followRange);
            if (targets.Count == 0)
            {
                return;
            }

            Damager.SortByDis(targets, transform.position);
            transform.position = Vector3.MoveTowards(transform.position, targets[0].go.FeetPos, moveSpeed * Time.deltaTime);
        }

        private void LaserEnd()
        {
            isShooting = false;
            laser.gameObject.SetActive(false);
            Hero_Audio_Asuka.Instance.Hero_Asuka_Laser_Loop_Fx.StopClip();
            Hero_Audio_Asuka.Instance.Hero_Asuka_Laser_EndFx.PlayClip();
        }
    }
}
