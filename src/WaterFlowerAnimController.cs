/*
 * Maps each WaterFlowerState to an animator state hash and starts at Idle. Active and Recover are
 * registered as lock states in the SM_Animator base. ChangeAnimState records the new CurState and
 * restarts that state's animation.
 */
using game;
using System.Collections.Generic;
using UnityEngine;
using other;

public class WaterFlowerAnimController : SM_Animator
{
    Dictionary<WaterFlowerState, int> animStateHashDic;
    public WaterFlowerState CurState { get; private set; }
    public WaterFlowerAnimController(MonoBehaviour mono) : base(mono)
    {
    }

    protected override void StateDic()
    {
        animStateHashDic = new Dictionary<WaterFlowerState, int>()
        {
            {WaterFlowerState.Idle, AnimaHash.state_Idle },
            {WaterFlowerState.Active, AnimaHash.state_Active},
            {WaterFlowerState.CoolDown  , AnimaHash.state_CoolDown},
            {WaterFlowerState.Recover, AnimaHash.state_Recover },
        };
        CurState = WaterFlowerState.Idle;
        // The base class's int state is kept equal to CurState.
        curState = (int)CurState;
        AddLockState((int)WaterFlowerState.Active);
        AddLockState((int)WaterFlowerState.Recover);
    }

    public void SetAnim(WaterFlowerState state)
    {
        SetAnim((int)state);
    }


    protected override void ChangeAnimState(int state)
    {
        CurState = (WaterFlowerState)state;
        // Plays on layer 0 from normalized time 0, so the clip restarts even when it is already
        // playing. A state missing from the dictionary throws.
        this.animator.Play(animStateHashDic[CurState], 0, 0f);
    }
}
