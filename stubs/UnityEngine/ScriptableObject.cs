// Stand-in for Unity's UnityEngine.ScriptableObject (UnityEngine.CoreModule): data objects made
// by CreateInstance or loaded from src/Resources; Awake and OnEnable are sent when they are made.
using System;

namespace UnityEngine
{
    [Serializable]
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Wake(so);
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        internal static void Wake(ScriptableObject so)
        {
            Engine.Send(so, "Awake");
            Engine.Send(so, "OnEnable");
        }
    }
}
