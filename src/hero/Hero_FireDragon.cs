using item;
using other;
using skill;
using so;
using ui;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Hero that fights as its soldier, the flying Soldier_FireDragon. Its first move brings the
    /// soldier in at the road point chosen; later moves send the soldier there. When the soldier
    /// dies the skills rest and the move skill counts down resumeTime, then the soldier comes
    /// back where it fell.
    /// </summary>
    public class Hero_FireDragon : Hero_Soldier
    {
        /// <summary>
        /// The fire dragon hero of the level now.
        /// </summary>
        public static Hero_FireDragon hero_FireDragon;

        [SerializeField]
        private SoldierData soldierData;

        /// <summary>
        /// Seconds from the soldier's death to its return.
        /// </summary>
        public float resumeTime = 20;

        /// <summary>
        /// The soldier; null before the first move and while it is dead.
        /// </summary>
        public Soldier_FireDragon soldier { get; private set; }

        public bool HadSoldier => soldier != null;

        /// <summary>
        /// The three skills need the soldier on the field.
        /// </summary>
        public bool CanUseBaseSkill => Enable && HadSoldier;

        /// <summary>
        /// Where the soldier fell, kept for the one that comes back.
        /// </summary>
        private Vector3 deadPos;

        private Hero_FireDragon_Move_Skill moveSkill;

        /// <summary>
        /// Before the first move the hero may move while nothing else holds it; afterwards only
        /// while its soldier lives and takes move orders.
        /// </summary>
        public override bool heroCanMove => base.heroCanMove && (HadSoldier ? soldier.CanMove : firstMove);

        protected override void ComponentInit()
        {
            hero_FireDragon = this;
            base.ComponentInit();
            moveSkill = skillable.GetSkill<Hero_FireDragon_Move_Skill>();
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
            soldier = Soldier_FireDragon.LoadFireDragon(soldierData);
            soldier.BornToPoint(moveSkill.TargetPos);
        }

        /// <summary>
        /// The soldier died: the skills rest, the skill bar hides and the move skill counts down to
        /// the soldier's return.
        /// </summary>
        public void HeroDead()
        {
            deadPos = soldier.DeadPos;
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
            soldier = Soldier_FireDragon.LoadFireDragon(soldierData);
            soldier.DeadPos = deadPos;
            soldier.Resume();
            Enable = true;
            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.HeroResume(true);
        }
    }
}
