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
        /// The 1-to-5 levels the tower panel shows for a barracks tower's attack, defence and spawn
        /// speed.
        /// </summary>
        public TowerAtkLevel towerAtkLevel;

        /// <summary>
        /// The levels the tower panel shows: a barracks tower's are set on the data, any other
        /// tower's are read off its damager's attack, interval and range (AtkThing).
        /// </summary>
        public TowerAtkLevel GetTowerAtkLevel()
        {
            if (isSoldier) return towerAtkLevel;
            plug.DamagerParameter damager = Parameter.damagerParameter;
            return new TowerAtkLevel
            {
                AtkLevel = other.AtkThing.GetAtkLevel(damager.MaxAtk),
                AtkSpeedLevel = other.AtkThing.GetIntervalLevel(damager.AtkInterval),
                RangeLevel = other.AtkThing.GetRangeLevel(damager.AtkRange)
            };
        }
    }
}
