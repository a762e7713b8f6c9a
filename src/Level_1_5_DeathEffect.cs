/*
 * Runs a pooled boss-death sequence as a chain of timed callbacks. SetDeadFxWithCamera resets the
 * sprites, then stops play: it kills enemies, disables towers, hides the game panel and pauses the
 * timeline. It then focuses the camera on cameraFollow while explosions start. When the follow
 * tween ends, the white overlay fades in, the death line fires, the circle zooms out, and the
 * level's tentacles and the camera are reset. GameOver is called, and the object returns to the
 * pool after the circle fades. Every step is started by the one before it, so the order and delays
 * set the timeline.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game;
using DG.Tweening;
using so;
using data;
using item;
using ui;
using timeline;
using other;

public class Level_1_5_DeathEffect : MonoBehaviour, INormalPoolObj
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
    private data.FxAudioSourceClip deathFx;

    /// <summary>
    /// Seconds used both for CameraFocus and for the follow tween, so the camera zoom and the move
    /// finish together.
    /// </summary>
    private float time = 1;

    /// <summary>
    /// Read from the circle sprite's position at the start of each run; all bursts and the death
    /// line are centered here.
    /// </summary>
    private Vector3 centerPos;

    /// <summary>
    /// Prefab scale of the circle, kept so each reuse undoes the previous zoom to 99.
    /// </summary>
    private Vector3 circleScale;

    /// <summary>
    /// Counts for the single first burst; the step-two counts apply to every repeated round.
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
    /// Both lists are read from the ScriptableObject on each access and must be non-empty, since
    /// Random.Range(0, 0) returns 0 and indexing an empty list throws.
    /// </summary>
    List<FxData> explodesFx => SingletonSo<RefrenceSO>.Instance.bossExplodesFx;
    List<FxData> bloodsFx => SingletonSo<RefrenceSO>.Instance.bossBloodsFx;

    /// <summary>
    /// The pool key equals poolId, the type name, so ReleaseObj pushes the object back under the
    /// same key it was popped from.
    /// </summary>
    public static Level_1_5_DeathEffect Load()
    {
        var path = $"Prefab/Other/Items/Level_1_5_DeathEffect";
        return Mono_Singleton<PoolManager>.Instance.PopObj<Level_1_5_DeathEffect>("Level_1_5_DeathEffect", path);
    }

    protected void Awake()
    {
        DeathLine.Init();
        circleScale = circleSp.transform.localScale;
    }

    public void SetDeadFxWithCamera()
    {
        deathFx.PlayClip();

        CameraShake.Instance.ShakeCamera(3f, 2f, 5f);

        bodySp.gameObject.SetActive(true);
        circleSp.gameObject.SetActive(false);
        // Restores the scale before the circle is hidden again, so a reused object does not start
        // at 99.
        circleSp.transform.localScale = circleScale;

        // centerPos must be read before the next line moves the circle, or it would take the
        // converted position.
        centerPos = circleSp.transform.position;

        DeathLine.transform.position = centerPos;

        circleSp.transform.position = GetMousePos.CameraWorldPosChange(centerPos);

        // Alpha 0 gives the later DOFade to 1 a clear start point.
        whiteSp.color = new Color(1, 1, 1, 0);

        Mono_Singleton<Enemy.EnemyManager>.Instance.KillAllEnemy();

        Mono_Singleton<game.manager.TowerManager>.Instance.DisableAllTower();

        LayerPanel.Instance.GamePanelHide();

        TimelineManager.Pause();

        MoveCamera(centerPos);
    }

    void MoveCamera(Vector3 pos)
    {
        // The explosions start at the same moment as the camera move, not after it.
        DeathExplosion();

        Mono_Singleton<CameraManager>.Instance.CameraFocus(cameraFollow, 8, time);

        // The white fade waits for the follow tween to finish, which takes time seconds.
        cameraFollow.DOMove(pos, time).onComplete = () =>
        {
            WhiteSpFadeIn();
        };
    }

    void WhiteSpFadeIn()
    {
        // After the camera arrives: 0.5 s wait, then a 0.8 s fade to full white, then LineShot.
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

        // The circle zoom starts 2 s after the death line is played.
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
            // Explosions land within radius 5 of the center and blood within radius 3.
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 5;
            FxPlayer.PlayFx(explodesFx[UnityEngine.Random.Range(0, explodesFx.Count)], pos);
        }

        for (int i = 0; i < stepFirstBloodCount; i++)
        {
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 3;
            FxPlayer.PlayFx(bloodsFx[UnityEngine.Random.Range(0, bloodsFx.Count)], pos);
        }

        // Step 2 runs through LoopDelayExecute with 0.5 s and 6. The index argument is ignored, so
        // every round is alike.
        Mono_Extend.LoopDelayExecute(this, 0.5f, 6, (index) =>
        {
            DeathExplosionStep_2();
        });
    }

    void DeathExplosionStep_2()
    {
        for (int i = 0; i < stepTwoExpCount; i++)
        {
            // pos is declared inside the loop, so each delayed closure keeps its own position. The
            // effect itself is picked when the delay fires.
            var pos = centerPos + (Vector3)UnityEngine.Random.insideUnitCircle * 5;

            // Each effect is delayed by a random time from 0 to 0.8 s, which spreads a round out.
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
        // Scales uniformly to 99 over 1 s, so the circle fills the screen.
        circleSp.transform.DOScale(99, 1);

        Mono_Extend.DelayExecute(this, 1.8f, CircleFadeOut);
    }

    void CircleFadeOut()
    {
        // This hides the level's tentacles; the 5_3 variant has no such step.
        Level_1_5_GameShow.Map1_Instance.HideAllTentacle();
        DeathLine.gameObject.SetActive(false);
        bodySp.gameObject.SetActive(false);
        Mono_Singleton<CameraManager>.Instance.ResetCameraToPlayer(0.4f);
        SingletonPanel<GameUi_Curtain_Panel>.Instance.HideCurtain(0.5f);

        // The circle fade starts 1.2 s after cleanup and lasts 2 s, so the release happens about
        // 3.2 s after CircleFadeOut.
        Mono_Extend.DelayExecute(this, 1.2f, () =>
         {
             circleSp.DOFade(0, 2).onComplete = () =>
             {
                 ReleaseObj();
             };
         });

        // GameOver is scheduled on GameShowController, 0.5 s after cleanup, well before this
        // object is released.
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
    /// The pool hooks do nothing; all per-run resetting happens in SetDeadFxWithCamera.
    /// </summary>
    public void OnPopObj() { }
    public void OnPushObj() { }
    public void DestroyObj() { }

    #endregion
}
