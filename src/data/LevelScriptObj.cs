using System.Collections.Generic;
using so;
using UnityEngine;
using UnityEngine.Timeline;

namespace data
{
    /// <summary>
    /// One level, loaded from ScriptableObject/LevelScriptObjs and keyed by LevelId
    /// (New_Level_1-1 ...): its music, paths, waves and their timeline, and the new things it
    /// introduces.
    /// </summary>
    [CreateAssetMenu(fileName = "LevelScriptObj", menuName = "Data/LevelScriptObj", order = 2)]
    public class LevelScriptObj : ScriptableObject
    {
        public string LevelId;

        /// <summary>
        /// "Name_" plus the id, e.g. "Name_New_Level_1-2".
        /// </summary>
        public string NameKey => "Name_" + LevelId;

        public AudioClip Bgm;

        public TileMapData TileMapData = new TileMapData();

        /// <summary>
        /// 波次时间轴：标记一波一个，SpawnEnemyTrack上的片段生成敌人
        /// </summary>
        public TimelineAsset SpawnEnemyTimeline;

        public TotalWaveData LevelWaveData = new TotalWaveData();

        public List<NewThingData> NewThingDatas = new List<NewThingData>();
    }
}
