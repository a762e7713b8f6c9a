using System;
using game;

namespace data
{
    /// <summary>
    /// Settings shared by every slot, kept in the Common folder (DataManager's
    /// LocalSettingThingHandler), so switching or deleting a slot leaves them alone.
    /// </summary>
    [Serializable]
    public class LocalSettingThing
    {
        /// <summary>
        /// The Application.version the settings were last written by; null until the title screen
        /// first records it.
        /// </summary>
        public string version;
        /// <summary>
        /// Off by default: the player is drawn without the highlight until the option is turned on.
        /// </summary>
        public bool playerHighlight;
        /// <summary>
        /// The developer hotkeys of Mono_Manager; off by default.
        /// </summary>
        public bool EnableEditor;
        /// <summary>
        /// Music and sound-effect volume from 0 to 1, set in the option panel; full by default.
        /// </summary>
        public float musicVolume = 1;
        public float fxVolume = 1;
        /// <summary>
        /// The name of the Language chosen in the option panel; empty until one is chosen, and
        /// then the translation asset's own current language stays.
        /// </summary>
        public string language;

        public static KeepDataHandler<LocalSettingThing> GetDataHandler()
        {
            return DataManager.Instance.LocalSettingThingHandler;
        }
    }
}
