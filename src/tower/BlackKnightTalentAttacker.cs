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
            form = ReadForm(tower);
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
            form = ReadForm(tower);
        }

        /// <summary>
        /// The form the player chose in the tower panel, kept on the chain's last tower
        /// ("Tower_X_Level2"), so both upgrade levels take the same form.
        /// </summary>
        private static int ReadForm(BaseTower tower)
        {
            return LocalTowerDataDic.LocalTowerData(tower.data.Name.Replace("_Level1", "_Level2")).towerFormType;
        }
    }
}
