/*
 * Maps the Pyroblast tower's states to animator hashes. Idle, Attack, Skill, Destroy, SkillEnter
 * and SkillExit have their own animations, while OnPick, Upgrading and UpgradComplete reuse the
 * Idle hash.
 */
using System.Collections.Generic;
using game;

namespace tower
{
    public class Pyroblast_Tower_AnimController : TowerAnimController
    {
        public Pyroblast_Tower_AnimController(Pyroblast_Tower tower) : base(tower)
        {
        }

        /// <summary>
        /// Builds a new table on each call. Like the Fox controller, it has no GameOver entry.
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
