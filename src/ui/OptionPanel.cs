using System;
using data;
using so;
using TMPro;
using Translator;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// Volume and language, kept in LocalSettingThing. Each row has two buttons and a text: the
    /// music and effect volumes step by a tenth between 0 and 1 and are set on AudioSetting's
    /// mixer ("MusicVolume", "FxVolume", in decibels); the language steps through Language and is
    /// set with TranslateTerm_So.ChangeLanguage. Every change is saved at once, and the saved
    /// values are put back when the panel is made, so they hold from the next start on.
    /// </summary>
    public class OptionPanel : SingletonPanel<OptionPanel>
    {
        private const float volumeStep = 0.1f;
        private const string musicVolumeName = "MusicVolume";
        private const string fxVolumeName = "FxVolume";

        private readonly TextMeshProUGUI musicText;
        private readonly TextMeshProUGUI fxText;
        private readonly TextMeshProUGUI languageText;

        private static LocalSettingThing Setting => LocalSettingThing.GetDataHandler().Data;

        public static OptionPanel Load()
        {
            return Create(RefrenceSO.Instance.StartUi_OptionPanelObj);
        }

        /// <summary>
        /// The rows are the children "Music", "Fx" (buttons "Minus", "Plus", text "Value") and
        /// "Language" (buttons "Left", "Right", text "Value"); "Back" closes the panel.
        /// </summary>
        public OptionPanel(Transform trans) : base(trans)
        {
            trans.Find("Back").GetComponent<ClickUpDownButton>().clickAction = Hide;

            Transform music = trans.Find("Music");
            music.Find("Minus").GetComponent<ClickUpDownButton>().clickAction = () => { ChangeMusicVolume(-volumeStep); };
            music.Find("Plus").GetComponent<ClickUpDownButton>().clickAction = () => { ChangeMusicVolume(volumeStep); };
            musicText = music.Find("Value").GetComponent<TextMeshProUGUI>();

            Transform fx = trans.Find("Fx");
            fx.Find("Minus").GetComponent<ClickUpDownButton>().clickAction = () => { ChangeFxVolume(-volumeStep); };
            fx.Find("Plus").GetComponent<ClickUpDownButton>().clickAction = () => { ChangeFxVolume(volumeStep); };
            fxText = fx.Find("Value").GetComponent<TextMeshProUGUI>();

            Transform language = trans.Find("Language");
            language.Find("Left").GetComponent<ClickUpDownButton>().clickAction = () => { StepLanguage(-1); };
            language.Find("Right").GetComponent<ClickUpDownButton>().clickAction = () => { StepLanguage(1); };
            languageText = language.Find("Value").GetComponent<TextMeshProUGUI>();

            SetMixerVolume(musicVolumeName, Setting.musicVolume);
            SetMixerVolume(fxVolumeName, Setting.fxVolume);
            if (!string.IsNullOrEmpty(Setting.language))
            {
                Language savedLanguage = (Language)Enum.Parse(typeof(Language), Setting.language);
                if (savedLanguage != TranslateTerm_So.CurLang)
                {
                    TranslateTerm_So.Instance.ChangeLanguage(savedLanguage);
                }
            }

            UpdateTexts();
        }

        void ChangeMusicVolume(float change)
        {
            Setting.musicVolume = StepVolume(Setting.musicVolume, change);
            SetMixerVolume(musicVolumeName, Setting.musicVolume);
            SaveSetting();
        }

        void ChangeFxVolume(float change)
        {
            Setting.fxVolume = StepVolume(Setting.fxVolume, change);
            SetMixerVolume(fxVolumeName, Setting.fxVolume);
            SaveSetting();
        }

        /// <summary>
        /// Rounded to tenths so repeated steps do not drift, and kept between 0 and 1.
        /// </summary>
        static float StepVolume(float volume, float change)
        {
            return Mathf.Clamp01(Mathf.Round((volume + change) * 10) / 10);
        }

        /// <summary>
        /// A volume of 1 is 0 dB, 0.5 about -6 dB; 0 is the mixer's floor of -80 dB.
        /// </summary>
        static void SetMixerVolume(string parameterName, float volume)
        {
            float db = volume > 0 ? Mathf.Log10(volume) * 20 : -80;
            AudioSetting.Instance.AudioMixer.SetFloat(parameterName, db);
        }

        /// <summary>
        /// Steps to the neighbouring Language, wrapping round at both ends.
        /// </summary>
        void StepLanguage(int step)
        {
            Language[] languages = (Language[])Enum.GetValues(typeof(Language));
            int index = Array.IndexOf(languages, TranslateTerm_So.CurLang);
            Language language = languages[(index + step + languages.Length) % languages.Length];
            TranslateTerm_So.Instance.ChangeLanguage(language);
            Setting.language = language.ToString();
            SaveSetting();
        }

        void SaveSetting()
        {
            LocalSettingThing.GetDataHandler().SaveData();
            UpdateTexts();
        }

        /// <summary>
        /// The volumes as percentages; the language by its name in its own script, the "Language"
        /// term's text for that language.
        /// </summary>
        void UpdateTexts()
        {
            musicText.text = Mathf.RoundToInt(Setting.musicVolume * 100) + "%";
            fxText.text = Mathf.RoundToInt(Setting.fxVolume * 100) + "%";
            languageText.text = TranslateTerm_So.GetLanguageTerm("Language").dic[TranslateTerm_So.CurLang];
        }
    }
}
