/*
 * Starts each listed maple mushroom on the path between the child transforms Left and Right.
 * Mushroom i starts after i * 120 + 60 in DelayExecute's units, so index 0 starts at 60 and index
 * 1 at 180.
 */
using System.Collections.Generic;
using data;
using game.manager;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Map4_MapleMushroomManager : MonoBehaviour
    {
        [SerializeField] private List<Map4_MapleMushroom> mapleMushrooms = new List<Map4_MapleMushroom>();
        private Vector3 left;
        private Vector3 right;

        private void Awake()
        {
            right = transform.Find("Right").position;
            left = transform.Find("Left").position;
            for (int i = 0; i < mapleMushrooms.Count; i++)
            {
                // Copied so each delayed callback keeps its own index rather than the shared loop
                // variable.
                var index = i;
                Mono_Extend.DelayExecute(this, index * 120 + 60, () => { mapleMushrooms[index].SetLeftAndRight(left, right); });
            }
        }
    }
}
