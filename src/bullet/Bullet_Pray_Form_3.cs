/*
 * An empty MonoBehaviour with no-op Start and Update and no state.
 */
using DG.Tweening;
using UnityEngine;

namespace bullet
{
    public class Bullet_Pray_Form_3 : MonoBehaviour
    {
        void Start()
        {
        }
    
        void Update()
        {
        
        }
    }
}
