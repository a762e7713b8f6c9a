/*
 * Drives a clickable blue character through two forms with three idle animations each, using
 * Level_4_3_BlueGuyAnimController to hold and play the current state. Awake starts a random 3–5 s
 * timer, and ChangeIdle then hops to another idle of the same form. AnimatorStateComplete either
 * re-arms that timer or hops again at once. A click during a Form 1 idle plays Click_1, and when
 * it ends the character moves to Form 2. A click during a Form 2 idle plays Click_2, and when it
 * ends it grants an achievement and coins and hides the object.
 */
using Enemy;
using UnityEngine;
using UnityEngine.Events;
using game.Other;
using so;
using timeline;

namespace other
{
    public class Level_4_3_BlueGuy : game.Detail.ClickableItem, IAnimatorController, IPlug
    {
        [SerializeField] private int coin = 50;
        [SerializeField] private Transform targetPos;
        private Level_4_3_BlueGuyAnimController animator;
        /// <summary>
        /// Reads and writes go straight to the anim controller, so setting this value restarts the
        /// matching clip. It needs animator to be built first, which Awake does.
        /// </summary>
        private BlueGuyState curState
        {
            get => animator.CurState;
            set => animator.SetAnim(value);
        }
        /// <summary>
        /// x and y are the lower and upper bounds in seconds for Random.Range, giving waits such as
        /// 4.2 s.
        /// </summary>
        private Vector2 delayTime =  new Vector2(3,5);


        private void Awake()
        {
            animator = new Level_4_3_BlueGuyAnimController(this);
            // Only this first timer is started here; every later one is armed by
            // AnimatorStateComplete.
            Mono_Extend.DelayExecute(this,Random.Range(delayTime.x,delayTime.y),ChangeIdle);
        }

        protected override void OnCursorClick()
        {
            // Clicks during either click animation are ignored, so the reward path cannot be
            // entered a second time mid-animation.
            switch (curState)
            {
                case BlueGuyState.Click_1:
                case BlueGuyState.Click_2:
                    return;
                case BlueGuyState.Form_1_Idle_1:
                case BlueGuyState.Form_1_Idle_2:
                case BlueGuyState.Form_1_Idle_3:
                    Level_Audio_Level_4_3.Instance.Level_4_3_Wiznan_1_Fx.PlayClip();
                    curState = BlueGuyState.Click_1;
                    break;
                case BlueGuyState.Form_2_Idle_1:
                case BlueGuyState.Form_2_Idle_2:
                case BlueGuyState.Form_2_Idle_3:
                    Level_Audio_Level_4_3.Instance.Level_4_3_Wiznan_2_Fx.PlayClip();
                    curState = BlueGuyState.Click_2;
                    break;
            }
        }

        private void ChangeIdle()
        {
            // A delayed call that lands during a click does nothing. From any idle it moves to one
            // of the other two idles of the same form, never the current one: from Form_2_Idle_2
            // it goes to Form_2_Idle_1 or Form_2_Idle_3, and RandomBy100Percent(50) picks which.
            switch (curState)
            {
                case BlueGuyState.Click_1:
                case BlueGuyState.Click_2:
                    return;
                case BlueGuyState.Form_1_Idle_1:
                    curState = Extend.RandomBy100Percent(50)?BlueGuyState.Form_1_Idle_2:BlueGuyState.Form_1_Idle_3;
                    break;
                case BlueGuyState.Form_1_Idle_2:
                    curState = Extend.RandomBy100Percent(50)?BlueGuyState.Form_1_Idle_1:BlueGuyState.Form_1_Idle_3;
                    break;
                case BlueGuyState.Form_1_Idle_3:
                    curState = Extend.RandomBy100Percent(50)?BlueGuyState.Form_1_Idle_1:BlueGuyState.Form_1_Idle_2;
                    break;
                case BlueGuyState.Form_2_Idle_1:
                    curState = Extend.RandomBy100Percent(50)?BlueGuyState.Form_2_Idle_2:BlueGuyState.Form_2_Idle_3;
                    break;
                case BlueGuyState.Form_2_Idle_2:
                    curState = Extend.RandomBy100Percent(50)?BlueGuyState.Form_2_Idle_1:BlueGuyState.Form_2_Idle_3;
                    break;
                case BlueGuyState.Form_2_Idle_3:
                    curState = Extend.RandomBy100Percent(50)?BlueGuyState.Form_2_Idle_1:BlueGuyState.Form_2_Idle_2;
                    break;
                
            }
        }

        public void AnimatorStateEnter()
        {
            
        }

        public void AnimatorStateComplete()
        {
            // Idles 1 and 2 wait another 3–5 s before changing, while idle 3 changes as soon as it
            // ends, so idle 3 never plays twice in a row.
            switch (curState)
            {
                case BlueGuyState.Form_1_Idle_1:
                case BlueGuyState.Form_1_Idle_2:
                case BlueGuyState.Form_2_Idle_1:
                case BlueGuyState.Form_2_Idle_2:
                    Mono_Extend.DelayExecute(this,Random.Range(delayTime.x,delayTime.y),ChangeIdle);
                    break;
                case BlueGuyState.Form_1_Idle_3:
                case BlueGuyState.Form_2_Idle_3:
                    ChangeIdle();
                    break;
                case BlueGuyState.Click_1:
                    // Form 2 starts at its first idle. A ChangeIdle timer armed before the click
                    // can still fire afterwards and act on the Form 2 state.
                    curState = BlueGuyState.Form_2_Idle_1;
                    break;
                case BlueGuyState.Click_2:
                    // This is the character's last step: after the reward is given, the GameObject
                    // is deactivated.
                    SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_28);
                    game.manager.CoinManager.Instance.GiveCoinWithFx(targetPos.position,coin);
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
    
    
}
