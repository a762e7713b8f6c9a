using data;

namespace tower
{
    /// <summary>
    /// The black knight tower's form. In form 3 the final tower gives up its squad for the skill's
    /// knight alone (BlackKnight_Tower.KnightCanSpawn); unlocking the skill upgrades the form
    /// (Upgrade), after which every knight the skill summons gets Form_3_ExtraMaxHp more hp.
    /// </summary>
    public class BlackKnightTalentAttacker
    {
        /// <summary>
        /// Form 3, once upgraded: added to the max hp of each knight summoned.
        /// </summary>
        public const int Form_3_ExtraMaxHp = 300;

        public int form { get; private set; }

        /// <summary>
        /// Set by Upgrade until ResumeForm.
        /// </summary>
        public bool isUpgrade { get; private set; }

        private readonly BlackKnight_Tower tower;

        public BlackKnightTalentAttacker(BlackKnight_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        public void Upgrade()
        {
            isUpgrade = true;
        }

        /// <summary>
        /// Back to the form the player chose, not upgraded, for a tower taken from the pool again.
        /// </summary>
        public void ResumeForm()
        {
            isUpgrade = false;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }
    }
}
