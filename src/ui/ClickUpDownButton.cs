/*
 * Turns pointer events into Animator triggers for a pressable button. Normal plays on enable,
 * PointDown on press and Highlighted on enter. A release inside the button plays PointUp, then
 * Normal after 0.14 seconds. inBtn and isPointDown track whether the pointer is over the button
 * and pressed. Subclasses hook the empty ClickEnter and ClickExit methods.
 */
using DG.Tweening;
using game;
using game.Detail;
using game.Other;
using item;
using other;
using plug;
using so;
using timeline;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// RequireComponent guarantees the Animator that Awake fetches with GetComponent.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    public class ClickUpDownButton : UiEvent
    {
        //按钮动画机
        protected Animator animator;
        //鼠标进入开关
        protected bool inBtn;

        //鼠标是否弹起
        protected bool isPointDown;

        
        public RectTransform rectTransform { get; set; }
        public Animator Animator => animator;

        protected virtual void Awake()
        {
            animator = GetComponent<Animator>();
            // The as cast leaves rectTransform null if the object has a plain Transform.
            rectTransform = transform as RectTransform;
        }

        public void SetAnimatorEnable(bool enable)
        {
            animator.enabled = enable;
        }
       
        protected virtual void OnEnable()
        {
            animator.SetTrigger(AnimaHash.state_Normal);
        }

        //鼠标按下
        protected override void OnCursorDown()
        {
            isPointDown = true;
            animator.SetTrigger(AnimaHash.state_PointDown);
        }

        //鼠标弹起
        protected override void OnCursorUp()
        {
            //只有鼠标在按键处弹起时生效
            if (!inBtn)
                return;
            isPointDown = false;
            animator.SetTrigger(AnimaHash.state_PointUp);

            // PointUp plays for 0.14 seconds before the trigger returns the button to Normal.
            Mono_Extend.DelayExecute(this, 0.14f, () =>
            {
                animator.SetTrigger(AnimaHash.state_Normal);
            });
        }

        //鼠标进入
        protected override void OnCursorEnter()
        {
            inBtn = true;
            ClickEnter();
            base.OnCursorEnter();
            animator.SetTrigger(AnimaHash.state_Highlighted);
        }
        //鼠标退出
        protected override void OnCursorExit()
        {
            // A press that leaves the button is finished here with the same PointUp-then-Normal
            // sequence, because OnCursorUp ignores releases outside the button.
            if (isPointDown)
            {
                animator.SetTrigger(AnimaHash.state_PointUp);
                Mono_Extend.DelayExecute(this, 0.14f, () =>
                {
                    animator.SetTrigger(AnimaHash.state_Normal);
                });
            }
            else
            {
                animator.SetTrigger(AnimaHash.state_Normal);
            }
            //如果特殊情况没有执行PointUp的情况下执行一次
            ClickExit();
            // exitAction is invoked directly after ClickExit, and base.OnCursorExit is not called.
            // Both flags are then reset for the next hover.
            exitAction?.Invoke();
            inBtn = false;
            isPointDown = false;
        }


        /// <summary>
        /// Runs before base.OnCursorEnter and the Highlighted trigger.
        /// </summary>
        protected virtual void ClickEnter()
        {
            
        }

        protected virtual void ClickExit()
        {
            
        }
    }
}
