/*
 * Shows a card for a new level feature with an icon, a translated name and a translated
 * description. The constructor caches the widgets and wires Close to Hide. Show displays the
 * panel, fills the widgets from a NewThingData, restarts the open animation and plays the
 * scroll-open sound.
 */
using UnityEngine;
using data;
using UnityEngine.UI;
using game;
using other;
using so;
using UnityEngine.Serialization;
using Translator;


namespace ui
{
    public class GameUi_NewLevelThingPanel:SingletonPanel<GameUi_NewLevelThingPanel>
    {
        private Image icon;
        private TranslatorTextMeshPro nameText;
        private TranslatorTextMeshPro descText;
        private Animator animator;
        private CursorAudioSourceClip audioSource;

        public static GameUi_NewLevelThingPanel Load()
        {
            return Create(RefrenceSO.Instance.GameUi_NewLevelThingPanelObj);
        }

        


        /// <summary>
        /// Children are looked up by name under "Msg"; a missing name makes the chained
        /// GetComponent call throw.
        /// </summary>
        public GameUi_NewLevelThingPanel(Transform trans) : base(trans)
        {
            audioSource = new CursorAudioSourceClip(AudioFxSo.Instance.scrollOpenFx.Clip,trans.GetComponent<AudioSource>());
            PanelType = PanelType.PauseGame;
            animator = trans.GetComponent<Animator>();
            trans.Find("Close").GetComponent<Button>().onClick.AddListener(Hide);
            var msg = trans.Find("Msg");
            icon = msg.Find("Icon").GetComponent<Image>();
            nameText = msg.Find("NameText").GetComponent<TranslatorTextMeshPro>();
            descText = msg.Find("DescriptionText").GetComponent<TranslatorTextMeshPro>();
        }

        public void Show(NewThingData data)
        {
            Instance.Show();
            nameText.SetByKey(data.NameKey);
            descText.SetByKey(data.DescriptionKey);
            // Layer 0 at time 0 replays the animation from the start every time the card opens.
            animator.Play(AnimaHash.state_Trigger,0,0);
            icon.sprite = data.Icon;
            audioSource.PlayClip();
        } 
    }
}
