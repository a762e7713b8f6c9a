/*
 * Runs a hero that launches drone units at enemies in one of two patterns, chosen by the animation
 * controller's beforeIsRed flag. ComponentInit stores the instance in a static field and builds
 * the animation controller, which also becomes the base animator. It then resets the skill-3 flag
 * and the extra drone count. OnUpdate moves an idle hero into Ranged_Atk when the damager allows
 * an attack animation. The animator callbacks then enter the damager's attack state and return
 * finished states to Idle. Both attack patterns take launch angles from a shuffled queue of five
 * evenly spaced values, and the drone count is capped at five.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace hero
{
    public class Hero_Alice : BaseHero
    {
        #region 角色屬性
        /// <summary>
        /// Bonus drones added or removed through AddUAVCount and SubUAVCount and reset to zero in
        /// ComponentInit; no bound is applied here, since the cap lives in CurrentUAVCount.
        /// </summary>
        private int ExtraUAVCount { get; set; }


        /// <summary>
        /// Drones per attack, capped at 5 to match the five angles GetRandomAngles supplies; for
        /// example UAVCount 3 plus ExtraUAVCount 4 gives 7, which is cut to 5.
        /// </summary>
        private int CurrentUAVCount => Mathf.Min(UAVCount + ExtraUAVCount, 5);

        [SerializeField] private int UAVCount;

        /// <summary>
        /// Read by isWithBuff; ComponentInit sets it back to false.
        /// </summary>
        public bool isSkill_3_Max;


        #endregion

        #region 角色型態
        /// <summary>
        /// Created in InitAnimator and also assigned to the base animator field, so form state and
        /// animation share this one object.
        /// </summary>
        private Hero_Alice_AnimController aliceAnimController;

        /// <summary>
        /// 需要破形態或強化滅技能
        /// </summary>
        public bool isWithBuff => 
            aliceAnimController.aliceType != AliceType.Annihilate || isSkill_3_Max;

        /// <summary>
        /// Static handle to the instance, assigned on the first line of ComponentInit.
        /// </summary>
        public static Hero_Alice alice;

        /// <summary>
        /// Movement is also blocked while the animation controller reports a form change in
        /// progress.
        /// </summary>
        public override bool heroCanMove => base.heroCanMove && !aliceAnimController.isChangeForm;


        #endregion



        /// <summary>
        /// The static handle is assigned before base initialisation runs; the animation controller
        /// is then created, and the skill-3 flag and extra drone count are cleared.
        /// </summary>
        protected override void ComponentInit()
        {
            alice = this;

            base.ComponentInit();

            InitAnimator();

            isSkill_3_Max = false;

            ExtraUAVCount = 0;
        }

        #region 角色型態
        private void InitAnimator()
        {
            aliceAnimController = new Hero_Alice_AnimController(this);

            animator = aliceAnimController;
        }

        /// <summary>
        /// The getter reads the controller's state; assignment is forwarded to the controller's
        /// SetAnim rather than stored here.
        /// </summary>
        public AliceState CurState
        {
            get => aliceAnimController.aliceState;

            private set => aliceAnimController.SetAnim(value);
        }
        #endregion

        protected override void SetDamager()
        {
            soldier.DamagerRealize damagerRealize = new soldier.DamagerRealize(this, tempParameter.damagerParameter);

            damager = new plug.Hero_Alice_Damager(damagerRealize, this);

        }

        /// <summary>
        /// Empty override: the hero is not turned toward targets.
        /// </summary>
        protected override void FaceToTarget()
        {
        }

        public override void ChangeHeroFace()
        {
            duringSkill = true;
        }

        /// <summary>
        /// Picks the exit transition from beforeIsRed: AnnihilateToGuard when true,
        /// AnnihilateToAlert otherwise.
        /// </summary>
        public void BackToNormal()
        {
            CurState = aliceAnimController.beforeIsRed ? AliceState.AnnihilateToGuard : AliceState.AnnihilateToAlert;
        }



        /// <summary>
        /// An attack starts only from Idle, so birth, teleport or skill states are never replaced
        /// by Ranged_Atk here.
        /// </summary>
        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim && heroState == HeroState.Idle)
            {
                heroState = HeroState.Ranged_Atk;
            }

        }


        /// <summary>
        /// When beforeIsRed is true, RedAttack sends every drone at the single attack target one
        /// after another; otherwise BlueAttack sends one drone to each sorted enemy.
        /// </summary>
        protected override void Attack()
        {
            if (aliceAnimController.beforeIsRed)
                RedAttack();
            else
                BlueAttack();

        }


        private void BlueAttack()
        {
            if (damager.AttackTarget == null)
                return;

            var angles = GetRandomAngles();

            //基本上只會射五隻UAV, 不管什麼型態
            damager.SortEnemy();
            
            // One drone per enemy up to CurrentUAVCount; with 3 enemies and a count of 5, three
            // drones launch. Because the count is at most 5, the five-angle queue is not
            // exhausted.
            for (int i=0; i < damager.Damageables.Count && i < CurrentUAVCount; i++)
            {
                var allice_UAV = other.AlicesUAV.Load();

                allice_UAV.AttackEnemyByBlue(damager.Damageables[i], angles.Dequeue());
            }
        }

        private void RedAttack()
        {
            if (damager.AttackTarget == null)
                return;

            var angles = GetRandomAngles();

            angles = Shuffle.ShuffleItem<float>(angles);

            // The count is captured once, so changes to the extra count during the delayed
            // launches do not change how many are fired.
            int UAV_Count = CurrentUAVCount;

            // Launches go through LoopDelayExecute with a 0.1 delay and the captured count. Each
            // callback rechecks the target, because it may be gone by the time the callback runs.
            this.LoopDelayExecute(0.1f, UAV_Count, (index) =>
            {
                if (damager.AttackTarget == null)
                    return;

                var allice_UAV = other.AlicesUAV.Load();

                allice_UAV.AttackEnemyByRed(damager.AttackTarget, angles.Dequeue());
            });
        }

        /// <summary>
        /// Builds angles 0, 72, 144, 216 and 288 degrees (360 / 5 steps) and returns them shuffled,
        /// so drones spread around the hero in random order.
        /// </summary>
        private Queue<float> GetRandomAngles()
        {
            int maxUAV = 5;

            float sigAngle = 360f / maxUAV;

            var angles  = new Queue<float>();
            
            //隨機依序分配角度
            for (int i = 0; i < maxUAV; i++)
            {
                angles.Enqueue(i * sigAngle);
            }

            return Shuffle.ShuffleItem(angles);
        }

        /// <summary>
        /// Takes effect on the next attack through CurrentUAVCount, which still caps the total at
        /// 5.
        /// </summary>
        public void AddUAVCount(int extraCount)=>
            ExtraUAVCount += extraCount;

        public void SubUAVCount(int extraCount) =>
            ExtraUAVCount -= extraCount;

        private void AnnihilateAttack()
        {

        }

        /// <summary>
        /// Born plays the birth sound, slides the skill panel in, plays the birth effect 0.15 below
        /// the put position, places the hero on its keeper, and holds duringSkill until the state
        /// completes.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            switch(heroState)
            {
                case HeroState.Born:
                    BaseHero_Audio.BaseHeroAudio.HeroBornFx.PlayClip();
                    ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.SkillPanelMove(true);

                    item.FxPlayer.PlayFx("Fx_HeroBorn", towerPickableKeeper.PutPosition - new Vector3(0, 0.15f));
                    
                    pickable.ImmediatePutDown(towerPickableKeeper);

                    duringSkill = true;
                    break;

                case HeroState.Ranged_Atk:
                    damager.EnterAttackState();
                    break;



                case HeroState.TeleOut:
                    TeleOutStart();
                    break;

                case HeroState.TeleIn:
                    TeleInStart();
                    break;
            }
        }


        public override void AnimatorStateComplete()
        {
            // Captures the finished state before the switch overwrites heroState, so the
            // duringSkill check below tests the state that just ended. TeleIn is absent from that
            // list, so completing it leaves duringSkill unchanged.
            var completed = heroState;
            switch (heroState)
            {
                case HeroState.Born:
                    heroState = HeroState.Idle;
                    Enable = true;
                    break;

                case HeroState.TeleOut:
                    heroState = HeroState.TeleIn;
                    break;

                case HeroState.TeleIn:
                case HeroState.Ranged_Atk:
                case HeroState.Skill_1:
                case HeroState.Skill_2:
                case HeroState.Skill_3:
                    heroState = HeroState.Idle;
                    break;
            }

            //刪除所有技能狀態
            if (new HeroState[] { HeroState.Ranged_Atk, HeroState.Skill_1, HeroState.Skill_2,
                                 HeroState.Skill_3, HeroState.TeleOut, HeroState.Born}.Contains(completed))
            {
                duringSkill = false;
            }
        }

        /// <summary>
        /// Empty override: no hit sound is played.
        /// </summary>
        public override void PlayHitAudioFx()
        {
        }
    }
}
