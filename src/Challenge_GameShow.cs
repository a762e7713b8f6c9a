/*
 * Overrides the saved form of selected towers for as long as a challenge scene's singleton exists.
 * Awake copies each listed tower's current towerFormType into previousLockTowers, writes the
 * configured state in its place and saves. OnMonoDestroy writes the copied values back and saves
 * again. The two run as a pair: only towers captured in Awake are restored.
 */
using System;
using System.Collections.Generic;
using data;
using game.manager;
using timeline;
using UnityEngine;
using UnityEngine.Events;
using other;

public class Challenge_GameShow : Mono_Singleton<Challenge_GameShow>
{
    /// <summary>
    /// 这个data只在负责挑战关卡的,实现一层检测
    /// </summary>
    [SerializeField] protected List<LockTower> lockTowers;

    //記錄未鎖定前的data
    protected List<LockTower> previousLockTowers;
    protected override void Awake()
    {
        base.Awake();
        previousLockTowers = new List<LockTower>();
        // A serialized list left unset in the Inspector is replaced with an empty one, so the loop
        // below simply does nothing.
        if (lockTowers == null)
        {
            lockTowers = new List<LockTower>();
        }
        foreach (LockTower lockTower in lockTowers)
        {
            LocalTowerData localTowerData = LocalTowerThing.GetDataHandler().Data
                .localTowerDataDic[lockTower.Name];
            if (localTowerData != null)
            {
                //存之前的
                previousLockTowers.Add(new LockTower(){Name = lockTower.Name,state = localTowerData.towerFormType});
                //修改为传进来的
                localTowerData.towerFormType = lockTower.state;
            }
        }

        // Saving here persists the locked forms, so the restore in OnMonoDestroy is what brings
        // back the player's choices.
        LocalTowerThing.Save();
    }

    protected override void OnMonoDestroy()
    {
        //销毁时还原之前的
        foreach (LockTower lockTower in previousLockTowers)
        {
            LocalTowerData localTowerData = LocalTowerThing.GetDataHandler().Data
                .localTowerDataDic[lockTower.Name];
            if (localTowerData != null)
            {
                localTowerData.towerFormType = lockTower.state;
            }
        }
        // The restored forms are saved before the base cleanup runs.
        LocalTowerThing.Save();
        
        base.OnMonoDestroy();
    }
}

/// <summary>
/// Pairs a tower name with a form value. It is serialized so the lock list can be set in the
/// Inspector, and it is reused at runtime to hold the pre-lock values.
/// </summary>
[Serializable]
public class LockTower
{
    public string Name;
    public int state;
}
