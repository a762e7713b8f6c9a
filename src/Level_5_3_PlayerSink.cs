/*
 * Declares a MonoBehaviour with empty Start and Update callbacks.
 */
using UnityEngine;

public class Level_5_3_PlayerSink : MonoBehaviour
{
    void Start()
    {
    
    }

    void Update()
    {
    
    }
}
