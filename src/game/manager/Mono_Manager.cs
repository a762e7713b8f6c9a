/*
 * Hosts debug shortcuts and play-time counting. BeforeSceneChange copies the EnableEditor setting
 * from local settings. Update checks that flag every frame, so the shortcuts in EditorUi act only
 * while it is on and Left Shift is held. FixedUpdate adds to the saved total run time on each
 * physics step outside the start screen. MonoManagerDelayExecute lets static code run delayed
 * actions on this instance.
 */
using UnityEngine;
using game;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using data;
using ui;
using so;
using tower;
using soldier;
using audio;
using Player;
using other;

namespace game.manager
{
    public class Mono_Manager : other.KeepMonoSingleton<Mono_Manager>
    {
        private bool enableEditor;

        private float time_1 = 0;
        private float time_2 = 0;


        private bool uiActive = true;

        bool countTime = false;

        public override void BeforeSceneChange()
        {
            // The setting is read here rather than every frame, so a change takes effect at the
            // next scene change; until then the field stays false and the shortcuts are off.
            enableEditor = LocalSettingThing.GetDataHandler().Data.EnableEditor;
        }
        void Update()
        {
            CheckThing();
        }
        void FixedUpdate()
        {
            // 是遊戲場景才開始計算時間
            if (SceManager.isCountTime)
            {
                // 總時間
                LocalUserSaveThing.RunTimeAdd(UnityEngine.Time.fixedDeltaTime);
            }

            // 遊戲速度
            var gameSpeed = GameManager.GameSpeed;
        }
        void CheckThing()
        {
            if (!enableEditor) return;

            if (Input.GetKey(KeyCode.LeftShift)) EditorUi();
        }
        void EditorUi()
        {
            // Ui
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                HomeUi_TowerPanel.StaticShowOrHide();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                HomeUi_EditorPanel.StaticShowOrHide();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                HomeUi_HeroPanel.StaticShowOrHide();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                GameManager.ChangeDifficult();
            }

            // From here on each handled key returns, so only the first matching key in this order
            // acts in a frame.
            if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                CoinManager.Instance.AddCoin(10000);
                return;
            }

            if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                CoreManager.CoreInvincible = !CoreManager.CoreInvincible;

                Debug.Log($"Core Invincible : {CoreManager.CoreInvincible}");
                return;
            }

            if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                GameCursor.Instance.ShowCursor(!UnityEngine.Cursor.visible);

                Debug.Log($"Cursor visible : {UnityEngine.Cursor.visible}");
                return;
            }

            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                Mono_Singleton<GameManager>.Instance.UnlockAll();
                return;
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                Map_4_Basket.Instance.AddMushroomToBasket(Map4_Mushroom.Red);
                return;
            }
            if (Input.GetKeyDown(KeyCode.Y))
            {
                Map_4_Basket.Instance.AddMushroomToBasket(Map4_Mushroom.Yellow);
                return;
            }
            if (Input.GetKeyDown(KeyCode.B))
            {
                Map_4_Basket.Instance.AddMushroomToBasket(Map4_Mushroom.Blue);
                return;
            }

            if (Input.GetKeyDown(KeyCode.K))
            {
                return;
            }
            if (Input.GetKeyDown(KeyCode.L))
            {
                Mono_Singleton<SoldierManager>.Instance.KillAllSoldier();
                return;
            }
            if (Input.GetKeyDown(KeyCode.G))
            {
                Mono_Singleton<GameShowController>.Instance.GameOver();
            }
        }

        /// <summary>
        /// Lets static code schedule an action after delayTime, using the singleton instance as the
        /// host.
        /// </summary>
        public static void MonoManagerDelayExecute(float delayTime, UnityAction action)
        {
            Mono_Extend.DelayExecute(Mono_Singleton<Mono_Manager>.Instance, delayTime, action);
        }

    }
}
