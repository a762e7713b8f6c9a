/*
 * When a collider tagged Player enters the mushroom's 2D trigger, it plays fxData at the
 * mushroom's position and then deactivates the mushroom, so it stops reacting.
 */
using DG.Tweening;
using UnityEngine;

namespace other
{
    public class SmallMushroom : MonoBehaviour
    {
        [SerializeField] so.FxData fxData;

        void OnTriggerEnter2D(Collider2D col)
        {
            if (col.CompareTag("Player"))
            {
                item.FxPlayer.PlayFx(fxData, transform.position);
                gameObject.SetActive(false);
            }
        }
    }
}
