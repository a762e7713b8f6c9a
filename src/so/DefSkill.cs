namespace so
{
    /// <summary>
    /// A level entry that adds physical and magic defence.
    /// </summary>
    [System.Serializable]
    public class DefSkill : SkillDetail
    {
        public int PhyDef;
        public int MagDef;
    }
}
