/*
 * Loads game configuration assets in Init into dictionaries keyed by each asset's name (skills by
 * script name, levels by level id) and serves them through lookup methods. The static getters go
 * through the singleton's Instance and throw NullReferenceException naming the missing key.
 * GetSkillData, GetTalentSkillData, GetBuffData and GetBulletData log the missing key and return
 * null instead. Animator controllers and effect data are not preloaded: GetAnim and GetFxData load
 * them on first request and then cache them. GameQuite empties the tables it lists, so lookups
 * into those tables fail afterwards.
 */
using data;
using game.manager;
using other;
using so;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public class ResourcesDataManager : Class_Singleton<ResourcesDataManager>
    {
        /// <summary>
        /// 敌人参数
        /// </summary>
        private Dictionary<string, EnemyData> enemyDataDic = new Dictionary<string, EnemyData>();

        /// <summary>
        /// 塔的参数
        /// </summary>
        private Dictionary<string, TowerData> towerDataDic = new Dictionary<string, TowerData>();

        /// <summary>
        /// 基础塔的参数
        /// </summary>
        private Dictionary<string, Basic_TowerData> basicTowerDatas = new Dictionary<string, Basic_TowerData>();
        /// <summary>
        /// 英雄的参数
        /// </summary>
        private Dictionary<string, HeroData> heroDataDic = new Dictionary<string, HeroData>();

        /// <summary>
        /// 关卡配置
        /// </summary>
        private Dictionary<string, LevelScriptObj> levelScriptObjsDic = new Dictionary<string, LevelScriptObj>();


        /// <summary>
        /// 技能参数
        /// </summary>
        private Dictionary<string, SkillData> skillDataDic = new Dictionary<string, SkillData>();
        /// <summary>
        /// 天赋技能参数
        /// </summary>
        private Dictionary<string, TalentSkillData> talentSkillDataDic = new Dictionary<string, TalentSkillData>();

        /// <summary>
        /// 用户关卡信息
        /// </summary>
        Dictionary<string, UserLevelData> userLevelDataDic = new Dictionary<string, UserLevelData>();

        /// <summary>
        /// BuffData信息
        /// </summary>
        Dictionary<string, BuffData> buffDataDic = new Dictionary<string, BuffData>();
        /// <summary>
        /// 子弹信息
        /// </summary>
        Dictionary<string, BulletData> bulletDataDic = new Dictionary<string, BulletData>();
        /// <summary>
        /// 特效信息
        /// </summary>
        Dictionary<string, FxData> fxDataDic = new Dictionary<string, FxData>();

        /// <summary>
        /// 装备信息Dic
        /// </summary>
        Dictionary<string, EquipmentSystem.EquipmentSo> equipmentSosDic = new Dictionary<string, EquipmentSystem.EquipmentSo>();

        /// <summary>
        /// 角色样子Dic
        /// </summary>
        Dictionary<string, Character_Look> characterLookDic = new Dictionary<string, Character_Look>();

        /// <summary>
        /// 动画库存Dic
        /// </summary>
        Dictionary<string, RuntimeAnimatorController> animatorOverrideDic = new Dictionary<string, RuntimeAnimatorController>();

        /// <summary>
        /// 初始塔
        /// </summary>
        List<string> startTowerList = new List<string>();
        /// <summary>
        /// Returns a fresh list of level ids on each call, so callers may change it without
        /// touching the dictionary.
        /// </summary>
        public List<string> LevelIdList
        {
            get { return new List<string>(levelScriptObjsDic.Keys); }
        }

        public List<string> StartTowerList
        {
            // Unlike the other list properties, this returns the internal list itself, so a
            // caller's Add or Remove changes the start tower list.
            get { return startTowerList; }
        }
        public List<string> AllTowerList
        {
            get { return new List<string>(towerDataDic.Keys); }
        }
        public List<TowerData> AllTowerDataList
        {
            get { return new List<TowerData>(towerDataDic.Values); }
        }
        /// <summary>
        /// Filled by Init from the enemy table with enemies that have a positive id, sorted by id
        /// in ascending order.
        /// </summary>
        public List<EnemyData> BookEnemyDataList { get; private set; }
        /// <summary>
        /// Holds boss-map enemies with an id below -1000, sorted so that the id nearest -1000 comes
        /// first.
        /// </summary>
        public List<EnemyData> BookBossEnemyDataList { get; private set; }
        /// <summary>
        /// 对话Dic
        /// </summary>
        public Dictionary<DialogType, Dialog_List> DialogsDic;

        protected override void Init()
        {
            base.Init();

            InitEnemyParamaterDic();
            InitTowerParamaterDic();
            InitHeroParamaterDic();

            InitLevelScripData();

            InitEquipmentSoDic();

            InitCharacterLookDic();

            InitSkillDataDic();
            InitTalentDataDic();

            InitBuffDataDic();

            InitBulletDataDic();

            InitDialogDic();

            // The book lists read enemyDataDic, so they must be built after InitEnemyParamaterDic
            // has filled it.
            BookEnemyDataList = new List<EnemyData>();
            BookBossEnemyDataList = new List<EnemyData>();

            foreach (var data in enemyDataDic.Values)
            {
                // Ids from -1000 to 0 inclusive, and negative ids on non-boss data, go into
                // neither list. Example: ids 3, -5 and a boss with -1002 give a book list of [3]
                // and a boss list of [-1002].
                if (data.Parameter.id > 0)
                {
                    BookEnemyDataList.Add(data);
                }
                else if (data is EnemyData_Map_Boss && data.Parameter.id< -1000)
                {
                    BookBossEnemyDataList.Add(data);
                }
            }

            // Ascending by id: ids 3, 1, 2 sort to 1, 2, 3.
            BookEnemyDataList.Sort((a, b) => (a.Parameter.id - b.Parameter.id));
            // The reversed comparison sorts descending: -1003 and -1001 become -1001, -1003.
            BookBossEnemyDataList.Sort((a, b) => (b.Parameter.id - a.Parameter.id));
        }

        public override void GameQuite()
        {
            // Clears only the tables named here and the start tower list; DialogsDic, the bullet
            // table and the book lists keep their contents.
            enemyDataDic.Clear();
            towerDataDic.Clear();
            basicTowerDatas.Clear();
            heroDataDic.Clear();
            levelScriptObjsDic.Clear();
            userLevelDataDic.Clear();
            skillDataDic.Clear();
            talentSkillDataDic.Clear();
            buffDataDic.Clear();
            fxDataDic.Clear();
            equipmentSosDic.Clear();
            characterLookDic.Clear();
            animatorOverrideDic.Clear();
            startTowerList.Clear();
        }

        void InitDialogDic()
        {
            // Dialogs come from a JSON resource rather than from ScriptableObjects, and one entry
            // is copied for each DialogType value.
            Dialog_Dic Dic = Loader.ResourceLoadJson<Dialog_Dic>();
            DialogsDic = new Dictionary<DialogType, Dialog_List>();
            foreach (DialogType dialogType in Enum.GetValues(typeof(DialogType)))
            {
                // Enum.GetValues repeats values that share an underlying number, so this check
                // keeps Add from throwing on such duplicates.
                if (!DialogsDic.ContainsKey(dialogType))
                {
                    DialogsDic.Add(dialogType, Dic.DialogsDic[dialogType]);
                }
            }
        }

        void InitEnemyParamaterDic()
        {
            var AllEnemyData = Loader.GetAllForm_Resource<EnemyData>("SO/Enemy");

            foreach (var data in AllEnemyData)
            {
                // Enemies are keyed by Name, which is the string GetEnemyData expects.
                Extend.CheckAdd(enemyDataDic, data.Name, data);
            }
        }

        void InitTowerParamaterDic()
        {
            var AllTowerData = Loader.GetAllForm_Resource<TowerData>("SO/Tower");

            foreach (var data in AllTowerData)
            {
                Extend.CheckAdd(towerDataDic, data.Name, data);
                // Every tower goes into towerDataDic, and Basic_TowerData instances are also
                // indexed separately for GetBasicTowerData.
                if (data is Basic_TowerData basic)
                {
                    Extend.CheckAdd(basicTowerDatas, data.Name, basic);
                }
                // Level-1 towers form the start tower list, which records Parameter.Name rather
                // than the Name used as the dictionary key.
                if (data.Parameter.level == 1)
                {
                    Extend.CheckAdd(startTowerList, data.Parameter.Name);
                }
            }
        }

        void InitHeroParamaterDic()
        {
            var AllHeroData = Loader.GetAllForm_Resource<HeroData>("SO/Hero");

            foreach (var data in AllHeroData)
            {
                Extend.CheckAdd(heroDataDic, data.Name, data);
            }
        }

        void InitSkillDataDic()
        {
            var SkillDatas = Loader.GetAllForm_Resource<SkillData>("SO/Skill");

            foreach (var data in SkillDatas)
            {
                // Skills are keyed by ScriptName, not Name, so GetSkillData must be given the
                // script name.
                Extend.CheckAdd(skillDataDic, data.ScriptName, data);
            }
        }

        void InitTalentDataDic()
        {
            var SkillDatas = Loader.GetAllForm_Resource<TalentSkillData>("SO/Talent");

            foreach (var data in SkillDatas)
            {
                Extend.CheckAdd(talentSkillDataDic, data.Name, data);
            }
        }

        void InitEquipmentSoDic()
        {
            var equipmentSos = Loader.GetAllForm_Resource<EquipmentSystem.EquipmentSo>("So/Equipment");
            foreach (var data in equipmentSos)
            {
                Extend.CheckAdd(equipmentSosDic, data.Name, data);
            }
        }

        void InitCharacterLookDic()
        {
            // Builds one Character_Look for each name in Dialog_Path.CharacterNames;
            // Dictionary.Add throws ArgumentException if a name appears twice.
            foreach (var name in Dialog_Path.CharacterNames)
            {
                characterLookDic.Add(name, new Character_Look(name));

                Loader.GetAllForm_Resource<Sprite>("Ui/Look/" + name);

                foreach (DialogLook dialogLook in Enum.GetValues(typeof(DialogLook)))
                {
                    // The sprite path is Ui/Look/{name}/{look}; for example, the Idle_1 look loads
                    // Ui/Look/{name}/Idle_1.
                    var sprite = Loader.ResourceLoad<Sprite>(string.Format("{0}/{1}/{2}", "Ui/Look", name, dialogLook));
                    if (sprite == null)
                    {
                        // A missing sprite falls back to the Idle_1 entry already added, so Idle_1
                        // must come before any missing look in the order Enum.GetValues returns,
                        // which is value order.
                        characterLookDic[name].Looks.Add(dialogLook, characterLookDic[name].Looks[DialogLook.Idle_1]);
                    }
                    else
                    {
                        characterLookDic[name].Looks.Add(dialogLook, sprite);
                    }
                }
            }
        }

        void InitBuffDataDic()
        {
            var BuffDatas = Loader.GetAllForm_Resource<BuffData>("SO/Buff");

            foreach (var data in BuffDatas)
            {
                Extend.CheckAdd(buffDataDic, data.Name, data);
            }
        }

        void InitBulletDataDic()
        {
            var BulletDatas = Loader.GetAllForm_Resource<BulletData>("SO/Bullet");

            foreach (var data in BulletDatas)
            {
                // Bullets are keyed by paramater.Name, the name GetBulletData expects.
                Extend.CheckAdd(bulletDataDic, data.paramater.Name, data);
            }
        }

        void InitLevelScripData()
        {
            var levels = Loader.GetAllForm_Resource<LevelScriptObj>("ScriptableObject/LevelScriptObjs");

            foreach (var data in levels)
            {
                // The first level asset with a given LevelId wins, and later assets with the same
                // id are skipped in both tables.
                if (!levelScriptObjsDic.ContainsKey(data.LevelId))
                {
                    levelScriptObjsDic.Add(data.LevelId, data);
                }

                if (!userLevelDataDic.ContainsKey(data.LevelId))
                {
                    // Each level also gets a UserLevelData built from its script, so
                    // GetUserLevelData has an entry for every loaded level id.
                    userLevelDataDic.Add(data.LevelId, new UserLevelData(data));
                }
            }
        }

        /// <summary>
        /// 获取敌人数据
        /// </summary>
        /// <param name="enemyId"></param>
        /// <returns></returns>
        public static EnemyData GetEnemyData(string enemyId)
        {
            // Throws rather than returning null, so a null check cannot detect an unknown id; the
            // message carries the id.
            if (!Instance.enemyDataDic.ContainsKey(enemyId))
            {
                throw new System.NullReferenceException("字典中未找到该 Enemy id " + enemyId);
            }

            return Instance.enemyDataDic[enemyId];
        }
        /// <summary>
        /// Looks exist only for names in Dialog_Path.CharacterNames, so any other name throws.
        /// </summary>
        public static Character_Look GetCharacterLook(string name)
        {
            if (!Instance.characterLookDic.ContainsKey(name))
            {
                throw new System.NullReferenceException("字典中未找到该 CharacterLook name " + name);
            }
            return Instance.characterLookDic[name];
        }


        /// <summary>
        /// 获取塔数据
        /// </summary>
        /// <param name="towerId"></param>
        /// <returns></returns>
        public static TowerData GetTowerData(string towerId)
        {
            if (!Instance.towerDataDic.ContainsKey(towerId))
            {
                throw new System.NullReferenceException("字典中未找到该 Tower id " + towerId);
            }
            return Instance.towerDataDic[towerId];
        }

        public static Basic_TowerData GetBasicTowerData(string towerId)
        {
            // Only towers loaded as Basic_TowerData are present, so an id that GetTowerData
            // accepts can still throw here.
            if (!Instance.basicTowerDatas.ContainsKey(towerId))
            {
                throw new System.NullReferenceException("字典中未找到该 BasicTower id " + towerId);
            }
            return Instance.basicTowerDatas[towerId];
        }

        /// <summary>
        /// 获取所有塔的Id
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllTowerId()
        {
            // Same contents as AllTowerList, as a new list on each call.
            return new List<string>(Instance.towerDataDic.Keys);
        }

        /// <summary>
        /// 获取英雄数据
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public static HeroData GetHeroData(string heroId)
        {
            if (!Instance.heroDataDic.ContainsKey(heroId))
            {
                throw new System.NullReferenceException("字典中未找到该 Hero id " + heroId);
            }
            return Instance.heroDataDic[heroId];
        }

        /// <summary>
        /// 获取装备数据
        /// </summary>
        /// <param name="equipmentSoId"></param>
        /// <returns></returns>
        public static EquipmentSystem.EquipmentSo GetEquipmentSo(string equipmentSoId)
        {
            if (!Instance.equipmentSosDic.ContainsKey(equipmentSoId))
            {
                throw new System.NullReferenceException("字典中未找到该 EquipmentSo id " + equipmentSoId);
            }
            return Instance.equipmentSosDic[equipmentSoId];
        }

        /// <summary>
        /// 获取所有英雄的Id
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllHero()
        {
            return new List<string>(Instance.heroDataDic.Keys);
        }

        public static LevelScriptObj GetLevelScipt(string id)
        {
            if (!Instance.levelScriptObjsDic.ContainsKey(id))
            {
                // Same contract as the other static getters; the message names the type,
                // LevelScriptObj, and the id.
                throw new NullReferenceException(string.Format("字典中未找到该类型 {0}  id {1}  信息", typeof(LevelScriptObj), id));
            }

            return Instance.levelScriptObjsDic[id];
        }

        public static UserLevelData GetUserLevelData(string id)
        {
            if (!Instance.userLevelDataDic.ContainsKey(id))
            {
                throw new NullReferenceException(string.Format("字典中未找到该类型 {0}  id {1}  信息", typeof(UserLevelData), id));
            }

            return Instance.userLevelDataDic[id];
        }

        public SkillData GetSkillData(string scriptName)
        {
            // Unlike the static getters, a missing skill only logs and returns null, so callers
            // must check the result.
            if (!skillDataDic.ContainsKey(scriptName))
            {
                Debug.Log("未找到该技能数据 id    " + scriptName);
                return null;
            }

            return skillDataDic[scriptName];
        }

        public TalentSkillData GetTalentSkillData(string scriptName)
        {
            if (!talentSkillDataDic.ContainsKey(scriptName))
            {
                Debug.Log("未找到该天赋技能数据 id    " + scriptName);
                return null;
            }

            return talentSkillDataDic[scriptName];
        }

        public BuffData GetBuffData(string scriptName)
        {
            if (!buffDataDic.ContainsKey(scriptName))
            {
                Debug.Log("未找到该Buff数据 id    " + scriptName);
                return null;
            }

            return buffDataDic[scriptName];
        }

        public BulletData GetBulletData(string Name)
        {
            if (!bulletDataDic.ContainsKey(Name))
            {
                Debug.Log("未找到该Bullet数据 id    " + Name);
                return null;
            }

            return bulletDataDic[Name];
        }

        public RuntimeAnimatorController GetAnim(string path)
        {
            // The first request for a path loads the controller from Resources and caches it, and
            // later requests return the cached one. A failed load throws and caches nothing.
            if (!animatorOverrideDic.ContainsKey(path))
            {
                var AnimatorController =  Loader.ResourceLoad<RuntimeAnimatorController>(path);
                if (AnimatorController==null)
                {
                    throw new NullReferenceException("未找到该Buff数据 id    " + path);
                }

                animatorOverrideDic.Add(path, AnimatorController);
            }

            return animatorOverrideDic[path];
        }


        public FxData GetFxData(string dataName)
        {
            if (!fxDataDic.ContainsKey(dataName))
            {
                // Effect data loads lazily from So/Fx/{dataName}: GetFxData("Hit") loads So/Fx/Hit
                // on the first call and reuses the cached copy afterwards. A failed load throws.
                var So = Loader.ResourceLoad<FxData>("So/Fx/" + dataName);
                if (So == null)
                {
                    throw new NullReferenceException("未找到该Buff数据 id    " + dataName);
                }
                fxDataDic.Add(dataName, So);
            }

            return fxDataDic[dataName];
        }

    }
}
