/*
 * Uses the same scheme as the boss controller, applied to Level_5_3_Boss_Portal_State. Each state
 * is keyed to the hash of its name and the controller starts in Idle. ChangeAnimState stores the
 * state and replays its clip from the start on layer 0, so animator states must carry the enum
 * names.
 */
using Enemy;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_5_3_Boss_Portal_AnimController : SM_Animator
    {
        private Dictionary<Level_5_3_Boss_Portal_State, int> animStateHashDic;
        public Level_5_3_Boss_Portal_State CurState { get; private set; }

        public Level_5_3_Boss_Portal_AnimController(MonoBehaviour mono) : base(mono)
        {

        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Level_5_3_Boss_Portal_State, int>();

            foreach (Level_5_3_Boss_Portal_State enumm in System.Enum.GetValues(typeof(Level_5_3_Boss_Portal_State)))
            {
                animStateHashDic.Add(enumm, Animator.StringToHash(enumm.ToString()));
            }

            CurState = Level_5_3_Boss_Portal_State.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(Level_5_3_Boss_Portal_State state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Level_5_3_Boss_Portal_State)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
