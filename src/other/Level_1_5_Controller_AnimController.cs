/*
 * Maps the level's Level_1_5_State values to Animator state hashes for the SM_Animator base.
 * StateDic builds the table, starts the controller in Active and registers 0 with AddLockState.
 * SetAnim passes the enum to the base as an int. ChangeAnimState records the state and plays its
 * hash from the first frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_1_5_Controller_AnimController : SM_Animator
    {
        private Dictionary<Level_1_5_State, int> animStateHashDic;

        public Level_1_5_State CurState { get; private set; }

        public Level_1_5_Controller_AnimController(MonoBehaviour mono) : base(mono)
        {
        }

        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<Level_1_5_State, int>
            {
                { Level_1_5_State.Active, game.AnimaHash.state_Active },
                { Level_1_5_State.Inactive, game.AnimaHash.state_Inactive },
                { Level_1_5_State.MaskShow, game.AnimaHash.state_MaskShow },
                { Level_1_5_State.MaskHide, game.AnimaHash.state_MaskHide },
                { Level_1_5_State.BossDead, game.AnimaHash.state_BossDead },
                { Level_1_5_State.GameOver, game.AnimaHash.state_GameOver },
            };
            CurState = Level_1_5_State.Active;
            // The base class's int curState is kept equal to CurState from the start.
            curState = (int)CurState;
            AddLockState(0);
        }

        public void SetAnim(Level_1_5_State state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (Level_1_5_State)state;
            // A state with no entry in the table throws here. The clip is restarted at normalized
            // time 0 on layer 0.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
