/*
 * Runs the in-level HUD. A title bar holds coins, core HP and wave, and there are a settings
 * button, two speed buttons and a wave banner. Callers push values through CoinUpdate,
 * CoreHpUpdate, ShowWave and DataComplete. The HUD slides 200 units up out of view with PanelHide
 * and back with PanelShow or TitleShow, measured from positions taken in the constructor.
 */
using DG.Tweening;
using data;
using game;
using game.manager;
using other;
using so;
using Translator;
using TMPro;
using timeline;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static game.manager.Game_UiManager;

namespace ui
{
    public class GameUi_GameDataPanel : SingletonPanel<GameUi_GameDataPanel>
    {
        /// <summary>
        /// How far the HUD moves when hidden: 200 units up.
        /// </summary>
        UnityEngine.Vector3 offset = new UnityEngine.Vector3(0, 200);
        RectTransform title;
        RectTransform coreRect;
        TextMeshProUGUI coinText;
        TextMeshProUGUI coreHpText;
        TextMeshProUGUI waveText;
        GameObject waveTitleObj;
        LanguageTextMeshProUGUI waveTitleText;
        string key = "Ui_LevelPlay_EnemyWave";
        ClickUpDownWithOutlineButton settingButton;
        ClickUpDownWithOutlineButton speed_1_Btn;
        ClickUpDownWithOutlineButton speed_2_Btn;
        Vector3 oriTitlePos;
        Vector3 oriSettingPos;
        Vector3 oriSpeed1Pos;
        Vector3 oriSpeed2Pos;
        Vector3 oriCorePos;
        string finalWaveKey = "Ui_LevelPlay_EnemyFinalWave";
        int coreHp;

        public override LayerType TargetLayerType => LayerType.StaticUi;

        public static GameUi_GameDataPanel Load() => Create(SingletonSo<RefrenceSO>.Instance.GameUi_GameDataPanelObj);

        public GameUi_GameDataPanel(Transform trans) : base(trans)
        {
            title = trans.Find("Title").GetComponent<RectTransform>();
            coinText = title.Find("Coin/CoinText").GetComponent<TextMeshProUGUI>();
            coreRect = title.Find("Core").GetComponent<RectTransform>();
            coreHpText = coreRect.Find("CoreHpText").GetComponent<TextMeshProUGUI>();
            waveText = title.Find("Wave/WaveText").GetComponent<TextMeshProUGUI>();

            waveTitleObj = trans.Find("WaveTitle").gameObject;
            waveTitleText = trans.Find("WaveTitle/WaveText").GetComponent<Translator.LanguageTextMeshProUGUI>();

            settingButton = trans.Find("SettingBtn").GetComponent<ClickUpDownWithOutlineButton>();
            // Both speed buttons call the same toggle; which one is visible shows the current
            // speed, as SetPlaySpeed1 and SetPlaySpeed2 set.
            settingButton.clickAction = GameUi_LevelSettingPanel.Instance.Show;
            speed_1_Btn = trans.Find("Speed_1_Btn").GetComponent<ClickUpDownWithOutlineButton>();
            speed_1_Btn.clickAction = SwitchSpeed;
            speed_2_Btn = trans.Find("Speed_2_Btn").GetComponent<ClickUpDownWithOutlineButton>();
            speed_2_Btn.clickAction = SwitchSpeed;

            // Resting positions for the slide animations; the title and core use anchored
            // positions, the buttons local positions.
            oriTitlePos = title.anchoredPosition;
            oriSettingPos = settingButton.GetComponent<RectTransform>().localPosition;
            oriSpeed1Pos = speed_1_Btn.GetComponent<RectTransform>().localPosition;
            oriSpeed2Pos = speed_2_Btn.GetComponent<RectTransform>().localPosition;
            oriCorePos = coreRect.anchoredPosition;
        }

        void BtnEnter(string key, RectTransform btnRect)
        {
            PinTextMeshPro.Instance.NormalEnter(Translator.TranslateTerm_So.GetTermTrans(key), btnRect, new Vector2(0, 50));
        }
        public void DataComplete()
        {
            CoinUpdate(Class_Singleton<CoinManager>.Instance.CurrentCoin);
            CoreHpUpdate(Mono_Singleton<CoreManager>.Instance.curHp, Mono_Singleton<CoreManager>.Instance.MaxHp);
            // CurWave is shown one higher, so a CurWave of 0 with WaveCount 10 reads "1/10".
            WaveUpdate(TimelineManager.Instance.CurWave + 1, TimelineManager.Instance.WaveCount);
        }
        public void CoinUpdate(int num)
        {
            coinText.text = num.ToString();
        }
        /// <summary>
        /// Shakes the core icon whenever the new HP is not above the last value stored. coreHp
        /// starts at 0, so a first call with 20 does not shake, a later 20 or 15 does.
        /// </summary>
        public void CoreHpUpdate(int cur, int max)
        {
            if (coreHp >= cur)
            {
                CoreShake();
            }
            coreHp = cur;
            coreHpText.text = string.Format("{0}", cur);

        }

        void WaveUpdate(int wave, int count)
        {
            waveText.text = $"{wave}/{count}";
        }

        public void LockSpeedChange(bool isLock)
        {
            GameManager.isLockSpeedChange = isLock;
            Debug.Log($"LockSpeedChange {isLock}");
        }

        void SwitchSpeed()
        {
            GameManager.Instance.SpeedChange();
        }

        /// <summary>
        /// At speed 1 the speed-1 button is hidden and the speed-2 button shown; SetPlaySpeed2 does
        /// the reverse.
        /// </summary>
        public void SetPlaySpeed1()
        {
            speed_1_Btn.gameObject.SetActive(false);
            speed_2_Btn.gameObject.SetActive(true);
        }
        public void SetPlaySpeed2()
        {
            speed_1_Btn.gameObject.SetActive(true);
            speed_2_Btn.gameObject.SetActive(false);
        }

        protected string translateText => TranslateTerm_So.GetTermTrans(key);
        /// <summary>
        /// The translated wave term is split on "_"; ShowWave reads two parts, so the term needs at
        /// least one underscore.
        /// </summary>
        protected string[] strings => translateText.Split("_", System.StringSplitOptions.None);

        /// <summary>
        /// Waves before the last show the split term around the number, and the last wave (wave
        /// equal to count or more) shows the final-wave term instead. The banner is hidden again
        /// after a delay of 2.
        /// </summary>
        public void ShowWave(int wave, int count)
        {
            waveTitleObj.SetActive(true);

            WaveUpdate(wave, count);

            if (wave < count)
            {
                waveTitleText.text = $"{strings[0]}  {wave}  {strings[1]}";
            }
            else
            {
                waveTitleText.text = TranslateTerm_So.GetTermTrans(finalWaveKey);
            }

            Mono_Manager.MonoManagerDelayExecute(2, () =>
            {
                waveTitleObj.SetActive(false);
            });
        }

        /// <summary>
        /// Shakes for 0.3 with strength 15 and vibrato 30, then snaps back to the stored position
        /// so that repeated shakes do not leave the icon out of place.
        /// </summary>
        void CoreShake()
        {
            coreRect.DOShakePosition(0.3f, 15, 30, 90).onComplete = () =>
            {
                coreRect.anchoredPosition = oriCorePos;
            };
        }

        public void TitleShow()
        {
            title.DOAnchorPosY(oriTitlePos.y, 0.5f);
        }

        /// <summary>
        /// Moves the HUD instantly; the overload with a time tweens the same parts over that time
        /// instead.
        /// </summary>
        public void PanelHide()
        {

            title.anchoredPosition = oriTitlePos + offset;
            settingButton.GetComponent<RectTransform>().localPosition = oriSettingPos + offset;
            speed_1_Btn.GetComponent<RectTransform>().localPosition = oriSpeed1Pos + offset;
            speed_2_Btn.GetComponent<RectTransform>().localPosition = oriSpeed2Pos + offset;
        }

        public void PanelHide(float time)
        {

            title.DOAnchorPosY(oriTitlePos.y + offset.y, time);
            settingButton.GetComponent<RectTransform>().DOLocalMoveY(oriSettingPos.y + offset.y, time);
            speed_1_Btn.GetComponent<RectTransform>().DOLocalMoveY(oriSpeed1Pos.y + offset.y, time);
            speed_2_Btn.GetComponent<RectTransform>().DOLocalMoveY(oriSpeed2Pos.y + offset.y, time);
        }

        public void PanelShow()
        {
            // The title is tweened down only when it is more than 1 unit above its resting y, so a
            // title already in place is not animated again.
            if (title.anchoredPosition.y - oriTitlePos.y > 1)
                title.DOAnchorPosY(oriTitlePos.y, 0.5f);

            settingButton.GetComponent<RectTransform>().DOLocalMoveY(oriSettingPos.y, 0.5f);
            speed_1_Btn.GetComponent<RectTransform>().DOLocalMoveY(oriSpeed1Pos.y, 0.5f);
            speed_2_Btn.GetComponent<RectTransform>().DOLocalMoveY(oriSpeed2Pos.y, 0.5f);
        }
    }
}
