/*
 * Tracks what the player carries and moves it through a state machine: None, OnPick while held,
 * Throwing while the throw input stays pressed, Flying while the box follows a parabola to a
 * keeper, then back to None. PickPut and Throw are the input entry points. CheckPick takes the
 * first pickable in range after a delay. ThrowItem locks the target keeper and launches the box.
 * ThrowComplete, or PutDownComplete when the PutDown animation drives it, puts the item down and
 * picks up whatever the keeper held in exchange.
 */
using game;
using game.Detail;
using game.Other;
using other;
using pick;
using Player;
using plug;
using so;
using tower;
using ui;
using UnityEngine;
using UnityEngine.InputSystem;

namespace item
{
    /// <summary>
    /// 玩家拿起物品后的包裹
    /// </summary>
    public class BoxController
    {
        //初始图片
        private Sprite defaultSp;

        public readonly Transform pickTrans;
        public readonly GameObject boxObj;
        public readonly Transform boxTrans;
        private SpriteRenderer boxIcon;
        private SpriteRenderer pickSp;
        private SpriteRenderer throwSp;

        private PlayerController player;

        //拿起物品
        public Pickable pickable { get; private set; }
        private Parabola parabola;
        
        
        private PickableKeeper pickableKeeper;

        /// <summary>
        /// 当前状态
        /// </summary>
        private BoxState _boxState;

        public BoxState boxState
        {
            get => _boxState;
            protected set => _boxState = value;
        }

        /// <summary>
        /// isHolding covers OnPick and Throwing, while Picking also counts Flying. So during flight
        /// the item still counts as picking, but pickableType already reads Null.
        /// </summary>
        public PickableType pickableType => isHolding ? pickable.pickableType : PickableType.Null;
        public bool isHolding => boxState is BoxState.OnPick or BoxState.Throwing;
        public bool Picking => boxState is BoxState.OnPick or BoxState.Throwing or BoxState.Flying;
        public bool isOnPick => boxState == BoxState.OnPick;

        /// <summary>
        /// The cast yields null when the picked object is not a BaseTower, so PickCanSell is true
        /// only for a held tower.
        /// </summary>
        public BaseTower tower => pickable.go as BaseTower;
        public bool isFlying => boxState == BoxState.Flying;

        public bool PickCanSell => isHolding && tower != null;

        /// <summary>
        /// Walks Body/PickPoint/Box under the player, and those children must exist. The box
        /// sprite's starting image is kept as the fallback icon.
        /// </summary>
        public BoxController(PlayerController player)
        {
            this.player = player;

            pickTrans = player.transform.Find("Body").Find("PickPoint");
            boxTrans = pickTrans.transform.Find("Box");
            boxObj = boxTrans.gameObject;
            boxIcon = boxObj.GetComponent<SpriteRenderer>();
            defaultSp = boxIcon.sprite;

            parabola = new Parabola();

            boxState = BoxState.None;
        }

        /// <summary>
        /// Drops a held item without placing it: any tower is released while pickable is still set,
        /// then the box is hidden and the player set to Idle. Nothing happens when empty or flying.
        /// </summary>
        public void BoxPush()
        {
            if (!isHolding) return;
            boxState = BoxState.None;
            MarkPoint.Instance.RemoveTowerPickable();
            boxObj.SetActive(false);
            if (tower != null) tower.ReleaseObj();
            pickable = null;
            player.ChangeState(PlayerState.Idle);
        }

        public void ChangeIcon(Sprite sprite)
        {
            boxIcon.sprite = sprite;
        }

        public void PickUp(Pickable pick)
        {
            GameUi_ChooseTower_Panel.Instance.Hide();
            boxIcon.sprite = pick.pickIcon == null ? defaultSp : pick.pickIcon;
            boxObj.SetActive(true);
            boxState = BoxState.OnPick;
            pickable = pick;
            pickable.ImmediatePickUp();
            MarkPoint.Instance.SetPlayerPickable(pickable);
        }

        public void PickUpComplete()
        {
        }

        public void PutDownComplete()
        {
            boxState = BoxState.None;

            // The keeper's item is read before ImmediatePutDown, so an item the keeper already
            // held becomes the player's new pick, which makes this a swap. This relies on
            // pickableKeeper having been set by ThrowItem.
            var exchange = pickableKeeper.pickable;
            
            pickable.ImmediatePutDown(pickableKeeper);
            boxObj.SetActive(false);
            pickable = null;
            pickableKeeper = null;
            if (exchange != null) PickUp(exchange);
        }


        /// <summary>
        /// One button picks up when empty and throws when holding. Throwing and Flying ignore it.
        /// </summary>
        public void PickPut()
        {
            switch (boxState)
            {
                case BoxState.None:
                    CheckPick();
                    break;
                case BoxState.OnPick:
                    ThrowItem();
                    break;
            }
        }

        private void CheckPick()
        {
            // Only the first collider found within pickableTouchRadius of the player's center is
            // considered. If it cannot be picked up, no other candidate is tried.
            var iPickables = VectorThing.FindCircleAllCollider<IPickable>(PlayerController.Instance.CenterPos,
                PickableTouchPlayer.pickableTouchRadius, StaticValue.Layer_SceneInteractive);
            IPickable pick = iPickables.Count > 0 ? iPickables[0] : null;
            if (pick == null || !pick.Pickable.IsCanPickUp())
            {
                return;
            }

            DetailManager.CursorHoverClick = false;
            var fxPos = pick.Pickable.BottomCenter;
            PlayerController.Instance.ChangeState(PlayerState.PickUp);
            PlayerController.Instance.FaceToTarget(fxPos);
            // boxState stays None for the 0.56 delay, and the pick-up effect is mirrored when the
            // player faces left.
            player.DelayExecute(0.56f, () =>
            {
                PickUp(pick.Pickable);
                if (pick.Pickable is TowerPickable)
                {
                    SceneFxManager.Instance.Fx_Player_PickUp.Play(fxPos, !player.isFaceToRight);
                }
                KeyPress.Instance.Hide();
            });
        }


        public void Throw(InputAction.CallbackContext context)
        {
            switch (boxState)
            {
                case BoxState.OnPick:
                    // A press starts Throwing, and a release while Throwing performs the throw. A
                    // release during OnPick or a press during Throwing does nothing.
                    if (context.phase == InputActionPhase.Started) boxState = BoxState.Throwing;
                    break;
                case BoxState.Throwing:
                    if (context.phase == InputActionPhase.Canceled) ThrowItem();
                    break;
            }
        }

        private void ThrowItem()
        {
            // If the mark point refuses placement, the state returns to OnPick, which cancels a
            // pending Throwing. If the cursor keeper is missing or refuses, the state is left as
            // it was.
            if (!MarkPoint.Instance.PlayerCanPut)
            {
                boxState = BoxState.OnPick;
                return;
            }

            pickableKeeper = Player.PlayerController.Instance.playerThrowRange.CursorKeeper;
            if (pickableKeeper == null || !pickableKeeper.PlayerCanPut)
            {
                return;
            }
            
            // The keeper stays locked for the whole flight, and ThrowComplete unlocks it.
            pickableKeeper.LockKeeper(true);
            MarkPoint.Instance.RemoveTowerPickable();
            boxState = BoxState.Flying;
            // The start point is sampled now, while the box is still parented to the pick point.
            // After the 0.10 delay the box is detached and moved in world space.
            Vector3 shotPos = boxTrans.position;
            Player.PlayerController.Instance.ChangeState(PlayerState.Throw);
            Player.PlayerController.Instance.faceDirable.FaceToTarget(pickableKeeper.PutPosition);
            BuildPreview.Instance.SetActive(false);
            player.DelayExecute(0.10f, () =>
            {
                boxTrans.SetParent(null);
                ThrowParabola(shotPos, pickableKeeper.PutPosition);
            });
        }

        private void ThrowParabola(Vector2 start, Vector2 target)
        {
            // Arc height and speed come from PlayerSetting. WaitFixedExecute gets isDownReached as
            // the end test, ThrowComplete as the finish and the box position update as the
            // repeated step.
            parabola.Reset(start, target, SingletonSo<PlayerSetting>.Instance.curveHeight,
                SingletonSo<PlayerSetting>.Instance.curveSpeed);
            player.WaitFixedExecute(() => parabola.isDownReached, ThrowComplete, () =>
            {
                boxTrans.position = parabola.Update();
            });
        }

        private void ThrowComplete()
        {
            // As in PutDownComplete, the exchange item is read before the put-down. The box is
            // re-parented and zeroed so the next pickup shows it at the pick point.
            var exchange = pickableKeeper.pickable;
            boxState = BoxState.None;
            pickableKeeper.LockKeeper(false);
            boxObj.SetActive(false);
            boxTrans.SetParent(pickTrans);
            boxTrans.localPosition = Vector3.zero;
            pickable.ImmediatePutDown(pickableKeeper);
            pickable = null;
            pickableKeeper = null;
            
            //有交换物品
            if (exchange != null)
            {
                PickUp(exchange);
                player.PlayerCheckPickIdle();
                return;
            }
            else
            {
                global::tower.Sell_Altar.Instance.ColliderReactive();
            }
            player.PlayerCheckPickIdle();
        }
    }
}
