/*
 * Ground that turns the towers on two keepers into soldiers each wave. PutDownTower and
 * PickUpTower record which tower sits on keeper_1 and keeper_2. On every WaveChange event the
 * soldiers of both flags are cleared, the towers are ordered by type in towerArr, and the effect
 * object is restarted. The first tower in that order summons at the front flag and the second at
 * the back flag. The soldiers depend on tower type and level through Map5Thing's lists.
 */
using System.Collections.Generic;
using game.manager;
using item;
using so;
using tool;
using tower;
using UnityEngine;
using UnityEngine.Events;
using BaseTower = tower.BaseTower;

namespace other
{
    /// <summary>
    /// 地图5Boss6 使用的技能
    /// </summary>
    public class Map_5_SummonGround : MonoBehaviour
    {
        [SerializeField]
        private item.Map_5_TowerPickableKeeper keeper_1;
        [SerializeField]
        private item.Map_5_TowerPickableKeeper keeper_2;
        [SerializeField] private Transform Font_Point;
        [SerializeField] private Transform Back_Point;
        [SerializeField] private GameObject fxObj;

        private BaseTower tower_1;
        private BaseTower tower_2;

        /// <summary>
        /// Ten slots, two per tower type, so two towers of the same type both fit.
        /// </summary>
        private BaseTower[] towerArr;

        private Flag flag_Font;
        private Flag flag_Back;

        private void Awake()
        {
            towerArr = new BaseTower[10];
            flag_Font = new Flag(Font_Point.position);
            flag_Back = new Flag(Back_Point.position);
            flag_Font.SetDistance(0.6f);
            flag_Back.SetDistance(0.6f);
            // The listener is removed again in OnDestroy.
            SceneEventCenter.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        private void OnDestroy()
        {
            SceneEventCenter.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            flag_Font.SoldierClear();
            flag_Back.SoldierClear();
            
            // Rebuilt from scratch each wave, so a removed tower never lingers.
            for (int i = 0; i < towerArr.Length; i++)
            {
                towerArr[i] = null;
            }

            int index = GetIndex(tower_1);
            if (index >= 0)
            {
                towerArr[index] = tower_1;
            }

            int index2 = GetIndex(tower_2);
            if (index2 >= 0)
            {
                // tower_2 goes one slot after its type's base slot. For example, two SoldierTowers
                // land in 0 and 1, and two MagicAoeTowers in 8 and 9, the last slot.
                towerArr[index2 + 1] = tower_2;
            }
            
            // Turning the object off and on re-runs anything it starts on enable.
            fxObj.gameObject.SetActive(false);
            fxObj.gameObject.SetActive(true);
            
            bool hadFrontLine = false;
            // Lower slots come first, so type order decides the front line: a PhysicalSingleTower
            // on keeper_2 still leads a MagicAoeTower on keeper_1.
            for (int i = 0; i < towerArr.Length; i++)
            {
                if (towerArr[i] != null)
                {
                    List<SoldierData> list = GetSoldierData(towerArr[i]);

                    if (!hadFrontLine)
                    {
                        flag_Font.SoldierSummon(list);
                        hadFrontLine = true;
                    }
                    else
                    {
                        flag_Back.SoldierSummon(list);
                    }
                }
            }
        }

        public void PutDownTower(item.Map_5_TowerPickableKeeper keeper, BaseTower tower)
        {
            // keeper_1 is matched first, and a keeper equal to neither is ignored.
            if (keeper_1.Equals(keeper))
            {
                tower_1 = tower;
            }
            else if (keeper_2.Equals(keeper))
            {
                tower_2 = tower;
            }
        }

        public void PickUpTower(item.Map_5_TowerPickableKeeper keeper)
        {
            if (keeper_1.Equals(keeper))
            {
                tower_1 = null;
            }
            else if (keeper_2.Equals(keeper))
            {
                tower_2 = null;
            }
        }

        /// <summary>
        /// Base slots are spaced by 2 in type order. Null or any other tower type gives -1, and
        /// that tower is skipped.
        /// </summary>
        private int GetIndex(BaseTower tower)
        {
            if (tower == null)
                return -1;

            switch (tower)
            {
                case SoldierTower:
                    return 0;
                case PhysicalSingleTower:
                    return 2;
                case PhysicalAoeTower:
                    return 4;
                case MagicSingleTower:
                    return 6;
                case MagicAoeTower:
                    return 8;
                default:
                    return -1;
            }
        }

        private List<SoldierData> GetSoldierData(BaseTower tower)
        {
            int level = tower.data.Parameter.level;
            List<SoldierData> soldierList = new List<SoldierData>();
            List<SoldierData> list;

            // Levels 2 and 3 have their own lists; any other level, including 1, uses the level 1
            // list.
            switch (level)
            {
                case 2:
                    list = Map5Thing.Instance.Summom_Level_2_List;
                    break;
                case 3:
                    list = Map5Thing.Instance.Summom_Level_3_List;
                    break;
                default:
                    list = Map5Thing.Instance.Summom_Level_1_List;
                    break;
            }
            
            // Each type takes one entry by its position, e.g. a level 3 MagicSingleTower gives
            // Summom_Level_3_List[3]. PhysicalAoeTower adds entry 2 twice, and an unmatched type
            // returns an empty list.
            switch (tower)
            {
                case SoldierTower:
                    soldierList.Add(list[0]);
                    break;
                case PhysicalSingleTower:
                    soldierList.Add(list[1]);
                    break;
                case PhysicalAoeTower:
                    soldierList.Add(list[2]);
                    soldierList.Add(list[2]);
                    break;
                case MagicSingleTower:
                    soldierList.Add(list[3]);
                    break;
                case MagicAoeTower:
                    soldierList.Add(list[4]);
                    break;
            }

            return soldierList;
        }
    }

    /// <summary>
    /// 地图5Boss6 使用的技能
    /// </summary>
    public class Map_5_Summon_Fx : MonoBehaviour, INormalPoolObj
    {
        /// <summary>
        /// Pops this summon effect from PoolManager under its type name.
        /// </summary>
        public static Map_5_Summon_Fx Load()
        {
            string path = "Prefab/Other/Items/Map_5_Summon_Fx";
            return Mono_Singleton<PoolManager>.Instance.PopObj<Map_5_Summon_Fx>("Map_5_Summon_Fx", path);
        }

        #region PoolObj

        public string poolId => GetType().Name;
        public bool isInPool { get; set; }
        
        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            Mono_Singleton<PoolManager>.Instance.PushObj(poolId, this);
        }

        public void OnPopObj()
        {

        }

        public void OnPushObj()
        {

        }

        public void DestroyObj()
        {

        }
        #endregion
    }
}
