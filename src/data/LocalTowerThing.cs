using System;
using System.Collections.Generic;
using game;
using so;

namespace data
{
    /// <summary>
    /// The slot's tower record: every tower's local data, the two towers each basic tower upgrades
    /// into, and the upgrade gates opened by the first passes of 1-1 and 1-2. The statics work on
    /// the current slot.
    /// </summary>
    [Serializable]
    public class LocalTowerThing
    {
        /// <summary>
        /// One entry for every tower ResourcesDataManager loads, keyed by its name.
        /// </summary>
        public LocalTowerDataDic localTowerDataDic;
        /// <summary>
        /// One entry for every basic tower, keyed by its name.
        /// </summary>
        public SerializableDic<string, LocalBasicTowerData> localBasicTowerDataDic;
        /// <summary>
        /// Set by the first pass of a 1-1 level; until then level-2 towers cannot upgrade.
        /// </summary>
        public bool CanUpgradeToLevel3;
        /// <summary>
        /// Set by the first pass of a 1-2 level; until then level-3 towers cannot take their skill.
        /// </summary>
        public bool CanUpgradeToSkill;
        /// <summary>
        /// Whether the level-3 and skill upgrade pop-ups of levels 1-2 and 1-3 have been shown.
        /// </summary>
        public bool UpgradeToLevel3UiPop;
        public bool UpgradeToSkillUiPop;

        /// <summary>
        /// A new slot: every tower locked except the starting towers (ResourcesDataManager's
        /// StartTowerList), which are also marked as seen so they carry no new tag; each basic tower
        /// holds the two next towers its data names, by the last tower of their chains (the one the
        /// tower panel shows and keeps the form on).
        /// </summary>
        public LocalTowerThing()
        {
            List<string> startTowers = ResourcesDataManager.Instance.StartTowerList;
            localTowerDataDic = new LocalTowerDataDic();
            foreach (string towerName in ResourcesDataManager.Instance.AllTowerList)
            {
                localTowerDataDic.Add(towerName, new LocalTowerData
                {
                    towerName = towerName,
                    isChecked = startTowers.Contains(towerName)
                });
            }

            localBasicTowerDataDic = new SerializableDic<string, LocalBasicTowerData>();
            foreach (string basicTowerName in AllBasicTowers)
            {
                Basic_TowerData basicTowerData = ResourcesDataManager.GetBasicTowerData(basicTowerName);
                localBasicTowerDataDic.Add(basicTowerName, new LocalBasicTowerData
                {
                    Name = basicTowerName,
                    NextTower_1 = basicTowerData.Next_Tower_1.Next_Tower.Name,
                    NextTower_2 = basicTowerData.Next_Tower_2.Next_Tower.Name
                });
            }
        }

        public static KeepDataHandler<LocalTowerThing> GetDataHandler()
        {
            return DataManager.Instance.LocalTowerThingHandler;
        }

        public static void Save()
        {
            GetDataHandler().SaveData();
        }

        /// <summary>
        /// The basic towers, in the order ResourcesDataManager loaded them: the level-1 towers of
        /// its StartTowerList.
        /// </summary>
        public static List<string> AllBasicTowers => ResourcesDataManager.Instance.StartTowerList;

        public static LocalBasicTowerData GetLocalBasicTowerData(string basicTowerName)
        {
            return GetDataHandler().Data.localBasicTowerDataDic[basicTowerName];
        }

        /// <summary>
        /// The tower the tower panel shows; not saved.
        /// </summary>
        public static string CurrentShowTowerName { get; private set; }

        public static TowerData currentShowTowerData => ResourcesDataManager.GetTowerData(CurrentShowTowerName);

        public static LocalTowerData currentShowLocalTowerData => LocalTowerDataDic.LocalTowerData(CurrentShowTowerName);

        /// <summary>
        /// Records the shown tower, then fires "UpdateCurrentShowTowerDataName" for the cells and
        /// descriptions.
        /// </summary>
        public static void UpdateCurrentShowTowerDataName(string towerName)
        {
            CurrentShowTowerName = towerName;
            BaseEvent<EventCenter>.Instance.EventTrigger("UpdateCurrentShowTowerDataName");
        }
    }
}
