/*
 * Tracks the current and previous scene type and drives scene changes. Init maps the active
 * scene's name to a SceneType and loads LayerPanel. LoadScene masks the screen, turns off UI and
 * hero skill input, tells GameManager a load is starting, then loads the scene asynchronously and
 * waits for it to finish. OnLoadComplete then prepares the level or home map, fires
 * AfterSceneChange and marks loading complete.
 */
using audio;
using data;
using Player;
using ui;
using so;
using other;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace game.manager
{
    /// <summary>
    ///場景管理
    /// </summary>
    public class SceManager : other.Class_Singleton<SceManager>
    {
        /// <summary>
        /// False from the start of Load until the end of OnLoadComplete.
        /// </summary>
        public static bool isLoadComplete { get; private set; }


        public static SceneType PreSceneType = SceneType.None;
        private static SceneType _curSceneType = SceneType.None;
        private AsyncOperation ao;
        public static SceneType CurSceneType
        {
            get => _curSceneType;
            set
            {
                // Every assignment moves the old value into PreSceneType, even an equal one, so
                // after ReLoadScene both hold the same type.
                PreSceneType = _curSceneType;
                _curSceneType = value;
            }
        }
        /// <summary>
        /// 是否為遊戲場景
        /// </summary>
        public static bool isGameScene => CurSceneType switch
        {
            SceneType.Level or SceneType.Develop or SceneType.Test => true,
            _ => false,
        };

        /// <summary>
        /// True for every type except GameStart, None included; Mono_Manager uses it to count play
        /// time.
        /// </summary>
        public static bool isCountTime => CurSceneType switch
        {
            SceneType.GameStart => false,
            _ => true,
        };
        protected override void Init()
        {
            base.Init();
            CheckSceneName();
            LayerPanel.Load();
        }
        /// <summary>
        /// 重新載入場景
        /// </summary>
        public static void ReLoadScene()
        {
            LoadScene(CurSceneType);
        }
        /// <summary>
        /// 載入場景
        /// </summary>
        /// <param name="sceneType"></param>
        public static void LoadScene(SceneType sceneType)
        {
            Instance.Load(sceneType);
        }
        void Load(SceneType sceneType)
        {
            Debug.Log($"LoadScene {sceneType}");
            Mono_Singleton<CameraManager>.Instance.ResetCamera(0.4f);
            isLoadComplete = false;
            Mask_Panel.ShowMask();
            Ui_InputAction.Instance.Enable(false);
            HeroSkill_InputAction.Instance.DisposeInputAction();
            // 場景切換前
            GameManager.ChangeGameState(GameState.Loading);
            GameManager.BeforeLoad();


            // Set before the async load starts, so code that runs while the scene loads already
            // sees the new type.
            CurSceneType = sceneType;

            // 做優化用的
            System.GC.Collect();
            // 非同步
            ao = SceneManager.LoadSceneAsync(sceneType.ToString());

            Mono_Singleton<AudioManager>.Instance.FadeOutBgm(2);


            // Hands the wait to the Mono_Manager instance, with ao.isDone as the condition,
            // OnLoadComplete as the completion action and Loading as the extra callback.
            Mono_Extend.WaitRealExecute(Mono_Singleton<Mono_Manager>.Instance, () => ao.isDone, OnLoadComplete, Loading);
        }
        /// <summary>
        /// 加載場景中
        /// </summary>
        void Loading()
        {

        }
        /// <summary>
        /// 場景加載完成
        /// </summary>
        void OnLoadComplete()
        {
            Mask_Panel.ShowMask();
            Mask_Panel.HideMask(3f);

            // 遊戲場景內容
            if (isGameScene) Mono_Singleton<GameManager>.Instance.LoadLevel();
            // 家場景(暫時)
            switch (CurSceneType)
            {
                case SceneType.LevelMap:
                    GameManager.HomePrepare();
                    break;
            }

            // 場景加載完成後
            GameManager.AfterLoad();
            // Fired after AfterLoad, with the new scene type as its argument.
            BaseEvent<EventCenter>.Instance.EventTrigger("AfterSceneChange", CurSceneType);

            isLoadComplete = true;
        }
        void CheckSceneName()
        {
            switch (SceneManager.GetActiveScene().name)
            {
                case "GameStart":
                    CurSceneType = SceneType.GameStart;
                    break;
                case "Develop":
                    CurSceneType = SceneType.Develop;
                    break;
                case "Test":
                    CurSceneType = SceneType.Test;
                    break;
                case "LevelMap":
                    CurSceneType = SceneType.LevelMap;
                    break;

                // Any scene name not listed here is treated as a Level scene.
                default:
                    CurSceneType = SceneType.Level;
                    break;
            }
        }
    }
}
