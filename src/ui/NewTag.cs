using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// The purple dot of an entry in the tower panel, shown for something unlocked and not yet
    /// looked at. Its Image shows newFormSprite for a new form and newSprite for a newly unlocked
    /// tower; a tag whose owner never chooses keeps the sprite its Image has.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class NewTag : MonoBehaviour
    {
        [SerializeField] private Sprite newSprite;
        [SerializeField] private Sprite newFormSprite;

        /// <summary>
        /// Shows or hides the whole tag.
        /// </summary>
        public void Enable(bool enable)
        {
            gameObject.SetActive(enable);
        }

        /// <summary>
        /// Chooses which dot the tag shows; whether it shows at all is Enable's.
        /// </summary>
        public void SetNewFormTag(bool isNewForm)
        {
            GetComponent<Image>().sprite = isNewForm ? newFormSprite : newSprite;
        }
    }
}
