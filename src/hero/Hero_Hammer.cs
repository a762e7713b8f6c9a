using item;
using other;
using skill;
using so;
using ui;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Hero that fights as its soldier, Soldier_Hammer_Fighter. Its first move brings the soldier
    /// in at the road point chosen; later moves send the soldier there. Every enemy the soldier
    /// kills adds a level to the hammer power (shown on skill 2's slot), which strengthens its
    /// hits and heals it on each kill. When the soldier dies the skills rest and the move skill
    /// counts down resumeTime, then the soldier comes back where it fell.
    /// </summary>
    public class Hero_Hammer : Hero_Soldier
    {
        /// <summary>
        /// The hammer hero of the level now.
        /// </summary>
        public static Hero_Hammer hero_Hammer;

        [SerializeField]
        private SoldierData soldierData;

        /// <summary>
        /// Seconds from the soldier's death to its return.
        /// </summary>
        public float resumeTime = 20;

        /// <summary>
        /// The soldier; null before the first move and while it is dead.
        /// </summary>
        public Soldier_Hammer_Fighter soldier { get; private set; }

        public bool HadSoldier => soldier != null;

        /// <summary>
        /// The three skills need the soldier on the field.
        /// </summary>
        public bool CanUseBaseSkill => Enable && HadSoldier;

        /// <summary>
        /// Made before the skills, whose levels raise its attack and heal.
        /// </summary>
        public Hammer_Power hammerPower { get; private set; }

        private Hero_Hammer_Fighter_Move_Skill moveSkill;

        private SkillUi powerUi => SingletonPanel<GameUi_HeroSkill_Panel>.Instance.GetSkillUi(1);

        /// <summary>
        /// Before the first move the hero may move while nothing else holds it; afterwards only
        /// while its soldier lives and takes move orders.
        /// </summary>
        public override bool heroCanMove => base.heroCanMove && (HadSoldier ? soldier.CanMove : firstMove);

        protected override void ComponentInit()
        {
            hero_Hammer = this;
            hammerPower = new Hammer_Power();
            base.ComponentInit();
            moveSkill = skillable.GetSkill<Hero_Hammer_Fighter_Move_Skill>();
            powerUi.SetPowerLevel(hammerPower.Level);
        }

        /// <summary>
        /// The soldier killed an enemy: one more power level, and the soldier heals.
        /// </summary>
        public void OnKillEnemy()
        {
            hammerPower.LevelUp();
            powerUi.SetPowerLevel(hammerPower.Level);
            if (HadSoldier && hammerPower.ExtraHeal > 0)
            {
                soldier.soldierDamageable.GainHealthWithFx(hammerPower.ExtraHeal);
            }
        }

        /// <summary>
        /// The first move: the soldier is born at the road point the move skill chose (the tower
        /// place is not used).
        /// </summary>
        public override void HeroTeleport(TowerPickableKeeper place)
        {
            firstMove = false;
            heroState = HeroState.Born;
            Mono_Singleton<game.MarkPoint>.Instance.RemoveHeroPickable();
            soldier = Soldier_Hammer_Fighter.LoadHammer_Fighter(soldierData);
            soldier.BornToPoint(moveSkill.TargetPos);
        }

        /// <summary>
        /// The soldier died: the skills rest, the skill bar hides and the move skill counts down to
        /// the soldier's return.
        /// </summary>
        public void HeroDead()
        {
            // Aiming is left while the hero is still enabled, since a disabled hero's skills ignore
            // their cancel.
            skillManager.CancelSkill();
            soldier = null;
            Enable = false;
            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.HeroResume(false);
            moveSkill.RunCd();
            this.DelayExecute(resumeTime, Resume);
        }

        /// <summary>
        /// The soldier comes back where it fell.
        /// </summary>
        private void Resume()
        {
            soldier = Soldier_Hammer_Fighter.LoadHammer_Fighter(soldierData);
            soldier.Resume();
            Enable = true;
            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.HeroResume(true);
        }
    }
}
