/*
 * Pray tower controller. Attack plays one of three animations after the tower's GetRandomAtk is
 * called, Skill plays one of three chosen by skillype, and the pick and upgrade states play Idle.
 * For form 3, ResetAttackTime gives all attack variants one duration.
 */
using System.Collections.Generic;
using game;
using UnityEngine;
using UnityEngine.Events;

namespace tower
{
    public class Pray_Tower_AnimController : DirTower_AnimController
    {
        private Pray_Tower prayTower;

        /// <summary>
        /// The arrays are indexed by prayTower.shotType and prayTower.skillype, so both values must
        /// be 0 to 2.
        /// </summary>
        private TowerState[] attack_Hash = new TowerState[3];
        private TowerState[] skill_Hash = new TowerState[3];

        public Pray_Tower_AnimController(Pray_Tower tower) : base(tower)
        {
            prayTower = tower;
        }

        protected override void ResetAnimDic()
        {
            curDir = 0;
            attack_Hash = new TowerState[]
            {
                TowerState.Attack_1, TowerState.Attack_2, TowerState.Attack_3
            };
            skill_Hash = new TowerState[]
            {
                TowerState.Skill_1, TowerState.Skill_2, TowerState.Skill_3
            };
            animStateHashDic = new Dictionary<TowerState, int>()
            {
                {
                    TowerState.Idle, AnimaHash.state_Idle
                },
                {
                    TowerState.Attack_1, AnimaHash.state_Attack_1
                },
                {
                    TowerState.Attack_2, AnimaHash.state_Attack_2
                },
                {
                    TowerState.Attack_3, AnimaHash.state_Attack_3
                },
                {
                    TowerState.Skill_1, AnimaHash.state_Skill_1
                },
                {
                    TowerState.Skill_2, AnimaHash.state_Skill_2
                },
                {
                    TowerState.Skill_3, AnimaHash.state_Skill_3
                },
                {
                    TowerState.Destroy, AnimaHash.state_Destroy
                },
                {
                    TowerState.OnPick, AnimaHash.state_Idle
                },
                {
                    TowerState.Upgrading, AnimaHash.state_Idle
                },
                {
                    TowerState.UpgradComplete, AnimaHash.state_Idle
                },
                {
                    TowerState.GameOver, AnimaHash.state_Idle
                }
            };
        }

        /// <summary>
        /// Acts only for form 3; other forms keep the current StateTimeDic. The table is replaced
        /// with Copy() of the tower data's table, and all three attack entries get
        /// form_3_Attack_Time, which defaults to 3.07.
        /// </summary>
        public void ResetAttackTime(int form, float form_3_Attack_Time = 3.07f)
        {
            if (form == 3)
            {
                StateTimeDic = prayTower.data.StateTimeDic.Copy();

                StateTimeDic[TowerState.Attack_1] = form_3_Attack_Time;


                StateTimeDic[TowerState.Attack_2] = form_3_Attack_Time;

                StateTimeDic[TowerState.Attack_3] = form_3_Attack_Time;
            }
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (TowerState)state;
            switch ((TowerState)state)
            {
                // GetRandomAtk is called before shotType is read, each time Attack is requested.
                // For example, a shotType of 2 plays Attack_3.
                case TowerState.Attack:
                    prayTower.GetRandomAtk();
                    animState = attack_Hash[prayTower.shotType];
                    break;
                // Skill reads skillype as it stands, with no call before it.
                case TowerState.Skill:

                    animState = skill_Hash[prayTower.skillype];
                    break;
                case TowerState.OnPick:
                case TowerState.Upgrading:
                case TowerState.UpgradComplete:

                    animState = TowerState.Idle;
                    break;

                default:

                    // Other states, such as Destroy or GameOver, play as themselves through the
                    // table.
                    animState = CurState;
                    break;
            }
   
            // Plays on layer 0 from the start, so every request restarts the animation.
            animator.Play(animStateHashDic[animState], 0, 0);
        }
    }
}
