using data;
using tower;
using UnityEngine;

namespace so
{
    /// <summary>
    /// One tower level, loaded from SO/Tower and keyed by its asset name. The tower prefab at
    /// Path carries this asset as its data.
    /// </summary>
    public class TowerData : ScriptableObject
    {
        /// <summary>
        /// The asset's name, e.g. the asset SO/Tower/Tower_Slime_Level1 gives "Tower_Slime_Level1".
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Resources path of the tower prefab, e.g. "Prefab/Tower/Tower_Slime_Level1".
        /// </summary>
        public string Path;

        public TowerParameter Parameter;

        public Sprite Icon;

        /// <summary>
        /// Icon of the skill a max-level tower unlocks.
        /// </summary>
        public Sprite TowerSkillIcon;

        public BulletData BulletData;

        public FxAudioSourceClip AtkClip = new FxAudioSourceClip();
        public FxAudioSourceClip HitClip = new FxAudioSourceClip();

        /// <summary>
        /// Length in seconds of each animation state; every state the tower plays needs an entry.
        /// </summary>
        public SerializableDic<TowerState, float> StateTimeDic = new SerializableDic<TowerState, float>();

        /// <summary>
        /// A barracks tower: its three levels read as attack, defence and spawn speed.
        /// </summary>
        public bool isSoldier;

        /// <summary>
        /// The 1-to-N levels the tower panel shows for attack, attack speed and range.
        /// </summary>
        public TowerAtkLevel towerAtkLevel;

        public TowerAtkLevel GetTowerAtkLevel()
        {
            return towerAtkLevel;
        }
    }
}
