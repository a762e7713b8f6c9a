/*
 * Moves along a curve through its children's starting world positions, starting the move again
 * each time one pass ends. The first click plays a click effect, hides the object and unlocks an
 * achievement.
 */
using UnityEngine;
using DG.Tweening;
using item;
using audio;
using game.Detail;
using tool;

public class WarcraftSpirit : ClickableItem
{
    [SerializeField] private float speed = 0.5f;

    private Vector3[] curvePoints;

    private bool clicked = false;

    private void Awake()
    {
        // Child positions are read once here, so moving the children later does not change the
        // path.
        curvePoints = new Vector3[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            curvePoints[i] = transform.GetChild(i).position;
        }

        Transform_Extend.CurveMove(this, speed, curvePoints, CurveMove);

    }

    void CurveMove() => Transform_Extend.CurveMove(this, speed, curvePoints, CurveMove);

    protected override void OnCursorClick()
    {
        // The flag makes the click effect and achievement happen only once, even if clicked again.
        if (clicked) return;
        clicked = true;

        FxPlayer.PlayFx("Fx_Spirit_Click", transform.position);
        gameObject.SetActive(false);

        SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_3);
    }
}
