/*
 * Serializable dictionary that maps character data assets to ints.
 */
using System;
using data;
using so;
using EquipmentSystem;
using UnityEngine;


namespace EquipmentSystem
{
    [Serializable]
    public class TestDic : SerializableDic<BaseCharacterData, int> { }
}
