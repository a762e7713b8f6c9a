using UnityEngine;

namespace other
{
    /// <summary>
    /// Base of a scene object whose public methods are run as actions, from the editor or from
    /// game code (ItemManager's ClearItem and LoadItem); T is the subclass itself. Nothing in the
    /// code calls a member of its own, so it adds none to MonoBehaviour.
    /// </summary>
    public class EditorAction<T> : MonoBehaviour where T : EditorAction<T>
    {
    }
}
