/*
 * A challenge variant of the Level 3-5 fight. StartPlay enables every input and panel and enters
 * Play immediately, then waits for the wave flag to be clicked. After that it hides the game
 * panel. Three seconds later it deducts 5 points, reveals the boss show, plays its sound and
 * focuses the camera on it. PathFlagShow shows the panel again and returns the 5 points one second
 * later.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using game;
using game.manager;
using item;
using plug;
using so;
using UnityEngine;
using UnityEngine.InputSystem;
using ui;
using timeline;
using Loop = so.Loop;

namespace other
{
    public class Level_3_5_Challenge_GameShow : Level_3_5_GameShow
    {
        [SerializeField] private Map_3_Boss_Show map3BossShow;
        public Transform blackHole;
        
        public static Level_3_5_Challenge_GameShow Map_3_5_Challenge_GameShow { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            // Set after the base Awake, so the static points to the most recently awakened
            // instance.
            Map_3_5_Challenge_GameShow = this;
        }

        protected override void HideUi()
        {
            base.HideUi();
            
            GameUi_Map3_SkillPanel.Instance.PanelHide();
        }

        public override void StartPlay()
        {
            Class_Singleton<HeroSkill_InputAction>.Instance.Enable(true);
            Class_Singleton<Ui_InputAction>.Instance.Enable(true);
            Class_Singleton<Map3_Skill_InputAction>.Instance.Enable(true);
            GameUi_GameDataPanel.Instance.PanelShow();
            GameUi_HeroSkill_Panel.Instance.PanelShow();
            TimelineManager.Instance.PathFlagShow();
            GameUi_Map3_SkillPanel.Instance.MoveOutPanel();
            GameUi_NewThingPanel.Instance.PopLevelNewThingItem(GameManager.LevelScriptObj);
            GameManager.ChangeGameState(GameState.Play);

            TowerPickableKeeper.EnableAllPickableKeeper();
            Challenge_Step_1_Start();
        }

        private void Challenge_Step_1_Start()
        {
            // Step 2 runs only once WaveFlag.isClicked is true.
            this.WaitExecute(() => WaveFlag.isClicked, Challenge_Step_2_Start);
        }

        private void Challenge_Step_2_Start()
        {
            LayerPanel.Instance.GamePanelHide();
            this.DelayExecute(3f, () =>
            {
                // The 5 points deducted here are returned by PathFlagShow's GivePoint(5).
                Map3Thing.Instance.GivePoint(-5);
                map3BossShow.gameObject.SetActive(true);
                Debug.Log("PlayAudio");
                Level_Audio_Level_3_5_Challenge.Level_3_5_Challenge_Instance.Level_3_5_Challenge_BossShow.PlayClip();
                // Focuses the camera on the boss show with values 7 and 2.
                Mono_Singleton<game.CameraManager>.Instance.CameraFocus(map3BossShow.transform, 7f, 2f);
            });   
        }

        public void PathFlagShow()
        {
            LayerPanel.Instance.GamePanelShow();
            this.DelayExecute(1f, () =>
            {
                Map3Thing.Instance.GivePoint(5);
            });    
        }

        /// <summary>
        /// Empty, so passing the challenge triggers nothing here.
        /// </summary>
        public override void LevelPassed()
        {
        }
    }
}
