/*
 * Maps each cursor state to an animator state hash and plays it. StateDic builds the table and
 * starts at Normal_Idle. SetAnim hands the state to the SM_Animator base as an int, and
 * ChangeAnimState casts it back, records it in CurState and plays that state from its first frame
 * on layer 0.
 */
using System.Collections.Generic;
using game;
using UnityEngine;
using other;

public class CursorAnimController : SM_Animator
{
    private Dictionary<CursorState, int> animStateHashDic;

    public CursorState CurState { get; private set; }

    public CursorAnimController(MonoBehaviour mono) : base(mono)
    {
        
    }
    protected override void StateDic()
    {
        animStateHashDic = new Dictionary<CursorState, int>()
        {
            { CursorState.Normal_Idle, AnimaHash.state_Normal_Idle },
            { CursorState.Normal_Click, AnimaHash.state_Normal_Click },
            { CursorState.Gather_X_Idle, AnimaHash.state_Gather_X_Idle },
            { CursorState.Gather_X_Click, AnimaHash.state_Gather_X_Click},
            { CursorState.Gather_Idle, AnimaHash.state_Gather_Idle},
            { CursorState.Teleport_Idle, AnimaHash.state_Teleport_Idle},
            { CursorState.Teleport_Green, AnimaHash.state_Teleport_Green},
            { CursorState.Teleport_Red, AnimaHash.state_Teleport_Red},
            { CursorState.Block, AnimaHash.state_Block},
        };
        
        CurState = CursorState.Normal_Idle;
        // Stores the same starting state in the base class's int field, so both views of the state
        // agree from the start.
        this.curState = (int)CurState;
    }
    public void SetAnim(CursorState state)
    {
        SetAnim((int) state);
    }
    protected override void ChangeAnimState(int state)
    {
        CurState = (CursorState) state;
        // A normalized time of 0 restarts the clip even when that state is already playing. A
        // state missing from the table throws KeyNotFoundException.
        animator.Play(animStateHashDic[CurState],0,0);
    }
}
