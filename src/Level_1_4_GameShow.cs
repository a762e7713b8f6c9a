/*
 * Holds the Inspector-assigned scene references for level 1-4: the lake fairy, the chick dig and
 * three altars. The challenge subclass uses lakeFairy and chickDig.
 */
using buff;
using data;
using Enemy;
using game.manager;
using soldier;
using timeline;
using UnityEngine;
using other;

public class Level_1_4_GameShow : GameShowController
{
    public LakeFairy lakeFairy;
    public ChickDig chickDig;
    public LakeFairyAlter lakeFairyAlter_1;
    public LakeFairyAlter lakeFairyAlter_2;
    public LakeFairyAlter lakeFairyAlter_3;
}
