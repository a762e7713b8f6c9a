using item;
using other;
using tower;

namespace Enemy
{
    /// <summary>
    /// A tentacle of the level 1-5 boss come up through a tower place: it breaks out (its Skill),
    /// destroys the tower standing there when the strike ends, then stays on the place as an enemy
    /// to be killed. The place takes the hero again once it is gone, and the tentacle it came from
    /// rises to serve the boss again.
    /// </summary>
    public class Level_1_5_Boss_Tentacle_Enemy : InfantryEnemy
    {
        private TowerPickableKeeper keeper;
        private Level_1_5_Boss_Tentacle_Scene tentacle;

        public void EnterAttack(TowerPickableKeeper keeper, Level_1_5_Boss_Tentacle_Scene tentacle)
        {
            this.keeper = keeper;
            this.tentacle = tentacle;
            InitEnemy(keeper.RealPos);
            Level_1_5_Boss.Instance.Fx_Tentacle_Warning.SetActive(false);
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_TentacleBreakFx.PlayClip();
            enemyState = EnemyState.Skill;
        }

        protected override void OnSkillAnimComplete()
        {
            if (keeper.pickable?.go is BaseTower tower)
            {
                tower.DestroyTower();
            }
        }

        /// <summary>
        /// Killed or removed: the place is freed and the tentacle goes back up, unless it has been
        /// hidden with the boss.
        /// </summary>
        protected override void DieRemove()
        {
            base.DieRemove();
            if (keeper != null)
            {
                keeper.LockHeroPutKeeper(false);
                keeper = null;
            }
            if (tentacle != null)
            {
                if (tentacle.gameObject.activeInHierarchy)
                {
                    tentacle.TentacleResume();
                }
                tentacle = null;
            }
        }
    }
}
