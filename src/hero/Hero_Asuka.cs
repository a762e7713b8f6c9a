/*
 * Runs a hero whose combat is split across three child weapon components: a gun, a missile
 * launcher and a laser. ComponentInit finds them, gives each a reference to the hero, and points
 * the hero's damager property at the missile component's damager. Level-ups for the first two
 * skills are forwarded to those components. HeroSkillState treats Skill_1 and Skill_2 as instant
 * upgrades and writes any other state into heroState. The animator callbacks play birth effects,
 * enable all three weapons once birth completes, and return finished states to Idle.
 */
using plug;
using UnityEngine;


namespace hero
{
    public class Hero_Asuka : BaseHero
    {
        public other.Hero_Asuka_Skill1_Gun skill_1_Gun { get; set; }
        public other.Hero_Asuka_Skill2_Missile skill_2_Missile { get; set; }
        public other.Hero_Asuka_Skill3_Laser skill_3_Laser { get; set; }

        /// <summary>
        /// Reads and writes skill_2_Missile.missileDamager, so the property is only usable after
        /// ComponentInit has assigned skill_2_Missile.
        /// </summary>
        public override plug.Hero_Damager damager 
        { 
            get => skill_2_Missile.missileDamager;
            protected set => skill_2_Missile.missileDamager = value;
        }

        public int Skill_1_level => skill_1_Gun.currentLevel;
        public int Skill_2_level => skill_2_Missile.currentLevel;

        public int Skill2Stage => skill_2_Missile.Stage;

        /// <summary>
        /// Base initialisation runs first, then the weapons are found; the gun and missile
        /// components are located by type among the children, and the laser by the child name
        /// "Asuka_Laser".
        /// </summary>
        protected override void ComponentInit()
        {
            base.ComponentInit();

            skill_1_Gun = gameObject.GetComponentInChildren<other.Hero_Asuka_Skill1_Gun>();
            skill_2_Missile = gameObject.GetComponentInChildren<other.Hero_Asuka_Skill2_Missile>();

            // The lookup is by name, so renaming that child breaks it.
            skill_3_Laser = transform.Find("Asuka_Laser").GetComponent<other.Hero_Asuka_Skill3_Laser>();

            skill_1_Gun.SetHero(this);
            skill_2_Missile.SetHero(this);
            skill_3_Laser.SetHero(this);

            // The laser object is activated here, but its WeaponEnable call waits until birth
            // completes.
            skill_3_Laser.gameObject.SetActive(true);

            this.damager = skill_2_Missile.missileDamager;

        }

        /// <summary>
        /// Replaces the base animator with the Asuka-specific controller.
        /// </summary>
        protected override void SetAnimator()
        {
            animator = new Hero_Asuka_AnimController(this);
        }

        /// <summary>
        /// Empty, so no damager is built here; damager resolves to the missile component's.
        /// </summary>
        protected override void SetDamager()
        {
        }

        /// <summary>
        /// The hero itself has no per-frame logic.
        /// </summary>
        protected override void OnUpdate()
        {
           
        }
        #region 等級更新

        /// <summary>
        /// Public write access to heroState for other objects.
        /// </summary>
        public void SetHeroState(HeroState state) => heroState = state;

        public void Skill_1_LevelUp() => skill_1_Gun.LevelUp();

        public void Skill_2_LevelUp() => skill_2_Missile.LevelUp();

        /// <summary>
        /// Every call first reports skill use to the player controller. Skill_1 and Skill_2 act as
        /// upgrades: they play a sound and an effect 1.7 below the put position, clear duringSkill,
        /// and return without changing heroState. Any other state, for example Skill_3, is written
        /// into heroState.
        /// </summary>
        public override void HeroSkillState(HeroState state)
        {
            Player.PlayerController.Instance.PlayerUseSkill();

            if (state == HeroState.Skill_1 || state == HeroState.Skill_2)
            {
                Hero_Audio_Asuka.Instance.Hero_Asuka_Upgrade_Fx.PlayClip();
                item.FxPlayer.PlayFx("Fx_Hero_Asuka_LevelUp", towerPickableKeeper.PutPosition + new Vector3(0, -1.7f));
                duringSkill = false;
                return;
            }



            heroState = state;
        }

        /// <summary>
        /// Asks only the gun and missile components to recheck affordability; the laser is not
        /// included.
        /// </summary>
        public void CheckCoinEnough()
        {
            skill_1_Gun.CheckCoinEnough();
            skill_2_Missile.CheckCoinEnough();
        }



        #endregion

        #region 變身
        /// <summary>
        /// Only marks duringSkill; nothing visual changes here.
        /// </summary>
        public override void ChangeHeroFace()
        {
            duringSkill = true;
        }

        #endregion

        #region  動畫


        /// <summary>
        /// Born plays the effect 1 unit below the put position. The attack and skill states have an
        /// explicit empty case, so nothing happens on entering them.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            switch(heroState)
            {
                case HeroState.Born:
                    BaseHero_Audio.BaseHeroAudio.HeroBornFx.PlayClip();
                    ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.SkillPanelMove(true);

                    item.FxPlayer.PlayFx("Fx_HeroBorn", towerPickableKeeper.PutPosition + new Vector3(0, -1f));

                    pickable.ImmediatePutDown(towerPickableKeeper);

                    duringSkill = true;
                    break;

                case HeroState.Ranged_Atk:
                case HeroState.Skill_1:
                case HeroState.Skill_2:
                case HeroState.Skill_3:
                    break;


                case HeroState.TeleOut:
                    TeleOutStart();
                    break;

                case HeroState.TeleIn:
                    TeleInStart();
                    break;
            }
        }


        /// <summary>
        /// Completing Born enables the hero and all three weapons. Ranged_Atk returns to Idle
        /// without touching duringSkill, whereas the skill states and TeleIn clear it. TeleOut
        /// chains into TeleIn.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch(heroState)
            {
                case HeroState.Born:
                    Enable = true;
                    duringSkill = false;
                    heroState = HeroState.Idle;

                    skill_1_Gun.WeaponEnable();
                    skill_2_Missile.WeaponEnable();
                    skill_3_Laser.WeaponEnable();
                    
                    break;

                case HeroState.Ranged_Atk:
                    heroState = HeroState.Idle;
                    break;

                case HeroState.TeleOut:
                    heroState = HeroState.TeleIn;
                    break;

                case HeroState.Skill_1:
                case HeroState.Skill_2:
                case HeroState.Skill_3:
                case HeroState.TeleIn:
                    heroState = HeroState.Idle;
                    duringSkill = false;
                    break;
            }
        }






        #endregion
    }
}
