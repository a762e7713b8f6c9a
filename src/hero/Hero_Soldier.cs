using ui;

namespace hero
{
    /// <summary>
    /// A hero that fights as a soldier on the road (Hero_Fighter and the like): the soldier is its
    /// body in the fight, and its move skill sends that soldier about.
    /// </summary>
    public class Hero_Soldier : BaseHero
    {
        /// <summary>
        /// The hero does not attack itself; its soldier does.
        /// </summary>
        protected override void OnUpdate()
        {
        }

        public override void ChangeHeroFace()
        {
            duringSkill = true;
        }

        public override void AnimatorStateEnter()
        {
            if (heroState == HeroState.Born)
            {
                BaseHero_Audio.BaseHeroAudio.HeroBornFx.PlayClip();
                SingletonPanel<GameUi_HeroSkill_Panel>.Instance.SkillPanelMove(true);
                duringSkill = true;
            }
        }
    }
}
