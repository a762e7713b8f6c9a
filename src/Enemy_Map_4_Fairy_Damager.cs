/*
 * Declares a MonoBehaviour whose Start and Update callbacks both have empty bodies.
 */
using UnityEngine;

public class Enemy_Map_4_Fairy_Damager : MonoBehaviour
{
    void Start()
    {
    
    }

    void Update()
    {
    
    }
}
