/*
 * Pooled portal that plays Appear, then Idle, and ends with Success or Failed; when either ending
 * clip completes, the portal goes back to the pool. Callers get it with Load, call PortalAppear,
 * then call PortalSuccess or PortalFailed. Success also spawns an enemy from enemyDatas at
 * spawnPoint.
 */
using DG.Tweening;
using Enemy;
using item;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using game;
using game.Other;
using game.manager;
using System.Collections.Generic;
using so;

namespace other
{
    public class Level_5_3_Boss_Portal : Map_5_PlayerLight, IAnimatorController, IPlug
    {
        [SerializeField] private List<EnemyData> enemyDatas;
        [SerializeField] private Transform spawnPoint;

        public Level_5_3_Boss_Portal_AnimController animator;

        public Level_5_3_Boss_Portal_State Curstate
        {
            get => animator.CurState;
            set => animator.SetAnim(value);
        }

        private int summonIndex;

        private void Awake()
        {
            animator = new Level_5_3_Boss_Portal_AnimController(this);
        }

        public static Level_5_3_Boss_Portal Load()
        {
            string path = "Prefab/Other/Items/Level_5_3_Boss_Portal";
           return PoolManager.Instance.PopObj<Level_5_3_Boss_Portal>("Level_5_3_Boss_Portal", path);
        }

        //傳送門出現
        public void PortalAppear()
        {
            Curstate = Level_5_3_Boss_Portal_State.Appear;
        }

        public override void ShadowBreak()
        {
        }

        //傳送門成功
        public void PortalSuccess(int index)
        {
            Curstate = Level_5_3_Boss_Portal_State.Success;
            // The index wraps over the list, e.g. 5 with three entries picks entry 2. An empty
            // list throws on the modulo, and a negative index stays negative, which is out of
            // range.
            summonIndex = index % enemyDatas.Count;
            // The spawn reads summonIndex when it runs 0.25 s later, so a second success within
            // that time makes both spawns use the newer index.
            Mono_Extend.DelayExecute(this, 0.25f, () =>
            {
                EnemyManager.Instance.LoadEnemy(enemyDatas[summonIndex]).InitEnemy(spawnPoint.position);
            });
        }

        //傳送門失敗
        public void PortalFailed()
        {
            Curstate = Level_5_3_Boss_Portal_State.Failed;
        }

        public void AnimatorStateEnter()
        {

        }

        public void AnimatorStateComplete()
        {
            switch (Curstate)
            {
                case Level_5_3_Boss_Portal_State.Appear:
                    Curstate = Level_5_3_Boss_Portal_State.Idle;
                    break;
                case Level_5_3_Boss_Portal_State.Idle:
                    break;
                case Level_5_3_Boss_Portal_State.Success:
                case Level_5_3_Boss_Portal_State.Failed:
                    // The portal is released only after the Success or Failed clip completes.
                    ReleaseObj();
                    break;
                default:
                    break;
            }
        }
    }
}
