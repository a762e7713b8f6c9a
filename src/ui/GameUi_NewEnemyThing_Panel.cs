/*
 * Shows a detail card for one enemy. The static loader builds the panel from a prefab referenced
 * in RefrenceSO, and the constructor finds and caches each child widget once. Show stores the
 * enemy in the data field, then fills the cached widgets through the Update helpers, which all
 * read that field. Attack, HP, loss value and both defence values are written as text. The two
 * defence values are also mapped to levels that drive the Ability light rows.
 */
using Enemy;
using so;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using Translator;
using data;
using other;
using DG.Tweening;
using game;

namespace ui
{
    public class GameUi_NewEnemyThing_Panel:SingletonPanel<GameUi_NewEnemyThing_Panel>
    {
        private Image icon;
        private TranslatorTextMeshPro nameText;
        private TranslatorTextMeshPro descText;
        private TranslatorTextMeshPro detailText;
        private Animator animator;
        private readonly LanguageTextMeshProUGUI hpText;
        private readonly LanguageTextMeshProUGUI atkText;
        private readonly LanguageTextMeshProUGUI hitPointText;
        private readonly Ability defAbility;
        private readonly Ability mDefAbility;
        private readonly Transform AtkPanel;
        private CursorAudioSourceClip audioSource;
        /// <summary>
        /// Set by Show and read by every Update helper, so it stays null until the first Show.
        /// </summary>
        private EnemyData data;
        public static GameUi_NewEnemyThing_Panel Load()
        {
            return Create(RefrenceSO.Instance.GameUi_NewEnemyThingPanelObj);
        }

        private readonly DefPopUiEvent defPopUiEvent;
        private readonly DefPopUiEvent mDefPopUiEvent;
        /// <summary>
        /// Every child path is resolved under "Msg". If a child is renamed or missing, Find returns
        /// null and the GetComponent call after it throws.
        /// </summary>
        public GameUi_NewEnemyThing_Panel(Transform trans) : base(trans)
        {
            PanelType = PanelType.PauseGame;
            animator = trans.GetComponent<Animator>();
            // The open sound uses the scrollOpenFx clip, played through this panel's own
            // AudioSource.
            audioSource = new CursorAudioSourceClip(AudioFxSo.Instance.scrollOpenFx.Clip,trans.GetComponent<AudioSource>());
            trans.Find("Close").GetComponent<Button>().onClick.AddListener(Hide);
            var msg = trans.Find("Msg");
            icon = msg.Find("IconPanel").Find("Icon").GetComponent<Image>();
            nameText = msg.Find("NameText").GetComponent<TranslatorTextMeshPro>();
            descText = msg.Find("DescriptionText").GetComponent<TranslatorTextMeshPro>();
            detailText = msg.Find("DetailText").GetComponent<TranslatorTextMeshPro>();
            AtkPanel = msg.Find("AtkPanel");
            // GetComponentInChildren lets the text component sit on "Text" itself or on any child
            // of it.
            atkText = AtkPanel.Find("Text").GetComponentInChildren<LanguageTextMeshProUGUI>();
            hpText = msg.Find("HpPanel").Find("Text").GetComponent<LanguageTextMeshProUGUI>();
            // The slash path does the same as two chained Find calls.
            hitPointText = msg.Find("DamagePointPanel/Text").GetComponentInChildren<LanguageTextMeshProUGUI>();
            defAbility = new Ability(msg.Find("DefPanel").Find("Light"));
            mDefAbility = new Ability(msg.Find("MDefPanel").Find("Light"));
            defPopUiEvent = msg.Find("DefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
            mDefPopUiEvent = msg.Find("MDefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
        }

        /// <summary>
        /// data is assigned before anything else because the Update helpers below read it, not the
        /// argument.
        /// </summary>
        public void Show(EnemyData enemy)
        {
            data = enemy;
            Instance.Show();
            nameText.SetByKey(enemy.Parameter.NameKey);
            descText.SetByKey(enemy.Parameter.DescriptionKey);
            // The key is built from the enemy name: an enemy named "Slime" looks up
            // "Detail_Slime".
            detailText.SetByKey("Detail_" + enemy.Name);
            // These two lines are mutually exclusive, so exactly one of the magic and physical
            // icons is active.
            AtkPanel.Find("Mag_Icon").gameObject.SetActive(enemy.Parameter.damagerParameter.IsMagic);
            AtkPanel.Find("Phy_Icon").gameObject.SetActive(!enemy.Parameter.damagerParameter.IsMagic);
            // Layer 0 at normalized time 0 restarts the state from its beginning on every Show,
            // even if it is already playing.
            animator.Play(AnimaHash.state_Trigger,0,0);
            icon.sprite = enemy.detailIcon;
            UpdateHpBar();
            UpdateAtk();
            UpdateLoseHp();
            UpdatePDef();
            UpdateMDef();
            audioSource.PlayClip();
        }

        private void UpdateHpBar()
        {
            hpText.text = data.Parameter.damageableParameter.Hp.ToString();
        }

        private void UpdateAtk()
        {
            var min = data.Parameter.damagerParameter.MinAtk;
            var max = data.Parameter.damagerParameter.MaxAtk;
            // Shows the range as text: MinAtk 5 and MaxAtk 12 give "5-12".
            atkText.text = $"{min}-{max}";
        }

        private void UpdateLoseHp()
        {
            hitPointText.text = data.Parameter.lossHp.ToString();
        }

        private void UpdatePDef()
        {
            // The level from Def.GetDefLevel sets the lights, while the pop-up shows the raw PDef
            // number.
            var a = Def.GetDefLevel(data.Parameter.damageableParameter.PDef);
            defAbility.SetAblilityLevel(a);
            defPopUiEvent.SetText(data.Parameter.damageableParameter.PDef.ToString());

        }

        private void UpdateMDef()
        {
            // Magic defence uses its own mapping, GetMDefLevel, rather than the physical one.
            var a = Def.GetMDefLevel(data.Parameter.damageableParameter.MDef);
            mDefAbility.SetAblilityLevel(a );
            mDefPopUiEvent.SetText(data.Parameter.damageableParameter.MDef.ToString());
        }
    }
}
