using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace item
{
    /// <summary>
    /// An electric meter: a level from 0 up, shown by its lights (the first level lights on), full
    /// from maxLevel on. Whoever listens through SetLevelUpdateAction hears every level set.
    /// </summary>
    public class ElectricPower : MonoBehaviour
    {
        [SerializeField] private int maxLevel = 1;
        [SerializeField] private List<GameObject> levelLights = new List<GameObject>();

        private int level;
        private UnityAction<int> levelUpdateAction;

        public bool isFullPower => level >= maxLevel;

        /// <summary>
        /// Replaces the listener.
        /// </summary>
        public void SetLevelUpdateAction(UnityAction<int> action)
        {
            levelUpdateAction = action;
        }

        public void SetLevel(int level)
        {
            this.level = level;
            for (int i = 0; i < levelLights.Count; i++)
            {
                levelLights[i].SetActive(i < level);
            }
            levelUpdateAction?.Invoke(level);
        }
    }
}
