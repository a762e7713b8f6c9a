/*
 * Maps GameOverCharacterState values to animator state hashes and plays them for the SM_Animator
 * base, starting from Fall. It reports the end of each played state back through the base class's
 * Complete.
 */
using game;
using game.Other;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
public class GameOverCharacterAnimController : SM_Animator
{
    

    public GameOverCharacterState CurState { get; private set; }
    Dictionary<GameOverCharacterState, int> animStateHashDic;
    public GameOverCharacterAnimController(MonoBehaviour mono) : base(mono)
    {
    }

    protected override void StateDic()
    {
        animStateHashDic = new Dictionary<GameOverCharacterState, int>();
        animStateHashDic.Add(GameOverCharacterState.Idle, AnimaHash.state_Idle);
        animStateHashDic.Add(GameOverCharacterState.Fall, AnimaHash.state_Fall);
        animStateHashDic.Add(GameOverCharacterState.Victory, AnimaHash.state_Victory);
        animStateHashDic.Add(GameOverCharacterState.PerfectVictoryDance, AnimaHash.state_PerfectVictoryDance);
        animStateHashDic.Add(GameOverCharacterState.PerfectVictory, AnimaHash.state_PerfectVictory);
        animStateHashDic.Add(GameOverCharacterState.Lose, AnimaHash.state_Lose);
        CurState = GameOverCharacterState.Fall;
        curState = (int)CurState;
    }

    public void SetAnim(GameOverCharacterState state)
    {
        base.SetAnim((int)state);
    }


    protected override void ChangeAnimState(int state)
    {
        CurState = ((GameOverCharacterState)state);
        // Restarts the mapped state on layer 0 at normalized time 0.
        animator.Play(animStateHashDic[CurState], 0, 0);
    }

    protected override void WaitStateComplete()
    {
        // The state is captured now so that the later completion names the state that was waited
        // on, even if another state has been set in the meantime.
        int tempState = curState;
        AnimatorController.AnimatorStateEnter();
        // Waiting until frame end lets the animator report the newly played state's length; the
        // completion then fires that length minus StaticValue.FixedTimeScale seconds later in real
        // time.
        Mono_Extend.FrameEndExecute(mono, () => {
            Mono_Extend.DelayRealTimeExecute(mono, animator.GetCurrentAnimatorStateInfo(0).length - StaticValue.FixedTimeScale, () =>
            {
                Complete(tempState);
            });
        });
    }
}
}
