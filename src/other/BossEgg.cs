/*
 * A clickable egg whose animation state lives in a BossEggAnimController created in Awake, and
 * curState reads and writes through that controller. A click while Idle plays Click, which returns
 * to Idle when AnimatorStateComplete runs. Boiling plays the boss sound and switches to Born. When
 * Born completes, the egg moves to Idle_2 and spawns the enemy from enemyData at spawnPoint.
 */
using data;
using DG.Tweening;
using Enemy;
using game;
using game.Detail;
using game.Other;
using UnityEngine;
using game.manager;
using other;
using plug;
using so;
using ui;

namespace other
{
    public class BossEgg : ClickableItem, IAnimatorController, IPlug
    {
        [SerializeField] private Transform spawnPoint;
        [SerializeField] private EnemyData enemyData;
        [SerializeField] private Transform cameraFollow;
        [SerializeField] private FxAudioSourceClip bornAudioSourceClip;
        
        public BossEggState curState
        {
            get => bossEggAnimController.CurState;
            set => bossEggAnimController.SetAnim(value);
        }

        private BossEggAnimController bossEggAnimController;

        private void Awake()
        {
            bossEggAnimController = new BossEggAnimController(this);
            curState = BossEggState.Idle;
        }

        public void Boiling()
        {
            Level_Audio_Level_3_5.Instance.Level_3_5_Boss_ShowFx.PlayClip();
            curState = BossEggState.Born;
        }

        protected override void OnCursorClick()
        {
            // Clicks are accepted only in Idle, so clicks during Click, Born or Idle_2 are
            // ignored.
            if (curState == BossEggState.Idle)
            {
                curState = BossEggState.Click;
            }
        }

        void BornEnemy()
        {
            EnemyManager.Instance.LoadEnemy(enemyData).InitEnemy(spawnPoint.position);
        }
        
        protected void ShakeCamera()
        {
            CameraShake.Instance.ShakeCamera(6f, 2.3f);
        }
        
        private void CameraFocus()
        {
            CameraManager.Instance.CameraFocus(cameraFollow, 4, 2);
        }

        private void CameraResume()
        {
            CameraManager.Instance.ResetCameraToPlayer(1.5f);
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case BossEggState.Click:
                    curState = BossEggState.Idle;
                    break;
                case BossEggState.Born:
                    // The egg leaves Born before spawning. No transition leads from Idle_2 back to
                    // Idle, so after hatching it no longer answers clicks.
                    curState = BossEggState.Idle_2;
                    BornEnemy();
                    break;
            }
        }
    }
}
