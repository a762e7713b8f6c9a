/*
 * A monkey that shoots down balloons during configured waves. On each WaveChange event, every
 * matching BallonWave schedules two things: balloons spawn at fixed intervals into a queue, and
 * four seconds after spawning begins an attack loop fires at them. Each Attack animation ends in
 * AnimatorStateComplete, which returns the monkey to Idle and so lets the loop fire again. When
 * the queue is empty and spawning has finished, the monkey moves up to its next form, and
 * Level_4_4_Monkey_AnimController picks the clip for the current form.
 */
using game;
using game.Other;
using game.manager;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ui;
using item;
using DG.Tweening;

namespace other
{
    /// <summary>
    /// Adds balloon settings to a wave entry; ballonSpawnDelay serves both as the spawn interval
    /// and as the base gap between attacks.
    /// </summary>
    [Serializable] public class BallonWave : WaveSpawn
    {
        public int ballonCount;
        public float ballonSpawnDelay;
    }

    public class Level_4_4_Monkey : MonoBehaviour, IAnimatorController, IPlug
    {
        /// <summary>
        /// Reads come from the controller and writes go through SetAnim, so assigning a state plays
        /// its clip.
        /// </summary>
        private MonkeyState CurState 
        {
            get { return animController.CurState; }
            set { animController.SetAnim(value); }
        }
        [SerializeField] private int coin = 50;
        [SerializeField] private List<BallonWave> waveSpawn;
        [SerializeField] private List<Transform> points;
        [SerializeField] private Transform bullet;
        [SerializeField] private Transform targetPos;
        [SerializeField] private Transform shotPoint;

        private Level_4_4_Monkey_AnimController animController;
        private void Awake()
        {
            animController = new Level_4_4_Monkey_AnimController(this);
            SceneEventCenter.Instance.AddListener<int>("WaveChange", WaveChange, false);
        }
        private void OnDestroy()
        {
            // Removes the handler added in Awake, so the event center holds no handler of a
            // destroyed monkey.
            SceneEventCenter.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            foreach (var spawn in waveSpawn)
            {
                // Entries match one wave early: an entry with waveIndex 9 fires when WaveChange
                // reports 8. More than one entry can match the same wave.
                if(wave == spawn.waveIndex - 1)
                {
                    this.DelayExecute(spawn.waveTime, ()=>{ DelaySpawnBallon(spawn); });
                    // The attack loop starts 4 s after spawning starts, by which time
                    // DelaySpawnBallon has created the queue that the loop reads.
                    this.DelayExecute(spawn.waveTime + 4f, ()=>{ CheckAttackBallon(spawn); });
                }
            }
        }

        /// <summary>
        /// Balloons waiting to be shot, oldest first; a new queue replaces it each time a wave
        /// starts spawning.
        /// </summary>
        private Queue<Level_4_4_Ballon> ballons;
        /// <summary>
        /// True once every balloon of the current wave has been spawned.
        /// </summary>
        private bool complete = false;
        private void CheckAttackBallon(BallonWave ballonWave)
        {
            // The loop ends only when spawning is finished and nothing is left to shoot.
            if(ballons.Count == 0 && complete)
            {
                return;
            }
            // Waits until a balloon is queued and the monkey is Idle again, starts an Attack, then
            // checks again after the spawn interval plus a random offset between -0.1 and 0.1 s.
            this.WaitExecute(()=> ballons.Count > 0 && CurState == MonkeyState.Idle ,()=>{
                CurState = MonkeyState.Attack;
                float v = UnityEngine.Random.Range(-0.1f, 0.1f);
                this.DelayExecute(ballonWave.ballonSpawnDelay + v, ()=>{ CheckAttackBallon(ballonWave); });
            });
        }

        private void DelaySpawnBallon(BallonWave ballonWave)
        {
            // Clears complete and the queue, spawns ballonCount balloons one every
            // ballonSpawnDelay seconds, and calls Complete after the last one.
            complete = false;
            ballons = new Queue<Level_4_4_Ballon>();
            this.LoopDelayExecute(ballonWave.ballonSpawnDelay, ballonWave.ballonCount, index =>{
                Level_4_4_Ballon ballon = Level_4_4_Ballon.Load();
                ballon.SetInit(points);
                ballons.Enqueue(ballon);
            }, () => { Complete(ballonWave); });
        }

        private void Complete(BallonWave ballonWave)
        {
            complete = true;
            // Only the entry with waveIndex 9 pays coins at targetPos and unlocks the achievement
            // when its spawning ends.
            if(ballonWave.waveIndex == 9)
            {
                CoinManager.Instance.GiveCoinWithFx(targetPos.position, coin);
                SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_26);
            }
        }

        /// <summary>
        /// Shoots the oldest queued balloon and does nothing if none is queued. The single bullet
        /// transform is reused: it starts at shotPoint, turns toward the balloon by GetAngle.Angle
        /// and flies there in 0.1 s, after which the balloon is destroyed and the bullet hidden.
        /// </summary>
        private void AttackTrigger()
        {
            if(ballons.Count <= 0)
            {
                return;
            }
            Level_4_4_Ballon cur = ballons.Dequeue();
            bullet.transform.position = shotPoint.position;
            float r = GetAngle.Angle(cur.transform.position, shotPoint.position);
            bullet.rotation = Quaternion.Euler(0, 0, r);
            bullet.gameObject.SetActive(true);
            bullet.DOMove(cur.transform.position, 0.1f).onComplete = ()=>{ 
                cur.DestoryBallon();
                bullet.gameObject.SetActive(false);
            };
        }

        public void AnimatorStateEnter()
        {
        }
        public void AnimatorStateComplete()
        {
            // After an Attack clip, if the wave has finished spawning and the queue is empty, the
            // monkey advances one form with an effect and a sound. It returns to Idle either way,
            // which releases the wait in CheckAttackBallon.
            if(CurState == MonkeyState.Attack)
            {
                if(ballons.Count == 0 && complete)
                {
                    animController.monkeyState ++;
                    FxPlayer.PlayFx("Fx_Hero_Asuka_LevelUp", transform.position + new Vector3(0, -0.4f));
                    Level_Audio_Level_4_1.Instance.Level_4_1_Monkey_UpgradeFx.PlayClip();
                }
                CurState = MonkeyState.Idle;
            }
        }
    }

    /// <summary>
    /// Plays clips for one of four forms; monkeyState is the form number, where 1 to 3 pick their
    /// own form and any other value uses form 4.
    /// </summary>
    public class Level_4_4_Monkey_AnimController : SM_Animator
    {
        private Dictionary<MonkeyState, int> animStateHashDic;
        private Dictionary<int, int> stateDic;
        public MonkeyState CurState { get; private set; }

        private int[] form_1 = new int[2];
        private int[] form_2 = new int[2];
        private int[] form_3 = new int[2];
        private int[] form_4 = new int[2];

        public int monkeyState = 1;
        public Level_4_4_Monkey_AnimController(MonoBehaviour mono) : base(mono) {}

        /// <summary>
        /// Resets the form to 1 and fills each form array with its idle and walk state hashes.
        /// </summary>
        protected override void StateDic() 
        {
            monkeyState = 1;
            animStateHashDic = new Dictionary<MonkeyState, int>();
            foreach (MonkeyState item in Enum.GetValues(typeof(MonkeyState))) 
            {
                animStateHashDic.Add(item, Animator.StringToHash(item.ToString()));
            }
            form_1 = new int[2] { AnimaHash.state_Form_1_Idle, AnimaHash.state_Form_1_Walk };
            form_2 = new int[2] { AnimaHash.state_Form_2_Idle, AnimaHash.state_Form_2_Walk };
            form_3 = new int[2] { AnimaHash.state_Form_3_Idle, AnimaHash.state_Form_3_Walk };
            form_4 = new int[2] { AnimaHash.state_Form_4_Idle, AnimaHash.state_Form_4_Walk };
            CurState = MonkeyState.Idle;
            curState = (int)CurState;
        }
        public void SetAnim(MonkeyState state) { base.SetAnim((int)state); }
        protected override void ChangeAnimState(int state)
        {
            CurState = (MonkeyState)state;
            // A state value of 0 plays the form's idle clip and any other value its walk clip. For
            // example, monkeyState 2 with a non-zero state plays state_Form_2_Walk from the start
            // on layer 0.
            switch (monkeyState)
            {
                case 1: animator.Play(form_1[(int)CurState == 0 ? 0 : 1], 0, 0); break;
                case 2: animator.Play(form_2[(int)CurState == 0 ? 0 : 1], 0, 0); break;
                case 3: animator.Play(form_3[(int)CurState == 0 ? 0 : 1], 0, 0); break;
                default:animator.Play(form_4[(int)CurState == 0 ? 0 : 1], 0, 0); break;
            }
        }
    }
}
