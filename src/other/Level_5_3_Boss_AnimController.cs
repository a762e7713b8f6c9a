/*
 * Maps each Level_5_3_BossState to the hash of its own name so clips can be played by enum, and
 * records the state last played. StateDic fills the table and starts at Boss_Stage_0_Before_Idle.
 * ChangeAnimState updates CurState and restarts that clip from its beginning on layer 0.
 */
using Enemy;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_5_3_Boss_AnimController : SM_Animator
    {
        private Dictionary<Level_5_3_BossState, int> animStateHashDic;
        public Level_5_3_BossState CurState { get; private set; }


        public Level_5_3_Boss_AnimController(MonoBehaviour mono) : base(mono)
        {

        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Level_5_3_BossState, int>();

            foreach (Level_5_3_BossState enumm in System.Enum.GetValues(typeof(Level_5_3_BossState)))
            {
                // The key is the hash of the member's ToString(), so each animator state must be
                // named exactly like its enum member.
                animStateHashDic.Add(enumm, Animator.StringToHash(enumm.ToString()));
            }

            CurState = Level_5_3_BossState.Boss_Stage_0_Before_Idle;
            curState = (int)CurState;
        }

        public void SetAnim(Level_5_3_BossState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Level_5_3_BossState)state;
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
