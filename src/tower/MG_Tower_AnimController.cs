/*
 * Four-direction animation controller. The generic Idle, Attack, OnPick, Upgrading and
 * UpgradComplete states become directional states by indexing arrays with curDir. The chosen
 * state's hash is then played from its start.
 */
using System.Collections.Generic;
using game;

namespace tower
{
    public class MG_Tower_AnimController : DirTower_AnimController
    {

        /// <summary>
        /// Both arrays use the order front, left, right, back, so curDir must stay between 0 and 3.
        /// </summary>
        private TowerState[] idle_Hash =new TowerState[4];
        private TowerState[] attack_Hash =new TowerState[4];
        public MG_Tower_AnimController(BaseTower tower) : base(tower)
        {
        }

        protected override void ResetAnimDic()
        {
            // The direction goes back to front (0) whenever the table is rebuilt.
            curDir = 0;
            idle_Hash = new TowerState[]{TowerState.Idle_Font, TowerState.Idle_Left, TowerState.Idle_Right, TowerState.Idle_Back };
            attack_Hash = new TowerState[]{TowerState.Attack_Font, TowerState.Attack_Left, TowerState.Attack_Right, TowerState.Attack_Back };
            animStateHashDic = new Dictionary<TowerState, int>()
            {
                {
                    TowerState.Idle_Font, AnimaHash.state_Idle_Font
                },
                {
                    TowerState.Idle_Left, AnimaHash.state_Idle_Left
                },
                {
                    TowerState.Idle_Right, AnimaHash.state_Idle_Right
                },
                {
                    TowerState.Idle_Back, AnimaHash.state_Idle_Back
                },
                {
                    TowerState.Attack_Font, AnimaHash.state_Attack_Font
                },
                {
                    TowerState.Attack_Left, AnimaHash.state_Attack_Left
                },
                {
                    TowerState.Attack_Right, AnimaHash.state_Attack_Right
                },
                {
                    TowerState.Attack_Back, AnimaHash.state_Attack_Back
                },
                {
                    TowerState.Skill, AnimaHash.state_Skill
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
        /// CurState keeps the requested generic state, while animState holds the directional state
        /// that is played. For example, Attack with curDir 2 plays Attack_Right. States that fall
        /// to the default case play as themselves, so they need an entry in the table.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (TowerState)state;
            switch ((TowerState)state)
            {
                case TowerState.Idle:

                    animState = idle_Hash[curDir];

                    break;
               
                case TowerState.Attack:
                      animState = attack_Hash[curDir];
                    break;
                case TowerState.OnPick:
                case TowerState.Upgrading:
                case TowerState.UpgradComplete:
                    animState = idle_Hash[curDir];
                    break;

                default:
                    animState = CurState;
                    break;
            }
        
            // Plays on layer 0 from normalized time 0, so requesting the same state again restarts
            // it. SetDir relies on this to show a new direction.
            animator.Play(animStateHashDic[animState], 0, 0);
        }
    }
}
