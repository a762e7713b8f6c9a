using data;
using other;
using so;
using timeline;
using ui;
using UnityEngine;

namespace game.manager
{
    /// <summary>
    /// 遊戲管理: the game state and speed, the level being played (chosen before the Level scene
    /// loads and kept across scenes), the scene hooks of the live singletons, and the way in and
    /// out of a level. Kept across scenes; what a level spawns goes under GameStuffs, which goes
    /// with the scene.
    /// </summary>
    public class GameManager : KeepMonoSingleton<GameManager>
    {
        /// <summary>
        /// 遊戲狀態, changed only through ChangeGameState.
        /// </summary>
        public static GameState GameState { get; private set; }

        /// <summary>
        /// True when the level just ended was passed for the first time; GameShowController sets
        /// it at game over and clears it when a level starts.
        /// </summary>
        public static bool IsFirstPass;

        /// <summary>
        /// The level is played as its challenge. ChangeDifficult switches it; it holds for every
        /// level loaded until switched back.
        /// </summary>
        public static bool IsChallenge { get; private set; }

        /// <summary>
        /// While set, SpeedChange does nothing. LockSpeed1 sets it and ResetSpeed clears it.
        /// </summary>
        public static bool isLockSpeedChange;

        /// <summary>
        /// 遊戲速度: 1 or 2, the time scale while the game is not paused.
        /// </summary>
        public static float GameSpeed { get; private set; } = 1;

        public static LevelScriptObj LevelScriptObj => Instance._levelScriptObj;

        /// <summary>
        /// The level LoadLevel builds. It starts as GameSetting.StartLevel and is replaced by the
        /// level chosen before the Level scene loads; a retry loads it again.
        /// </summary>
        public LevelScriptObj _levelScriptObj;

        private Transform gameStuffs;

        /// <summary>
        /// Parent of the towers, characters and bullets of the scene: a root object of the
        /// current scene, made on first use, so it goes with the scene while this manager stays.
        /// </summary>
        public Transform GameStuffs
        {
            get
            {
                if (gameStuffs == null)
                {
                    gameStuffs = new GameObject(nameof(GameStuffs)).transform;
                }
                return gameStuffs;
            }
        }

        /// <summary>
        /// The level item prefab holds the level's map (its tilemaps), props and its
        /// GameShowController; a challenge has its own, named with "_Challenge" after the id.
        /// </summary>
        private string LevelItemPath => "Prefab/Other/Level_Items/LevelItem_" + _levelScriptObj.LevelId
                                        + (IsChallenge ? "_Challenge" : "");

        protected override void Init()
        {
            base.Init();
            if (_levelScriptObj == null)
            {
                _levelScriptObj = SingletonSo<GameSetting>.Instance.StartLevel;
            }
        }

        #region 遊戲狀態

        /// <summary>
        /// The Pause state stops the clock (time scale 0); any other state runs it at the game
        /// speed.
        /// </summary>
        public static void ChangeGameState(GameState state)
        {
            GameState = state;
            Time.timeScale = state == GameState.Pause ? 0 : GameSpeed;
        }

        /// <summary>
        /// Switches between the level and its challenge for the levels loaded from now on
        /// (developer hotkey 4).
        /// </summary>
        public static void ChangeDifficult()
        {
            IsChallenge = !IsChallenge;
            Debug.Log($"IsChallenge : {IsChallenge}");
        }

        #endregion

        #region 場景切換

        /// <summary>
        /// 場景切換前: every live singleton's BeforeSceneChange, in the order they came to life.
        /// </summary>
        public static void BeforeLoad()
        {
            foreach (ISingleton s in ISingleton.Singletons.ToArray())
            {
                s.BeforeSceneChange();
            }
        }

        /// <summary>
        /// 場景切換後: every live singleton's AfterSceneChange, after the level or home is set up.
        /// </summary>
        public static void AfterLoad()
        {
            foreach (ISingleton s in ISingleton.Singletons.ToArray())
            {
                s.AfterSceneChange();
            }
        }

        /// <summary>
        /// 家場景準備: the level map runs at normal speed, unlocked and not paused.
        /// </summary>
        public static void HomePrepare()
        {
            Instance.ResetSpeed();
            ChangeGameState(GameState.Play);
        }

        /// <summary>
        /// The game's quit: every live singleton's GameQuite (DataManager saves the slot).
        /// </summary>
        private void OnApplicationQuit()
        {
            ChangeGameState(GameState.Quit);
            foreach (ISingleton s in ISingleton.Singletons.ToArray())
            {
                s.GameQuite();
            }
        }

        #endregion

        #region 關卡

        /// <summary>
        /// 載入關卡, once the game scene has loaded: the level's item (map, props and its
        /// GameShowController, which takes the level from here: hero, the player's fall when the
        /// mask hides, StartPlay), its points and paths, the singletons' LevelPrepare, the
        /// talents, then its wave timeline, which fills the HUD of the scene's Game_UiManager.
        /// </summary>
        public void LoadLevel()
        {
            // 關卡數據
            _levelScriptObj = ResourcesDataManager.GetLevelScipt(_levelScriptObj.LevelId);

            // 關卡道具與GameShow
            Loader.ResourceLoadGameObj<GameObject>(LevelItemPath);

            // 點位 (from the item's tilemaps) and the enemy paths
            PointManager.Instance.SetPoint();
            Mono_Singleton<PathManager>.Instance.LoadPath(_levelScriptObj.TileMapData);

            // 關卡準備: the core is part of every level, so it is there to be prepared (full and
            // no longer invincible) even when the item brings none.
            _ = CoreManager.Instance;
            foreach (ISingleton s in ISingleton.Singletons.ToArray())
            {
                s.LevelPrepare();
            }

            // 天賦: the start bonuses of the unlocked talents
            GameSetting gameSetting = SingletonSo<GameSetting>.Instance;
            gameSetting.supportTalentTreeData.CheckTalent();
            gameSetting.physicalTowerTalentTreeData.CheckTalent();
            gameSetting.magicTowerTalentTreeData.CheckTalent();
            gameSetting.soldierTowerTalentTreeData.CheckTalent();

            // 波次
            TimelineManager.Instance.LoadTimeline(_levelScriptObj);
        }

        /// <summary>
        /// 關卡結算: the settlement panel for the result (its buttons lead back to the map or
        /// retry).
        /// </summary>
        public void LevelComplete(SettlementType type)
        {
            SingletonPanel<GameUi_SettlementPanel>.Instance.GameComplete(type);
        }

        /// <summary>
        /// 重新挑戰: the same scene again, which loads the same level.
        /// </summary>
        public void RetryLevel()
        {
            SceManager.ReLoadScene();
        }

        /// <summary>
        /// To the level map after a level (settlement's next, the ending).
        /// </summary>
        public void ToLevelMapScene()
        {
            SceManager.LoadScene(SceneType.LevelMap);
        }

        /// <summary>
        /// Back to the home base, which is the level map for now (settlement's home, the pause
        /// menu's back); the level's timeline stops as at game over, so its waves stay behind.
        /// </summary>
        public void ToBaseScene()
        {
            TimelineManager.Pause();
            SceManager.LoadScene(SceneType.LevelMap);
        }

        /// <summary>
        /// Developer hotkey 0: every level of the slot passed, which unlocks what each level
        /// unlocks, and the tower level 3 and skill upgrades; both saved.
        /// </summary>
        public void UnlockAll()
        {
            foreach (LocalLevelData levelData in LocalLevelThing.LocalLevelDataDic.Values)
            {
                levelData.PassedLevel(false);
            }
            LocalLevelThing.Save();

            LocalTowerThing.GetDataHandler().Data.CanUpgradeToLevel3 = true;
            LocalTowerThing.GetDataHandler().Data.CanUpgradeToSkill = true;
            LocalTowerThing.Save();
            Debug.Log("UnlockAll");
        }

        #endregion

        #region 遊戲速度

        /// <summary>
        /// Speed 1 and the speed buttons free again; each level starts so.
        /// </summary>
        public void ResetSpeed()
        {
            isLockSpeedChange = false;
            SetSpeed(1);
        }

        /// <summary>
        /// Speed 1, and SpeedChange does nothing until ResetSpeed or the data panel unlocks it
        /// (game over, boss shows).
        /// </summary>
        public void LockSpeed1()
        {
            SetSpeed(1);
            isLockSpeedChange = true;
        }

        /// <summary>
        /// The speed button: 1 to 2 and back, unless locked.
        /// </summary>
        public void SpeedChange()
        {
            if (isLockSpeedChange) return;
            SetSpeed(GameSpeed == 1 ? 2 : 1);
        }

        /// <summary>
        /// The speed is the time scale, unless the game is paused; in a game scene the data panel
        /// shows the button of the other speed.
        /// </summary>
        private void SetSpeed(float speed)
        {
            GameSpeed = speed;
            if (GameState != GameState.Pause)
            {
                Time.timeScale = GameSpeed;
            }

            if (!SceManager.isGameScene) return;
            if (GameSpeed == 1)
            {
                SingletonPanel<GameUi_GameDataPanel>.Instance.SetPlaySpeed1();
            }
            else
            {
                SingletonPanel<GameUi_GameDataPanel>.Instance.SetPlaySpeed2();
            }
        }

        #endregion
    }
}
