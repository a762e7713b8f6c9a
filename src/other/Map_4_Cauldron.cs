/*
 * A cauldron the player feeds with the basket's mushrooms. Interacting copies both basket slots
 * into the cauldron and empties the basket. Each non-empty mushroom is then thrown along its own
 * parabola from the player's box position to interactivePoint, 0.1 s apart. The first one's
 * landing plays the cauldron's Trigger animation and then Idle. SkillTrigger and ClearMushroom
 * push the cauldron's pair, or an empty pair, to GameUi_Map4_SkillPanel. Map_4_Basket.Instance
 * must exist before CanInteravtive is read.
 */
using game;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using Player;
using so;
using ui;
using System;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace other
{
    /// <summary>坩埚</summary>
    public class Map_4_Cauldron : InteractiveableTouchObj, IAnimatorController
    {
        [SerializeField] Transform interactivePoint;

        [SerializeField] Transform mushRoom_1;
        [SerializeField] Transform mushRoom_2;


        //全局控制
        public static Map_4_Cauldron Instance;

        public Map4_Mushroom Map4Mushroom1 { get; set; }
        public Map4_Mushroom Map4Mushroom2 { get; set; }
        /// <summary>
        /// Same enum sum as on the basket, here for the pair last thrown in.
        /// </summary>
        public int mushroomType => (int)Map4Mushroom1 + (int)Map4Mushroom2;


        SpriteRenderClickableItem spriteRenderClickableItem;

        Animator animator;

        Parabola parabola;


        /// <summary>
        /// Gated on the basket's contents, while CanUse is gated on the cauldron's own pair.
        /// </summary>
        public override bool CanInteravtive => Map_4_Basket.Instance.mushroomType > 0 && PlayerController.Instance.canInteractive;

        public bool CanUse => mushroomType > 0 && PlayerController.Instance.canInteractive;

        protected override void Awake()
        {
            Instance = this;
            animator = GetComponent<Animator>();
            spriteRenderClickableItem = GetComponent<SpriteRenderClickableItem>();
            parabola = new Parabola();
            base.Awake();
        }

        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            ThrowItem();
        }

        void ThrowItem()
        {
            Map4Mushroom1 = Map_4_Basket.Instance.Map4Mushroom1;
            Map4Mushroom2 = Map_4_Basket.Instance.Map4Mushroom2;
            // Two calls empty the basket: the first clears one slot and, if the other still holds
            // a mushroom, the basket flips to it for the second.
            Map_4_Basket.Instance.AddMushroomToBasket(Map4_Mushroom.None);
            Map_4_Basket.Instance.AddMushroomToBasket(Map4_Mushroom.None);
            // Taken once, so both throws leave from where the box was when the player interacted.
            Vector3 start = PlayerController.Instance.boxController.boxTrans.position;
            PlayerController.Instance.ChangeState(PlayerState.Throw);
            PlayerController.Instance.faceDirable.FaceToTarget(interactivePoint.position);
            BuildPreview.Instance.SetActive(false);
            this.DelayExecute(0.1f, () =>
            {
                // Slot 1 flies at 0.1 s and slot 2 at 0.2 s, each from the same start to
                // interactivePoint.
                ThrowParabola(mushRoom_1, Map4Mushroom1, start, interactivePoint.position, ThrowComplete_1);
            });
            this.DelayExecute(0.2f, () =>
            {
                ThrowParabola(mushRoom_2, Map4Mushroom2, start, interactivePoint.position, ThrowComplete_2);
            });
            spriteRenderClickableItem.ShowSelect(false);
        }

        public override void ShowPrompt()
        {
            base.ShowPrompt();
            spriteRenderClickableItem.ShowSelect(CanInteravtive);
        }

        /// <summary>
        /// Only removes the highlight.
        /// </summary>
        public override void OnPlayerExit()
        {
            spriteRenderClickableItem.ShowSelect(false);
        }

        /// <summary>
        /// The parameter named transform is the mushroom slot, not the cauldron, so the cauldron
        /// itself never moves. A None slot returns at once, with no arc, sound or completion
        /// callback.
        /// </summary>
        void ThrowParabola(Transform transform, Map4_Mushroom mushroom, Vector3 start, Vector3 target, UnityEngine.Events.UnityAction throwComplete)
        {
            if (mushroom == Map4_Mushroom.None) return;
            UpdateMushroomState(transform, mushroom);
            transform.position = start;
            data.AudioFxSo.Instance.Map_4_Throw_Fx.PlayClip();
            // Each throw flies its own arc.
            Parabola parabola = new Parabola();
            parabola.Reset(start, target, PlayerSetting.Instance.curveHeight, PlayerSetting.Instance.curveSpeed);
            this.WaitFixedExecute(() => { return parabola.isDownReached; }, throwComplete,
                () => { transform.position = parabola.Update(); }
                );
        }

        private void UpdateMushroomState(Transform mushroomTrans, Map4_Mushroom mushroom)
        {
            // Unlike the basket's version, this also re-activates the slot object that
            // ThrowComplete hid.
            mushroomTrans.gameObject.SetActive(true);
            for (int i = 0; i < mushroomTrans.childCount; i++)
            {
                Transform tran = mushroomTrans.GetChild(i);
                tran.gameObject.SetActive(tran.name.Equals(string.Format("{0}", mushroom)));
            }
        }

        void ThrowComplete_1()
        {
            mushRoom_1.gameObject.SetActive(false);
            // Only slot 1's landing plays Trigger, so a throw whose slot 1 is None never plays it.
            animator.PlayAnim(AnimaHash.state_Trigger, () =>
            {
                animator.PlayAnim(AnimaHash.state_Idle);
            });

        }
        void ThrowComplete_2()
        {
            mushRoom_2.gameObject.SetActive(false);
        }

        #region 动画控制器
        private void SkillTrigger()
        {
            GameUi_Map4_SkillPanel.Instance.UpdateMushroom_1(Map4Mushroom1);
            GameUi_Map4_SkillPanel.Instance.UpdateMushroom_2(Map4Mushroom2);
            GameUi_Map4_SkillPanel.Instance.FxPlay();
        }

        /// <summary>
        /// Showing None hides every slot child unless one is named "None", and the panel receives
        /// the empty pair.
        /// </summary>
        public void ClearMushroom()
        {
            Map4Mushroom1 = Map4_Mushroom.None;
            Map4Mushroom2 = Map4_Mushroom.None;
            UpdateMushroomState(mushRoom_1, Map4Mushroom1);
            UpdateMushroomState(mushRoom_2, Map4Mushroom2);
            GameUi_Map4_SkillPanel.Instance.UpdateMushroom_1(Map4Mushroom1);
            GameUi_Map4_SkillPanel.Instance.UpdateMushroom_2(Map4Mushroom2);
            GameUi_Map4_SkillPanel.Instance.FxPlay();

        }

        public void AnimatorStateEnter() { }

        public void AnimatorStateComplete() { }
        #endregion
    }
}
