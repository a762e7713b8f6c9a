using data;
using game.Bullet;
using other;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The cannon tower's skill, unlocked at max level: a bombardment of the point of the path the
    /// target stood on when the SkillEnter clip began. bombCount bombs of bombBullet fall within
    /// bombSpread of it, bombInterval seconds apart, with the skill's numbers; after the last one
    /// the tower leaves its Skill loop (PaoDan_Tower.TowerSkillExit). Then it rests skillCd
    /// seconds. Picking the tower up breaks the bombardment off.
    /// </summary>
    public class Tower_Skill_Pao : MonoBehaviour
    {
        [SerializeField] private float skillCd = 20f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private BulletData bombBullet;
        [SerializeField] private int bombCount = 8;
        [SerializeField] private float bombInterval = 0.2f;
        [SerializeField] private float bombSpread = 1.5f;

        private PaoDan_Tower tower;
        private SkillCauseDamager skillCauseDamager;
        private float readyTime;

        public bool isUseSkill => Time.time >= readyTime;

        public void Init(PaoDan_Tower tower)
        {
            this.tower = tower;
            skillCauseDamager = new SkillCauseDamager(skillParameter);
        }

        /// <summary>
        /// Called as the tower enters its Skill loop.
        /// </summary>
        public void SkillCauseDamage(Vector3 pos)
        {
            readyTime = Time.time + skillCd;
            SingletonSo<TowerAudioFxSo>.Instance.Tower_PaoDan_SkillAudioSourceClip.PlayClip();
            this.LoopDelayExecute(bombInterval, bombCount, i => DropBomb(pos), tower.TowerSkillExit);
        }

        private void DropBomb(Vector3 pos)
        {
            Vector3 offset = new Vector3(Random.Range(-bombSpread, bombSpread), Random.Range(-bombSpread, bombSpread));
            BulletManager.Instance.DropGravityBullet(bombBullet, pos + offset, tower.damager, skillCauseDamager, null);
        }

        public void PickUp()
        {
            StopAllCoroutines();
        }

        public void OnPushObj()
        {
            StopAllCoroutines();
            readyTime = 0;
        }
    }
}
