using System.Collections.Generic;
using Player;
using so;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The numbers map 5 shares between its bosses and scene things: how long the light stuns
    /// each boss, and the soldiers Map_5_SummonGround calls up for the towers standing on its
    /// places (one list per tower level, one entry per tower kind: soldier, physical single,
    /// physical AoE, magic single, magic AoE). In the levels where the player carries a lamp
    /// (playerLight, a light of the level item), it goes with the player from the start.
    /// </summary>
    public class Map5Thing : MonoBehaviour
    {
        public static Map5Thing Instance;

        [Header("Summon")] [SerializeField] private List<SoldierData> summom_Level_1_List = new List<SoldierData>();
        [SerializeField] private List<SoldierData> summom_Level_2_List = new List<SoldierData>();
        [SerializeField] private List<SoldierData> summom_Level_3_List = new List<SoldierData>();

        [Header("StunTime")] [SerializeField] private float baynaEnemyStunTime = 3f;
        [SerializeField] private float blalckHairEnemyStunTime = 3f;
        [SerializeField] private float placia_Stage_1_StunTime = 3f;

        [SerializeField] private Map_5_PlayerLight playerLight;

        public List<SoldierData> Summom_Level_1_List => summom_Level_1_List;
        public List<SoldierData> Summom_Level_2_List => summom_Level_2_List;
        public List<SoldierData> Summom_Level_3_List => summom_Level_3_List;

        /// <summary>
        /// Seconds Bayna stays dizzy once the light has broken her shadow.
        /// </summary>
        public float BaynaEnemyStunTime => baynaEnemyStunTime;

        /// <summary>
        /// Seconds Blackhair stays dizzy once the light has broken his shadow.
        /// </summary>
        public float BlalckHairEnemyStunTime => blalckHairEnemyStunTime;

        /// <summary>
        /// Seconds Placia's first form stays dizzy when the light cuts into her skill 1 or 3.
        /// </summary>
        public float Placia_Stage_1_StunTime => placia_Stage_1_StunTime;

        protected void Awake()
        {
            Instance = this;
        }

        private void Start()
        {
            if (playerLight != null)
            {
                playerLight.transform.SetParent(PlayerController.Instance.transform, false);
            }
        }
    }
}
