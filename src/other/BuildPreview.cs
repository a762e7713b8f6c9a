using UnityEngine;

namespace other
{
    /// <summary>
    /// The preview of a build spot. Throwing, selling and the cauldron hide it.
    /// </summary>
    public class BuildPreview : Mono_Singleton<BuildPreview>
    {
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}
