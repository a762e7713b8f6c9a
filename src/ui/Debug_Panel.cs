using data;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The debug window, made from RefrenceSO.DebugWindowsObj by the first scene's UiManager and
    /// kept for the whole run (UiManager loads it only while Instance is null).
    /// </summary>
    public class Debug_Panel : KeepSingletonPanel<Debug_Panel>
    {
        public static Debug_Panel Load()
        {
            return Create(RefrenceSO.Instance.DebugWindowsObj);
        }

        public Debug_Panel(Transform trans) : base(trans)
        {
        }
    }
}
