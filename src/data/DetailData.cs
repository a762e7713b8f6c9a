using UnityEngine;

namespace data
{
    /// <summary>
    /// What the detail panel shows of a character: made with the character, it reads the
    /// character's current numbers each time it is asked.
    /// </summary>
    public abstract class DetailData
    {
        /// <summary>
        /// Translation key of the character's name.
        /// </summary>
        public abstract string NameKey { get; }

        public abstract Sprite icon { get; }
    }
}
