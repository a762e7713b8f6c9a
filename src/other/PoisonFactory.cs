/*
 * Drives a factory prop that, on configured waves, carries a goblin or orc along a belt and then
 * plays a success or fail animation. Awake reads the belt points and subscribes to WaveChange.
 * Each matching FactorySpawn is delayed by its waveTime, after which BeltMove stores it in
 * curSpawn and moves the chosen MoveItem. The move's completion sets Skill_1 or Skill_2, whose
 * entry plays a sound and whose completion returns to Idle. Spawn builds an enemy from curSpawn
 * and walks it to target_1, then to target_2.
 */
using System.Collections.Generic;
using DG.Tweening;
using Enemy;
using game;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class PoisonFactory : MonoBehaviour, game.Other.IAnimatorController, IPlug
    {
        [SerializeField] private float speed = 10;
        [SerializeField] private List<FactorySpawn> factorySpawns = new List<FactorySpawn>();
        [SerializeField] private so.EnemyData goblinData;
        [SerializeField] private so.EnemyData orcData;

        [SerializeField] private MoveItem goblin;
        [SerializeField] private MoveItem orc;
        [SerializeField] private Transform font;
        [SerializeField] private Transform target_1;
        [SerializeField] private Transform target_2;

        /// <summary>
        /// Written by every BeltMove and read by Spawn, so Spawn uses the most recently started
        /// belt spawn.
        /// </summary>
        FactorySpawn curSpawn;
        /// <summary>
        /// Belt path in the child order of BeltsPoints; index 0 is where MoveItem.Show places the
        /// item first.
        /// </summary>
        Vector3[] points;

        FactoryAnimController factoryAnimController;

        FactoryState curState
        {
            get { return factoryAnimController.CurState; }
            set { factoryAnimController.SetAnim(value); }
        }

        void Awake()
        {
            factoryAnimController = new FactoryAnimController(this);

            // Needs a direct child named BeltsPoints; its children's order sets the order of the
            // belt path.
            Transform path = transform.Find("BeltsPoints");
            points = new Vector3[path.childCount];
            for (int i = 0; i < path.childCount; i++)
            {
                points[i] = path.GetChild(i).position;
            }

            // The same handler is removed in OnDestroy, so a destroyed factory stops receiving
            // wave events.
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange, false);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        void WaveChange(int wave)
        {
            foreach (var spawn in factorySpawns)
            {
                // waveIndex is matched one lower than the event value; for example, a spawn with
                // waveIndex 3 fires when WaveChange reports 2.
                if (wave == spawn.waveIndex - 1)
                {
                    // Each matching spawn gets its own delayed call, and the foreach variable
                    // captured by the lambda is a fresh one per iteration in C# 5 and later.
                    this.DelayExecute(spawn.waveTime, () => BeltMove(spawn));
                }
            }
        }

        void BeltMove(FactorySpawn spawn)
        {
            curSpawn = spawn;

            if (spawn.isGoblin)
            {
                // success is captured per spawn, so the result animation matches this move even if
                // curSpawn changes before it ends.
                goblin.Show(speed, points, () => CompleteBeltMove(spawn.success));
            }
            else
            {
                orc.Show(speed, points, () => CompleteBeltMove(spawn.success));
            }
        }

        void CompleteBeltMove(bool success)
        {
            // true selects Skill_1, whose entry plays the success sound; false selects Skill_2,
            // which plays the fail sound.
            curState = success ? FactoryState.Skill_1 : FactoryState.Skill_2;
        }

        void Spawn()
        {
            BaseEnemy enemy;
            if (curSpawn.isGoblin)
            {
                enemy = EnemyManager.Instance.LoadEnemy(goblinData);
            }
            else
            {
                enemy = EnemyManager.Instance.LoadEnemy(orcData);
            }

            // The path name is built from pathID; for example, pathID 2 gives Path_2.
            enemy.InitEnemy($"Path_{curSpawn.pathID}", transform.position, 4);
            // Set after InitEnemy, which places the enemy at the font transform rather than at the
            // factory position passed above.
            enemy.transform.position = font.position;
            enemy.SetTarget(target_1.position);

            // Waits until DisLongerThan with target_1 and 0.05 turns false, then gives the enemy
            // target_2 as its next target.
            this.WaitExecute(() => !enemy.transform.DisLongerThan(target_1.position, 0.05f),
                () => { enemy.SetTarget(target_2.position); });
        }

        public void AnimatorStateEnter()
        {
            // Sounds play on entering the two result states; Idle and any other state play
            // nothing.
            switch (curState)
            {
                case FactoryState.Skill_1:
                    Level_Audio_Level_2_4.Instance.Level_2_4_PoisonFactory_SuccessFx.PlayClip();
                    break;
                case FactoryState.Skill_2:
                    Level_Audio_Level_2_4.Instance.Level_2_4_PoisonFactory_FailFx.PlayClip();
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                // Both result animations end back in Idle.
                case FactoryState.Skill_1:
                case FactoryState.Skill_2:
                    curState = FactoryState.Idle;
                    break;
            }
        }
    }

    /// <summary>
    /// Maps FactoryState values to animator state hashes and keeps the typed CurState in step with
    /// the int curState inherited from SM_Animator.
    /// </summary>
    public class FactoryAnimController : SM_Animator
    {
        public FactoryAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        Dictionary<FactoryState, int> animStateHashDic;

        public FactoryState CurState { get; private set; }

        protected override void StateDic()
        {
            animStateHashDic = new()
            {
                { FactoryState.Idle, AnimaHash.state_Idle },
                { FactoryState.Skill_1, AnimaHash.state_Skill_1 },
                { FactoryState.Skill_2, AnimaHash.state_Skill_2 },
            };

            // Idle is written to both CurState and the inherited curState, so the two agree before
            // the first SetAnim.
            CurState = FactoryState.Idle;
            curState = (int)CurState;

            AddLockState((int)FactoryState.Skill_1);
            AddLockState((int)FactoryState.Skill_2);
        }

        public void SetAnim(FactoryState state)
        {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (FactoryState)state;
            // Plays on layer 0 from normalized time 0, so entering the same state again restarts
            // it; a state missing from the dictionary throws KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }

    /// <summary>
    /// Extends WaveSpawn with the belt result, the path number and whether the goblin item and data
    /// are used instead of the orc ones.
    /// </summary>
    [System.Serializable]
    public class FactorySpawn : WaveSpawn
    {
        public bool success;
        public int pathID;
        public bool isGoblin;
    }
}
