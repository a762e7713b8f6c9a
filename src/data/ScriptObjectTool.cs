using UnityEngine;

namespace data
{
    public static class ScriptObjectTool
    {
        /// <summary>
        /// The ScriptableObject at the Resources path, or null when there is none.
        /// </summary>
        public static T GetData<T>(string path) where T : ScriptableObject
        {
            return Resources.Load<T>(path);
        }
    }
}
