using System.Collections.Generic;
using buff;
using Enemy;
using game.Other;
using item;
using other;
using pick;
using plug;
using so;
using tool;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace Player
{
    /// <summary>
    /// The player character: walks by the GamePlay move input, carries one pickable in the box
    /// over his head (BoxController) and throws it onto a keeper (PlayerThrowRange), grabs onto
    /// enemies (GrabEnemy), digs, dances, and plays what the level's scenes ask of him. The
    /// Animator plays the PlayerState by name; subclasses react to its start and end in
    /// AnimatorStateEnter and AnimatorStateComplete.
    /// </summary>
    public class PlayerController : SceneGo, IAnimatorController, IPlug
    {
        public static PlayerController Instance { get; private set; }

        /// <summary>
        /// Whether the player holds something now.
        /// </summary>
        public static bool isHolding => Instance.boxController.isHolding;

        [SerializeField] private MoveableParameter moveableParameter = new MoveableParameter { Speed = 4f };

        /// <summary>
        /// How far from the player a keeper can be thrown to.
        /// </summary>
        [SerializeField] private float throwRadius = 5f;

        /// <summary>
        /// The dances the dance key and each finished dance pick from; at least two.
        /// </summary>
        [SerializeField] protected List<PlayerState> danceStateList = new List<PlayerState>
        {
            PlayerState.Dance_1, PlayerState.Dance_2, PlayerState.Dance_3, PlayerState.Dance_4,
            PlayerState.Dance_5, PlayerState.Dance_6, PlayerState.Dance_7,
        };

        protected PlayerState danceState;

        public Transform Body { get; private set; }

        protected SpriteRenderer bodySpriteRenderer;
        private RenderVisualChanger bodyVisual;

        private PlayerAnimController animController;

        public BoxController boxController { get; private set; }

        public GrabEnemy grab { get; private set; }

        public PlayerMove rbMove { get; private set; }

        public PlayerThrowRange playerThrowRange { get; private set; }

        public Buffable Buffable { get; private set; }

        public StatusContainer StatusContainer { get; private set; }

        public FaceDirable faceDirable => rbMove.faceDirable;

        public bool isFaceToRight => faceDirable.isFaceToRight;

        /// <summary>
        /// Whether the player hangs on to an enemy now.
        /// </summary>
        public bool isGrab => grab.isGrab;

        /// <summary>
        /// The enemy the player hangs on to, or null.
        /// </summary>
        public BaseEnemy GrabEnemy => grab.grabEnemy;

        protected PickableType pickableType => boxController.pickableType;

        /// <summary>
        /// The move input, a direction of length up to 1.
        /// </summary>
        private Vector2 moveInput;

        /// <summary>
        /// Set while PlayerWalkToTarget takes the player somewhere, so input does not change his
        /// state meanwhile.
        /// </summary>
        private bool isWalkToTarget;

        public PlayerState PlayerState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }

        /// <summary>
        /// Standing or running, with or without something in hand, and taking GamePlay input.
        /// </summary>
        public bool canInteractive => gameObject.activeSelf && IsNormalState &&
                                      Class_Singleton<GamePlay_InputAction>.Instance.enable;

        private bool IsNormalState => PlayerState is PlayerState.Idle or PlayerState.Run or PlayerState.PickIdle
            or PlayerState.PickRun;

        private bool IsDancing => PlayerState is PlayerState.Dance_1 or PlayerState.Dance_2 or PlayerState.Dance_3
            or PlayerState.Dance_4 or PlayerState.Dance_5 or PlayerState.Dance_6 or PlayerState.Dance_7;

        #region 生命周期

        protected override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        protected override void FindBodyComponent()
        {
            Body = transform.Find("Body");
            Center = Body.Find("Center");
            Feet = Body.Find("Feet");
            Head = Body.Find("Head");
        }

        /// <summary>
        /// The box, grab and throw range look up the player's children (Body/PickPoint/Box, Grab,
        /// ThrowRange), so those must be in the prefab.
        /// </summary>
        protected override void ComponentInit()
        {
            bodySpriteRenderer = Body.GetComponent<SpriteRenderer>();
            bodyVisual = new RenderVisualChanger(bodySpriteRenderer);
            rbMove = new PlayerMove(moveableParameter, this);
            Buffable = new Buffable(this);
            StatusContainer = new StatusContainer(this);
            animController = new PlayerAnimController(this);
            boxController = new BoxController(this);
            grab = new GrabEnemy(this);
            playerThrowRange = new PlayerThrowRange(this, throwRadius);

            BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("GamePlay_Move", OnMove);
            BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("GamePlay_Dance", OnDance);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            BaseEvent<EventCenter>.Instance.RemoveListener<InputAction.CallbackContext>("GamePlay_Move", OnMove);
            BaseEvent<EventCenter>.Instance.RemoveListener<InputAction.CallbackContext>("GamePlay_Dance", OnDance);
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Switched off, the player drops the clip wait his coroutines held, and with it the lock.
        /// </summary>
        private void OnDisable()
        {
            animController.DropWait();
            isWalkToTarget = false;
        }

        /// <summary>
        /// Standing and running follow the move input; moving cuts a dance short.
        /// </summary>
        protected virtual void Update()
        {
            if (isWalkToTarget) return;
            bool isMoving = moveInput != Vector2.zero;
            switch (PlayerState)
            {
                case PlayerState.Idle:
                case PlayerState.Run:
                    ChangeState(isMoving ? PlayerState.Run : PlayerState.Idle);
                    break;
                case PlayerState.PickIdle:
                case PlayerState.PickRun:
                    ChangeState(isMoving ? PlayerState.PickRun : PlayerState.PickIdle);
                    break;
                default:
                    if (isMoving && IsDancing)
                    {
                        ChangeState(PlayerState.Dance_End);
                    }

                    break;
            }
        }

        private void FixedUpdate()
        {
            if (isWalkToTarget) return;
            rbMove.Move(moveInput);
        }

        protected virtual void OnTriggerEnter2D(Collider2D other)
        {
        }

        protected virtual void OnTriggerExit2D(Collider2D other)
        {
        }

        #endregion

        #region 输入

        private void OnMove(InputAction.CallbackContext context)
        {
            moveInput = context.phase == InputActionPhase.Canceled ? Vector2.zero : context.ReadValue<Vector2>();
        }

        /// <summary>
        /// The dance key starts a dance when the player stands with empty hands, and ends it when
        /// he dances.
        /// </summary>
        private void OnDance(InputAction.CallbackContext context)
        {
            if (context.phase != InputActionPhase.Started) return;
            if (IsDancing)
            {
                ChangeState(PlayerState.Dance_End);
                return;
            }

            if (PlayerState != PlayerState.Idle || boxController.Picking) return;
            danceState = danceStateList[Random.Range(0, danceStateList.Count)];
            PlayerState = danceState;
        }

        /// <summary>
        /// The pick key: picks up what is in reach, or throws what is carried. With empty hands and
        /// nothing in reach it grabs onto the nearest enemy, and while hanging on it lets go.
        /// </summary>
        public void PressSpace(InputAction.CallbackContext context)
        {
            if (context.phase != InputActionPhase.Started) return;
            if (grab.isGrab)
            {
                grab.PlayerRelease();
                return;
            }

            if (!canInteractive) return;
            if (boxController.boxState == BoxState.None && PickableTouchPlayer.GetClosestPickable() == null)
            {
                grab.PlayerGrabEnemy();
                return;
            }

            boxController.PickPut();
        }

        #endregion

        #region 状态

        /// <summary>
        /// Refused while a lock state plays (see PlayerAnimController).
        /// </summary>
        public void ChangeState(PlayerState state)
        {
            PlayerState = state;
        }

        /// <summary>
        /// Back to standing, with the box if something is carried.
        /// </summary>
        public void PlayerCheckPickIdle()
        {
            ChangeState(boxController.isHolding ? PlayerState.PickIdle : PlayerState.Idle);
        }

        /// <summary>
        /// Back to normal control once an action is over.
        /// </summary>
        public void PlayerResume()
        {
            PlayerCheckPickIdle();
        }

        public void FaceToTarget(Vector3 target)
        {
            faceDirable.FaceToTarget(target);
        }

        /// <summary>
        /// Walks the player straight to target at his speed, facing it, then runs complete. The
        /// caller sets the walking state.
        /// </summary>
        public void PlayerWalkToTarget(Vector3 target, UnityAction complete)
        {
            isWalkToTarget = true;
            moveInput = Vector2.zero;
            FaceToTarget(target);
            this.DoSpeedMove(rbMove.Speed, target, () =>
            {
                isWalkToTarget = false;
                complete?.Invoke();
            });
        }

        /// <summary>
        /// Digs at target; the dig thing is told when the Dig clip ends.
        /// </summary>
        public void PlayerDig(Transform target)
        {
            FaceToTarget(target.position);
            ChangeState(PlayerState.Dig);
        }

        /// <summary>
        /// The player's gesture when the hero uses a skill, only while he stands or runs.
        /// </summary>
        public void PlayerUseSkill()
        {
            if (!IsNormalState) return;
            ChangeState(PlayerState.Skill);
        }

        /// <summary>
        /// Puts the pickable in the box at once, without the pick up animation.
        /// </summary>
        public void PickUpWithoutAnim(Pickable pickable)
        {
            boxController.PickUp(pickable);
            PlayerCheckPickIdle();
        }

        /// <summary>
        /// The carried tower goes back to the pool and the box empties.
        /// </summary>
        public void DestroyPickable()
        {
            boxController.BoxPush();
        }

        /// <summary>
        /// The outline that shows the player through what stands in front of him.
        /// </summary>
        protected void SetPlayerHighlight(bool open)
        {
            if (open)
            {
                bodyVisual.AddVisual(VisualState.Outline_Ghost);
            }
            else
            {
                bodyVisual.RemoveVisual(VisualState.Outline_Ghost);
            }
        }

        #endregion

        #region 动画

        public virtual void AnimatorStateEnter()
        {
        }

        public virtual void AnimatorStateComplete()
        {
        }

        #endregion
    }
}
