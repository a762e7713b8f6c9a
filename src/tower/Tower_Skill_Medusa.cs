using System.Collections.Generic;
using buff;
using game;
using plug;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The medusa tower's skill, unlocked at max level: her gaze hits the enemies in range in
    /// attack order (MaxTargetNum at most when set) with the skill's numbers and turns those left
    /// alive to stone (Buff_Medusa_Stone). Then it rests skillCd seconds.
    /// </summary>
    public class Tower_Skill_Medusa : MonoBehaviour
    {
        [SerializeField] private float skillCd = 20f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();

        private Medusa_Tower tower;
        private SkillCauseDamager skillCauseDamager;
        private float readyTime;

        public bool isUseSkill => Time.time >= readyTime;

        public void Init(Medusa_Tower tower)
        {
            this.tower = tower;
            skillCauseDamager = new SkillCauseDamager(skillParameter);
        }

        /// <summary>
        /// Called from the skill clip, after the damager took its targets.
        /// </summary>
        public void SkillCauseDamage()
        {
            readyTime = Time.time + skillCd;
            var targets = new List<Damageable>(tower.damager.Damageables);
            int max = skillParameter.MaxTargetNum;
            for (int i = 0; i < targets.Count && (max <= 0 || i < max); i++)
            {
                Damageable target = targets[i];
                tower.damager.CauseDamage(skillCauseDamager, target);
                if (target.isAlive)
                {
                    (target.go as BaseCharacter)?.buffable.AddUnstackableBuff<Buff_Medusa_Stone>(tower).StartBuff();
                }
            }
        }

        public void OnPushObj()
        {
            readyTime = 0;
        }
    }
}
