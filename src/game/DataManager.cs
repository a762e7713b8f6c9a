/*
 * Keeps the game's saved data as KeepDataHandler objects: one settings handler built with index -1
 * and, for each save slot loaded by StartLoad, eight per-slot handlers. Init loads slots 0, 1 and
 * 2 in that order, so position N in each handler list is slot N. The per-slot accessor properties
 * read those lists at the static FileIndex, so SetFileIndex switches which slot every accessor
 * returns. dataKeeperDic groups each slot's handlers under its index so SaveAllData and DeleteData
 * can act on one whole slot at a time.
 */
using System.Collections.Generic;
using data;
using EquipmentSystem;
using other;
using UnityEngine;

namespace game
{
    public class DataManager : Class_Singleton<DataManager>
    {
        public KeepDataHandler<LocalSettingThing> LocalSettingThingHandler;
        /// <summary>
        /// FileIndex must name a slot already passed to StartLoad, or the List indexer throws
        /// ArgumentOutOfRangeException; the same holds for every accessor below.
        /// </summary>
        public KeepDataHandler<LocalUserSaveThing> LocalUserSaveThingHandler => LocalUserSaveThingHandlerList[FileIndex];
        public KeepDataHandler<LocalHeroDataDic> LocalSaveHeroDataDicHandler => LocalSaveHeroDataDicHandlerList[FileIndex];
        public KeepDataHandler<LocalTowerThing> LocalTowerThingHandler => LocalTowerThingHandlerList[FileIndex];
        public KeepDataHandler<LocalLevelThing> LocalLevelDataThingHandler => LocalLevelDataThingHandlerList[FileIndex];
        public KeepDataHandler<LocalPackageThing> LocalPackageThingHandler => LocalPackageThingHandlerList[FileIndex];
        public KeepDataHandler<LocalTalentThing> LocalSkillThingHandler => LocalSkillThingHandlerList[FileIndex];
        public KeepDataHandler<LocalEnemyThing> LocalEnemyThingHandler => LocalEnemyThingHandlerList[FileIndex];
        public KeepDataHandler<LocalGameEditorThing> LocalGameEditorThingHandler => LocalGameEditorThingHandlerList[FileIndex];
        /// <summary>
        /// Loaded once from a JSON resource and shared by all slots; it is not a KeepDataHandler
        /// and is never saved or reset here.
        /// </summary>
        public LevelUnlockThingDataDic LocalUnlockThingDataDic;
        public List<KeepDataHandler<LocalUserSaveThing>> LocalUserSaveThingHandlerList;
        public List<KeepDataHandler<LocalHeroDataDic>> LocalSaveHeroDataDicHandlerList;
        public List<KeepDataHandler<LocalTowerThing>> LocalTowerThingHandlerList;
        public List<KeepDataHandler<LocalLevelThing>> LocalLevelDataThingHandlerList;
        public List<KeepDataHandler<LocalPackageThing>> LocalPackageThingHandlerList;
        public List<KeepDataHandler<LocalTalentThing>> LocalSkillThingHandlerList;
        public List<KeepDataHandler<LocalEnemyThing>> LocalEnemyThingHandlerList;
        public List<KeepDataHandler<LocalGameEditorThing>> LocalGameEditorThingHandlerList;

        /// <summary>
        /// Resolves to the Unity persistent data folder followed by "/GameLocalData"; GetLoadPath
        /// builds the slot folders under it.
        /// </summary>
        public static string SavePath => Application.persistentDataPath + "/GameLocalData";
        /// <summary>
        /// Static and shared by all accessors; it starts at 0, so slot 0 is active until
        /// SetFileIndex is called.
        /// </summary>
        public static int FileIndex { get; private set; }

        private Dictionary<int, List<IDataKeeper>> dataKeeperDic;
        /// <summary>
        /// Does no range check; a later accessor call or SaveAllData fails if the index was never
        /// loaded.
        /// </summary>
        public void SetFileIndex(int index)
        {
            FileIndex = index;
        }
        /// <summary>
        /// Any negative index maps to the shared folder, so -1 gives ".../GameLocalData/Common" and
        /// 2 gives ".../GameLocalData/File_2".
        /// </summary>
        public static string GetLoadPath(int index)
        {
            if (index < 0)
            {
                return $"{SavePath}/Common";
            }
            return $"{SavePath}/File_{index}";
        }
        protected override void Init()
        {
            base.Init();
            dataKeeperDic = new Dictionary<int, List<IDataKeeper>>();
            LocalUserSaveThingHandlerList = new List<KeepDataHandler<LocalUserSaveThing>>();
            LocalSaveHeroDataDicHandlerList = new List<KeepDataHandler<LocalHeroDataDic>>();
            LocalTowerThingHandlerList = new List<KeepDataHandler<LocalTowerThing>>();
            LocalLevelDataThingHandlerList = new List<KeepDataHandler<LocalLevelThing>>();
            LocalPackageThingHandlerList = new List<KeepDataHandler<LocalPackageThing>>();
            LocalSkillThingHandlerList = new List<KeepDataHandler<LocalTalentThing>>();
            LocalEnemyThingHandlerList = new List<KeepDataHandler<LocalEnemyThing>>();
            LocalGameEditorThingHandlerList = new List<KeepDataHandler<LocalGameEditorThing>>();

            // Index -1 is the value GetLoadPath maps to the Common folder; this handler is not
            // added to dataKeeperDic, so SaveAllData and DeleteData never touch it.
            LocalSettingThingHandler = new KeepDataHandler<LocalSettingThing>(-1);
            LocalUnlockThingDataDic = manager.Loader.ResourceLoadJson<LevelUnlockThingDataDic>();

            // These calls must stay in ascending order starting at 0, because list position is
            // used as the slot number.
            StartLoad(0);
            StartLoad(1);
            StartLoad(2);
        }
        /// <summary>
        /// Calling it twice with the same index makes Dictionary.Add throw ArgumentException, and
        /// it appends to the lists, so each index may be loaded only once.
        /// </summary>
        public void StartLoad(int index)
        {
            dataKeeperDic.Add(index, new List<IDataKeeper>());
            var userHandler = new KeepDataHandler<LocalUserSaveThing>(index);
            var heroHandler = new KeepDataHandler<LocalHeroDataDic>(index);
            var towerHandler = new KeepDataHandler<LocalTowerThing>(index);
            var levelHandler = new KeepDataHandler<LocalLevelThing>(index);
            var packageHandler = new KeepDataHandler<LocalPackageThing>(index);
            var talentHandler = new KeepDataHandler<LocalTalentThing>(index);
            var enemyHandler = new KeepDataHandler<LocalEnemyThing>(index);
            var gameEditorHandler = new KeepDataHandler<LocalGameEditorThing>(index);
            LocalUserSaveThingHandlerList.Add(userHandler);
            LocalSaveHeroDataDicHandlerList.Add(heroHandler);
            LocalTowerThingHandlerList.Add(towerHandler);
            LocalLevelDataThingHandlerList.Add(levelHandler);
            LocalPackageThingHandlerList.Add(packageHandler);
            LocalSkillThingHandlerList.Add(talentHandler);
            LocalEnemyThingHandlerList.Add(enemyHandler);
            LocalGameEditorThingHandlerList.Add(gameEditorHandler);

            dataKeeperDic[index].Add(userHandler);
            dataKeeperDic[index].Add(heroHandler);
            dataKeeperDic[index].Add(towerHandler);
            dataKeeperDic[index].Add(levelHandler);
            dataKeeperDic[index].Add(packageHandler);
            dataKeeperDic[index].Add(talentHandler);
            dataKeeperDic[index].Add(enemyHandler);
            dataKeeperDic[index].Add(gameEditorHandler);
            // Runs on the level data of the handler just created for this slot, after every
            // handler is registered.
            levelHandler.Data.UpdateLevel();
        }
        public override void GameQuite()
        {
            SaveAllData();
        }
        /// <summary>
        /// Saves only the active slot's eight handlers; the settings handler and the other slots
        /// are not saved here.
        /// </summary>
        public void SaveAllData()
        {
            foreach (var item in dataKeeperDic[FileIndex])
            {
                item.SaveData();
            }
        }

        /// <summary>
        /// The index must have been loaded by StartLoad, or the lookup throws KeyNotFoundException.
        /// </summary>
        public void DeleteData(int index)
        {
            foreach (var item in dataKeeperDic[index])
            {
                item.SetToDefaultData();
            }
        }

    }
}
