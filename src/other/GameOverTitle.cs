/*
 * Runs the game-over banner. GameOver passes the result to the child Character and plays the loss
 * or victory entry. When the entry animation completes, the banner holds its idle state and
 * reveals the Btn child on a real-time schedule. Init must run first, because it finds both
 * children and creates the animation controller.
 */
using DG.Tweening;
using game.Other;
using UnityEngine;
using game;

namespace other
{
public class GameOverTitle : MonoBehaviour,IAnimatorController,IPlug
{
    private GameOverTitleState CurState { get { return animController.CurState; } set { animController.SetAnim(value); } }
    private GameOverTitleAnimController animController;
    private int victoryState;
    private GameObject btn;
    private GameOverCharacter character;
    public void Init()
    {
        animController = new GameOverTitleAnimController(this);
        character = transform.Find("Character").GetComponent<GameOverCharacter>();
        btn = transform.Find("Btn").gameObject;
        character.Init();
    }

    public void GameOver(int state)
    {
        character.SetAnimator(state);
        // Only code 0 counts as a loss here; codes 1, 2 and any other value play VictoryEnter.
        CurState = state == 0 ? GameOverTitleState.LoseEnter : GameOverTitleState.VictoryEnter;
    }

    /// <summary>
    /// 动画状态开始
    /// </summary>
    public void AnimatorStateEnter()
    {
    }

    /// <summary>
    /// 但凡动画状态结束，务必进入一个稳定的动画
    /// </summary>
    public void AnimatorStateComplete()
    {
        switch (CurState)
        {
            case GameOverTitleState.LoseEnter:
                CurState = GameOverTitleState.LoseIdle;
                btn.SetActive(true);
                Mono_Extend.DelayRealTimeExecute(this, 0.5f, () =>
                {
                    btn.GetComponent<Animator>().Play(AnimaHash.state_Idle);
                });
                break;
            case GameOverTitleState.VictoryEnter:
                CurState = GameOverTitleState.VictoryIdle;
                // Victory timeline after the entry ends: 0.5 s until the character's
                // VictoryComplete, 1.2 s until the button appears, and 1.7 s until the button's
                // Idle plays.
                Mono_Extend.DelayRealTimeExecute(this, 0.5f, () =>
                {
                    character.VictoryComplete();
                    Mono_Extend.DelayRealTimeExecute(this, 0.7f, () =>
                    {
                        btn.SetActive(true);
                        Mono_Extend.DelayRealTimeExecute(this, 0.5f, () =>
                        {
                            btn.GetComponent<Animator>().Play(AnimaHash.state_Idle);
                        });
                    });
                });
                break;
        }
    }
}
}
