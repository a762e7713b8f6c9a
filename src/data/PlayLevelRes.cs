/*
 * Stores a list of entries, each holding an Exp value and three talent point counts. The asset is
 * created from the Data/PlayLevelRes menu with default name PlayerLevelRes.
 */
using System.Collections.Generic;
using so;
using UnityEngine;

namespace data
{
    [CreateAssetMenu(fileName = "PlayerLevelRes",menuName ="Data/PlayLevelRes",order =1)]
    public class PlayerLevelScriptObj : SingletonSo<PlayerLevelScriptObj>
    {
        public List<PlayerLevelData> LevelDataList;
        
    }
    [System.Serializable]
    public class PlayerLevelData
    {
        public int Exp;
        public int TowerTalentPoint;
        public int HeroTalentPoint;
        public int CoreTalentPoint;
    }
}
