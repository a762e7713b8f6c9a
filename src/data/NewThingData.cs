using System;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A new thing a level introduces (a feature, an upgrade): its icon, and its name and
    /// description keys built from Name.
    /// </summary>
    [Serializable]
    public class NewThingData : BaseParameter
    {
        public Sprite Icon;
    }
}
