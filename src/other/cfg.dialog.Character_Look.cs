/*
 * A character name with an initially empty map from DialogLook to sprite, filled by callers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Character_Look
    {
        public string Name;
        public Dictionary<DialogLook, Sprite> Looks;
        
        public Character_Look(string name)
        {
            Name = name;
            Looks = new Dictionary<DialogLook, Sprite>();
        }
    }
}
