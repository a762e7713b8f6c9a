/*
 * A challenge variant of the Level 2-5 fight. It loads the chosen hero and replaces the wave
 * handling without calling the base, so the random boss moves and dance input never start. Wave 1
 * triggers the audience and, after the wave's duration plus 0.5 s, holds the timeline until every
 * enemy is gone. Wave 2 spawns the boss 3 s later. The intro is shortened to a player turn, a 1 s
 * surprise and a 1.5 s wait, with no speed lock and no curtain. PlayerMove also enables hero skill
 * input and its panel.
 */
using DG.Tweening;
using Enemy;
using game.manager;
using item;
using ui;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using game;
using plug;
using so;
using timeline;

namespace other
{
    public class Level_2_5_GameShow_Challenge : Level_2_5_GameShow
    {
        [SerializeField] private BossAudience bossAudience;

        public static Level_2_5_GameShow_Challenge Map2_Challenge_Instance => Mono_Singleton<GameShowController>.Instance as Level_2_5_GameShow_Challenge;

        protected override void LoadHero()
        {
            // Uses the hero chosen for the challenge instead of the base class's hero loading.
            hero.BaseHero.Load(data.LocalHeroDataDic.curChooseHeroData);

            Debug.Log(hero.BaseHero.Hero.data.Name ?? "");
        }

        protected override void WaveChange(int wave)
        {
            var currentWaveData = Mono_Singleton<TimelineManager>.Instance.GetCurrentWaveData(wave);
            switch (wave)
            {
                case 1:
                    bossAudience.ChallengeWaveChange();
                    // The delay counts from wave 1's own duration, so the pause begins about 0.5 s
                    // after that wave ends.
                    this.DelayExecute(currentWaveData.Duration + 0.5f, WaitEnemyDead);
                    
                    break;
                case 2:
                    this.DelayExecute(3f, SpawnBoss);
                    break;
            }
        }

        private void WaitEnemyDead()
        {
            TimelineManager.Pause();
            // The timeline resumes once the enemy manager reports no enemies.
            this.WaitExecute(() => !Mono_Singleton<EnemyManager>.Instance.HadEnemy, TimelineManager.Play);
        }

        private void SpawnBoss()
        {
            boss.PlayChallengeEnter();
        }

        public override void StartPlay()
        {
            Class_Singleton<GamePlay_InputAction>.Instance.Enable(false);
            Level_2_5_Boss_Hp_Bar.Instance.gameObject.SetActive(false);
            StartStep_1();
        }

        protected override void StartStep_1()
        {
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Idle);
            Player.PlayerController.Instance.FaceToTarget(new Vector3(999, 0, 0));
            // Resets the fight state here, because the curtain animation that normally leads to it
            // is skipped.
            curState = Level_1_5_State.Inactive;
            MaskShow();
        }

        protected override void MaskShow()
        {
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Surprise);
            this.DelayExecute(1f, BossEnterComplete);
        }

        public override void BossEnterComplete()
        {
            Player.PlayerController.Instance.ChangeState(Player.PlayerState.Idle);
            this.DelayExecute(1.5f, PlayerMove);
        }

        protected override void PlayerMove()
        {
            base.PlayerMove();
            Class_Singleton<HeroSkill_InputAction>.Instance.Enable(true);
            GameUi_HeroSkill_Panel.Instance.PanelShow();
        }

        /// <summary>
        /// Empty, so clearing the challenge does not unlock the Level 2-5 achievement.
        /// </summary>
        public override void LevelPassed()
        {
        }
    }
}
