/*
 * A pickable rune stone that wraps a RuneStonePickable and can be taken out of play with
 * DisableStone. It hides the key prompt when picked up and shows it again when dropped at the
 * player's feet, and it forwards Space interactions to both the player and the KeyPress tutorial.
 */
using data;
using game.Detail;
using game.manager;
using tool;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering.Universal;

namespace other
{
    public class LakeFairyRuneStone : ASGo, pick.IPickable, IInteractiveable
    {
        [SerializeField] public bool disableStone;
        
        public pick.Pickable Pickable => pickable;
        
        private pick.RuneStonePickable pickable { get; set; }

        protected override void Awake()
        {
            base.Awake();
            pickable = new pick.RuneStonePickable(this);
            // The inspector flag decides at Awake whether the stone is pickable and visible;
            // DisableStone can change this later.
            DisableStone(disableStone);
        }

        public void DisableStone(bool disableStone)
        {
            pickable.CanPick(!disableStone);
            gameObject.SetActive(!disableStone);
        }

        public void PickUp()
        {
            so.SingletonSo<data.EggAudioFxSo>.Instance.Level_1_4_PickStoneFx.PlayClip();
            ui.KeyPrompt.Instance.SetActive(false);
        }

        public void PutDown()
        {
            transform.position = Player.PlayerController.Instance.FeetPos;
            ui.KeyPrompt.Instance.SetActive(true);
        }

        public void PlayerInteractive(InputAction.CallbackContext context)
        {
            Player.PlayerController.Instance.PressSpace(context);
            other.KeyPress.Instance.PressSpace();
        }

        public void ShowPrompt()
        {
            KeyPress.Instance.ShowSpaceIdle();
        }

        public Transform interActiveTransform => transform;
        /// <summary>
        /// Always true, so the stone never refuses interaction on its own.
        /// </summary>
        public bool CanInteravtive => true;
    }
}
