/*
 * Medusa tower animation. Attack plays one of three attack animations, chosen by the index from
 * the tower's GetAtkType. The pick and upgrade states play Idle, and all other states play as
 * themselves.
 */
using System.Collections.Generic;
using game;

namespace tower
{
    public class Medusa_Tower_AnimController : DirTower_AnimController
    {
        /// <summary>
        /// The concrete tower is kept so the attack type can be asked for on each Attack.
        /// </summary>
        private Medusa_Tower medusaTower;
        private TowerState[] attack_Hash = new TowerState[3];
        public Medusa_Tower_AnimController(Medusa_Tower tower) : base(tower)
        {
            medusaTower = tower;
        }
        protected override void ResetAnimDic()
        {
            // Resets the direction to 0. This controller's animation choice never reads curDir.
            curDir = 0;
            attack_Hash = new TowerState[]{TowerState.Attack_1,TowerState.Attack_2,TowerState.Attack_3};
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
                    TowerState.Attack_3,AnimaHash.state_Attack_3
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
        /// The index from GetAtkType must be 0 to 2. For example, a value of 1 plays Attack_2.
        /// States that fall to the default case, such as Skill or Destroy, need an entry in the
        /// table.
        /// </summary>
        protected override void ChangeAnimState(int state)
        
        {
            CurState = (TowerState)state;
             switch ((TowerState)state)
             {
                 case TowerState.Attack:
                     animState = attack_Hash[medusaTower.GetAtkType()];
                     break;
                 case TowerState.OnPick:
                 case TowerState.Upgrading:
                 case TowerState.UpgradComplete:
                     animState = TowerState.Idle;
                     break;

                 default:
                     animState = CurState;
                     break;
             }
  
             // Plays from normalized time 0 on layer 0, so every request restarts the animation.
             animator.Play(animStateHashDic[animState], 0, 0);
        }
    }
}
