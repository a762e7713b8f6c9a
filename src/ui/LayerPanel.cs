using System.Collections.Generic;
using data;
using game.manager;
using UnityEngine;
using UnityEngine.InputSystem;

namespace ui
{
    /// <summary>
    /// The UI root kept for the whole run, made once from RefrenceSO.CommonUi_LayerPanelObj. Its
    /// children are the layers, named after LayerType: Hide (an inactive object, so a panel parked
    /// there is inactive too), Buttom, Middle, StaticUi and Font, drawn in that order, Font on top.
    /// A panel moves between them as it shows and hides; LayerPanel holds every panel it has
    /// placed until the scene's UI goes away (RemoveAllFont).
    /// </summary>
    public class LayerPanel
    {
        public static LayerPanel Instance { get; private set; }

        /// <summary>
        /// The hidden layer: hidden panels and the tooltip wait here.
        /// </summary>
        public static RectTransform Panel_Hide { get; private set; }

        /// <summary>
        /// The front layer, above every other.
        /// </summary>
        public static RectTransform Panel_Font { get; private set; }

        private readonly Dictionary<LayerType, RectTransform> layers = new Dictionary<LayerType, RectTransform>();

        /// <summary>
        /// Every panel placed through the layers, in the order they came.
        /// </summary>
        private readonly List<StaticPanel> panels = new List<StaticPanel>();

        /// <summary>
        /// The panels shown on the Font layer now.
        /// </summary>
        private readonly List<StaticPanel> fontPanels = new List<StaticPanel>();

        /// <summary>
        /// The shown panels whose PanelType is PauseGame; the game stays paused while there is one.
        /// </summary>
        private readonly List<StaticPanel> pausePanels = new List<StaticPanel>();

        private GameState stateBeforePause;

        /// <summary>
        /// The scene's main menu panel (MainPanel on the title screen, the pause menu in a level);
        /// null between scenes.
        /// </summary>
        private StaticPanel defaultPanel;

        /// <summary>
        /// No panel is shown on the Font layer.
        /// </summary>
        public bool isFontNull => fontPanels.Count == 0;

        /// <summary>
        /// Made once, by SceManager's Init, before any panel; the root is kept across scenes.
        /// </summary>
        public static LayerPanel Load()
        {
            GameObject obj = Object.Instantiate(RefrenceSO.Instance.CommonUi_LayerPanelObj);
            obj.name = nameof(LayerPanel);
            Object.DontDestroyOnLoad(obj);
            Instance = new LayerPanel(obj.transform);
            return Instance;
        }

        private LayerPanel(Transform trans)
        {
            foreach (LayerType layerType in System.Enum.GetValues(typeof(LayerType)))
            {
                if (layerType == LayerType.None) continue;
                layers.Add(layerType, trans.Find(layerType.ToString()) as RectTransform);
            }

            Panel_Hide = layers[LayerType.Hide];
            Panel_Font = layers[LayerType.Font];

            // A shown panel that takes input itself (the package) hears the pointer's moves and the
            // confirm press of the UI map.
            BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("Ui_MouseMove",
                context => { foreach (StaticPanel panel in ShownPanels()) panel.MouseMove(context); });
            BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("Ui_Click",
                context => { foreach (StaticPanel panel in ShownPanels()) panel.Confirm(context); });
        }

        private List<StaticPanel> ShownPanels() => panels.FindAll(panel => !panel.IsHide);

        /// <summary>
        /// Moves the panel to the layer of its CurLayerType, on top of that layer's other panels.
        /// A PauseGame panel pauses the game until it hides.
        /// </summary>
        public void ShowPanel(StaticPanel panel)
        {
            Hold(panel);
            panel.transform.SetParent(layers[panel.CurLayerType], false);
            panel.transform.SetAsLastSibling();

            if (panel.CurLayerType == LayerType.Font)
            {
                if (!fontPanels.Contains(panel)) fontPanels.Add(panel);
            }
            else
            {
                fontPanels.Remove(panel);
            }

            if (panel.PanelType == PanelType.PauseGame)
            {
                PauseGame(panel);
            }
        }

        /// <summary>
        /// Shows the held panel whose object has this name; nothing happens when no panel has it.
        /// </summary>
        public void ShowPanel(string panelName)
        {
            foreach (StaticPanel panel in panels.ToArray())
            {
                if (panel.transform.name == panelName)
                {
                    panel.Show();
                    return;
                }
            }
        }

        /// <summary>
        /// Sends the panel to the hidden layer at once.
        /// </summary>
        public void HidePanel(StaticPanel panel)
        {
            Leave(panel);
            MoveToHide(panel);
        }

        /// <summary>
        /// The panel counts as hidden from now on but stays where it is while it fades; MoveToHide
        /// parks it when the fade ends.
        /// </summary>
        public void FadeHidePanel(StaticPanel panel)
        {
            Leave(panel);
        }

        /// <summary>
        /// Parks the panel under the hidden layer, unless it has been shown again meanwhile (a fade
        /// that ends after a new Show).
        /// </summary>
        public void MoveToHide(StaticPanel panel)
        {
            Hold(panel);
            if (!panel.IsHide) return;
            panel.transform.SetParent(Panel_Hide, false);
        }

        public void SetDefaultPanel(StaticPanel panel)
        {
            defaultPanel = panel;
        }

        /// <summary>
        /// Shows the panel on the Font layer, in front of everything, whatever its TargetLayerType.
        /// </summary>
        public void ShowFontPanel(StaticPanel panel)
        {
            panel.Show();
            panel.CurLayerType = LayerType.Font;
            ShowPanel(panel);
        }

        /// <summary>
        /// Hides every panel shown on the Font layer (one that refuses to hide stays).
        /// </summary>
        public void HideAllFont()
        {
            foreach (StaticPanel panel in fontPanels.ToArray())
            {
                panel.Hide();
            }
        }

        /// <summary>
        /// Called as a scene's UI goes away: every held panel is destroyed, the Font ones with the
        /// rest, so no panel outlives its scene. A KeepSingletonPanel (the mask, the debug window)
        /// skips DestroyPanel and stays held.
        /// </summary>
        public void RemoveAllFont()
        {
            foreach (StaticPanel panel in panels.ToArray())
            {
                panel.DestroyPanel();
            }
        }

        /// <summary>
        /// Forgets a panel that is being destroyed; a pause it held ends.
        /// </summary>
        public void RemovePanel(StaticPanel panel)
        {
            Leave(panel);
            panels.Remove(panel);
            if (defaultPanel == panel)
            {
                defaultPanel = null;
            }
        }

        /// <summary>
        /// Brings the level's HUD (the data bar and the hero skill bar) back.
        /// </summary>
        public void GamePanelShow()
        {
            GameUi_GameDataPanel.Instance.PanelShow();
            GameUi_HeroSkill_Panel.Instance.PanelShow();
        }

        /// <summary>
        /// Brings the data bar back and leaves the hero skill bar away.
        /// </summary>
        public void GamePanelShowWithoutHero()
        {
            GameUi_GameDataPanel.Instance.PanelShow();
        }

        /// <summary>
        /// Moves the level's HUD off the screen over half a second.
        /// </summary>
        public void GamePanelHide()
        {
            GameUi_GameDataPanel.Instance.PanelHide(0.5f);
            GameUi_HeroSkill_Panel.Instance.PanelHide();
        }

        private void Hold(StaticPanel panel)
        {
            if (!panels.Contains(panel))
            {
                panels.Add(panel);
            }
        }

        /// <summary>
        /// The panel is no longer shown: it leaves the Font panels and ends its pause.
        /// </summary>
        private void Leave(StaticPanel panel)
        {
            fontPanels.Remove(panel);
            if (pausePanels.Remove(panel) && pausePanels.Count == 0)
            {
                ResumeGame();
            }
        }

        /// <summary>
        /// The first pausing panel records the state to go back to and pauses the game (the Pause
        /// state stops the clock).
        /// </summary>
        private void PauseGame(StaticPanel panel)
        {
            if (pausePanels.Contains(panel)) return;
            if (pausePanels.Count == 0)
            {
                stateBeforePause = GameManager.GameState;
                GameManager.ChangeGameState(GameState.Pause);
            }
            pausePanels.Add(panel);
        }

        /// <summary>
        /// Goes back to the recorded state, only while the game is still paused, so a state set
        /// meanwhile (Loading, when the scene changes under a pause menu) stays.
        /// </summary>
        private void ResumeGame()
        {
            if (GameManager.GameState == GameState.Pause)
            {
                GameManager.ChangeGameState(stateBeforePause);
            }
        }
    }
}
