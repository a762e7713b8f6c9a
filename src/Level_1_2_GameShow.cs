/*
 * Level 1-2 shows the tower level 3 notice after 0.5 seconds, but only while the saved
 * UpgradeToLevel3UiPop flag is false. The flag is set and saved immediately, so later plays skip
 * the notice.
 */
using data;
using game.manager;
using ui;
using UnityEngine;
using UnityEngine.Events;

public class Level_1_2_GameShow : GameShowController
{
    [SerializeField] private NewThingData TowerLevel3;
    
    public override void StartPlay()
    {
        base.StartPlay();
        if (!LocalTowerThing.GetDataHandler().Data.UpgradeToLevel3UiPop)
        {
            LocalTowerThing.GetDataHandler().Data.UpgradeToLevel3UiPop = true;
            this.DelayExecute(0.5f, () =>
            {
                SingletonPanel<GameUi_NewLevelThingPanel>.Instance.Show(TowerLevel3);
            });
            LocalTowerThing.Save();
        }
    }
}
