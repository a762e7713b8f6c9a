/*
 * Scene-wide registry of live soldiers. Outside calls add and remove soldiers, and the list is
 * recreated in Init and after each scene change, so entries do not carry across scenes. The other
 * members are linear scans over the list, for bulk actions and for queries by predicate or by
 * distance. Load is a static helper that pops a pooled soldier by name and path.
 */
using System.Collections.Generic;

using bullet;

using data;

using Enemy;

using game;
using game.manager;

using other;

using so;

using UnityEngine;

namespace soldier
{
    public class SoldierManager : Mono_Singleton<SoldierManager>
    {
        public List<BaseSoldier> soldierList { get; private set; }

        /// <summary>
        /// Pops by data.Name and data.Path; the result is not added to soldierList here.
        /// </summary>
        public static BaseSoldier Load(SoldierData data)
        {
            var temp = PoolManager.Instance.PopCdObj<BaseSoldier>(data.Name, data.Path);
            return temp;
        }

        protected override void Init()
        {
            base.Init();
            soldierList = new List<BaseSoldier>();
        }

        public override void AfterSceneChange()
        {
            // The old list is replaced, not walked, so earlier soldiers are dropped without being
            // disabled or killed.
            soldierList = new List<BaseSoldier>();
        }

        public void AddSoldier(BaseSoldier soldier)
        {
            soldierList.Add(soldier);
        }

        public void RemoveSoldier(BaseSoldier soldier)
        {
            // List.Remove removes only the first match and does nothing if the soldier is absent.
            soldierList.Remove(soldier);
        }

        public void DisableAllSoldier()
        {
            // The list must not be changed while this loop runs, or foreach throws
            // InvalidOperationException.
            foreach (var soldier in soldierList)
            {
                soldier.DisableCharacter(true);
            }
        }

        public void KillAllSoldier()
        {
            Debug.Log("KillAllSoldier");
            foreach (var soldier in soldierList)
            {
                soldier.DieWithOutDeadAnim();
            }
        }

        /// <summary>
        /// 查找满足条件的士兵,并返回
        /// </summary>
        public BaseSoldier FindSoldier(System.Func<BaseSoldier, bool> predicate)
        {
            // Returns the first matching soldier in list order, or null if none match.
            foreach (var item in soldierList)
            {
                if (predicate(item))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 查找满足条件的士兵,并返回
        /// </summary>
        public List<BaseSoldier> FindSoldiers(System.Func<BaseSoldier, bool> predicate)
        {
            List<BaseSoldier> targets = new List<BaseSoldier>();
            foreach (var item in soldierList)
            {
                if (predicate(item))
                {
                    targets.Add(item);
                }
            }

            return targets;
        }

        /// <summary>
        /// Keeps the closest soldier that is strictly closer than range; with the default
        /// float.MaxValue any soldier qualifies. Example: with range 5 and soldiers at 3 and 4 it
        /// returns the one at 3. A soldier at exactly 5 is excluded, and on a tie the earlier
        /// soldier is kept.
        /// </summary>
        public BaseSoldier FindNearestSoldier(Vector3 position, float range = float.MaxValue)
        {
            BaseSoldier target = null;
            float curRange = range;

            foreach (BaseSoldier item in soldierList)
            {
                float d = Vector3.Distance(position, item.transform.position);
                if (d < curRange)
                {
                    curRange = d;
                    target = item;
                }
            }

            return target;
        }

        /// <summary>
        /// Unlike FindNearestSoldier the bound is inclusive, so a soldier at exactly range is
        /// included. Returns an empty list when none match.
        /// </summary>
        public List<BaseSoldier> FindRangeSoldier(Vector3 position, float range)
        {
            List<BaseSoldier> targets = new List<BaseSoldier>();
            foreach (BaseSoldier item in soldierList)
            {
                if (Vector3.Distance(position, item.transform.position) <= range)
                {
                    targets.Add(item);
                }
            }

            return targets;
        }
    }
}
