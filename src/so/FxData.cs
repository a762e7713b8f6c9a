using UnityEngine;

namespace so
{
    /// <summary>
    /// One effect: the animator controller its player runs. Loaded by name from So/Fx.
    /// </summary>
    [CreateAssetMenu(fileName = "FxData", menuName = "Data/FxData", order = 6)]
    public class FxData : ScriptableObject
    {
        public RuntimeAnimatorController AnimatorController;
    }
}
