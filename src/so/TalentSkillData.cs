using UnityEngine;

namespace so
{
    /// <summary>
    /// One talent skill, loaded from SO/Talent and keyed by its asset name.
    /// </summary>
    public class TalentSkillData : ScriptableObject
    {
        /// <summary>
        /// The asset's name, e.g. the asset SO/Talent/Talent_X gives "Talent_X".
        /// </summary>
        public string Name => name;
    }
}
