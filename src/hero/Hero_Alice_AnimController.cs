/*
 * Drives Alice's animator with three forms, Alert, Guard and Annihilate, each with its own idle
 * and attack clips, plus transition states between the forms. Generic HeroState requests are
 * turned into AliceState through the current form in aliceType, and turned back through CurState,
 * so Idle or Ranged_Atk play the clip of whichever form Alice is in. ChangeAnimState stores the
 * new state, updates the form and beforeIsRed from it, then looks the int state up in StateDic and
 * plays that clip from its start. LockStateInit sorts the states into the base class's lock and
 * force-change lists.
 */
using game;
using game.Other;
using System.Collections.Generic;

namespace hero
{
    public class Hero_Alice_AnimController : HeroAnimController
    {
        /// <summary>
        /// Becomes true on entering Guard through a Guard attack or a transition into Guard, and
        /// false on Alert states or Born; entering Annihilate leaves it unchanged, so it keeps
        /// whichever of the two forms came before.
        /// </summary>
        public bool beforeIsRed { get; private set; }
        public AliceState aliceState { get; private set; }
        public AliceType aliceType { get; private set; }
        /// <summary>
        /// The base class reads the state as an int; this is the AliceState value, the same number
        /// used as the StateDic key.
        /// </summary>
        protected override int curState => (int)aliceState;

        /// <summary>
        /// Idle clip of the current form; a form not listed here falls back to Alert.
        /// </summary>
        private AliceState IdleState
        {
            get
            {
                switch (aliceType)
                {
                    case AliceType.Alert: return AliceState.Alert_Idle;
                    case AliceType.Guard: return AliceState.Guard_Idle;
                    case AliceType.Annihilate: return AliceState.Annihilate_Idle;
                    default: return AliceState.Alert_Idle;
                }
            }
        }
        /// <summary>
        /// Attack clip of the current form, falling back to Alert like IdleState.
        /// </summary>
        private AliceState AttackState
        {
            get
            {
                switch (aliceType)
                {
                    case AliceType.Alert: return AliceState.Alert_Attack;
                    case AliceType.Guard: return AliceState.Guard_Attack;
                    case AliceType.Annihilate: return AliceState.Annihilate_Attack;
                    default: return AliceState.Alert_Attack;
                }
            }
        }
        /// <summary>
        /// Reading collapses Alice's states into the shared HeroState set; writing only assigns
        /// aliceState and does not update aliceType or play any clip.
        /// </summary>
        public override HeroState CurState
        {
            get => AliceToHeroState(aliceState);
            set => aliceState = HeroToAliceState(value);
        }
        /// <summary>
        /// True while one of the five form-transition states is current.
        /// </summary>
        public bool isChangeForm => aliceState == AliceState.GuardToAlert || 
            aliceState == AliceState.AlertToGuard || 
            aliceState == AliceState.ToAnnihilate || 
            aliceState == AliceState.AnnihilateToAlert ||
            aliceState == AliceState.AnnihilateToGuard;
        /// <summary>
        /// Many-to-one: all three idles give Idle, all three attacks give Ranged_Atk, both
        /// transitions into Alert give Skill_1, both into Guard give Skill_2, and unlisted states
        /// give Idle.
        /// </summary>
        private HeroState AliceToHeroState(AliceState state)
        {
            switch (state)
            {
                case AliceState.Alert_Idle:
                case AliceState.Guard_Idle:
                case AliceState.Annihilate_Idle:
                    { return HeroState.Idle; }
                case AliceState.Alert_Attack:
                case AliceState.Guard_Attack:
                case AliceState.Annihilate_Attack:
                    { return HeroState.Ranged_Atk; }
                case AliceState.TeleOut: return HeroState.TeleOut;
                case AliceState.TeleIn: return HeroState.TeleIn;
                case AliceState.GuardToAlert:
                case AliceState.AnnihilateToAlert: return HeroState.Skill_1;
                case AliceState.AlertToGuard:
                case AliceState.AnnihilateToGuard: return HeroState.Skill_2;
                case AliceState.ToAnnihilate: return HeroState.Skill_3;
                case AliceState.Born: return HeroState.Born;
                default: return HeroState.Idle;
            }
        }
        /// <summary>
        /// Not the inverse of AliceToHeroState: Skill_1 always gives GuardToAlert and Skill_2 gives
        /// AlertToGuard. For example, AnnihilateToAlert reads as Skill_1, and writing Skill_1 back
        /// gives GuardToAlert. Unlisted states give Alert_Idle.
        /// </summary>
        private AliceState HeroToAliceState(HeroState state)
        {
            switch (state)
            {
                case HeroState.Idle: return IdleState;
                case HeroState.Ranged_Atk: return AttackState;
                case HeroState.Skill_1: return AliceState.GuardToAlert;
                case HeroState.Skill_2: return AliceState.AlertToGuard;
                case HeroState.Skill_3: return AliceState.ToAnnihilate;
                case HeroState.TeleOut: return AliceState.TeleOut;
                case HeroState.TeleIn: return AliceState.TeleIn;
                case HeroState.Born: return AliceState.Born;
                default: return AliceState.Alert_Idle;
            }
        }

        /// <summary>
        /// Starts in the Alert form.
        /// </summary>
        public Hero_Alice_AnimController(BaseHero hero) : base(hero) { aliceType = AliceType.Alert; }

        /// <summary>
        /// After the base reset, puts Alice back into Alert idle with beforeIsRed cleared.
        /// </summary>
        public override void OnPushGo()
        {
            base.OnPushGo();
            aliceType = AliceType.Alert;
            aliceState = AliceState.Alert_Idle;
            beforeIsRed = false;
        }

        /// <summary>
        /// Keys are the AliceState int values that SetAnim passes down, and ChangeAnimState indexes
        /// this dictionary with them. A state without an entry here throws KeyNotFoundException
        /// when played.
        /// </summary>
        protected override void SetStateDic()
        {
            StateDic = new Dictionary<int, int>
            {
                { 0, AnimaHash.state_Alert_Idle },
                { 1, AnimaHash.state_Guard_Idle },
                { 2, AnimaHash.state_Annihilate_Idle },
                { 3, AnimaHash.state_Alert_Attack },
                { 4, AnimaHash.state_Guard_Attack },
                { 5, AnimaHash.state_Annihilate_Attack },
                { 6, AnimaHash.state_AlertToGuard },
                { 7, AnimaHash.state_GuardToAlert },
                { 8, AnimaHash.state_ToAnnihilate },
                { 9, AnimaHash.state_AnnihilateToAlert },
                { 10, AnimaHash.state_AnnihilateToGuard },
                { 11, AnimaHash.state_TeleOut },
                { 12, AnimaHash.state_TeleIn },
                { 13, AnimaHash.state_Born}
            };
            // The lock lists are rebuilt each time the state table is.
            LockStateInit();
        }
        /// <summary>
        /// Idles and attacks go into dontLockSkillState; all eight teleport, transition and Born
        /// states are added both as lock states and as force-change states.
        /// </summary>
        protected override void LockStateInit()
        {
            dontLockSkillState.Add((int)AliceState.Alert_Idle);
            dontLockSkillState.Add((int)AliceState.Guard_Idle);
            dontLockSkillState.Add((int)AliceState.Annihilate_Idle);
            dontLockSkillState.Add((int)AliceState.Alert_Attack);
            dontLockSkillState.Add((int)AliceState.Guard_Attack);
            dontLockSkillState.Add((int)AliceState.Annihilate_Attack);

            AddLockState(AliceState.TeleOut);
            AddLockState(AliceState.TeleIn);
            AddLockState(AliceState.AlertToGuard);
            AddLockState(AliceState.GuardToAlert);
            AddLockState(AliceState.ToAnnihilate);
            AddLockState(AliceState.AnnihilateToAlert);
            AddLockState(AliceState.AnnihilateToGuard);
            AddLockState(AliceState.Born);

            AddForceChangeState(AliceState.TeleIn);
            AddForceChangeState(AliceState.TeleOut);
            AddForceChangeState(AliceState.AlertToGuard);
            AddForceChangeState(AliceState.GuardToAlert);
            AddForceChangeState(AliceState.ToAnnihilate);
            AddForceChangeState(AliceState.AnnihilateToAlert);
            AddForceChangeState(AliceState.AnnihilateToGuard);
            AddForceChangeState(AliceState.Born);
        }

        /// <summary>
        /// Plays a specific AliceState, including the Annihilate-exit transitions that
        /// HeroToAliceState never produces.
        /// </summary>
        public void SetAnim(AliceState state) => base.SetAnim((int)state);
        /// <summary>
        /// HeroState requests go through HeroToAliceState, so Idle picks the current form's idle.
        /// </summary>
        public override void SetAnim(HeroState state) => base.SetAnim((int)HeroToAliceState(state));
        protected override void ChangeAnimState(int state)
        {
            aliceState = (AliceState)state;
            // Attack and transition states fix the form, while idles, TeleOut and TeleIn keep it.
            // Example: Guard_Attack sets Guard with beforeIsRed true; a later ToAnnihilate sets
            // Annihilate and leaves beforeIsRed true.
            switch (aliceState)
            {
                case AliceState.Alert_Attack:
                case AliceState.GuardToAlert:
                case AliceState.AnnihilateToAlert:
                case AliceState.Born:
                    {
                        aliceType = AliceType.Alert;
                        beforeIsRed = false;
                        break;
                    }
                case AliceState.Guard_Attack:
                case AliceState.AlertToGuard:
                case AliceState.AnnihilateToGuard:
                    {
                        aliceType = AliceType.Guard;
                        beforeIsRed = true;
                        break;
                    }
                case AliceState.Annihilate_Attack:
                case AliceState.ToAnnihilate:
                    {
                        aliceType = AliceType.Annihilate;
                        break;
                    }
            }

            // Throws if the state has no StateDic entry.
            animState = StateDic[state];
            // Layer 0 at normalized time 0, so the clip restarts even if it is already playing.
            animator.Play(animState, 0, 0);
        }
        /// <summary>
        /// Cast helpers so LockStateInit can pass AliceState values to the base int methods.
        /// </summary>
        private void AddLockState(AliceState state) => base.AddLockState((int)state);
        private void AddForceChangeState(AliceState state) => base.AddForceChangeState((int)state);
    }
}
