using game.manager;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// What the scene files would hold: one builder per SceneType, each making that scene's root
    /// objects from their prefabs in src/Resources/Prefab/Scene.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene(nameof(SceneType.GameStart), () =>
            {
                Root("GameStartUiManger");
                Root("GameCursor");
            });
            Engine.RegisterScene(nameof(SceneType.LevelMap), () =>
            {
                Root("LevelMapUiManger");
                Root("GameCursor");
                Root("OpenHeroUiArea");
                Root("OpenTowerUiArea");
                Root("OpenTalentUiArea");
            });
            // The game scenes: the level itself comes from GameManager.LoadLevel once loaded.
            foreach (SceneType game in new[] { SceneType.Level, SceneType.Develop, SceneType.Test })
            {
                Engine.RegisterScene(game.ToString(), () =>
                {
                    Root("Game_UiManager");
                    Root("GameCursor");
                    Root("CursorPoint");
                    Root("MarkPoint");
                    Root("ItemManager");
                    Root("HandPoint");
                    Root("Player");
                    Root("KeyPrompt");
                    Root("KeyPress");
                    Root("WaveFlag_Panel");
                    Root("GameWorldUiManager");
                    Root("SceneFxManager");
                });
            }
        }

        /// <summary>
        /// The managers the first scene holds and keeps across scenes (DontDestroyOnLoad): the
        /// camera rig, Mono_Manager, TimelineManager and GameManager.
        /// </summary>
        public static void BuildKept()
        {
            Root("CameraManager");
            Root("Mono_Manager");
            Root("TimelineManager");
            Root("GameManager");
        }

        static GameObject Root(string name)
        {
            GameObject obj = Object.Instantiate(Resources.Load<GameObject>("Prefab/Scene/" + name));
            obj.name = name;
            return obj;
        }
    }
}
