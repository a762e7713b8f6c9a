using System.Collections.Generic;
using data;
using hero;
using other;
using plug;
using so;
using UnityEngine;

namespace game.Bullet
{
    /// <summary>
    /// The fighter hero soldier's skill-3 laser, on its own child object of the soldier (hidden
    /// while it does not fire). ShotLaser fires it from the shot point toward the cursor, turning
    /// after the cursor at rotaSpeed degrees a second, and every damageInterval it hits the enemies
    /// along its length through the soldier's damager, until FinishBullet or its seconds run out.
    /// Skill 3's levels: 2 and 5 add damage, 3 speeds the turning by extraSpeed percent, 6 lets the
    /// soldier spend every point on it (level).
    /// </summary>
    public class FightHeroLaser : MonoBehaviour
    {
        [SerializeField]
        private float length = 8;

        [SerializeField]
        private float width = 1;

        [SerializeField]
        private float damageInterval = 0.2f;

        [SerializeField]
        private float rotaSpeed = 60;

        private Soldier_Fighter soldier;

        private Transform shotPoint;

        private SkillCauseDamager skillCauseDamager;

        /// <summary>
        /// The way the laser points, a unit vector.
        /// </summary>
        private Vector3 dir;

        private bool isShot;

        private float leftTime;

        private float damageTime;

        /// <summary>
        /// Level of the hero's skill 3.
        /// </summary>
        public int level { get; private set; }

        public void InitBullet(Soldier_Fighter soldier, Transform shotPoint)
        {
            this.soldier = soldier;
            this.shotPoint = shotPoint;
            level = LocalHeroDataDic.GetHeroData(soldier.hero.data.Name).skill_Level[2];
            Skill_Hero_Fighter_3_Data data = Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fighter_3") as Skill_Hero_Fighter_3_Data;
            skillCauseDamager = new SkillCauseDamager(data.Damager.damagerParameter);
            if (level > 1)
            {
                skillCauseDamager.Atk.ExtraValue += data.Level_2.ExtraDamageValue;
            }
            if (level > 2)
            {
                rotaSpeed *= 1 + data.Level_3.extraSpeed / 100f;
            }
            if (level > 4)
            {
                skillCauseDamager.Atk.ExtraValue += data.Level_5.ExtraDamageValue;
            }
            isShot = false;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Fires for time seconds; the first hit lands at once.
        /// </summary>
        public void ShotLaser(int time)
        {
            dir = GameCursor.worldPosition - shotPoint.position;
            dir.z = 0;
            dir = dir.sqrMagnitude > 0 ? dir.normalized : Vector3.right;
            leftTime = time;
            damageTime = 0;
            isShot = true;
            gameObject.SetActive(true);
            FollowShotPoint();
        }

        public void FinishBullet()
        {
            isShot = false;
            gameObject.SetActive(false);
        }

        private void FixedUpdate()
        {
            if (!isShot)
            {
                return;
            }

            TurnToCursor();
            FollowShotPoint();

            damageTime -= Time.deltaTime;
            if (damageTime <= 0)
            {
                damageTime += damageInterval;
                Hit();
            }

            leftTime -= Time.deltaTime;
            if (leftTime <= 0)
            {
                FinishBullet();
            }
        }

        private void TurnToCursor()
        {
            Vector3 toCursor = GameCursor.worldPosition - shotPoint.position;
            toCursor.z = 0;
            if (toCursor.sqrMagnitude <= 0)
            {
                return;
            }
            float angle = Vector2.SignedAngle(dir, toCursor);
            float step = Mathf.Clamp(angle, -rotaSpeed * Time.deltaTime, rotaSpeed * Time.deltaTime);
            dir = Quaternion.Euler(0, 0, step) * dir;
        }

        /// <summary>
        /// The laser starts at the shot point and lies along dir.
        /// </summary>
        private void FollowShotPoint()
        {
            transform.position = shotPoint.position;
            transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
        }

        /// <summary>
        /// Every enemy whose centre lies within half the width of the laser's line.
        /// </summary>
        private void Hit()
        {
            Vector3 start = shotPoint.position;
            List<Damageable> targets = skillCauseDamager.FindAttackTargets(start + dir * (length / 2), length / 2 + width);
            foreach (Damageable damageable in targets)
            {
                Vector3 offset = damageable.go.CenterPos - start;
                offset.z = 0;
                float along = Vector3.Dot(offset, dir);
                if (along < 0 || along > length)
                {
                    continue;
                }
                if ((offset - dir * along).magnitude > width / 2)
                {
                    continue;
                }
                soldier.meleeDamager.CauseDamage(skillCauseDamager, damageable);
            }
        }
    }
}
