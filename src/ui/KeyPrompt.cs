using other;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The level's prompt for the interact key: the child "PickUp" while the player's hands are
    /// empty, "PutDown" while the player holds something.
    /// </summary>
    public class KeyPrompt : Mono_Singleton<KeyPrompt>
    {
        private GameObject pickUpObj;
        private GameObject putDownObj;

        protected override void Init()
        {
            base.Init();
            pickUpObj = transform.Find("PickUp").gameObject;
            putDownObj = transform.Find("PutDown").gameObject;
        }

        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        /// <summary>
        /// isPick is whether the player now holds something.
        /// </summary>
        public void ChangeText(bool isPick)
        {
            pickUpObj.SetActive(!isPick);
            putDownObj.SetActive(isPick);
        }
    }
}
