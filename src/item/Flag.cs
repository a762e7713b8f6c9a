using System.Collections.Generic;
using game;
using game.manager;
using so;
using soldier;
using UnityEngine;

namespace item
{
    /// <summary>
    /// A rally point and the soldiers that hold it. Each soldier it adds knows the flag and takes
    /// its place around the gather point (BaseSoldier.standTrans); moving the flag moves them all.
    /// A soldier going back to its pool leaves the flag by itself.
    /// </summary>
    public class Flag
    {
        /// <summary>
        /// In the order they were added; a soldier's index is its place around the gather point.
        /// </summary>
        public List<BaseSoldier> soldierList { get; } = new List<BaseSoldier>();

        public int soldierCount => soldierList.Count;

        /// <summary>
        /// Where the soldiers gather.
        /// </summary>
        public Vector3 gatherPos { get; set; }

        public Vector3 gatherPoint => gatherPos;

        /// <summary>
        /// How far from the gather point the flag's soldiers are meant to go after enemies; 0 leaves
        /// it to their own attack range.
        /// </summary>
        public float distance { get; private set; }

        public Flag(Vector3 pos) : this(pos, 0)
        {
        }

        public Flag(Vector3 pos, float distance)
        {
            gatherPos = pos;
            this.distance = distance;
        }

        /// <summary>
        /// A flag with one soldier of data at once.
        /// </summary>
        public Flag(Vector3 pos, SoldierData data, float distance) : this(pos, distance)
        {
            AddSoldier(data);
        }

        /// <summary>
        /// A flag with one soldier of each summoned character at once.
        /// </summary>
        public Flag(Vector3 pos, data.SummonData data, float distance) : this(pos, distance)
        {
            AddCharacters(data.charaters);
        }

        /// <summary>
        /// A flag with one soldier of each character data at once.
        /// </summary>
        public Flag(Vector3 pos, List<BaseCharacterData> datas) : this(pos)
        {
            AddCharacters(datas);
        }

        private void AddCharacters(List<BaseCharacterData> datas)
        {
            foreach (var data in datas)
            {
                if (data is SoldierData soldierData)
                {
                    AddSoldier(soldierData);
                }
            }
        }

        public void SetDistance(float distance)
        {
            this.distance = distance;
        }

        public void FlagResetPos(Vector3 pos)
        {
            gatherPos = pos;
        }

        /// <summary>
        /// Adds count soldiers of option, each standing on the gather point to begin with, and
        /// returns the last one.
        /// </summary>
        public BaseSoldier AddSoldier(SoldierData option, int count = 1)
        {
            BaseSoldier soldier = null;
            for (int i = 0; i < count; i++)
            {
                soldier = SoldierManager.Load(option);
                soldier.flag = this;
                soldierList.Add(soldier);
                soldier.SetPosition(gatherPoint);
                OnAddSoldier(soldier);
            }

            return soldier;
        }

        public void SoldierSummon(List<SoldierData> datas)
        {
            foreach (var data in datas)
            {
                AddSoldier(data);
            }
        }

        protected virtual void OnAddSoldier(BaseSoldier soldier)
        {
        }

        /// <summary>
        /// Takes every soldier away at once, without death animations.
        /// </summary>
        public void SoldierClear()
        {
            foreach (var soldier in LeaveAll())
            {
                soldier.DieWithOutDeadAnim();
            }
        }

        /// <summary>
        /// Kills every soldier; they leave the flag at once and play their death.
        /// </summary>
        public void SoldierDead()
        {
            foreach (var soldier in LeaveAll())
            {
                soldier.soldierDamageable.ImiDie();
            }
        }

        private List<BaseSoldier> LeaveAll()
        {
            var soldiers = new List<BaseSoldier>(soldierList);
            soldierList.Clear();
            foreach (var soldier in soldiers)
            {
                soldier.flag = null;
            }

            return soldiers;
        }

        /// <summary>
        /// The centre of the road cell nearest pos within range, or pos itself when no road is that
        /// near.
        /// </summary>
        public static Vector3 FindClosestPoint(Vector3 pos, float range)
        {
            int size = Mathf.CeilToInt(range) * 2 + 1;
            List<Point> points = PointManager.Instance.GetPoints(new Vector2Int(size, size), pos.Point());
            Vector3 closest = pos;
            float closestDis = range;
            foreach (var point in points)
            {
                if (!Point.IsRoad(point)) continue;
                float dis = Vector2.Distance(pos, point.centerPos);
                if (dis <= closestDis)
                {
                    closestDis = dis;
                    closest = point.centerPos;
                }
            }

            return closest;
        }

        public static Vector3 FindClosestRoadPoint(Transform trans, float range)
        {
            return FindClosestPoint(trans.position, range);
        }
    }
}
