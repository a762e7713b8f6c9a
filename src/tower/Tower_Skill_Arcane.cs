using item;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The arcane tower's skill, unlocked at max level: an arcane burst that hits every enemy
    /// within the skill's range of the tower with the skill's numbers (MaxTargetNum at most when
    /// set), each with the hit effect; then it rests skillCd seconds.
    /// </summary>
    public class Tower_Skill_Arcane : MonoBehaviour
    {
        [SerializeField] private float skillCd = 15f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private FxData hitFx;

        private Arcane_Tower tower;
        private SkillCauseDamager skillCauseDamager;
        private float readyTime;

        /// <summary>
        /// Ready from the unlock on, then each time its rest is over.
        /// </summary>
        public bool isUseSkill => Time.time >= readyTime;

        public void Init(Arcane_Tower tower)
        {
            this.tower = tower;
            skillCauseDamager = new SkillCauseDamager(skillParameter);
            skillCauseDamager.AddOnDamageEvent(damageable => FxPlayer.PlayFx(hitFx, damageable.go.CenterPos));
        }

        /// <summary>
        /// Called from the skill clip, through the tower and, as a clip event goes to every
        /// component, on this one too: the skill at rest by then does nothing.
        /// </summary>
        public void SkillTrigger()
        {
            if (!isUseSkill)
            {
                return;
            }
            readyTime = Time.time + skillCd;
            tower.damager.SkillCauseRangeDamage(skillCauseDamager, tower.CenterPos);
        }

        public void OnPushObj()
        {
            readyTime = 0;
        }
    }
}
