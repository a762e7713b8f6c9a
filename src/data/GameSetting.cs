/*
 * Settings asset created from the Data/GameSetting menu. It holds boolean switches, gamepad cursor
 * tuning, two wait times, four integer extras, the start and home level references, and four
 * talent tree assets.
 */
using other;
using so;
using UnityEngine;
namespace data
{
    [CreateAssetMenu(fileName ="GameSetting",menuName ="Data/GameSetting",order =1)]
    public class GameSetting : SingletonSo<GameSetting>
    {
        public bool CoreInvincible;
        /// <summary>
        /// These initializers only seed a newly created asset. Values saved in an existing asset
        /// override them.
        /// </summary>
        public bool EnemyDrawPath = true;
        public bool DrawNavGate = true;
        public int normalExtra;
        public float gamepadCursorSpeed = 1500f;
        public float gamepadCursorPadding = 50f;
        public float WaveWaitTime = 10;
        public float IconWaitTime = 17;
        public int babyExtra = -20; 
        public int hardExtra = 15;
        public int hellExtra =30;
        public LevelScriptObj StartLevel;
        public LevelScriptObj Home;
        public Support_TalentTreeData supportTalentTreeData;
        public Physical_Tower_TalentTreeData physicalTowerTalentTreeData;
        public Magic_Tower_TalentTreeData magicTowerTalentTreeData;
        public Soldier_Tower_TalentTreeData soldierTowerTalentTreeData;
    }
}
