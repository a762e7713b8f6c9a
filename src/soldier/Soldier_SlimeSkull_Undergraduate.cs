/*
 * Reads the saved form of "Tower_Slime_Level2" before base initialization and applies the matching
 * setup. Form 1 adds extra max HP to the temporary damageable parameters, and forms 2 and 3 call
 * hooks that subclasses fill. Any other form value applies nothing.
 */
using data;
using other;
using plug;
using so;
using tower;

namespace soldier
{
    public class Soldier_SlimeSkull_Undergraduate : Soldier_SlimeSkull
    {
        protected int form;
        protected override void ComponentInit()
        {
            // Runs first so that form and its parameter changes are in place before base
            // initialization runs.
            CheckTowerForm();
            base.ComponentInit();
        }
        protected virtual void CheckTowerForm()
        {
            var towerDate = LocalTowerThing.GetDataHandler();

            // The dictionary lookup needs a "Tower_Slime_Level2" entry in the saved tower data.
            LocalTowerData localTowerData = towerDate.Data.localTowerDataDic["Tower_Slime_Level2"];
            form = localTowerData.towerFormType;
            
            if (form == 1)
            {
                SetByMode_1();
            }
            else if (form == 2)
            {
                SetByMode_2();
            }
            else if (form == 3)
            {
                SetByMode_3();
            }
        }

        private void SetByMode_1()
        {
            TempParameter.damageableParameter.Hp += SlimeTowerTalentAttacker.Form_1_ExtraMaxHp;
        }

        protected virtual void SetByMode_2()
        {
        }
        protected virtual void SetByMode_3()
        {
        }
    }
}
