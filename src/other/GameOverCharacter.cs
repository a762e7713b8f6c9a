/*
 * Drives the end-of-game character. The result code picks the first animation and a delayed sound,
 * and a later VictoryComplete call plays Fall before the lasting victory pose. State changes go
 * through GameOverCharacterAnimController, which calls back AnimatorStateEnter and
 * AnimatorStateComplete. Init must run before SetAnimator because it creates that controller and
 * the sound players.
 */
using DG.Tweening;
using game.Other;
using UnityEngine;

namespace other
{
public class GameOverCharacter : MonoBehaviour,IAnimatorController, IPlug
{
    [SerializeField]
    private data.FxAudioSourceClip Game_WinFx;
    [SerializeField]
    private data.FxAudioSourceClip Game_PerfectWinFx;
    [SerializeField]
    private data.FxAudioSourceClip Game_LoseFx;
    /// <summary>
    /// Reads and writes go through the controller, so setting this starts an animator state rather
    /// than only storing a value.
    /// </summary>
    private GameOverCharacterState CurState { get { return animController.CurState; } set { animController.SetAnim(value); } }
    private GameOverCharacterAnimController animController;
    /// <summary>
    /// Result code kept from SetAnimator: 0 takes the loss branch, 1 the win branch, and any other
    /// value the Game_PerfectWinFx branch.
    /// </summary>
    private int victoryState;
    public void SetAnimator(int state)
    {
        victoryState = state;
        CurState = state == 0 ? GameOverCharacterState.Fall : GameOverCharacterState.Idle;
        // Each branch waits a different real-time delay before its sound: 0.1 s for code 0, 0.3 s
        // for code 1 and 0.5 s for anything else.
        if (state == 0)
        {
            Mono_Extend.DelayRealTimeExecute(this, 0.1f, () =>
            {
                Game_LoseFx.PlayClip();
            });
        }
        else if (state == 1)
        {
            Mono_Extend.DelayRealTimeExecute(this, 0.3f, () =>
            {
                Game_WinFx.PlayClip();
            });
        }
        else
        {
            Mono_Extend.DelayRealTimeExecute(this, 0.5f, () =>
            {
                Game_PerfectWinFx.PlayClip();
            });
        }

    }
    /// <summary>
    /// 胜利结束
    /// </summary>
    public void VictoryComplete()
    {
        CurState = GameOverCharacterState.Fall;
        // After 1.04 s of real time the character settles into PerfectVictoryDance when the stored
        // code was 2, and into Victory otherwise.
        Mono_Extend.DelayRealTimeExecute(this, 1.04f, () =>
        {
            CurState = victoryState == 2 ? GameOverCharacterState.PerfectVictoryDance : GameOverCharacterState.Victory;
        });
    }
    public void Init()
    {

        animController = new GameOverCharacterAnimController(this);
        // Replaces the inspector-assigned clips with new players built from the shared AudioFxSo
        // asset.
        Game_WinFx = new data.FxAudioSourceClip(so.SingletonSo<data.AudioFxSo>.Instance.Game_WinFx);
        Game_PerfectWinFx = new data.FxAudioSourceClip(so.SingletonSo<data.AudioFxSo>.Instance.Game_PerfectWinFx);
        Game_LoseFx = new data.FxAudioSourceClip(so.SingletonSo<data.AudioFxSo>.Instance.Game_LoseFx);
    }

    /// <summary>
    /// 动画状态开始
    /// </summary>
    public void AnimatorStateEnter()
    {
        switch (CurState)
        {
            case GameOverCharacterState.Fall:

                break;
            case GameOverCharacterState.PerfectVictoryDance:

                break;
            case GameOverCharacterState.Victory:

                break;
            case GameOverCharacterState.PerfectVictory:

                break;
            case GameOverCharacterState.Lose:
                break;
        }
    }

    /// <summary>
    /// 但凡动画状态结束，务必进入一个稳定的动画
    /// </summary>
    public void AnimatorStateComplete()
    {
        switch (CurState)
        {
            // The dance is the only state with a follow-up: once it finishes, the character holds
            // PerfectVictory, and other states stay as they are.
            case GameOverCharacterState.PerfectVictoryDance:
                CurState = GameOverCharacterState.PerfectVictory;
                break;
        }
    }
}
}
