/*
 * Declares a MonoBehaviour whose Start and Update callbacks do nothing.
 */
using UnityEngine;

public class Map_4_SmallMushroom : MonoBehaviour
{
    void Start()
    {
    
    }

    void Update()
    {
    
    }
}
