/*
 * Runs the two-stage boss fight. The boss's animation state is read and written through
 * Level_4_5_Boss_AnimController, and AnimatorStateEnter and AnimatorStateComplete play sounds and
 * move it from Enter to Idle_2, or from Land or Death to Idle_3. SpawnEnemy sends a blade and a
 * wizard down two paths. When either one dies first, the survivor gets an undying buff until it
 * can transform, its body pose is copied onto gameShowTransform, and the boss enters the matching
 * transform state. SpawnWizard and SpawnBlade later put the survivor back on Path_2. Path_2 is
 * shut one second after Awake and reopened only when TreeHide_3 clears the tree cover.
 */
using DG.Tweening;
using Enemy;
using System.Collections.Generic;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_4_5_Boss : MonoBehaviour, game.Other.IAnimatorController, IPlug
    {
        /// <summary>
        /// Assigned in Awake, so the most recently awoken boss is the one exposed.
        /// </summary>
        public static Level_4_5_Boss Instance;
        /// <summary>
        /// Created in Awake. curState reads and writes through it, so curState must not be touched
        /// before Awake runs.
        /// </summary>
        private Level_4_5_Boss_AnimController animator;

        /// <summary>
        /// Points 1 and 2 are the first-wave spawn spots for the blade and the wizard. Points 3 and
        /// 4 are where the blade and the wizard re-enter on Path_2.
        /// </summary>
        [SerializeField] private Transform point_1;
        [SerializeField] private Transform point_2;
        [SerializeField] private Transform point_3;
        [SerializeField] private Transform point_4;

        /// <summary>
        /// Loaded in SpawnEnemy and cast with "as" to the blade enemy type stored in bladeEnemy. If
        /// the asset is a different type, the cast gives null and the next InitEnemy call throws.
        /// </summary>
        [SerializeField] private EnemyData blade;
        private Enemy_Map_4_MushWizard wizardEnemy { get; set; }

        /// <summary>
        /// Loaded in SpawnEnemy and cast to the wizard enemy type stored in wizardEnemy.
        /// </summary>
        [SerializeField] private EnemyData wizard;
        private Enemy_Map_4_MushBlade bladeEnemy { get; set; }

        /// <summary>
        /// Moved onto a dying enemy's Body position and scale when the boss transforms.
        /// MoveToLandPos and CameraMoveBack return it to landPos.
        /// </summary>
        [SerializeField] private Transform gameShowTransform;
        [SerializeField] private Transform cameraTrans;

        [SerializeField] private data.FxAudioSourceClip bossLand_ClipFx;
        /// <summary>
        /// The starting position of gameShowTransform, captured in Awake before anything moves it.
        /// </summary>
        private Vector3 landPos;

        /// <summary>
        /// Animators taken from the direct children of "Tree". The TreeHide methods use indices 0
        /// to 6, so at least seven children must have an Animator.
        /// </summary>
        private List<Animator> trees=new List<Animator>();
        private Transform tree;

        /// <summary>
        /// Writing this property calls SetAnim, which replays the animation from its start.
        /// Assigning the current state again therefore restarts it.
        /// </summary>
        public Level_4_5_BossState curState
        {
            get { return this.animator.CurState; }
            set { this.animator.SetAnim(value); }
        }

        protected void Awake()
        {
            Instance = this;
            this.animator = new Level_4_5_Boss_AnimController(this);
            // Captured here because later steps overwrite gameShowTransform's position with an
            // enemy's body position.
            this.landPos = this.gameShowTransform.position;

            this.trees = new List<Animator>();
            this.tree = transform.Find("Tree");
            // Children without an Animator are skipped, so the list index counts only animated
            // children, not all children.
            for(int i = 0; i < tree.childCount; i++)
            {
                var anim = tree.GetChild(i).GetComponent<Animator>();
                if (anim != null)
                {
                    this.trees.Add(anim);
                }
            }
             
            // One second after Awake, removes the layer path points from tiles and turns Path_2
            // off. TreeHide_3 reverses both steps.
            Mono_Extend.DelayExecute(this, 1,()=>
            {
                Mono_Singleton<game.manager.MapManager>.Instance.RemoveLayerPathPointFormTile();
                Mono_Singleton<PathManager>.Instance.SetPathEnable("Path_2", false);
            });


            // Whichever of the two enemies dies first raises one of these events. That chooses
            // which handler runs and so which survivor transforms.
            SceneEventCenter.Instance.AddListener<BaseEnemy>("BladeDieFirst", BladeDieFirst);
            SceneEventCenter.Instance.AddListener<BaseEnemy>("WizardDieFirst", WizardDieFirst);
        }

        public void SetState(Level_4_5_BossState state)
        {
            this.curState = state;
        }

        private void ShakeCamera()
        {
            CameraShake.Instance.ShakeCamera(4, 1.68f);
        }
        /// <summary>
        /// Both enemies start at path index 3 of their own paths and target path point 3, matching
        /// the 3 passed to InitEnemy. Wave 1 then starts. After that wave's duration plus 2 seconds
        /// the timeline is paused, but only if the boss is still in Idle_2. For example, a 30 s
        /// wave is checked at 32 s.
        /// </summary>
        private void SpawnEnemy()
        {
            bladeEnemy = Mono_Singleton<EnemyManager>.Instance.LoadEnemy(blade) as Enemy_Map_4_MushBlade;
            bladeEnemy.InitEnemy("Path_0", point_1.position, 3);
            bladeEnemy.SetTarget(bladeEnemy.pathPoints[3]);

            wizardEnemy = Mono_Singleton<EnemyManager>.Instance.LoadEnemy(wizard) as Enemy_Map_4_MushWizard;
            wizardEnemy.InitEnemy("Path_1", point_2.position, 3);
            wizardEnemy.SetTarget(wizardEnemy.pathPoints[3]);

            bladeEnemy.BornLock();
            wizardEnemy.BornLock();

            timeline.TimelineManager.Instance.StartFormTargetWave(1, 1);
            timeline.TimelineManager.FindClosestClipJump();
            
            Mono_Extend.DelayExecute(this,timeline.TimelineManager.Instance.GetCurrentWaveData(1).Duration+2,()=>
            {
                if (curState == Level_4_5_BossState.Idle_2)
                {
                    timeline.TimelineManager.Pause();
                }
            });
        }
        /// <summary>
        /// Resets the scale to one, undoing the body scale copied during a transform, and the
        /// position to landPos. It then focuses the camera on cameraTrans.
        /// </summary>
        private void MoveToLandPos()
        {
            this.gameShowTransform.localScale = Vector3.one;
            this.gameShowTransform.position = this.landPos;

            game.CameraManager.Instance.CameraFocus(cameraTrans, 4, 2);
        }
        private void CameraMoveBack()
        {
            this.gameShowTransform.position = this.landPos;
            game.CameraManager.Instance.ResetCameraToPlayer(2);
            ShakeCamera();
        }

        /// <summary>
        /// The undying buff on the wizard is added directly in this handler, at the end. Everything
        /// else runs inside the death-effect callback: pause the timeline, wait 2 s, then wait
        /// until wizardEnemy.CanTransform. The buff is then removed and the boss takes the wizard's
        /// Body pose. The wizard needs a child named "Body", otherwise Find returns null and the
        /// next line throws.
        /// </summary>
        public void BladeDieFirst(BaseEnemy baseEnemy)
        {
            audio.AudioManager.Instance.BgmVolumeFade(0,2);
            ui.LayerPanel.Instance.GamePanelHide();
            ExplotionDeathEffect.Load().SetDeadFx(baseEnemy, () =>
            {
                timeline.TimelineManager.Pause();
                Mono_Extend.DelayExecute(this,2,()=>
                {
                    Mono_Extend.WaitExecute(this, () => wizardEnemy.CanTransform, () =>
                    {
                        wizardEnemy.buffable.RemoveUnstackableBuff<Buff_UndyingRage>();

                       var body= wizardEnemy.transform.Find("Body");
                       gameShowTransform.position = body.position;
                       gameShowTransform.localScale = body.localScale;

                       // The state is set before DisableEnemy, so the transform animation starts
                       // in the same frame the wizard is disabled.
                       this.SetState(Level_4_5_BossState.WizardTransform);
                       wizardEnemy.DisableEnemy();
                       // KillAllEnemy is deferred by one fixed frame, after the transform state is
                       // set.
                       Mono_Extend.DelayFixedFrameExecute(this, () =>
                        {
                            Mono_Singleton<EnemyManager>.Instance.KillAllEnemy(wizardEnemy);
                        });
                    });
                });
            });
            wizardEnemy.buffable.AddUnstackableBuff<Buff_UndyingRage>(wizardEnemy).StartBuff();
        }

        /// <summary>
        /// Mirror of BladeDieFirst with the roles swapped. The blade gets the buff, the boss takes
        /// the blade's Body pose and enters BladeTransform. The blade needs a child named "Body".
        /// </summary>
        public void WizardDieFirst(BaseEnemy baseEnemy)
        {
            audio.AudioManager.Instance.BgmVolumeFade(0, 2);
            ui.LayerPanel.Instance.GamePanelHide();
            ExplotionDeathEffect.Load().SetDeadFx(baseEnemy, () =>
                {
                    timeline.TimelineManager.Pause();
                    Mono_Extend.DelayExecute(this, 2, () =>
                    {
                        Mono_Extend.WaitExecute(this, () => bladeEnemy.CanTransform, () =>
                        {
                            bladeEnemy.buffable.RemoveUnstackableBuff<Buff_UndyingRage>();

                            var body = bladeEnemy.transform.Find("Body");
                            gameShowTransform.position = body.position;
                            gameShowTransform.localScale = body.localScale;

                            this.SetState(Level_4_5_BossState.BladeTransform);
                            bladeEnemy.DisableEnemy();
                            Mono_Extend.DelayFixedFrameExecute(this, () =>
                            {
                                Mono_Singleton<EnemyManager>.Instance.KillAllEnemy(bladeEnemy);
                            });
                        });
                    });
                });
            bladeEnemy.buffable.AddUnstackableBuff<Buff_UndyingRage>(bladeEnemy).StartBuff();
        }

        /// <summary>
        /// Re-initialises the surviving wizard on Path_2 at point_4 with index 1 and sends it
        /// toward (0, -7.5). It faces far to the right via x = 999. Wave 2 then starts and the
        /// music fades back to full over 3 s, undoing the fade to 0 in BladeDieFirst.
        /// </summary>
        private void SpawnWizard()
        {
            ui.LayerPanel.Instance.GamePanelShow();
            wizardEnemy.EnemyCrazyShow(0.5f);
            wizardEnemy.InitEnemy("Path_2",point_4.position,1);
            wizardEnemy.SetTarget(new Vector3(0, -7.5f));
            wizardEnemy.enemyMoveable.FaceToTarget(new Vector3(999,0));
            timeline.TimelineManager.Instance.StartFormTargetWave(2, 1);
            timeline.TimelineManager.FindClosestClipJump();
            audio.AudioManager.Instance.BgmVolumeFade(1, 3f);
        }

        /// <summary>
        /// Same as SpawnWizard for the blade, using point_3. Here the music fade is started before
        /// the enemy is set up.
        /// </summary>
        private void SpawnBlade()
        {
            audio.AudioManager.Instance.BgmVolumeFade(1, 3f);
            ui.LayerPanel.Instance.GamePanelShow();
            bladeEnemy.EnemyCrazyShow(0.5f);
            bladeEnemy.InitEnemy("Path_2", point_3.position,1);
            bladeEnemy.SetTarget(new Vector3(0, -7.5f));
            bladeEnemy.enemyMoveable.FaceToTarget(new Vector3(999, 0));
            timeline.TimelineManager.Instance.StartFormTargetWave(2, 1);
            timeline.TimelineManager.FindClosestClipJump();
        }


        private void Transform_Stage_2()
        {
            Level_Audio_Level_4_5.Instance.Level_4_5_Boss_Stage_2_ClipFx.PlayClip();
        }

        /// <summary>
        /// Makes the stage-2 tower places usable through the level controller's static instance,
        /// then enables tree animators 0 to 2.
        /// </summary>
        protected void TreeHide_1()
        {
            Level_4_5_GameShow.level_4_5_GameShow.ShowTowerPlace();
            trees[0].enabled = true;
            trees[1].enabled = true;
            trees[2].enabled = true;
        }

        protected void TreeHide_2()
        {
            trees[3].enabled = true;
        }

        /// <summary>
        /// Enables tree animators 4 to 6. After 1.19 s it hides the whole Tree object, turns Path_2
        /// back on and re-adds the tile path points, undoing the step scheduled in Awake.
        /// </summary>
        protected void TreeHide_3()
        {
            trees[4].enabled = true;
            trees[5].enabled = true;
            trees[6].enabled = true;

            Mono_Extend.DelayExecute(this,1.19f, ()=>
            {
                this.tree.gameObject.SetActive(false);
                PathManager.Instance.SetPathEnable("Path_2", true);
                game.manager.MapManager.Instance.AddLayerPathPointFormTile();
            });
        }

        /// <summary>
        /// Plays the stage-1 clip on entering Enter. Land and Death both play the land clip. Other
        /// states play nothing.
        /// </summary>
        public void AnimatorStateEnter()
        {
            switch (this.curState)
            {
                case Level_4_5_BossState.Enter:
                    Level_Audio_Level_4_5.Instance.Level_4_5_Boss_Stage_1_ClipFx.PlayClip();
                    break;
                case Level_4_5_BossState.Level4_5_Boss_Land:
                case Level_4_5_BossState.Level4_5_Boss_Death:
                    Level_Audio_Level_4_5.Instance.Level_4_5_Boss_Land_ClipFx.PlayClip();
                    break;
            }
        }

        /// <summary>
        /// Chains states when an animation finishes: Enter goes to Idle_2 and Land or Death goes to
        /// Idle_3. The level controller waits on both of these changes to advance its steps. Any
        /// other state stays where it is.
        /// </summary>
        public void AnimatorStateComplete()
        {
            switch (this.curState)
            {
                case Level_4_5_BossState.Enter:
                    this.curState = Level_4_5_BossState.Idle_2;
                    break;
                case Level_4_5_BossState.Level4_5_Boss_Land:
                case Level_4_5_BossState.Level4_5_Boss_Death:
                    this.curState = Level_4_5_BossState.Idle_3;
                    break;
            }
        }
    }
}
