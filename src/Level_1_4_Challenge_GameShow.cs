/*
 * Challenge variant of level 1-4. At start it sets the lake fairy to IdleLeft and the chick dig to
 * Active. It then gives every soldier spawned in the scene an unstackable lake fairy blessing
 * sourced from LakeFairy.Instance. The OnSoldierSpawn listener is registered in HideUi and removed
 * in OnMonoDestroy.
 */
using buff;
using data;
using Enemy;
using game.manager;
using soldier;
using timeline;
using UnityEngine;
using UnityEngine.Events;
using other;

public class Level_1_4_Challenge_GameShow : Level_1_4_GameShow
{
    protected override void HideUi()
    {
        base.HideUi();
        //开局提示摆好
        lakeFairy.SetState(LakeFairState.IdleLeft);
        chickDig.SetState(ChickDigState.Active);
        BaseEvent<SceneEventCenter>.Instance.AddListener<BaseSoldier>("OnSoldierSpawn",OnBaseSoldierSpawn);
    }

    protected override void OnMonoDestroy()
    {
        BaseEvent<SceneEventCenter>.Instance.RemoveListener<BaseSoldier>("OnSoldierSpawn", OnBaseSoldierSpawn);
        base.OnMonoDestroy();
    }

    private void OnBaseSoldierSpawn(BaseSoldier soldier)
    {
        if (soldier == null)
        {
            return;
        }
        soldier.buffable.AddUnstackableBuff<Buff_LakeFairyBless>(LakeFairy.Instance).StartBuff();
    }
}
