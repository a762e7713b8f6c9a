/*
 * Runs a pooled death sequence around a given character, using the same timed chain as the level
 * 1_5 effect. SetDeadFxWithCamera places the object on the character and centers the effect on the
 * character's CenterPos. It starts cameraFollow at the UI camera's position and stops play. It
 * then focuses the camera at 4 while the follow transform moves in. After that come the white
 * fade, the death line and the circle zoom. Cleanup resets the camera, hides the curtain and calls
 * GameOver, and the object returns to the pool once the circle has faded. There is no camera shake
 * and no tentacle step here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;
using DG.Tweening;
using so;
using data;
using ui;
using item;
using timeline;
using other;

public class Level_5_3_DeathEffect : MonoBehaviour, INormalPoolObj
{
    [SerializeField]
    private SpriteRenderer bodySp;
    [SerializeField]
    private SpriteRenderer whiteSp;
    [SerializeField]
    private SpriteRenderer circleSp;
    [SerializeField]
    private DeathLine DeathLine;
    [SerializeField]
    private Transform cameraFollow;
    [SerializeField]
    private FxAudioSourceClip deathFx;

    /// <summary>
    /// Seconds shared by CameraFocus and the follow tween, so the zoom and the move end together.
    /// </summary>
    private float time = 1;

    private Vector3 centerPos;

    /// <summary>
    /// Prefab scale of the circle, kept in Awake so each pooled run starts from it again.
    /// </summary>
    private Vector3 circleScale;

    /// <summary>
    /// Counts for the first burst; the step-two counts repeat for each later round.
    /// </summary>
    [SerializeField]
    private int stepFirstExpCount = 10;

    [SerializeField]
    private int stepFirstBloodCount = 8;

    [SerializeField]
    private int stepTwoExpCount = 3;

    [SerializeField]
    private int stepTwoBloodCount = 2;

    /// <summary>
    /// Both lists must be non-empty, since Random.Range(0, 0) returns 0 and indexing an empty list
    /// throws.
    /// </summary>
    List<FxData> explodesFx => SingletonSo<RefrenceSO>.Instance.bossExplodesFx;
    List<FxData> bloodsFx => SingletonSo<RefrenceSO>.Instance.bossBloodsFx;

    /// <summary>
    /// The key string equals poolId, the type name, so ReleaseObj returns the object under the same
    /// key.
    /// </summary>
    public static Level_5_3_DeathEffect Load()
    {
        var path = $"Prefab/Other/Items/Level_5_3_DeathEffect";
        return Mono_Singleton<PoolManager>.Instance.PopObj<Level_5_3_DeathEffect>("Level_5_3_DeathEffect", path);
    }

    protected void Awake()
    {
        DeathLine.Init();
        circleScale = circleSp.transform.localScale;
    }

    public void SetDeadFxWithCamera(BaseCharacter baseCharacter)
    {
        deathFx.PlayClip();

        bodySp.gameObject.SetActive(true);
        circleSp.gameObject.SetActive(false);
        // Resets the zoom left from a previous run before the circle is shown again.
        circleSp.transform.localScale = circleScale;

        // 直接写死玩家的位置
        transform.position = baseCharacter.transform.position;

        // centerPos is the character's CenterPos, which can differ from its transform position
        // used just above.
        centerPos = baseCharacter.CenterPos;

        // The follow transform starts from the UI camera's position, so the DOMove tween in
        // MoveCamera travels from there to the character.
        cameraFollow.position = Mono_Singleton<CameraManager>.Instance.uiCamera.transform.position;

        DeathLine.transform.position = centerPos;

        // The circle's position is converted from centerPos, unlike the 1_5 variant, which reads
        // centerPos from the circle.
        circleSp.transform.position = GetMousePos.CameraWorldPosChange(centerPos);

        whiteSp.color = new Color(1, 1, 1, 0);

        Mono_Singleton<Enemy.EnemyManager>.Instance.KillAllEnemy();

        Mono_Singleton<game.manager.TowerManager>.Instance.DisableAllTower();

        LayerPanel.Instance.GamePanelHide();

        // The timeline is paused after enemies are killed and towers disabled, so nothing resumes
        // while the effect plays.
        TimelineManager.Pause();

        MoveCamera(centerPos);
    }

    void MoveCamera(Vector3 pos)
    {
        // The bursts start along with the camera move.
        DeathExplosion();

        Mono_Singleton<CameraManager>.Instance.CameraFocus(cameraFollow, 4, time);

        // The next step waits for the follow tween to finish after time seconds.
        cameraFollow.DOMove(pos, time).onComplete = () =>
        {
            WhiteSpFadeIn();
        };
    }

    void WhiteSpFadeIn()
    {
        // 0.5 s pause, then a 0.8 s fade to opaque white, then the line shot.
        Mono_Extend.DelayExecute(this, 0.5f, () =>
        {
            whiteSp.DOFade(1, 0.8f).onComplete = () =>
            {
                LineShot();
            };
        });
    }

    void LineShot()
    {
        DeathLine.PlayRandom();

        // The circle zoom follows 2 s after the death line plays.
        Mono_Extend.DelayExecute(this, 2, CircleZoom);
    }

    void DeathExplosion()
    {
        DeathExplosionStep_1();
    }

    void DeathExplosionStep_1()
    {
        for (int i = 0; i < stepFirstExpCount; i++)
        {
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 5;
            FxPlayer.PlayFx(explodesFx[UnityEngine.Random.Range(0, explodesFx.Count)], pos);
        }

        for (int i = 0; i < stepFirstBloodCount; i++)
        {
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 3;
            FxPlayer.PlayFx(bloodsFx[UnityEngine.Random.Range(0, bloodsFx.Count)], pos);
        }

        // Step 2 is handed to LoopDelayExecute with 0.5 s and 6; the index is unused, so the
        // rounds are alike.
        Mono_Extend.LoopDelayExecute(this, 0.5f, 6, (index) =>
        {
            DeathExplosionStep_2();
        });
    }

    void DeathExplosionStep_2()
    {
        for (int i = 0; i < stepTwoExpCount; i++)
        {
            // Each closure captures its own pos. The effect is chosen only when the random 0 to
            // 0.8 s delay fires.
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 5;

            Mono_Extend.DelayExecute(this, UnityEngine.Random.Range(0, 0.8f), () =>
            {
                FxPlayer.PlayFx(explodesFx[UnityEngine.Random.Range(0, explodesFx.Count)], pos);
            });
        }

        for (int i = 0; i < stepTwoBloodCount; i++)
        {
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 3;

            Mono_Extend.DelayExecute(this, UnityEngine.Random.Range(0, 0.8f), () =>
            {
                FxPlayer.PlayFx(bloodsFx[UnityEngine.Random.Range(0, bloodsFx.Count)], pos);
            });
        }
    }

    void CircleZoom()
    {
        circleSp.gameObject.SetActive(true);
        circleSp.color = new Color(1, 1, 1, 1);
        // A uniform scale to 99 in 1 s covers the view. CircleFadeOut follows 1.8 s after the zoom
        // starts.
        circleSp.transform.DOScale(99, 1);

        Mono_Extend.DelayExecute(this, 1.8f, CircleFadeOut);
    }

    void CircleFadeOut()
    {
        DeathLine.gameObject.SetActive(false);
        bodySp.gameObject.SetActive(false);
        Mono_Singleton<CameraManager>.Instance.ResetCameraToPlayer(0.4f);
        SingletonPanel<GameUi_Curtain_Panel>.Instance.HideCurtain(0.5f);

        // The circle fades over 2 s after a 1.2 s wait, so the object is pooled about 3.2 s after
        // cleanup begins.
        Mono_Extend.DelayExecute(this, 1.2f, () =>
         {
             circleSp.DOFade(0, 2).onComplete = () =>
             {
                 ReleaseObj();
             };
         });

        // GameOver runs 0.5 s into cleanup, hosted on GameShowController.
        Mono_Extend.DelayExecute(GameShowController.Instance, 0.5f, GameShowController.Instance.GameOver);
    }

    #region pool

    public string poolId => this.GetType().Name;
    public bool isInPool { get; set; }

    public GameObject GetObj()
    {
        return this.gameObject;
    }

    public void ReleaseObj()
    {
        Mono_Singleton<PoolManager>.Instance.PushObj(poolId, this);
    }

    /// <summary>
    /// The hooks are empty; SetDeadFxWithCamera does all the resetting.
    /// </summary>
    public void OnPopObj() { }
    public void OnPushObj() { }
    public void DestroyObj() { }

    #endregion
}
