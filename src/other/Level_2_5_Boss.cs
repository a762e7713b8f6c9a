using so;
using Enemy;
using game.Other;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The boss of level 2-5, fighting the hero at the back of the map while the waves come. The
    /// level director sets its states (SetState); when a state's clip ends the boss moves on:
    /// its entrance goes to Idle and tells the director (BossEnterComplete); the fight moves
    /// (hits, attacks, the duel) go back to Idle; the finale runs Final_1, Final_2, then holds in
    /// Final_3 for the dance, each shot of the dance (Final_4) back to Final_3, then Final_5,
    /// Final_6 and the director's BossFinal7; Final_7 completes the level. Each right press of the
    /// dance machine takes hitDamage off its hp (never the last point before Final_5, which takes
    /// it all); the hp shows on Level_2_5_Boss_Hp_Bar.
    /// In the challenge it enters with BossChallengeEnter and, when that ends, summons the stone
    /// boss (stoneBossData) onto the path stoneBossPathId.
    /// </summary>
    public class Level_2_5_Boss : MonoBehaviour, IAnimatorController, IPlug
    {
        [SerializeField] private int maxHp = 100;
        [SerializeField] private int hitDamage = 5;
        [SerializeField] private EnemyData stoneBossData;
        [SerializeField] private string stoneBossPathId = "Path_0";

        private Level_2_5_Boss_AnimController animController;
        private int curHp;

        public Level_2_5_BossState curState => animController.CurState;

        private void Awake()
        {
            animController = new Level_2_5_Boss_AnimController(this);
            curHp = maxHp;
        }

        public void SetState(Level_2_5_BossState state)
        {
            animController.SetAnim(state);
        }

        public void PlayChallengeEnter()
        {
            SetState(Level_2_5_BossState.BossChallengeEnter);
        }

        /// <summary>
        /// A right press of the dance machine.
        /// </summary>
        public void Hit()
        {
            curHp = Mathf.Max(curHp - hitDamage, 1);
            Level_2_5_Boss_Hp_Bar.Instance.UpdateHp(curHp, maxHp);
        }

        private void SummonStoneBoss()
        {
            var path = Mono_Singleton<PathManager>.Instance.GetPath(stoneBossPathId);
            Mono_Singleton<EnemyManager>.Instance.LoadEnemy(stoneBossData).InitEnemy(stoneBossPathId, path[0], 1);
        }

        public void AnimatorStateEnter()
        {
            switch (curState)
            {
                case Level_2_5_BossState.BossChallengeEnter:
                    Level_Audio_Level_2_5.Instance.Level_2_5_StoneBoss_SummonFx.PlayClip();
                    break;
                case Level_2_5_BossState.Final_1:
                    Level_Audio_Level_2_5.Instance.Level_2_5_Boss_Final_1_AttackFx.PlayClip();
                    break;
                case Level_2_5_BossState.Final_2:
                    Level_Audio_Level_2_5.Instance.Level_2_5_Boss_Final_1_AttackFx.StopClip();
                    break;
                case Level_2_5_BossState.Final_5:
                    Level_Audio_Level_2_5.Instance.Level_2_5_Boss_Final_5_Attack.PlayClip();
                    curHp = 0;
                    Level_2_5_Boss_Hp_Bar.Instance.UpdateHp(curHp, maxHp);
                    break;
                case Level_2_5_BossState.Final_7:
                    Level_2_5_GameShow.Map2_Instance.GameComplete();
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case Level_2_5_BossState.Enter_Before:
                case Level_2_5_BossState.Idle:
                case Level_2_5_BossState.Pk_Idle:
                case Level_2_5_BossState.Final_3:
                case Level_2_5_BossState.Final_7:
                    break;
                case Level_2_5_BossState.BossEnter:
                    SetState(Level_2_5_BossState.Idle);
                    Level_2_5_GameShow.Map2_Instance.BossEnterComplete();
                    break;
                case Level_2_5_BossState.BossChallengeEnter:
                    SetState(Level_2_5_BossState.Idle);
                    SummonStoneBoss();
                    break;
                case Level_2_5_BossState.Pk_Enter:
                    SetState(Level_2_5_BossState.Pk_Idle);
                    break;
                case Level_2_5_BossState.Final_1:
                    SetState(Level_2_5_BossState.Final_2);
                    break;
                case Level_2_5_BossState.Final_2:
                case Level_2_5_BossState.Final_4:
                    SetState(Level_2_5_BossState.Final_3);
                    break;
                case Level_2_5_BossState.Final_5:
                    SetState(Level_2_5_BossState.Final_6);
                    break;
                case Level_2_5_BossState.Final_6:
                    Level_2_5_GameShow.Map2_Instance.BossFinal7();
                    break;
                default:
                    SetState(Level_2_5_BossState.Idle);
                    break;
            }
        }
    }
}
