using System.Collections.Generic;
using buff;
using data;
using item;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 地刺塔: its spikes hit every enemy in its range at each attack (SpikeTowerTalentAttacker).
    /// The soldiers standing in its range carry its mark (Buff_Spike_Tower_Mark, one stack for
    /// each spike tower), which gives them the spike soldier buff: defence with the physical
    /// talent 1_2, attack in form 3. Form 1 hits harder, form 2 reaches farther. Its skill,
    /// unlocked at max level, raises great spikes that hit every enemy in range with the skill's
    /// numbers; then it rests skillCd seconds.
    /// </summary>
    public class Spike_Tower : BaseTower, ISpecific_Tower, PhysicalAoeTower
    {
        /// <summary>
        /// Null on the final tier, where NextCoin then throws.
        /// </summary>
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;

        public int form => talentAttacker.form;

        private SpikeTowerTalentAttacker talentAttacker;

        [SerializeField] private float skillCd = 15f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private FxData skillHitFx;

        private SkillCauseDamager skillCauseDamager;
        private float skillReadyTime;

        /// <summary>
        /// The soldiers carrying this tower's mark.
        /// </summary>
        private readonly List<BaseSoldier> markedSoldiers = new List<BaseSoldier>();

        public override bool isSkillCanUse => base.isSkillCanUse && Time.time >= skillReadyTime;

        protected override void DamagerInit()
        {
            talentAttacker = new SpikeTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Damager(realize, this);
            if (form == 1)
            {
                damager.normalCauseDamager.Atk.ExtraRate += SpikeTowerTalentAttacker.Form_1_ExtraDamageRate;
            }
            else if (form == 2)
            {
                damager.normalCauseDamager.AtkRange.ExtraValue += SpikeTowerTalentAttacker.Form_2_ExtraRange;
            }
            skillCauseDamager = new SkillCauseDamager(skillParameter);
            skillCauseDamager.AddOnDamageEvent(damageable => FxPlayer.PlayFx(skillHitFx, damageable.go.FeetPos));
        }

        protected override void OnUpdate()
        {
            UpdateSoldierMark();
            if (damager.CanPlayAtkAnim)
            {
                towerState = isSkillCanUse ? TowerState.Skill : TowerState.Attack;
            }
        }

        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        /// <summary>
        /// Called from the skill clip.
        /// </summary>
        protected override void SkillTrigger()
        {
            skillReadyTime = Time.time + skillCd;
            damager.SkillCauseRangeDamage(skillCauseDamager, FeetPos);
        }

        public override void PlaySkillAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Spike_SkillAudioSourceClip.PlayClip();
        }

        #region 标记

        /// <summary>
        /// Marks the soldiers that came into the range and unmarks those that left it; a soldier
        /// gone back to its pool has lost its buffs already.
        /// </summary>
        private void UpdateSoldierMark()
        {
            float range = damager.normalCauseDamager.FinalAtkRange;
            List<BaseSoldier> inRange = SoldierManager.Instance.FindRangeSoldier(RealPos, range);
            for (int i = markedSoldiers.Count - 1; i >= 0; i--)
            {
                BaseSoldier soldier = markedSoldiers[i];
                if (soldier.isInPool)
                {
                    markedSoldiers.RemoveAt(i);
                }
                else if (!inRange.Contains(soldier))
                {
                    soldier.buffable.RemoveStackableBuff<Buff_Spike_Tower_Mark>(this);
                    markedSoldiers.RemoveAt(i);
                }
            }
            foreach (BaseSoldier soldier in inRange)
            {
                if (soldier.isInPool || markedSoldiers.Contains(soldier))
                {
                    continue;
                }
                soldier.buffable.AddStackableBuff<Buff_Spike_Tower_Mark>(this).StartBuff();
                markedSoldiers.Add(soldier);
            }
        }

        private void ClearSoldierMark()
        {
            foreach (BaseSoldier soldier in markedSoldiers)
            {
                if (!soldier.isInPool)
                {
                    soldier.buffable.RemoveStackableBuff<Buff_Spike_Tower_Mark>(this);
                }
            }
            markedSoldiers.Clear();
        }

        #endregion

        /// <summary>
        /// A tower taken up or switched off marks nobody; it marks again from its next update.
        /// </summary>
        public override void PickUp()
        {
            base.PickUp();
            ClearSoldierMark();
        }

        public override void DisableCharacter(bool disableCharacter)
        {
            base.DisableCharacter(disableCharacter);
            if (disableCharacter)
            {
                ClearSoldierMark();
            }
        }

        public override void OnPushObj()
        {
            ClearSoldierMark();
            base.OnPushObj();
            skillReadyTime = 0;
        }

        public override void AnimatorStateEnter()
        {
            switch (towerState)
            {
                case TowerState.Attack:
                case TowerState.Skill:
                    damager.EnterAttackState();
                    break;
            }
        }
    }
}
