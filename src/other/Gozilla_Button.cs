/*
 * Runs a scene button that wakes up after a chosen wave, lets the player press it once, and then
 * keeps emitting a broken-button effect. Gozilla_Button listens for the WaveChange scene event,
 * waits waveTime seconds and drives its state through Gozilla_Button_AnimController. The
 * controller's CurState is the only stored state, and the curState property reads and writes
 * through it. Animation completion callbacks move the trigger states back to Active, and the
 * second trigger also starts a self-rescheduling effect loop.
 */
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;
using game;
using game.Other;
using so;
using UnityEngine;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;

namespace other
{
    public class Gozilla_Button : InteractiveableTouchObj , IAnimatorController, IPlug
    {
        [SerializeField]
        private Gozilla gozilla;
        [SerializeField]
        private int waveIndex = 1;
        [SerializeField]
        private float waveTime = 5;
        [SerializeField]
        private Transform fxPoint;
        protected Transform interactivePoint;
        private bool useSkill;
        /// <summary>
        /// Interaction is offered only while the button is in Active and has not yet been used.
        /// </summary>
        public override bool CanInteravtive => !useSkill && curState == Gozilla_Button_State.Active;

        private Gozilla_Button_AnimController gozilla_Button_AnimController;

        private Gozilla_Button_State curState
        {
            get => gozilla_Button_AnimController.CurState;
            set => gozilla_Button_AnimController.SetAnim(value);
        }

        protected override void Awake()
        {
            base.Awake();
            useSkill = false;
            interactivePoint = transform.Find("InteractivePoint");
            // The controller must exist before any curState access, since that property reads and
            // writes through it.
            gozilla_Button_AnimController = new Gozilla_Button_AnimController(this);
            // Paired with the RemoveListener in OnDestroy so the handler is removed together with
            // the object.
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange",WaveChange);
        }

        protected void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange",WaveChange);
        }

        private void WaveChange(int wave)
        {
            // Reacts one wave early: with waveIndex 1 the button responds to wave 0, and Trigger_1
            // starts waveTime seconds (5 by default) later.
            if (wave == waveIndex - 1)
            {
                this.DelayExecute(waveTime, () => curState = Gozilla_Button_State.Trigger_1);
            }
        }

        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            // The first press plays Trigger_2 and marks the skill as used. Any later press that
            // reaches here only plays the broken effect at fxPoint.
            if (!useSkill)
            {
                curState = Gozilla_Button_State.Trigger_2;
                useSkill = true;
            }
            else
            {
                item.FxPlayer.PlayFx("Fx_Button_broken",fxPoint.position);
            }
        }

        private void SkillTrigger()
        {
            gozilla.GozillaAttack();
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_19);
        }

        #region Anim

        public void AnimatorStateEnter()
        {
            
        }

        public void AnimatorStateComplete()
        {
            // Both trigger animations return to Active when they finish, and Trigger_2 also starts
            // the repeating broken effect.
            switch (curState)
            {
                case Gozilla_Button_State.Trigger_1:
                    curState = Gozilla_Button_State.Active;
                    break;
                case Gozilla_Button_State.Trigger_2:
                    curState = Gozilla_Button_State.Active;
                    PlayBrokenFx();
                    break;
            }
        }

        #endregion

        private void PlayBrokenFx()
        {
            // Random.Range with integer arguments excludes the upper bound, so each delay is a
            // whole 8 to 15 seconds. Each callback schedules the next one, so the effect keeps
            // repeating.
            this.DelayExecute(Random.Range(8,16), () =>
            {
                item.FxPlayer.PlayFx("Fx_Button_broken",fxPoint.position);
                PlayBrokenFx();
            });
        }
        
        
    }

    /// <summary>
    /// Maps the four button states to animator hashes and plays the chosen one from its start on
    /// layer 0.
    /// </summary>
    public class Gozilla_Button_AnimController : SM_Animator
    {
        private Dictionary<Gozilla_Button_State, int> animStateHashDic;
        
        public Gozilla_Button_State CurState { get; private set; }
        
        public Gozilla_Button_AnimController(MonoBehaviour mono) : base(mono)
        {
           
        }
        
        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Gozilla_Button_State, int>()
            {
                { Gozilla_Button_State.Inactive ,AnimaHash.state_Inactive},
                { Gozilla_Button_State.Active ,AnimaHash.state_Active},
                { Gozilla_Button_State.Trigger_1 ,AnimaHash.state_Skill_1},
                { Gozilla_Button_State.Trigger_2 ,AnimaHash.state_Skill_2},
            };
            
            // Starts in Inactive, so CanInteravtive stays false until a trigger animation has
            // finished.
            CurState = Gozilla_Button_State.Inactive;
            curState = (int)CurState;
            
            AddLockState((int)Gozilla_Button_State.Trigger_1);
            AddLockState((int)Gozilla_Button_State.Trigger_2);
        }

        public void SetAnim(Gozilla_Button_State state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Gozilla_Button_State)state;
            animator.Play(animStateHashDic[CurState],0,0);
        }
    }
}
