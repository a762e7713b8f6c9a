using data;
using UnityEngine;

namespace so
{
    /// <summary>
    /// One hero, loaded from SO/Hero and keyed by its asset name. The hero prefab at Path carries
    /// this asset as its data.
    /// </summary>
    public class HeroData : ScriptableObject
    {
        /// <summary>
        /// The asset's name, e.g. the asset SO/Hero/Hero_Alice gives "Hero_Alice".
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Resources path of the hero prefab, e.g. "Prefab/Hero/Hero_Alice".
        /// </summary>
        public string Path;

        public HeroParameter Parameter;

        /// <summary>
        /// Portrait on the skill bar.
        /// </summary>
        public Sprite Icon;

        /// <summary>
        /// Icon of the hero's move skill.
        /// </summary>
        public Sprite icon_Detail;

        public BulletData BulletData;

        /// <summary>
        /// Levels of skills 1, 2 and 3 (0 is not bought). LocalHeroDataDic.GetHeroData points it
        /// at the current slot's saved levels before handing the data out.
        /// </summary>
        public int[] skill_Level;
    }
}
