using other;
using skill;
using so;
using ui;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Hero that fights as its soldier, Soldier_SuperPani. Its first move (or the 5-3 show) brings
    /// the soldier in at a road point through HeroTeleport(pos); later moves teleport the soldier
    /// there. Its skills play their effects (skill_1_1, skill_3) and skill 3 stands its blockers
    /// on the children of standPos. When the soldier dies the skills rest and the move skill
    /// counts down resumeTime, then the soldier comes back where it fell.
    /// </summary>
    public class Hero_SuperPani : Hero_Soldier
    {
        /// <summary>
        /// The SuperPani hero of the level now.
        /// </summary>
        public static Hero_SuperPani hero_SuperPani;

        [SerializeField]
        private SoldierData soldierData;

        /// <summary>
        /// Seconds from the soldier's death to its return.
        /// </summary>
        public float resumeTime = 20;

        /// <summary>
        /// Skill 1's strike effect; its children are where the strikes land.
        /// </summary>
        public SceneFxPlayer skill_1_1;

        /// <summary>
        /// Skill 3's effect.
        /// </summary>
        public SceneFxPlayer skill_3;

        /// <summary>
        /// Moved to skill 3's point; its children are where the blockers stand.
        /// </summary>
        public Transform standPos;

        /// <summary>
        /// The soldier; null before the first move and while it is dead.
        /// </summary>
        public Soldier_SuperPani soldier { get; private set; }

        public bool HadSoldier => soldier != null;

        /// <summary>
        /// Where the soldier fell, kept for the one that comes back.
        /// </summary>
        private Vector3 deadPos;

        private Hero_SuperPani_Move_Skill moveSkill;

        /// <summary>
        /// Before the first move the hero may move while nothing else holds it; afterwards only
        /// while its soldier lives and takes move orders.
        /// </summary>
        public override bool heroCanMove => base.heroCanMove && (HadSoldier ? soldier.CanMove : firstMove);

        protected override void ComponentInit()
        {
            hero_SuperPani = this;
            base.ComponentInit();
            moveSkill = skillable.GetSkill<Hero_SuperPani_Move_Skill>();
        }

        /// <summary>
        /// The soldier is born at pos; it takes no damage until the hero's birth has played.
        /// </summary>
        public override void HeroTeleport(Vector3 pos)
        {
            firstMove = false;
            heroState = HeroState.Born;
            Mono_Singleton<game.MarkPoint>.Instance.RemoveHeroPickable();
            soldier = Soldier_SuperPani.LoadSuperPani(soldierData);
            soldier.BornToPoint(pos);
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
            soldier = Soldier_SuperPani.LoadSuperPani(soldierData);
            soldier.DeadPos = deadPos;
            soldier.Resume();
            Enable = true;
            SingletonPanel<GameUi_HeroSkill_Panel>.Instance.HeroResume(true);
        }

        /// <summary>
        /// As the base; at the end of the birth the soldier starts taking damage.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            if (heroState == HeroState.Born && HadSoldier)
            {
                soldier.soldierDamageable.Enable(true);
            }
            base.AnimatorStateComplete();
        }
    }
}
