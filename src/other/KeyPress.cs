/*
 * Drives a single on-screen key tutorial that callers show, press or hide, with every state write
 * going through the CurState property into BtnTutorialAnimController, which plays the matching
 * clip. The lockState flag separates explicit tutorial playback, started by PlayAnim or
 * PlayAnimFollow and ended only by Hide, from prompt updates that AutoHide may clear. The animator
 * callbacks close the loop: a finished EPress returns to EIdle and deactivates the object.
 */
using game;
using game.manager;
using Player;
using UnityEngine;

namespace other
{
    public class KeyPress : Mono_Singleton<KeyPress>, game.Other.IAnimatorController, IPlug
    {
        private BtnState CurState
        {
            get => btnTutorialAnimController.CurState;
            set => btnTutorialAnimController.SetAnim(value);
        }

        private BtnTutorialAnimController btnTutorialAnimController;

        private bool lockState;

        protected override void Awake()
        {
            base.Awake();
            btnTutorialAnimController = new BtnTutorialAnimController(this);
            // The object starts hidden; PlayAnim, PlayAnimFollow, ShowEIdle and ShowSpaceIdle are
            // the calls that make it active again.
            gameObject.SetActive(false);
            lockState = false;
        }

        /// <summary>
        /// 播放按钮教程动画，会跟随角色位置
        /// </summary>
        /// <param name="state"></param>
        /// <param name="pos"></param>
        public void PlayAnimFollow(BtnState state, Vector3 pos)
        {
            // 控制位置
            transform.position = pos;
            gameObject.SetActive(true);
            CurState = state;
            lockState = true;
            // pos is first used as an absolute position, but the callback handed to WaitExecute
            // adds it to the player's position as an offset, with the object becoming inactive as
            // the stop condition.
            this.WaitExecute(() => !this.gameObject.activeSelf, null, () => { this.transform.position = PlayerController.Instance.transform.position + pos; });
        }

        /// <summary>
        /// 播放按钮教程动画
        /// </summary>
        /// <param name="state"></param>
        /// <param name="pos"></param>
        public void PlayAnim(BtnState state, Vector3 pos)
        {
            // 控制位置
            transform.position = pos;
            gameObject.SetActive(true);
            CurState = state;
            lockState = true;
        }

        public void Hide()
        {
            lockState = false;
            // 隐藏UI
            transform.position = ObjPool.poolPos;
            CurState = BtnState.EIdle;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 自动隐藏，锁定状态时不隐藏
        /// </summary>
        public void AutoHide()
        {
            // Unlike Hide, this leaves the object active and only parks it at the pool position.
            if (lockState) return;
            transform.position = ObjPool.poolPos;
            CurState = BtnState.EIdle;
        }

        /// <summary>
        /// 设置状态为EIdle，EPress和SpacePress状态时不生效
        /// </summary>
        public void ShowEIdle()
        {
            if (CurState == BtnState.EPress || CurState == BtnState.SpacePress) return;
                
            gameObject.SetActive(true);
            // Passing through SpaceIdle first means the EIdle write always follows a different
            // state, even when the button already showed EIdle.
            CurState = BtnState.SpaceIdle; 
            CurState = BtnState.EIdle;
            transform.position = PlayerController.Instance.FeetPos + new Vector3(0, 2, 0);
        }

        /// <summary>
        /// 设置状态为SpaceIdle，EPress和SpacePress状态时不生效
        /// </summary>
        public void ShowSpaceIdle()
        {
            if (CurState == BtnState.EPress || CurState == BtnState.SpacePress) return;
                
            gameObject.SetActive(true);
            CurState = BtnState.EIdle;
            CurState = BtnState.SpaceIdle;
            transform.position = PlayerController.Instance.FeetPos + new Vector3(0, 1.5f, 0);
        }

        public void PressE()
        {
            CurState = BtnState.EPress;
        }

        public void PressSpace()
        {
            CurState = BtnState.SpacePress;
        }

        #region 动画组件

        public void AnimatorStateEnter()
        {
            
        }

        public void AnimatorStateComplete()
        {
            // Only EPress ends the tutorial here; a finished SpacePress leaves the state
            // unchanged.
            if (CurState == BtnState.EPress)
            {
                CurState = BtnState.EIdle;
                gameObject.SetActive(false);
            }
        }

        #endregion
    }
}
