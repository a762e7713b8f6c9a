/*
 * Maps the Fox tower's states to animator hashes. Idle, Attack, Skill, Destroy, SkillEnter and
 * SkillExit have their own animations, while OnPick, Upgrading and UpgradComplete reuse the Idle
 * hash.
 */
using System.Collections.Generic;
using game;

namespace tower
{
    public class Fox_Tower_AnimController : TowerAnimController
    {
        public Fox_Tower_AnimController(Fox_Tower tower) : base(tower)
        {
        }

        /// <summary>
        /// Builds a new table each time. GameOver has no entry here, unlike most other controllers.
        /// </summary>
        protected override void ResetAnimDic()
        {
            animStateHashDic = new Dictionary<TowerState, int>()
            {
                {
                    TowerState.Idle, AnimaHash.state_Idle
                },
                {
                    TowerState.Attack, AnimaHash.state_Attack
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
                    TowerState.SkillEnter, AnimaHash.state_SkillEnter
                },
                {
                    TowerState.SkillExit, AnimaHash.state_SkillExit
                }
            };
        }
    }
}
