/*
 * Declares an unstackable buff whose only override, OnStartBuff, is empty.
 */
using DG.Tweening;
using game;
using plug;
using UnityEngine;

namespace buff
{
    public class Buff_Player_Drag: UnstackableBuff
    {
        protected override void OnStartBuff() 
        {
        }
    }
}
