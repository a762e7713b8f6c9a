/*
 * Wave flags mark where an upcoming wave enters. Show groups a wave's paths by flag point, pops
 * one pooled flag per distinct point, resets it with RefreshPath, then attaches the paths with
 * AddPath. The countdown is a chain of animator callbacks: Idle_0, ZeroToOne, Idle_1, OneToTow,
 * Idle_2, TwoToTree, then Trigger. Entering Trigger calls TimelineJump, and a player click jumps
 * earlier. Hovering shows the path arrows and a bubble. The scene's "HideFlag" event pushes the
 * flag back to WaveFlag_Panel. The static isClicked is shared by every flag.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using game;
using game.Detail;
using game.manager;
using game.Other;
using item;
using plug;
using so;
using timeline;
using UnityEngine;
using UnityEngine.UI;
using other;
using data;

namespace ui
{
    public class WaveFlag : ImageClickable, IAnimatorController,IPlug
    {
        /// <summary>
        /// Shared across all flags. TimelineJump sets it to true, and Show and ReleaseObj clear it.
        /// </summary>
        public static bool isClicked;
        protected List<PathPointData> pathLines;
        protected List<PathData> pathDatas;
        protected CdLocker cdLocker;
        private CountDownAnimator countDownAnimator;


        /// <summary>
        /// Seconds passed to DelayExecute on entering Idle_0, ZeroToOne and OneToTow. Three such
        /// delays give about 28.5 seconds before TwoToTree starts.
        /// </summary>
        private float eachTime = 9.5F;
        private Transform arrow;
        private Transform skull;
        private Image arrowImage;
        private Image skullImage;

        private GameObject wings;
        private GameObject horn;

        /// <summary>
        /// Overridden by FirstWaveFlag and BossWaveFlag.
        /// </summary>
        public virtual WaveFlagType type => WaveFlagType.Normal;

        /// <summary>
        /// Writes go through countDownAnimator.SetAnim. Reads return the animator's CurState, which
        /// ChangeAnimState updates.
        /// </summary>
        protected CountDownType curState
        {
            get => countDownAnimator.CurState;
            set => countDownAnimator.SetAnim(value);
        }

        /// <summary>
        /// Built fresh on each read. It sums enemyCount per enemyName over every path and child
        /// wave, so 3 and 5 of the same name give 8.
        /// </summary>
        public Dictionary<string, int> childWaveEnemyDataDic
        {
            get
            {
                Dictionary<string, int> strings = new Dictionary<string, int>();
                foreach (PathData pathData in pathDatas)
                {
                    foreach (ChildWaveData childWaveData in pathData.totalWaveDatas)
                    {
                        foreach (ChildWaveEnemyData childWaveEnemyData in childWaveData.enemySpawnDatas.Values)
                        {
                            if (!strings.ContainsKey(childWaveEnemyData.enemyName))
                            {
                                strings.Add(childWaveEnemyData.enemyName,0);
                            }

                            strings[childWaveEnemyData.enemyName] += childWaveEnemyData.enemyCount;

                        }
                    }
                }

                return strings;
            }
        }
        /// <summary>
        /// A flat list without merging, so one enemy name can appear in many entries.
        /// </summary>
        public List<ChildWaveEnemyData> childWaveEnemyDatas
        {
            get
            {
                List<ChildWaveEnemyData> strings = new List<ChildWaveEnemyData>();
                foreach (PathData pathData in pathDatas)
                {
                    foreach (ChildWaveData childWaveData in pathData.totalWaveDatas)
                    {
                        strings.AddRange(childWaveData.enemySpawnDatas.Values);

                        
                    }
                }

                return strings;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // The child is looked up under the string "PathArrow", taken from nameof.
            arrow = transform.Find(nameof(PathArrow));
            skull = transform.Find("Skull");
            wings = transform.Find("Wings").gameObject;
            horn = transform.Find("Horn").gameObject;
            arrowImage = arrow.Find("Arrow").GetComponent<Image>();
            skullImage = skull.GetComponent<Image>();
            countDownAnimator = new CountDownAnimator(this);
            // OnCursorEnter returns early when CheckPass fails, and ReleaseObj resets the locker.
            // Its arguments are 0.2 and this flag.
            cdLocker = new CdLocker(0.2f, this);
            // Paired with the removal in OnDestroy, so a destroyed flag no longer reacts to
            // "HideFlag".
            BaseEvent<SceneEventCenter>.Instance.AddListener("HideFlag", ReleaseObj);
        }

        private void OnDestroy()
        {
            
            BaseEvent<SceneEventCenter>.Instance.RemoveListener("HideFlag", ReleaseObj);
        }

        protected void ImageFade(float value,float time)
        {
            arrowImage.DOFade(value, time);
            skullImage.DOFade(value, time);
        }

        protected override void OnCursorClick()
        {
            // Clicks are ignored while PlayerLockDetail is set.
            if(DetailManager.PlayerLockDetail)
                return;
            TimelineJump();
            DetailManager.CursorHoverClick = false;
        }

        protected override void OnCursorEnter()
        {
            // The cooldown check runs before the lock check. Either one stops the hover effects.
            if(!cdLocker.CheckPass())
                return;
            if(DetailManager.PlayerLockDetail)
                return;
            DetailManager.CursorHoverClick = true;
            Mono_Singleton<PathManager>.Instance.ShowArrow( pathLines);
            GameCursor.Instance.ChangeCurrentClickActive();
            SingletonPanel<FlagBubblePanel>.Instance.PinOnFlag(this);
            skull.DOScale(StaticValue.BtnEnterSize, 0.2f);
        }

        protected override void OnCursorExit()
        {
            // Exit runs without the lock or cooldown checks, so it always clears what enter may
            // have shown.
            DetailManager.CursorHoverClick = false;
            PathArrow.HideAll();
            SingletonPanel<FlagBubblePanel>.Instance.Hide();
            GameCursor.Instance.ChangeCurrentClickEmpty();
            skull.DOScale(StaticValue.BtnExitSize, 0.2f);
        }
        
        
        /// <summary>
        /// Adds a path only if it is new, then recomputes the arrow direction and the wings and
        /// horn icons over all paths the flag holds.
        /// </summary>
        private void AddPath(PathPointData pathPointData,PathData pathData)
        {
            void CheckArrowDir()
            {
                if (!(pathLines.Count > 0))
                {
                    return;
                }

                // Only the first path sets the arrow. GetAngle.Angle takes its first two points,
                // so that path needs at least two points.
                var path = pathLines[0];

                //箭头方向调整
                float degree = GetAngle.Angle(path.pointList[1], path.pointList[0]);

                arrow.rotation = Quaternion.Euler(0, 0, degree);
            }
            
            if (!pathLines.Contains(pathPointData))
            {
                pathLines.Add(pathPointData);
            }

            if (!pathDatas.Contains(pathData))
            {
                pathDatas.Add(pathData);
            }
            
            CheckArrowDir();
            // Wings appear for any flying enemy and the horn for any boss-flag enemy across the
            // attached paths.
            CheckHadFlyAndBoss(out var hadFly,out var hadBoss);
            wings.gameObject.SetActive(hadFly);
            horn.gameObject.SetActive(hadBoss);
        }

        /// <summary>
        /// New lists drop the paths from the flag's previous use in the pool. Idle and Idle_0 both
        /// play state_Idle_0, and the state ends at Idle_0, where the countdown starts. Show calls
        /// this before any AddPath.
        /// </summary>
        protected virtual void RefreshPath(Vector3 start)
        {
            pathLines = new List<PathPointData>();
            pathDatas = new List<PathData>();
            rectTransform.anchoredPosition = start;
            curState = CountDownType.Idle;
            curState = CountDownType.Idle_0;
            skull.localScale = Vector3.one;
            ImageFade(1, 0.5F);
        }

        /// <summary>
        /// Stops scanning as soon as both kinds have been found.
        /// </summary>
        private void CheckHadFlyAndBoss(out bool hadFly, out bool hadBoss)
        {
            hadFly = false;
            hadBoss = false;
            foreach (PathData pathData in pathDatas)
            {
                foreach (ChildWaveData childWaveData in pathData.totalWaveDatas)
                {
                    foreach (EnemyData  enemyData in childWaveData.enemySpawnData.enemyDatas)
                    {
                        if(enemyData is FlyEnemy)
                            hadFly = true;
                        if(enemyData is BossFlagEnemyData)
                            hadBoss = true;
                        if(hadFly & hadBoss)
                            return;
                    }
                }
            }
        }
        
        protected virtual void TimelineJump()
        {
            isClicked = true;
            // Before any wave has run (CurWave 0) the timeline is started. Otherwise it jumps to
            // the closest clip.
            if (Mono_Singleton<TimelineManager>.Instance.CurWave == 0)
            {
                TimelineManager.Play();
                
            }
            else
            {
               TimelineManager.FindClosestClipJump();
            }
        }

        protected virtual void ReleaseObj()
        {
            isClicked = false;
            cdLocker.Reset();
            FxPlayer.PlayFx("Fx_WaveFlagDisappear", rectTransform.transform.position);
            Mono_Singleton<WaveFlag_Panel>.Instance.PushWaveFlag(this);
        }

        /// <summary>
        /// Advances only from an idle stage; any other state leaves it unchanged. The delay started
        /// on entering ZeroToOne or OneToTow fires after that transition has completed into Idle_1
        /// or Idle_2.
        /// </summary>
        void ChangeState()
        {
            switch (curState)
            {
                case CountDownType.Idle_0:
                    curState = CountDownType.ZeroToOne;
                    break;
                case CountDownType.Idle_1:
                    curState = CountDownType.OneToTow;
                    break;
                case CountDownType.Idle_2:
                    curState = CountDownType.TwoToTree;
                    break;
            }
        }

        /// <summary>
        /// Entering Idle_0, ZeroToOne or OneToTow schedules ChangeState after eachTime. Entering
        /// Trigger jumps the timeline.
        /// </summary>
        public virtual void AnimatorStateEnter()
        {
            switch (curState)
            {
                case CountDownType.Idle_0:
                    this.DelayExecute(eachTime, ChangeState);
                    break;
                case CountDownType.Trigger:
                    TimelineJump();
                    break;
                case CountDownType.ZeroToOne:
                    this.DelayExecute(eachTime, ChangeState);
                    break;
                case CountDownType.OneToTow:
                    this.DelayExecute(eachTime, ChangeState);
                    break;
            }
        }

        /// <summary>
        /// Each completed transition lands in the next idle stage, and completing TwoToTree enters
        /// Trigger.
        /// </summary>
        public virtual void AnimatorStateComplete()
        {
            switch (curState)
            {
                case CountDownType.ZeroToOne:
                    curState = CountDownType.Idle_1;
                    break;
                case CountDownType.OneToTow:
                    curState = CountDownType.Idle_2;
                    break;
                case CountDownType.TwoToTree:
                    curState = CountDownType.Trigger;
                    break;
            }
        }

        /// <summary>
        /// Paths are keyed by flag point. For example, two paths sharing one FlagPoint get a single
        /// flag holding both paths. pathData.pathID indexes PathPointDatas directly. PopWaveFlag
        /// receives the wave index and the first pathData seen for that point.
        /// </summary>
        public static void Show(ParentWave parentWave)
        {
            List<PathPointData> pathPointDatas = GameManager.LevelScriptObj.TileMapData.PathPointDatas;
            
            Dictionary<Vector3,WaveFlag> refreshPath = new Dictionary<Vector3, WaveFlag>();
            isClicked = false;
            foreach (PathData pathData in parentWave.pathDatas)
            {
                PathPointData pathPointData = pathPointDatas[pathData.pathID];
                WaveFlag flag;
                //检测是不是需要生成新的坐标旗帜
                if (!refreshPath.ContainsKey(pathPointData.FlagPoint))
                {
                    flag =Mono_Singleton<WaveFlag_Panel>.Instance.PopWaveFlag(parentWave.waveIndex, pathData);
                    refreshPath.Add(pathPointData.FlagPoint,flag);
                    flag.RefreshPath(pathPointData.FlagPoint);
                }
                else
                    flag = refreshPath[pathPointData.FlagPoint];
                flag.AddPath(pathPointDatas[pathData.pathID],pathData);
            }
        }
        
    }
    /// <summary>
    /// Maps each CountDownType to an animator state hash and plays that state from its start on
    /// layer 0.
    /// </summary>
    public class CountDownAnimator : SM_Animator
    {
       private  Dictionary<CountDownType,int> animStateHashDic;

       public CountDownAnimator(MonoBehaviour mono) : base(mono)
       {
       }

        public CountDownType CurState { get; private set; }

        /// <summary>
        /// Idle and Idle_0 share one hash. The state starts at Idle, and the base class's int field
        /// is set to match.
        /// </summary>
        protected override void StateDic()
        {
            animStateHashDic = new Dictionary<CountDownType, int>()
            {
                {CountDownType.Idle, AnimaHash.state_Idle_0},
                {CountDownType.Idle_0, AnimaHash.state_Idle_0},
                {CountDownType.Idle_1, AnimaHash.state_Idle_1},
                {CountDownType.Idle_2, AnimaHash.state_Idle_2},
                {CountDownType.ZeroToOne, AnimaHash.state_ZeroToOne},
                {CountDownType.OneToTow, AnimaHash.state_OneToTow},
                {CountDownType.TwoToTree, AnimaHash.state_TwoToTree},
                {CountDownType.Trigger, AnimaHash.state_Trigger},
            };
            CurState=CountDownType.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(CountDownType  state)
        {
            SetAnim((int)state);
        }
        protected override void ChangeAnimState(int state)
        {
            // The int is cast back to CountDownType, and a value missing from the dictionary makes
            // the lookup throw KeyNotFoundException. Play with time 0 restarts the animation even
            // if the state is already playing.
            CurState = (CountDownType) state;
            animator.Play(animStateHashDic[CurState], 0, 0f);
        }
    }

    /// <summary>
    /// 波次类型
    /// </summary>
    public enum WaveFlagType
    {
        Normal,
        First,
        Boss
    }

    /// <summary>
    /// 倒计时状态
    /// </summary>
    public enum CountDownType
    {
        /// <summary>
        /// Idle and Idle_0 play the same animation. The countdown runs from Idle_0 through each
        /// transition to Trigger.
        /// </summary>
        Idle,
        Idle_0,
        Idle_1,
        Idle_2,
        ZeroToOne,
        OneToTow,
        TwoToTree,
        Trigger
    }
}
