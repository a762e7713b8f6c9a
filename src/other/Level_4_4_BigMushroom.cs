/*
 * Scripted giant mushroom that the player wakes up. Its animation state lives in
 * Level_4_4_BigMushroom_AnimController, and interaction is offered only while it is in Dream or
 * PreAwake. In Dream the player walks over and slaps it; in PreAwake the player shakes it, and it
 * then jumps. Animation completion chains Jump into a tweened fall and Land into resuming the
 * timeline. The end of Land replaces the mushroom with a flag and starts the titan's walk.
 */
using data;
using DG.Tweening;
using Enemy;
using game.Other;
using timeline;
using tool;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace other
{
    public class Level_4_4_BigMushroom : InteractiveableTouchObj,IAnimatorController,IPlug
    {
        [SerializeField] private Transform slapPoint;
        [SerializeField] private Transform shakePoint;
        [SerializeField] private Transform fallPoint;
        [SerializeField] private Transform landPoint;
        [SerializeField] private Transform flagPoint;
        [SerializeField] private so.SoldierData data;
        private Vector3 fallPos;
        private Level_4_4_BigMushroom_AnimController animController;
        /// <summary>
        /// Set in Awake; Level_4_4_BossMush and Level_4_4_Clock reach the mushroom through it.
        /// </summary>
        public static Level_4_4_BigMushroom Instance { get; private set; }
        public BigMushroomState CurState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }

        public override bool CanInteravtive
        {
            // The is-pattern reads as "Dream or PreAwake" and is combined with the base check by
            // &&.
            get => base.CanInteravtive && CurState is BigMushroomState.Dream or BigMushroomState.PreAwake;
        }


        protected override void Awake()
        {
            Instance = this;
            base.Awake();
            // The controller is built only after base.Awake, so nothing running before this line
            // may read CurState.
            animController = new Level_4_4_BigMushroom_AnimController(this);
            CurState = BigMushroomState.Idle;
            // Captured once, so moving fallPoint afterwards has no effect.
            fallPos = fallPoint.position;
        }
        
        
        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            // Input stays off during the walk and the animation, and each branch's callback
            // switches it back on.
            so.GamePlay_InputAction.Instance.Enable(false);
            so.Map4_Skill_InputAction.Instance.Enable(false);
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Run);
            if (CurState == BigMushroomState.Dream)
            {
                Player.PlayerController.Instance.PlayerWalkToTarget(slapPoint.position, () =>
                {
                    HandPoint.Instance.Disable();
                    // A target far out on negative x makes the player face left.
                    Player.PlayerController.Instance.FaceToTarget(new Vector3(-999, 0, 0));
                    Player.PlayerController.Instance.ChangeState(Player.PlayerState.Slap);
                    Level_Audio_Level_4_4.Instance.Level_4_4_Slap_Fx.PlayClip();
                    // Input returns only once the player has left the Slap state.
                    this.WaitExecute(()=>!(Player.PlayerController.Instance.PlayerState == Player.PlayerState.Slap),()=>
                    {
                        so.GamePlay_InputAction.Instance.Enable(true);
                        so.Map4_Skill_InputAction.Instance.Enable(true);
                    });

                });
            }

            if (CurState == BigMushroomState.PreAwake)
            {
                Player.PlayerController.Instance.PlayerWalkToTarget(shakePoint.position, () =>
                {
                    HandPoint.Instance.Disable();
                    // The clock is hidden as soon as the shake starts.
                    Level_4_4_Clock.Instance.gameObject.SetActive(false);
                    Player.PlayerController.Instance.FaceToTarget(new Vector3(-999, 0, 0));
                    Player.PlayerController.Instance.ChangeState(Player.PlayerState.Shake);
                    Level_Audio_Level_4_4.Instance.Level_4_4_ShakeFall_Fx.PlayClip();
                    ChangeState(BigMushroomState.Shake);
                    // After 2 s the mushroom goes to Jump, and when Jump completes it calls
                    // FallTrigger.
                    this.DelayExecute(2f, () =>
                        {
                            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Idle);
                            ChangeState(BigMushroomState.Jump);
                            so.GamePlay_InputAction.Instance.Enable(true);
                            so.Map4_Skill_InputAction.Instance.Enable(true);
                        }
                    );
                });
            }
           
        }

        public void ChangeState(BigMushroomState state)
        {
            CurState = state;
        }

        private void FallTrigger()
        {
            // Snaps to the position captured in Awake, then tweens down to landPoint over 0.5 s
            // with an ease-in, so it speeds up as it falls.
            transform.position = fallPos;
            CurState = BigMushroomState.Fall;
            transform.DOMove(landPoint.position, 0.5f).SetEase(Ease.InQuad).onComplete = () =>
            {
                CameraShake.Instance.ShakeCamera();
                ChangeState(BigMushroomState.Land);
                // The timeline resumes only after the landing.
                TimelineManager.Play();
            };
        }

        private void LandComplete()
        {
            gameObject.SetActive(false);
            Level_4_4_Clock.Instance.gameObject.SetActive(false);
            // Both the flag's spawn point and its reset point are raised by 0.095 units in y.
            item.Flag f = new item.Flag(landPoint.position + new Vector3(0, 0.095f, 0), data, 0);
            f.FlagResetPos(flagPoint.position + new Vector3(0, 0.095f, 0));
            Level_4_4_GameShow.level_4_4_GameShow.TitanEnemyWallToTarget();
        }

        public void AnimatorStateEnter()
        {
            
        }

        public void AnimatorStateComplete()
        {
            switch (CurState)
            {
                // Only these three states lead anywhere; completions of other states are ignored.
                case BigMushroomState.DreamEnd:
                    CurState = BigMushroomState.Idle;
                    break;
                case BigMushroomState.Jump:
                    FallTrigger();
                    break;
                case BigMushroomState.Land:
                    LandComplete();
                    break;
            }
        }
    }
}
