/*
 * Level 1-3 shows the tower skill notice after 0.5 seconds, but only while the saved
 * UpgradeToSkillUiPop flag is false. The flag is set and saved immediately, so the notice appears
 * once per save.
 */
using data;
using game.manager;
using ui;
using UnityEngine;

public class Level_1_3_GameShow : GameShowController
{
    [SerializeField] private NewThingData TowerSkill;
    public override void StartPlay()
    {
        base.StartPlay();
        if (!LocalTowerThing.GetDataHandler().Data.UpgradeToSkillUiPop)
        {
            LocalTowerThing.GetDataHandler().Data.UpgradeToSkillUiPop = true;
            this.DelayExecute(0.5f, () =>
            {
                SingletonPanel<GameUi_NewLevelThingPanel>.Instance.Show(TowerSkill);
            });
            LocalTowerThing.Save();
        }
    }
}
