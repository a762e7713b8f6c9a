using data;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The archer tower's skill, unlocked at max level: a rain of arrows on the point of the path
    /// the target stood on when the skill clip began. waveCount waves, waveInterval seconds apart,
    /// each hit every enemy within the skill's range of that point with the skill's numbers; the
    /// rain's looping sound stops with the last wave. Then it rests skillCd seconds.
    /// </summary>
    public class Tower_Skill_Archer : MonoBehaviour
    {
        [SerializeField] private float skillCd = 15f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private int waveCount = 5;
        [SerializeField] private float waveInterval = 0.2f;
        [SerializeField] private FxData rainFx;

        private Archer_Tower tower;
        private SkillCauseDamager skillCauseDamager;
        private float readyTime;

        public bool isUseSkill => Time.time >= readyTime;

        public void Init(Archer_Tower tower)
        {
            this.tower = tower;
            skillCauseDamager = new SkillCauseDamager(skillParameter);
        }

        /// <summary>
        /// Called from the skill clip with the point the tower kept for it.
        /// </summary>
        public void SkillCauseDamage(Vector3 pos)
        {
            readyTime = Time.time + skillCd;
            FxPlayer.PlayFx(rainFx, pos);
            this.LoopDelayExecute(waveInterval, waveCount,
                i => tower.damager.SkillCauseRangeDamage(skillCauseDamager, pos), StopSkillAudio);
        }

        public void PlaySkillAudio()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Archer_SkillAudioSourceClip.PlayClip();
        }

        private void StopSkillAudio()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Archer_SkillAudioSourceClip.StopClip();
        }

        /// <summary>
        /// A tower going back to its pool drops its rain and is ready again when taken out.
        /// </summary>
        public void OnPushObj()
        {
            StopAllCoroutines();
            StopSkillAudio();
            readyTime = 0;
        }
    }
}
