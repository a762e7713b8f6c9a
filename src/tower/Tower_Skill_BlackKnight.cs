using item;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The black knight tower's skill, unlocked at max level: the black knight (knightData) joins
    /// the tower's soldiers at its flag. Only one knight stands at a time; once it has died the
    /// skill rests skillCd seconds, then the tower's next soldier is a knight again. When the
    /// squad is full at the unlock, one soldier is made a knight instead (SoldierUpgrade).
    /// </summary>
    public class Tower_Skill_BlackKnight : MonoBehaviour
    {
        [SerializeField] private SoldierData knightData;
        [SerializeField] private float skillCd = 20f;

        private BlackKnight_Tower tower;
        private TowerFlag flag;
        private BaseSoldier knight;
        private float readyTime;

        /// <summary>
        /// No knight standing, and the rest after the last one is over.
        /// </summary>
        public bool isUseSkill => (knight == null || knight.isInPool) && Time.time >= readyTime;

        public void Init(BlackKnight_Tower tower, TowerFlag flag)
        {
            this.tower = tower;
            this.flag = flag;
        }

        /// <summary>
        /// A knight at the flag; in the upgraded form 3 it has Form_3_ExtraMaxHp more hp.
        /// </summary>
        public BaseSoldier SkillSummon()
        {
            knight = flag.AddSoldier(knightData);
            knight.soldierDamageable.AddBeforeDieEvent(OnKnightDie);
            if (tower.talentAttacker.isUpgrade)
            {
                knight.soldierDamageable.AddMaxHp(BlackKnightTalentAttacker.Form_3_ExtraMaxHp);
            }
            return knight;
        }

        /// <summary>
        /// The last soldier of the squad gives way to a knight where it stood.
        /// </summary>
        public void SoldierUpgrade()
        {
            BaseSoldier old = flag.soldierList[flag.soldierCount - 1];
            Vector3 pos = old.RealPos;
            old.DieWithOutDeadAnim();
            BaseSoldier newKnight = SkillSummon();
            newKnight.SetPosition(pos);
            FxPlayer.PlayFx("Fx_Soldier_Upgrade", newKnight.FeetPos);
        }

        /// <summary>
        /// Only the knight's own death counts; the listener is dropped either way, as the pooled
        /// soldier may serve another tower later.
        /// </summary>
        private void OnKnightDie(Damageable damageable)
        {
            damageable.RemoveBeforeDieEvent(OnKnightDie);
            if (knight == null || damageable.go != knight)
            {
                return;
            }
            knight = null;
            readyTime = Time.time + skillCd;
        }
    }
}
