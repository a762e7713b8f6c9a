/*
 * Copies the shared hero sounds (born, move, skill-in-cooldown) out of the HeroAudioFxSo singleton
 * into properties and preloads each of them. Init runs SetAudioFx before PreLoad, so PreLoad only
 * touches clips that have already been assigned. Each hero's audio subclass extends both steps and
 * calls base first.
 */
using data;
using so;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// 工具类，只是将音效赋值一下。
    /// </summary>
    public class BaseHero_Audio : MonoBehaviour
    {
        /// <summary>
        /// Set on every Init call, so it refers to whichever hero audio object was initialized most
        /// recently.
        /// </summary>
        public static BaseHero_Audio BaseHeroAudio;
        public FxAudioSourceClip HeroBornFx { get; set; }
        public FxAudioSourceClip HeroMoveFx { get; set; }
        public FxAudioSourceClip HeroSkillInCdFx { get; set; }
        public virtual void Init()
        {
            BaseHeroAudio = this;
            SetAudioFx();
            // Must follow SetAudioFx, because PreLoad works on the clips that step assigns.
            PreLoad();
        }
        protected virtual void SetAudioFx()
        {
            HeroBornFx = SingletonSo<HeroAudioFxSo>.Instance.HeroBornFx;
            HeroMoveFx = SingletonSo<HeroAudioFxSo>.Instance.HeroMoveFx;
            HeroSkillInCdFx = SingletonSo<HeroAudioFxSo>.Instance.HeroSkillInCdFx;
        }
        protected virtual void PreLoad()
        {
            HeroBornFx.PreLoad();
            HeroMoveFx.PreLoad();
            HeroSkillInCdFx.PreLoad();
        }
    }
    public class Hero_Audio<THero> : BaseHero_Audio where THero : BaseHero
    {

    }
}
