using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// A row of level pips: every child with an Image is one pip, the same rule as the
    /// illustrated book's own pip row.
    /// </summary>
    public class Ability
    {
        private readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>The stat panel that holds the pip row, shown or hidden as a whole.</summary>
        public GameObject parent;

        public Ability(Transform trans)
        {
            parent = trans.parent.gameObject;
            for (int i = 0; i < trans.childCount; i++)
            {
                if (trans.GetChild(i).GetComponent<Image>())
                {
                    objects.Add(trans.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// Lights the first level pips; a level over the pip count lights all of them.
        /// </summary>
        public void SetAblilityLevel(int level)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                objects[i].SetActive(i < level);
            }
        }
    }
}
