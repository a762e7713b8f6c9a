/*
 * A plant the player interacts with. The player walks to its InteractivePoint and pulls, which
 * sets the flower Active. Its state lives in WaterFlowerAnimController, and animator callbacks
 * drive it: Active ends in CoolDown, then Recover after RecoverTime seconds, then Idle.
 * Interaction is allowed only while Idle. SkillTrigger destroys the bones of nearby bone enemies.
 */
using game;
using game.Other;
using item;
using Player;
using UnityEngine;
using Enemy;
using tool;
using other;

public class WaterFlower : InteractiveableTouchObj, IAnimatorController, IPlug
{
    [SerializeField] private float RecoverTime = 3;
    [SerializeField] protected float Range = 6;

    private SaveLoad_AnchorItem saveLoadAnchorItem;
    private WaterFlowerAnimController waterFlowerAnimController;
    protected Transform interactivePoint;

    public override Transform interActiveTransform => this.transform;
    public override bool CanInteravtive => curState == WaterFlowerState.Idle;

    /// <summary>
    /// Reads come from the controller; writes ask the controller to play that state's animation.
    /// </summary>
    protected WaterFlowerState curState
    {
        get
        {
            return waterFlowerAnimController.CurState;
        }
        set
        {
            waterFlowerAnimController.SetAnim(value);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // The controller must exist before curState is set on the next lines.
        waterFlowerAnimController = new WaterFlowerAnimController(this);
        saveLoadAnchorItem = transform.GetComponent<SaveLoad_AnchorItem>();
        curState = WaterFlowerState.Idle;
        interactivePoint = transform.Find("InteractivePoint");
    }


    protected override void OnPlayerInteractive(UnityEngine.InputSystem.InputAction.CallbackContext context)
    {
        PlayerController.Instance.ChangeState(PlayerState.Run);
        // The state becomes Active only when the walk finishes, so CanInteravtive stays true
        // during the walk.
        PlayerController.Instance.PlayerWalkToTarget(interactivePoint.position, () =>
        {
            curState = WaterFlowerState.Active;
            PlayerController.Instance.ChangeState(PlayerState.Pull);
            PlayerController.Instance.FaceToTarget(transform.position);
        });
    }

    void SkillTrigger()
    {
        // Searches BaseEnemy parents within Range on the "Enemy" tag. Only IBoneEnemy types that
        // are not EEL lose their bones.
        foreach (var item in plug.CauseDamager.FindInTargetsParent<BaseEnemy>(transform.position, Range, "Enemy"))
        {
            var boneEnemy = item as IBoneEnemy;
            if (boneEnemy != null && !(item is EEL))
            {
                boneEnemy.boneEnemyDamageable.DestoryBone();
            }
        }
    }

    protected virtual void PlayAudioClip()
    {
        Level_Audio_Map_3.Map3_Instance.Map_3_WaterFlowerFx.PlayClip();
    }

    #region IAnimatorController

    /// <summary>
    /// The countdown to Recover starts when Active completes, with CoolDown.
    /// </summary>
    public void AnimatorStateEnter()
    {
        // The sound plays on entering Active, not when it completes.
        if (curState == WaterFlowerState.Active)
        {
            PlayAudioClip();
        }
    }

    public void AnimatorStateComplete()
    {
        // Completion of Idle or CoolDown changes nothing; CoolDown leaves only through the StartCd
        // timer.
        switch (curState)
        {
            case WaterFlowerState.Active:
                curState = WaterFlowerState.CoolDown;
                StartCd();
                break;

            case WaterFlowerState.Recover:
                curState = WaterFlowerState.Idle;
                break;
        }
    }

    private void StartCd()
    {
        // 播放此动画的同时开始倒计时
        Mono_Extend.DelayExecute(this, RecoverTime, () =>
        {
            // With RecoverTime 3, Recover starts 3 s after Active completes.
            curState = WaterFlowerState.Recover;
        });
    }

    #endregion
}
