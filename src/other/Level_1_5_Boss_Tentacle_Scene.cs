/*
 * Drives one boss tentacle through two branches, and hands control back to Level_1_5_Boss each
 * time a branch ends. In the tower branch, FindTowerKeeperAttack picks a keeper slot and Show
 * warns for 9.25 s. The tentacle then sinks and an attack enemy is loaded against that keeper. In
 * the egg branch, a FindPointSpawn overload sets the drop point and spawn data. AutoTentacleSpawn
 * then sinks and raises the tentacle into SpawnTentacle_Attack. When that animation completes,
 * AnimatorStateComplete runs SpawnTentacleResume. Every movement alternates between originPos,
 * captured in Awake, and topPos, 7 units above it. The static times counter is shared by all
 * tentacles.
 */
using DG.Tweening;
using UnityEngine;
using data;
using UnityEngine.Events;
using Enemy;
using item;
using System.Collections.Generic;
using game.manager;
using so;
using game.Other;

namespace other
{
    public class Level_1_5_Boss_Tentacle_Scene : MonoBehaviour, IAnimatorController, IPlug
    {
        [SerializeField] private EnemyData data;
        //触手生成次数
        public static int times;

        Vector3 originPos;
        /// <summary>
        /// Computed from originPos, which only Awake sets, so both ends of every tween stay fixed
        /// however the tentacle moves.
        /// </summary>
        Vector3 topPos => originPos + Vector3.up * 7;
        /// <summary>
        /// Assigning this plays the matching animation through animController; it is not just a
        /// stored field.
        /// </summary>
        private Level_1_5_Boss_TentacleState curState
        {
            set => animController.SetAnim(value);
            get => animController.CurState;
        }

        private Vector3 targetPoint;
        private EnemySpawnData enemySpawnData;
        private Level_1_5_Boss_TentacleAnimController animController;

        #region 触手事件

        private void Awake()
        {
            animController = new Level_1_5_Boss_TentacleAnimController(this);
            originPos = transform.position;
        }

        #region 出场-摧毁-退场-开启下一个

        //出场-摧毁塔-退场-开启下一个
        public void TentacleResume()
        {
            curState = Level_1_5_Boss_TentacleState.Idle;
            transform.position = originPos;
            // The rise is deferred to the end of the frame, after the position reset and state
            // change above have taken effect.
            this.FrameEndExecute(() =>
                transform.DOMove(topPos, 1).OnComplete(() => { Enemy.Level_1_5_Boss.Instance.TentacleResume(this); })
            );
        }

        public void FindTowerKeeperAttack()
        {
            // picked collects slots that hold a tower and unpick collects empty slots. A slot
            // holding any other pickable type goes into neither list.
            List<TowerPickableKeeper> picked = new List<TowerPickableKeeper>();
            List<TowerPickableKeeper> unpick = new List<TowerPickableKeeper>();
            foreach (var keeper in TowerPickableKeeper.AllPickableKeepers)
            {
                if (keeper.pickable == null)
                {
                    unpick.Add(keeper);
                    continue;
                }

                if (keeper.pickable is { pickableType: pick.PickableType.Tower })
                    picked.Add(keeper);
            }

            // If no slot qualifies, the tentacle goes back to waiting.
            if (picked.Count <= 0 && unpick.Count <= 0)
            {
                Level_1_5_Boss.Instance.TentacleResume(this);
                return;
            }

            // Tower slots win whenever any exist; with 2 tower slots and 3 empty slots, one of the
            // 2 tower slots is chosen.
            var towerKeeper = picked.Count <= 0 ? unpick.RandomItem() : picked.RandomItem();
            Show(towerKeeper);
        }

        public void Show(TowerPickableKeeper keeper)
        {
            keeper.LockHeroPutKeeper(true);
            Debug.Log("Fx_Tentacle_Warning");
            Level_1_5_Boss.Instance.Fx_Tentacle_Warning.transform.position = keeper.RealPos;
            Level_1_5_Boss.Instance.Fx_Tentacle_Warning.gameObject.SetActive(true);
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_TentacleWarning_Fx.PlayClip();
            // After the 9.25 s warning, the tentacle sinks to origin in 0.75 s. Only then is the
            // attack enemy loaded, and it is given both the keeper and this tentacle.
            this.DelayExecute(9.25f, () =>
            {   
                curState = Level_1_5_Boss_TentacleState.Idle;
                transform.DOMove(originPos, 0.75f).OnComplete(() =>
                {
                    (EnemyManager.Load(data) as Level_1_5_Boss_Tentacle_Enemy).EnterAttack(keeper, this);
                });
            });
        }

        #endregion

        #region 生成分支

        //生成蛋
        public void FindPointSpawn()
        {
            // times is incremented before use and wraps when it reaches the list size. With 3
            // entries and times at 2, it becomes 3, wraps to 0, and spawnDatas[0] is used.
            times++;
            if (times == Level_1_5_Boss.Instance.spawnDatas.Count)
                times = 0;

            enemySpawnData = Level_1_5_Boss.Instance.spawnDatas[times];
            // Random.Range with ints excludes the upper bound, so any child can be picked. A
            // jitter of up to ±0.3 is then added on x and y.
            targetPoint = Level_1_5_Boss.Instance.spawnPoint.GetChild(Random.Range(0, Level_1_5_Boss.Instance.spawnPoint.childCount)).position;
            targetPoint += new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), 0);
            AutoTentacleSpawn();
        }

        /// <summary>
        /// This overload takes an explicit point and data and bypasses the shared counter; its
        /// jitter is wider, at ±0.5.
        /// </summary>
        public void FindPointSpawn(Vector3 point, EnemySpawnData spawnData)
        {
            targetPoint = point;
            targetPoint += new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
            enemySpawnData = spawnData;
            AutoTentacleSpawn();
        }

        /// <summary>
        /// The tentacle sinks in 0.75 s in Idle, then rises in 0.75 s in SpawnTentacle_Idle, and
        /// ends in SpawnTentacle_Attack. The completion of that animation is handled in
        /// AnimatorStateComplete.
        /// </summary>
        public void AutoTentacleSpawn()
        {
            curState = Level_1_5_Boss_TentacleState.Idle;
            //触手返回原位置
            transform.DOMove(originPos, 0.75f).OnComplete(() =>
            {
                curState = Level_1_5_Boss_TentacleState.SpawnTentacle_Idle;
                transform.DOMove(topPos, 0.75f).OnComplete(() => { curState = Level_1_5_Boss_TentacleState.SpawnTentacle_Attack; });
            });
        }

        /// <summary>
        /// This is the return leg after an egg attack. It takes 1 s down and 1 s up, then the boss
        /// is told the tentacle is free.
        /// </summary>
        public void SpawnTentacleResume()
        {
            curState = Level_1_5_Boss_TentacleState.SpawnTentacle_Idle;
            transform.DOMove(originPos, 1f).OnComplete(() =>
            {
                curState = Level_1_5_Boss_TentacleState.Idle;
                transform.DOMove(topPos, 1).OnComplete(() => { Level_1_5_Boss.Instance.TentacleResume(this); });
            });
        }

        /// <summary>
        /// This reads targetPoint and enemySpawnData, so a FindPointSpawn overload must have run
        /// first. The egg falls from 20 units above over 0.5 s with InSine easing, which
        /// accelerates it. Its sound plays and Trigger fires only on landing.
        /// </summary>
        private void TentacleSpawn()
        {
            var egg = Level_1_5_Boss_Egg.Load();
            egg.SetEnemySpawnData(enemySpawnData);
            var startPos = targetPoint + Vector3.up * 20;
            egg.transform.position = startPos;
            egg.transform.DOMove(targetPoint, 0.5f).SetEase(Ease.InSine).OnComplete(() =>
            {
                Level_Audio_Level_1_5.Instance.Level_1_5_Boss_EggFx.PlayClip();
                egg.Trigger();
            });
        }

        #endregion

        #region 隐藏触手

        public void Hide()
        {
            // The state is set to Idle only after the 1 s sink, immediately before the object is
            // deactivated.
            transform.DOMove(originPos, 1f).OnComplete(() =>
            {
                curState = Level_1_5_Boss_TentacleState.Idle;
                gameObject.SetActive(false);
            });
        }

        #endregion

        #region 播放触手生成的音效

        private void ChuShouSpawn()
        {
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_TentacleSpawnFx.PlayClip();
        }

        #endregion

        #endregion

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Only these two states react to completion; the others end without further action.
            switch (curState)
            {
                //当触手攻击完成后，回到待机
                case Level_1_5_Boss_TentacleState.SpawnTentacle_Attack:
                    SpawnTentacleResume();
                    break;
                case Level_1_5_Boss_TentacleState.Disappear:
                    TentacleResume();
                    break;
            }
        }
    }
}
