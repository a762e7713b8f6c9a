/*
 * Adds one boss clip to everything Level_Audio_Level_3_5 sets up. Awake registers the object under
 * both its own static and the parent's static. Each override then chains through base first, so
 * all seven parent clips are assigned and preloaded before the challenge clip.
 */
using cfg;
using UnityEngine;

using DG.Tweening;
using data;
using so;


namespace other
{
    public class Level_Audio_Level_3_5_Challenge : Level_Audio_Level_3_5
    {
        public static Level_Audio_Level_3_5_Challenge Level_3_5_Challenge_Instance;
        public FxAudioSourceClip Level_3_5_Challenge_BossShow { get; set; }
        protected override void Awake()
        {
            Level_3_5_Challenge_Instance = this;
            // Callers that use Level_Audio_Level_3_5.Instance get this object, which carries all
            // of the parent's clips as well.
            Level_Audio_Level_3_5.Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_3_5_Challenge_BossShow = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_Challenge_BossShow;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            Level_3_5_Challenge_BossShow.PreLoad();
        }
    }
}
