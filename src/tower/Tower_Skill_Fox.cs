using bullet;
using data;
using other;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The fox tower's skill, unlocked at max level: a barrage of fox fire. It starts with the
    /// SkillEnter clip (SkillTrigger: the sound, and the rest of skillCd seconds from now); once
    /// the tower stands in its Skill loop (SkillEnter) it throws shotTimes fires of skillBullet
    /// with the skill's numbers, shotInterval seconds apart, at the tower's target, and when they
    /// are thrown or no enemy is left in range the tower leaves the loop (Fox_Tower.SkillExit).
    /// Picking the tower up breaks the barrage off.
    /// </summary>
    public class Tower_Skill_Fox : MonoBehaviour
    {
        [SerializeField] private float skillCd = 15f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private BulletData skillBullet;
        [SerializeField] private int shotTimes = 8;
        [SerializeField] private float shotInterval = 0.25f;

        private Fox_Tower tower;
        private SkillCauseDamager skillCauseDamager;
        private float readyTime;
        private bool isShooting;

        public bool isUseSkill => Time.time >= readyTime;

        public void Init(Fox_Tower tower)
        {
            this.tower = tower;
            skillCauseDamager = new SkillCauseDamager(skillParameter);
        }

        public void SkillTrigger()
        {
            readyTime = Time.time + skillCd;
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Fox_SkillAudioSourceClip.PlayClip();
        }

        /// <summary>
        /// Heard each time the Skill loop has played through; the barrage starts on the first.
        /// </summary>
        public void SkillEnter()
        {
            if (isShooting)
            {
                return;
            }
            isShooting = true;
            this.LoopDelayExecute(shotInterval, shotTimes, () => !tower.damager.isAttackEnemy, i => Shot(),
                SkillComplete);
        }

        private void Shot()
        {
            Damageable target = tower.damager.AttackTarget;
            if (target == null)
            {
                return;
            }
            // Thrown as the tower's own fox fire is: it bursts where the enemy stands.
            tower.realEnemyPos = target.go.RealPos;
            string name = skillBullet.paramater.Name;
            var bullet = Mono_Singleton<PoolManager>.Instance.PopObj<FoxTargetBullet>(name, "Prefab/Bullet/" + name);
            bullet.SetData(skillBullet);
            bullet.ResetBullet<FoxTargetBullet>(tower.shotPoint.position, target.go.CenterPos, tower.realEnemyPos,
                tower.damager);
            bullet.SetCauseDamager(tower.damager, skillCauseDamager);
        }

        private void SkillComplete()
        {
            isShooting = false;
            tower.SkillExit();
        }

        public void PickUp()
        {
            StopAllCoroutines();
            isShooting = false;
        }

        public void OnPushObj()
        {
            StopAllCoroutines();
            isShooting = false;
            readyTime = 0;
        }
    }
}
