/*
 * Animation controller for the game-over banner. It maps its four GameOverTitleState values to
 * animator hashes, with LoseIdle as the starting state. Playing and completion timing follow the
 * same scheme as GameOverCharacterAnimController.
 */
using DG.Tweening;
using game;
using game.Other;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace other
{
public class GameOverTitleAnimController : SM_Animator
{
    

    public GameOverTitleState CurState { get; private set; }
    Dictionary<GameOverTitleState, int> animStateHashDic;
    public GameOverTitleAnimController(MonoBehaviour mono) : base(mono)
    {
    }

    protected override void StateDic()
    {
        animStateHashDic = new Dictionary<GameOverTitleState, int>();
        animStateHashDic.Add(GameOverTitleState.LoseIdle, AnimaHash.state_LoseIdle);
        animStateHashDic.Add(GameOverTitleState.LoseEnter, AnimaHash.state_LoseEnter);
        animStateHashDic.Add(GameOverTitleState.VictoryIdle, AnimaHash.state_VictoryIdle);
        animStateHashDic.Add(GameOverTitleState.VictoryEnter, AnimaHash.state_VictoryEnter);
        CurState = GameOverTitleState.LoseIdle;
        curState = (int)CurState;
    }

    public void SetAnim(GameOverTitleState state)
    {
        base.SetAnim((int)state);
    }


    protected override void ChangeAnimState(int state)
    {
        CurState = ((GameOverTitleState)state);
        // Restarts the mapped state on layer 0 at normalized time 0.
        animator.Play(animStateHashDic[CurState], 0, 0);
    }

    protected override void WaitStateComplete()
    {
        // Captured so the delayed Complete reports the state that was waited on, not one set in
        // the meantime.
        int tempState = curState;
        AnimatorController.AnimatorStateEnter();
        // At frame end the animator's current state info describes the state just played, so its
        // length minus StaticValue.FixedTimeScale sets the real-time wait.
        Mono_Extend.FrameEndExecute(mono, () => {
            Mono_Extend.DelayRealTimeExecute(mono, animator.GetCurrentAnimatorStateInfo(0).length - StaticValue.FixedTimeScale, () =>
            {
                Complete(tempState);
            });
        });
    }
}
}
