/*
 * Shows a "Hello World" bubble on this object through WorldBubble_Panel whenever any 2D trigger
 * collider enters; exiting does nothing.
 */
using ui;
using UnityEngine;

namespace home
{
    public class WitchCollider : MonoBehaviour
    {
        private void OnTriggerEnter2D(Collider2D col)
        {
            Debug.Log("Show");
            SingletonPanel<WorldBubble_Panel>.Instance.ShowBubble(gameObject, "Hello World");
        }

        private void OnTriggerExit2D(Collider2D col)
        {
        }
    }
}
