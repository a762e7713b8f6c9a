/*
 * A one-shot scene: input is disabled and the player walks over, then throws a stone, and the ball
 * is hidden. After 2.29 s the player is placed at completePos facing left, Yahaha appears and
 * input returns. After 1.68 s more, Yahaha's trigger fires, an achievement unlocks and coins are
 * given.
 */
using game.manager;
using Player;
using UnityEngine;
using other;

public class YahahaThing : InteractiveableTouchObj
{
    GameObject yahaha;
    GameObject ball;
    bool isThrowStone;
    [SerializeField] int giveCoin = 50;

    /// <summary>
    /// This is a fixed world point the player is moved to after the throw.
    /// </summary>
    Vector2 completePos = new Vector2(-7.415f, -10.637f);
    protected Transform interactivePoint;

    /// <summary>
    /// isThrowStone is set on the first interaction and never cleared, so it works only once.
    /// </summary>
    public override bool CanInteravtive => !isThrowStone;

    protected override void Awake()
    {
        base.Awake();
        yahaha = transform.Find("Yahaha").gameObject;
        ball = transform.Find("Ball").gameObject;
        isThrowStone = false;

        interactivePoint = transform.Find("InteractivePoint");
    }

    protected override void OnPlayerInteractive(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        isThrowStone = true;
        // Gameplay input is off from the first interaction until the 2.29 s step re-enables it.
        so.GamePlay_InputAction.Instance.Enable(false);

        PlayerController.Instance.ChangeState(PlayerState.Run);
        PlayerController.Instance.PlayerWalkToTarget(interactivePoint.position, () =>
        {
            Level_Audio_Level_1_1.Instance.Level_1_1_YaHaHaFx.PlayClip();
            // Facing a point far along +x turns the player right; the -999 point later turns them
            // left.
            PlayerController.Instance.FaceToTarget(new Vector3(999, 0));
            PlayerController.Instance.ChangeState(PlayerState.Throw_Stone);
            ball.gameObject.SetActive(false);

            Mono_Extend.DelayExecute(this, 2.29f, () =>
            {
                PlayerController.Instance.FaceToTarget(new Vector3(-999, 0));
                PlayerController.Instance.transform.position = completePos;
                yahaha.SetActive(true);
                so.GamePlay_InputAction.Instance.Enable(true);
                Mono_Extend.DelayExecute(this, 1.68f, () =>
                {
                    yahaha.GetComponent<Animator>().SetTrigger("trigger");
                    SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_4);
                    // With giveCoin 50, 50 coins are given from a point 0.4 left and 2.5 above
                    // this object.
                    CoinManager.Instance.GiveCoinWithFx(transform.position + new Vector3(-0.4f, 2.5f), giveCoin);
                });
            });
        });
    }
}
