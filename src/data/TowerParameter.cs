namespace data
{
    /// <summary>
    /// The numbers of one tower level: its level in the upgrade chain (1 basic, 2, 3), the price
    /// paid to build or upgrade into it, the price of its skill once it is at max level, and its
    /// damager parameters. Name is the tower's pool id and the base of its text keys.
    /// </summary>
    [System.Serializable]
    public class TowerParameter : BaseParameter
    {
        /// <summary>
        /// 等级: 1 for a basic tower, 2 and 3 for the specific towers it upgrades into.
        /// </summary>
        public int level;

        /// <summary>
        /// 价格
        /// </summary>
        public int price;

        /// <summary>
        /// 药剂价格: what charging a max-level tower costs to unlock its skill.
        /// </summary>
        public int skillPrice;

        /// <summary>
        /// The last level of its chain; charging it goes to the skill instead of a next tower.
        /// </summary>
        public bool isMax;

        public plug.DamagerParameter damagerParameter;

        /// <summary>
        /// The tower's skill terms are "Name_" and "Description_" plus this key, e.g. Name
        /// "Tower_Slime_Level2" gives "Skill_Tower_Slime_Level2".
        /// </summary>
        public string SkillKey => "Skill_" + Name;

        /// <summary>
        /// The text shown under the name when the tower is offered for building or upgrading, e.g.
        /// "Build_Tower_Slime_Level1".
        /// </summary>
        public string BuildKey => "Build_" + Name;

        /// <summary>
        /// Copies only the references, so the new instance shares its damager parameter with this
        /// one.
        /// </summary>
        public TowerParameter CreateParameter()
        {
            return new TowerParameter
            {
                Name = Name,
                level = level,
                price = price,
                skillPrice = skillPrice,
                isMax = isMax,
                damagerParameter = damagerParameter
            };
        }
    }
}
