/*
 * Gives each settings asset type a static Instance that is loaded on first access from
 * So/GameSetting/ plus the type name, then cached.
 */
using UnityEngine;
using data;

namespace so
{
    public abstract class SingletonSo<T> : ScriptableObject where T : ScriptableObject
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                    instance = ScriptObjectTool.GetData<T>("So/GameSetting/" + typeof(T).Name);
                return instance;
            }
        }
    }
}
