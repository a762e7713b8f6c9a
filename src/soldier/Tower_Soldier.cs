/*
 * Soldier bound to a tower: SetTower stores the tower and moves the soldier to the tower's
 * FeetPos.
 */
using UnityEngine;

namespace soldier
{
    public class Tower_Soldier : BaseSoldier, CanControlSoldier
    {
        protected tower.BaseTower tower;

        public void SetTower(tower.BaseTower tower, float soldierRange)
        {
            this.tower = tower;
            Transform.position = tower.FeetPos;
        }
    }
}
