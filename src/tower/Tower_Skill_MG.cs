using item;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// The fire-god tower's skill, unlocked at max level: a machine-gun soldier (Soldier_MG, of
    /// soldierData) stands in front of the tower and fights beside it for as long as the tower
    /// stays. Picking the tower up sends the soldier away; putting it down brings one back in front
    /// of its new place.
    /// </summary>
    public class Tower_Skill_MG : MonoBehaviour
    {
        [SerializeField] private SoldierData soldierData;

        private MG_Tower tower;
        private Soldier_MG soldier;

        public void Init(MG_Tower tower)
        {
            this.tower = tower;
        }

        /// <summary>
        /// Nothing happens while the soldier is there.
        /// </summary>
        public void SkillSummon()
        {
            if (soldier != null)
            {
                return;
            }
            var flag = new Flag(tower.TowerFont);
            soldier = (Soldier_MG)flag.AddSoldier(soldierData);
            soldier.SetTower(tower);
        }

        public void PickUp()
        {
            SoldierLeave();
        }

        public void PutDown()
        {
            SkillSummon();
        }

        public void OnPushObj()
        {
            SoldierLeave();
        }

        private void SoldierLeave()
        {
            if (soldier == null)
            {
                return;
            }
            soldier.SoldierDead();
            soldier = null;
        }
    }
}
