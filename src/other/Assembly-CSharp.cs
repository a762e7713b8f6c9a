/*
 * Holds the behaviour scripts for one level's scene objects: a pooled spike trap, a time machine
 * that turns enemies into baby versions, a train station whose trains are released by a
 * player-pulled switch, a diggable treasure mark, and idle tribesmen and turtle animations. Most
 * classes pair with an SM_Animator subclass that maps a state enum to animator state hashes, so
 * that assigning a state property plays that clip from its start. The AnimatorStateEnter and
 * AnimatorStateComplete callbacks then pick the next state. Timers use DelayExecute,
 * LoopDelayExecute and WaitExecute rather than Update loops, except in Tribesman and Turtle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.Rendering;
using TMPro;
using DG.Tweening;


namespace other{
/// <summary>
/// Pooled trap. attackColliders tracks what is inside its trigger; each time the Active clip
/// completes, the spike either plays Active again (something is still inside) or returns itself to
/// the pool.
/// </summary>
public class Spike : MonoPoolObj, game.Other.IAnimatorController,IPlug{
/// <summary>
/// Read from the owning tower, so it only resolves between SetSpikeTower and OnPushObj, which sets
/// spikeTower to null.
/// </summary>
plug.Damager damager => spikeTower.damager;
SpikeAnimController spikeAnimController;
tower.Spike_Tower spikeTower;
public bool hadTarget => attackColliders.Count>0;

List<Collider2D> attackColliders;

/// <summary>
/// The getter reads the controller's CurState, which changes only in ChangeAnimState; the setter
/// goes through the base SetAnim.
/// </summary>
public SpikeState curState{
    get => spikeAnimController.CurState;
    set => spikeAnimController.SetAnim(value);
}
/// <summary>
/// The pool is keyed by the class name, and the prefab path is passed along with that key.
/// </summary>
public static Spike Load(){
    string path="Prefab/Other/Items/Spike";
    return Mono_Singleton<PoolManager>.Instance.PopObj<Spike>(nameof(Spike) ,path);
}
/// <summary>
/// The controller is created first because the curState setter dereferences it.
/// </summary>
void Awake(){
    spikeAnimController=new SpikeAnimController(this);
    curState=SpikeState.Idle;
    attackColliders=new List<Collider2D>();
}

/// <summary>
/// Must run before anything reads damager, since damager goes through spikeTower.
/// </summary>
public void SetSpikeTower(tower.Spike_Tower tower,Transform enemyTrans){
    spikeTower=tower;
    FindPosToPut(enemyTrans);
}
/// <summary>
/// The Contains check keeps each collider in the list once, even if enter fires again without a
/// matching exit.
/// </summary>
void OnTriggerEnter2D(Collider2D other) {
    if(attackColliders.Contains(other)) return;
    attackColliders.Add(other);
}
void OnTriggerExit2D(Collider2D other) {
    if(!attackColliders.Contains(other)) return;
    attackColliders.Remove(other);
}
public bool HadCollider(Collider2D other) =>  attackColliders.Contains(other);

List<game.Point> hadPoints;
/// <summary>
/// The order of this list is the order FindPosToPut tries directions; it stops at the first one
/// CheckCanPut accepts.
/// </summary>
static List<game.manager.PointDir> checkDirs=new (){game.manager.PointDir.Up,game.manager.PointDir.Down,game.manager.PointDir.Left,game.manager.PointDir.Right};
/// <summary>
/// Assigns fresh lists instead of clearing the old ones, so any reference held to the previous
/// lists keeps its contents. The enemy's world position is turned into an integer grid cell before
/// the directions are tried.
/// </summary>
public void FindPosToPut(Transform enemyTrans){
    hadPoints=new();
    attackColliders=new();
    Vector3Int pointPos=VectorThing.PointIntPos(enemyTrans.position);
    foreach (var dir in checkDirs) {
        if(CheckCanPut(pointPos,dir)) return;
    }
    ReleaseObj();
}


/// <summary>
/// Center keeps pos1 as the block's base; any other direction first moves one neighbouring cell
/// that way and builds the block around that cell.
/// </summary>
List<game.Point> GetList_ByDir(Vector3Int pos1,game.manager.PointDir dir){
    return GetList_ByCenter(dir==game.manager.PointDir.Center?pos1:VectorThing.GetAroundPos( pos1,dir));
}
/// <summary>
/// Returns six points: the cell itself plus its Up, Left, LUp, Right and RUp neighbours, so the
/// block reaches one row above the cell and none below.
/// </summary>
List<game.Point> GetList_ByCenter(Vector3Int pos1){
    game.Point Up       =VectorThing.Point(VectorThing.GetAroundPos(pos1,game.manager.PointDir.Up));
    game.Point Left     =VectorThing.Point(VectorThing.GetAroundPos(pos1,game.manager.PointDir.Left));
    game.Point LUp      =VectorThing.Point(VectorThing.GetAroundPos(pos1,game.manager.PointDir.LUp));
    game.Point Right    =VectorThing.Point(VectorThing.GetAroundPos(pos1,game.manager.PointDir.Right));
    game.Point RUp      =VectorThing.Point(VectorThing.GetAroundPos(pos1,game.manager.PointDir.RUp));
    return new (){
        VectorThing.Point(pos1),Up,Left,LUp,Right,RUp
    };
}
bool CheckCanPut(Vector3Int pos1,game.manager.PointDir dir){
    return true;
}

/// <summary>
/// Runs on return to the pool. It resets state and colliders and drops the tower, so a reused spike
/// cannot act through its previous tower.
/// </summary>
public override void OnPushObj(){
    curState=SpikeState.Idle;
    attackColliders.Clear();
    spikeTower=null;
}
public void AnimatorStateEnter(){}
/// <summary>
/// Only the end of Active matters here. With no collider inside, the spike goes back to the pool.
/// Otherwise the state is set to Idle and then straight back to Active, so Active is requested
/// again after a different state and its clip replays from time 0.
/// </summary>
public void AnimatorStateComplete(){
    if(curState==SpikeState.Active){
        if(attackColliders.Count<=0){
            ReleaseObj();
            return;
        }
        curState=SpikeState.Idle;
        curState=SpikeState.Active;
    }
}
}
}
namespace other{
/// <summary>
/// Maps SpikeState to animator hashes. Only Idle and Active are registered, so any other value
/// would make the dictionary lookup in ChangeAnimState throw KeyNotFoundException.
/// </summary>
public class SpikeAnimController:SM_Animator{
    public SpikeState CurState{get;private set;}
    Dictionary<SpikeState,int> animStateHashDic;
    public SpikeAnimController(MonoBehaviour mono) : base(mono){ }

    /// <summary>
    /// Seeds both this class's CurState and the base curState with Idle so the two agree before the
    /// first SetAnim.
    /// </summary>
    protected override void StateDic(){
        animStateHashDic=new(){
            {SpikeState.Idle,game.AnimaHash.state_Idle},
            {SpikeState.Active,game.AnimaHash.state_Active},
        };
        CurState=SpikeState.Idle;
        curState=(int)CurState;
        AddLockState(1);
    }
    public void SetAnim(SpikeState state)=> base.SetAnim((int)state);

    protected override void ChangeAnimState(int state){
        CurState=(SpikeState)state;
        // Plays on layer 0 at normalized time 0, so re-entering a state restarts its clip.
        animator.Play(animStateHashDic[CurState],0,0);
    }
}
}
namespace other{
/// <summary>
/// Caches the child named InteractivePoint. Transform.Find returns null when no such child exists,
/// and subclasses such as TreasureMark use its position for effects and facing.
/// </summary>
public class SpriteInteractiveClickable : InteractiveClickable{
[NonSerialized] protected Transform interactivePoint;

protected override void Awake(){
    base.Awake();
    interactivePoint=transform.Find("InteractivePoint");
}
}
}
namespace other{
public class TempPickKeeper : item.PickableKeeper{
protected override void Awake(){
    base.Awake();
    GetComponentInParent<pick.IPickable>();
}
}

}
namespace other{
/// <summary>
/// Sums the power levels of two keepers into its own ElectricPower. While that power is full and no
/// cooldown runs, the machine shows Trigger. A click or interaction then replaces every live race
/// enemy in a screen-sized box with its baby version at the same point on its path, then locks for
/// cd seconds.
/// </summary>
public class TimeMachine : InteractiveClickable, game.Other.IAnimatorController,IPlug{

[SerializeField] float cd;
[SerializeField] item.Electric_TowerPickableKeeper keeper_1;
[SerializeField] item.Electric_TowerPickableKeeper keeper_2;
[SerializeField] SceneFxPlayer fx;
[SerializeField] so.EnemyData babyGoblin,babyMouse,babyOrc;
[NonSerialized] Idle_Trigger_AnimController idleTriggerAnimController;
NormalState curState {
    get=>idleTriggerAnimController.CurState;
    set=>idleTriggerAnimController.SetAnim(value);
} 
[NonSerialized] item.ElectricPower electricPower;
[NonSerialized] Animator animator;

/// <summary>
/// Last levels reported by keeper_1 (top) and keeper_2 (bottom); their sum becomes the machine's
/// own level.
/// </summary>
int topLevel,bottomLevel;
/// <summary>
/// True from a click until Unlock runs cd seconds later; while true, clicks are ignored and
/// LevelUpdate keeps the state at Idle.
/// </summary>
[NonSerialized] bool cdLock;
protected override void Awake() {
    animator=GetComponent<Animator>();
    idleTriggerAnimController=new (this);
    electricPower=transform.Find("Power").GetComponent<item.ElectricPower>();
    cdLock=false;
    // The level callbacks are hooked 0.1 s after Awake rather than inside it, and both keepers are
    // then set to level 0. Level changes a keeper makes before that moment are not forwarded here.
    this.DelayExecute(0.1f,()=>{
        keeper_1.electricPower.SetLevelUpdateAction(TopLevelUpdate);
        keeper_1.electricPower.SetLevel(0);
        keeper_2.electricPower.SetLevelUpdateAction(BottomLevelUpdate);
        keeper_2.electricPower.SetLevel(0);
    });
}
/// <summary>
/// Each keeper writes only its own half. For example, top 1 and bottom 2 give SetLevel(3) on the
/// machine.
/// </summary>
void TopLevelUpdate(int level){
    topLevel=level;
    LevelUpdate();
}
void BottomLevelUpdate(int level){
    bottomLevel=level;
    LevelUpdate();
}

/// <summary>
/// cdLock is set before anything is scheduled, so a second click in the same frame is rejected.
/// Enemies are converted 0.1 s after the effect starts. A green tint fades in over 0.5 s; its hide
/// is scheduled on GameShowController, not on this object.
/// </summary>
protected override void OnCursorClick(){
    if(!electricPower.isFullPower||cdLock)return;
    Level_Audio_Level_2_2.Instance.Level_2_2_TimeMachine_ReadyFx.StopClip();
    Level_Audio_Level_2_2.Instance.Level_2_2_TimeMachine_ClickFx.PlayClip();
    cdLock=true;
    fx.Play();
    this.DelayExecute(0.1f,FindEnemy);
    curState=NormalState.Idle;
    this.DelayExecute(cd,Unlock);
    ui.ColorFilter_Panel.ShowMask(color:new(0.5f,0.9f,0.45f,0.15f),time:0.5f);
    Mono_Singleton<GameShowController>.Instance.DelayExecute(0.5f,()=>{
        ui.ColorFilter_Panel.HideMask(0.5f);

    });
}
/// <summary>
/// Returns to Trigger only if the power is still full; otherwise the state stays Idle until a later
/// LevelUpdate.
/// </summary>
void Unlock(){
    cdLock=false;
    if(electricPower.isFullPower){
        curState=NormalState.Trigger;
    }
}
/// <summary>
/// The new summed level is set first, and the Trigger/Idle choice is deferred to the end of the
/// frame, where it reads isFullPower and cdLock as they stand then.
/// </summary>
void LevelUpdate(){
    electricPower.SetLevel(topLevel+bottomLevel);
    this.FrameEndExecute(()=>{
        if(electricPower.isFullPower&&!cdLock){
            curState=NormalState.Trigger;
        }else{
            curState=NormalState.Idle;
        }
    });
}
/// <summary>
/// The ready sound starts each time the Trigger state is entered; OnCursorClick stops a ready clip
/// when the machine is used.
/// </summary>
public void AnimatorStateEnter(){
    if(curState==NormalState.Trigger){
        so.SingletonSo<data.EggAudioFxSo>.Instance.Level_2_2_TimeMachine_ReadyFx.PlayClip();
    }
    
   
}
public void AnimatorStateComplete(){}

/// <summary>
/// Searches a box centred on the world origin measuring 48 by 27 units (24*2 by 13.5*2), on the
/// damageable layer and enemy tag. The player's grab is checked for every hit before any filtering.
/// Dead enemies and enemies that are not EnemyRace are skipped. A race other than the three cases
/// leaves newEnemy null, yet the old enemy is still moved to the pool position and killed without a
/// death animation. A replacement inherits PathID, position and nextIndex, so it carries on along
/// the same path.
/// </summary>
void FindEnemy(){
    var enemyList=VectorThing.FindBoxAllCollider<Enemy.BaseEnemy>(
        center:Vector3.zero,hv:new( 24*2,13.5f*2),zRotate:0,
        layerMask:game.Other.StaticValue.Layer_Damageable, tag:game.Other.StaticValue.Tag_Enemy);
    
    foreach (var enemy in enemyList) {
        Player.PlayerController.Instance.grab.CheckRelease(enemy);
        if(!enemy.enemyDamageable.isAlive)continue;
        if(enemy is not Enemy.EnemyRace enemyRace)continue;
        item.FxPlayer.PlayFx("Fx_TimeMachine_Monster",enemy.FeetPos);
        Enemy.BaseEnemy newEnemy=null;
        switch (enemyRace.EnemyRaceType) {
            case Enemy.EnemyRaceType.Goblin:
                newEnemy=Mono_Singleton<Enemy.EnemyManager>.Instance.LoadEnemy(babyGoblin);
                break;
            case Enemy.EnemyRaceType.Mouse:
                newEnemy=Mono_Singleton<Enemy.EnemyManager>.Instance.LoadEnemy(babyMouse);
                break;
            case Enemy.EnemyRaceType.Orc:
                newEnemy=Mono_Singleton<Enemy.EnemyManager>.Instance.LoadEnemy(babyOrc);
                break;
        }
        if(newEnemy!=null)newEnemy.InitEnemy(enemy.PathID,enemy.transform.position,enemy.nextIndex);
        enemy.transform.position=ObjPool.poolPos;
        enemy.DieWithOutDeadAnim();
    }
}
/// <summary>
/// Input-system interaction takes the same route as a mouse click, including its power and cooldown
/// checks.
/// </summary>
public override void PlayerInteractive(InputAction.CallbackContext context) =>OnCursorClick();

public override bool CanInteravtive => electricPower.isFullPower && !cdLock;
}
}
namespace other{
using plug;
using tool;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// A one-run train. Show moves it along curve points and it deactivates at the end. Its damager
/// kills, via ImiDie, any damageable that taunts it. Smoke is emitted only while on screen, and
/// touching the player switches the player to Flap.
/// </summary>
public class Train : SceneGo{
[SerializeField] DamagerParameter damagerParameter;
ColliderAttackEnemyDamager damager;
UnityAction onComplete;
Transform smokePoint;
/// <summary>
/// smokeInterval is the period of the smoke loop; Interval is multiplied by the puff index to add a
/// growing extra delay to each puff.
/// </summary>
[SerializeField] float smokeInterval=0.1f,Interval=0.1f;
/// <summary>
/// Counts puffs emitted during the current run; Show resets it to 0.
/// </summary>
int index=0;
protected override void Awake() {
    base.Awake();
    var damagerRealize=new soldier.DamagerRealize(damagerParameter);
    damager=new(damagerRealize,this);
    damager.onBeTaunt+=OnBeTaunt;
    smokePoint=transform.Find("SmokePoint");
}
/// <summary>
/// curvePoints must have at least one element, since its first point becomes the start position.
/// Each smoke tick captures the smoke point's position, so fog appears where the point was, not
/// where it is later. Ticks with x outside (-24, 24) are skipped and do not advance index. With
/// both intervals at 0.1, the third on-screen puff (index 2) plays 0.2 s after its tick.
/// </summary>
public void Show(float speed,Vector3[] curvePoints,UnityAction OnComplete=null){
    onComplete=OnComplete;
    gameObject.SetActive(true);
    transform.position=curvePoints[0];
    index=0;
    Transform_Extend.PointsMove(this,speed,curvePoints,MoveComplete);
    this.LoopDelayExecute(smokeInterval,()=>{
        var pos=smokePoint.position;
        if(pos.x <=-24||pos.x>=24)return;
        int y=index;
        Mono_Singleton<GameShowController>.Instance.DelayExecute(Interval*y,()=>{
            item.FxPlayer.PlayFx("Fx_Train_Fog",pos);
        });
        index++;
    });
}
void MoveComplete(){
    gameObject.SetActive(false);
    // onComplete is taken and cleared before calling it, so a later MoveComplete cannot fire the
    // previous caller's callback and a run started from it keeps its own.
    var callback=onComplete;
    onComplete=null;
    callback?.Invoke();
}
/// <summary>
/// Removes the damageable at once instead of dealing damage through the damager's normal path.
/// </summary>
void OnBeTaunt(Damageable damageable){
    damageable.ImiDie();
}
void OnTriggerEnter2D(Collider2D col) {
    if(col.tag.Equals("Player")){
        Player.PlayerController.Instance.ChangeState(Player.PlayerState.Flap);
    }
}
}
}

namespace other{
/// <summary>
/// From wave firstWave-1 onward, waits firstCd seconds and then runs a cycle. The light shows the
/// train's direction and rings, WaitExecute holds until TrainSwitch moves the light to a Stop
/// state, then the train runs. The direction flips and the next cycle is scheduled trainCd seconds
/// later.
/// </summary>
public class TrainStation : MonoBehaviour, game.Other.IAnimatorController,IPlug{
[SerializeField] int firstWave=3;
[SerializeField] float firstCd=10,trainCd=100,speed=10,redWaitTime=3,blackDelay=1;
[SerializeField] Train HikarianNozomi,BlackExpress;
[SerializeField]  bool isUp=true;
/// <summary>
/// Filled from the children of UpPath and DownPath in sibling order, using their positions at
/// Awake.
/// </summary>
Vector3[] upPath,downPath;
[NonSerialized]TrafficLight_AnimController trafficLightAnimController;

public TrafficLightState curState {
    get=>trafficLightAnimController.CurState;
    set=>trafficLightAnimController.SetAnim(value);
}

void Awake() {
    upPath=new Vector3[transform.Find("UpPath").childCount];
    downPath=new Vector3[transform.Find("DownPath").childCount];
    for (int i = 0; i < upPath.Length; i++) upPath[i]=transform.Find("UpPath").GetChild(i).position;
    for (int i = 0; i < downPath.Length; i++) downPath[i]=transform.Find("DownPath").GetChild(i).position;
    trafficLightAnimController=new (this);
    // Paired with RemoveListener in OnDestroy so a destroyed station does not keep receiving
    // WaveChange.
    BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange",WaveChange);
}
void OnDestroy() {
    BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange",WaveChange);
}
/// <summary>
/// The event's wave number is compared one below firstWave; with firstWave 3, the first train is
/// armed when the event reports 2.
/// </summary>
void WaveChange(int wave){
    if(wave==firstWave-1){
        this.DelayExecute(firstCd,WaitTrain);
    }
}
bool CanMoveTrain()=> curState==TrafficLightState.DownStop || curState==TrafficLightState.UpStop;

/// <summary>
/// The up train waits redWaitTime and the down train waits blackDelay after the switch is pulled.
/// trainCd counts from dispatch, not from arrival, and the train's completion callback sets the
/// light back to Inactive.
/// </summary>
void WaitTrain(){
    curState=isUp?TrafficLightState.Up: TrafficLightState.Down;
    Level_Audio_Level_2_4.Instance.Level_2_4_Train_RingFx.PlayClip();
    this.WaitExecute(CanMoveTrain,()=>{
        if(isUp){
            Level_Audio_Level_2_4.Instance.Level_2_4_Train_HikarianNozomi_ComeFx.PlayClip();
            this.DelayExecute(redWaitTime,()=>{
                HikarianNozomi.Show(speed,upPath,()=>curState = TrafficLightState.Inactive);
                isUp=!isUp;
                this.DelayExecute(trainCd,WaitTrain);
            });
        }else{
            Level_Audio_Level_2_4.Instance.Level_2_4_Train_BlackExpress_ComeFx.PlayClip();
            this.DelayExecute(blackDelay,()=>{
                BlackExpress.Show(speed,downPath,()=>curState = TrafficLightState.Inactive);
                isUp=!isUp;
                this.DelayExecute(trainCd,WaitTrain);
            });
        }
       
    });
}
/// <summary>
/// Changes only a light that shows Up or Down. A pull before a cycle starts, or while a train is
/// running, leaves the state untouched.
/// </summary>
public void TrainAutoUse() {
    if(curState==TrafficLightState.Down){
        curState = TrafficLightState.DownStop;
    }else if(curState==TrafficLightState.Up){
        curState = TrafficLightState.UpStop;
    }
}
public void AnimatorStateEnter(){

}
public void AnimatorStateComplete(){
    
}
}
}
namespace other{
/// <summary>
/// Maps the five traffic light states to animator hashes and starts at Inactive.
/// </summary>
public class TrafficLight_AnimController:SM_Animator{
    public TrafficLightState CurState{get;private set;}
    Dictionary<TrafficLightState,int> animStateHashDic;
    public TrafficLight_AnimController(MonoBehaviour mono) : base(mono){ }

    protected override void StateDic(){
        animStateHashDic=new(){
            {TrafficLightState.Inactive,game.AnimaHash.state_Inactive},
            {TrafficLightState.Down,game.AnimaHash.state_Down},
            {TrafficLightState.Up,game.AnimaHash.state_Up},
            {TrafficLightState.DownStop,game.AnimaHash.state_DownStop},
            {TrafficLightState.UpStop,game.AnimaHash.state_UpStop},
        };
        CurState=TrafficLightState.Inactive;
        curState=(int)CurState;
    }
    public void SetAnim(TrafficLightState state)=> base.SetAnim((int)state);

    protected override void ChangeAnimState(int state){
        CurState=(TrafficLightState)state;
        animator.Play(animStateHashDic[CurState],0,0);
    }
}
}
namespace other{
/// <summary>
/// Walks the player to the Stand point and plays Trigger. On entering Trigger it disables input,
/// hides the player and notifies the station 0.2 s later. On completion it restores the player at
/// Stand and returns the switch to Idle.
/// </summary>
public class TrainSwitch : InteractiveableTouchObj, game.Other.IAnimatorController,IPlug
{
    [NonSerialized] Idle_Trigger_AnimController animController;
    [SerializeField] TrainStation trainStation;
    NormalState CurState{
        get=>animController.CurState;
        set=>animController.SetAnim(value);
    }
    Vector3 completePos;

    protected override void Awake() {
        base.Awake();
        animController=new (this);
        completePos=transform.Find("Stand").position;
    }
    protected override void OnPlayerInteractive(InputAction.CallbackContext context) {
        Player.PlayerController.Instance.ChangeState(Player.PlayerState.Run);
        Player.PlayerController.Instance.PlayerWalkToTarget(completePos,()=>{
            Level_Audio_Level_2_4.Instance.Level_2_4_PullSwitchFx.PlayClip();
            CurState=NormalState.Trigger;
        });
    }
    void TrafficLightChange(){
        trainStation.TrainAutoUse();
    }
    
    public void AnimatorStateEnter(){
        if(CurState==NormalState.Trigger){
            this.DelayExecute(0.2f,TrafficLightChange);
            so.GamePlay_InputAction.Instance.Enable(false);
            Player.PlayerController.Instance.gameObject.SetActive(false);
        }
    }

    public void AnimatorStateComplete(){
        if(CurState==NormalState.Trigger){
            Player.PlayerController.Instance.transform.position=completePos;
            so.GamePlay_InputAction.Instance.Enable(true);
            Player.PlayerController.Instance.gameObject.SetActive(true);
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Idle);
            // A target 999 units to the left turns the player to face left wherever Stand is.
            Player.PlayerController.Instance.FaceToTarget(new(-999,0));
            CurState=NormalState.Idle;
        }
    }
}
}
namespace other{
/// <summary>
/// A dig spot that pays coin once; in challenge mode it starts already dug and shows its Idle clip.
/// </summary>
public class TreasureMark : SpriteInteractiveClickable{
[SerializeField] int coin=200;
bool isDiged;
Animator animator;

protected override void Awake(){
    base.Awake();
    animator=GetComponent<Animator>();
    if(game.manager.GameManager.IsChallenge){
        isDiged=true;
        animator.Play(game.AnimaHash.state_Idle);
    }
}
/// <summary>
/// isDiged is set at once, so CanInteravtive turns false during the 0.7 s dig delay. When coin is 0
/// or less, the clip still changes, but the reward, the saved excavation record and the money
/// effect are skipped.
/// </summary>
protected override void OnPlayerInteractive(InputAction.CallbackContext context){
    Level_Audio_Map_3.Map3_Instance.Map_3_DigFx.PlayClip();
    Player.PlayerController.Instance.ChangeState(Player.PlayerState.Excavate);
    Player.PlayerController.Instance.FaceToTarget(interactivePoint.position);
    isDiged = true;
    this.DelayExecute(0.7f,()=>{
        animator.Play(game.AnimaHash.state_Idle);
        if(coin <=0)return;
        game.manager.CoinManager.Instance.GiveCoinWithFx(interactivePoint.position + new Vector3(0, 1.5f, 0), coin);
        data.LocalLevelThing.GetDataHandler().Data.Map_3_ExcavateCave(game.manager.GameManager.LevelScriptObj.LevelId);
        item.FxPlayer.PlayFx("Fx_Treasure_Money",interactivePoint.position);
    });
}
public override bool CanInteravtive=> !isDiged;
}
}
namespace other{
/// <summary>
/// Stays Idle for a random 1 to 2 seconds, then plays targetState; once the Surprise, Kowtow or
/// Dance clip completes, it returns to Idle.
/// </summary>
public class Tribesman : MonoBehaviour, game.Other.IAnimatorController,IPlug {
public TribesmanState targetState=TribesmanState.Kowtow;

[NonSerialized] TribesmanAnimController animController;
public TribesmanState State{
    get => animController.CurState;
    set => animController.SetAnim(value);
}
float countTime,randomTime;

void Awake() {
    animController=new(this);
    State=TribesmanState.Idle;
}

void Update() {
    switch (State) {
        case TribesmanState.Idle:
            Idle();
            break;
    }
}

void GetRandomAction(){
    countTime+=Time.deltaTime;
    if(countTime>= randomTime){
        State=targetState;
        countTime=0;
    }
}

/// <summary>
/// A new randomTime is rolled only while countTime is near 0, which happens on the first Idle frame
/// after GetRandomAction resets it, so each idle spell gets its own wait.
/// </summary>
void Idle(){
    if(countTime<0.01f){
        randomTime=UnityEngine.Random.Range(1f,2f);
    }
    GetRandomAction();
}
public void AnimatorStateEnter(){

}
public void AnimatorStateComplete(){
    switch (State) {
        case TribesmanState.Surprise:
        case TribesmanState.Kowtow:
        case TribesmanState.Dance:
            State=TribesmanState.Idle;
            break;
    }
}
}
}
namespace other{
/// <summary>
/// Maps the four tribesman states to animator hashes and starts at Idle.
/// </summary>
public class TribesmanAnimController:SM_Animator{
    public TribesmanState CurState{get;private set;}
    Dictionary<TribesmanState,int> animStateHashDic;
    public TribesmanAnimController(MonoBehaviour mono) : base(mono){

    }

    protected override void StateDic(){
        animStateHashDic=new(){
            {TribesmanState.Idle,game.AnimaHash.state_Idle},
            {TribesmanState.Kowtow,game.AnimaHash.state_Kowtow},
            {TribesmanState.Surprise,game.AnimaHash.state_Surprise},
            {TribesmanState.Dance,game.AnimaHash.state_Dance},
        };
        CurState=TribesmanState.Idle;
        curState=(int)CurState;
    }
    public void SetAnim(TribesmanState state)=> base.SetAnim((int)state);

    protected override void ChangeAnimState(int state){
        CurState=(TribesmanState)state;
        animator.Play(animStateHashDic[CurState],0,0);
    }
}
}
namespace other{
using plug;
using tool;
using UnityEngine;
/// <summary>
/// Walks its waypoints forward and then back. When the current state's timer expires, it switches
/// at random to Idle or Rest. It hides in its shell while the player is inside its trigger,
/// recovers recoverTime seconds after the player leaves, looks around twice and walks again.
/// </summary>
public class Turtle : game.Detail.SpriteRenderClickableItem,game.Other.IAnimatorController,IPlug{
[SerializeField] plug.MoveableParameter moveableParameter;
[SerializeField] List<Transform> points;
[SerializeField] float recoverTime=2;
/// <summary>
/// Waypoints still to visit; the head, read through currentPoint, is the current target.
/// </summary>
Queue<Transform> pointQueue=new Queue<Transform>();
[NonSerialized] TurtleAnimController turtleAnimController;
float randomTime,countTime;
/// <summary>
/// True means the next RefreshPathQueue loads the points in forward order.
/// </summary>
bool isComeBack=true;
bool shellLock;
bool isLookAround;
TurtleState curState{
    get=>turtleAnimController.CurState;
    set=>turtleAnimController.SetAnim(value);
}
Transform currentPoint=>pointQueue.Peek();
/// <summary>
/// Loads the forward path and snaps to its first point, so the first walk target is the second
/// point. points needs at least two entries, or currentPoint would Peek an empty queue.
/// </summary>
void Awake() {
    turtleAnimController=new(this);
    curState=TurtleState.Walk;
    RefreshPathQueue();
    transform.position=pointQueue.Dequeue().position;
}
void Update() {
    switch (curState) {
        case TurtleState.Idle:
            Idle();
            break;
        case TurtleState.Walk:
            Move();
            break;
    }
}

/// <summary>
/// Does nothing while hiding or looking around. Otherwise Idle and Rest each have a 50% chance;
/// choosing Idle also flips the facing at random.
/// </summary>
void GetRandomAction(){
    if(shellLock||isLookAround)return;
    countTime+=Time.deltaTime;
    if(countTime>= randomTime){
        curState=Extend.RandomBy100Percent(50)?TurtleState.Idle:TurtleState.Rest;
        countTime=0;
        if(curState==TurtleState.Idle)
        transform.localScale=new(Extend.RandomBy100Percent(50)?1:-1,1,1);
    }
}

/// <summary>
/// Idle timers last 1 to 2 seconds, while Move rolls 5 to 6 seconds.
/// </summary>
void Idle(){
    if(countTime<0.01f){
        randomTime=UnityEngine.Random.Range(1f,2f);
    }
    GetRandomAction();
}
/// <summary>
/// Within 0.1 units of the target, the turtle snaps to it and dequeues. The queue is refilled first
/// when one or fewer entries remain, so it never empties. With points A, B, C: after Awake the
/// queue holds B, C. Reaching C leaves one entry, so the queue is refilled as C, B, A, C is
/// dequeued in place and B becomes the next target.
/// </summary>
void Move(){
    if(countTime<0.01f){
        randomTime=UnityEngine.Random.Range(5f,6f);
    }
    if(Transform_Extend.DisLongerThan(transform,currentPoint,0.1f)){
        FaceDirable.FaceToTarget(transform,currentPoint.position);
        transform.position=Vector3.MoveTowards(transform.position,currentPoint.position,moveableParameter.Speed*Time.deltaTime);
    }else{
        if(pointQueue.Count<=1)RefreshPathQueue();
        transform.position=pointQueue.Dequeue().position;
    }
    GetRandomAction();
}
void RefreshPathQueue(){
    if(isComeBack){
        pointQueue.Clear();
        points.ForEach(pointQueue.Enqueue);
        isComeBack=false;
        return;
    }
    List<Transform> backPoints=new(points);
    backPoints.Reverse();
    pointQueue.Clear();
    backPoints.ForEach(pointQueue.Enqueue);
    isComeBack=true;
}
/// <summary>
/// shellLock stops random actions and is checked before any recovery.
/// </summary>
void OnTriggerEnter2D(Collider2D other) {
    if(!other.CompareTag("Player"))return;
    shellLock=true;
    curState=TurtleState.BackToShell;
}
/// <summary>
/// Recovery happens only if the player has not re-entered during recoverTime.
/// </summary>
void OnTriggerExit2D(Collider2D other) {
    if(!other.CompareTag("Player"))return;
    shellLock=false;
    this.DelayExecute(recoverTime,()=>{
        if(!shellLock){
            curState=TurtleState.Recover;
        }
    });
}
protected override  void OnCursorEnter()=> GameCursor.Instance.ChangeCurrentClickActive();
protected override  void OnCursorExit()=> GameCursor.Instance.ChangeCurrentClickEmpty();
public void OnPointerEnter(){}
public void AnimatorStateEnter(){
    
}

/// <summary>
/// Only BackToShell and Recover are handled. The recover chain goes on to LookAround only if the
/// player has not come back meanwhile.
/// </summary>
public void AnimatorStateComplete(){
    switch (curState) {
        case TurtleState.BackToShell:
            curState=TurtleState.InShell;
            break;
        case TurtleState.Recover:
            if(!shellLock) LookAround();
            break;
    }
}
/// <summary>
/// isLookAround blocks GetRandomAction while this runs. The loop ticks every second for two ticks
/// and is given the shellLock predicate. Tick index 0 mirrors the facing; index 1 sets randomTime
/// to 0, clears the flag and starts walking.
/// </summary>
void LookAround(){
    isLookAround=true;
    int times=2;
    curState=TurtleState.Idle;
    this.LoopDelayExecute(1,times,()=>shellLock,index => {
        if(times==index+1){
            randomTime=0;
            isLookAround=false;
            curState=TurtleState.Walk;
        }else{
            var vector3=transform.localScale;
            transform.localScale=new (-vector3.x,vector3.y,vector3.z);
        }
    });
}
}
}
