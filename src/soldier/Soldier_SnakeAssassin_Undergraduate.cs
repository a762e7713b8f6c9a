/*
 * Snake assassin soldier whose stats depend on the form chosen for the tower stored under
 * "Tower_SnakeAssassin_Level2". Before the base damager is set up, CheckTowerForm reads that
 * tower's form type and edits TempParameter. Form 1 raises attack, form 2 raises max HP and
 * attack, and form 3 sets IsAtkFloat and a fixed move speed. The soldier also uses its own
 * damageable type.
 */
using data;

using plug;

using tower;

namespace soldier
{
    public class Soldier_SnakeAssassin_Undergraduate : Soldier_SnakeAssassin
    {
        public int Form { get; private set; }

        protected override void SetDamager()
        {
            // The form is applied first, so the adjusted values are already in TempParameter when
            // base.SetDamager runs.
            CheckTowerForm();
            base.SetDamager();
        }

        protected override void SetDamageable()
        {
            soldierDamageable = new Soldier_SnakeAssassin_UndergraduateDamageable(this, this);
        }

        protected void CheckTowerForm()
        {
            LocalTowerData temp = LocalTowerThing.GetDataHandler().Data.localTowerDataDic["Tower_SnakeAssassin_Level2"];
            Form = temp.towerFormType;
            // Any form other than 1, 2 or 3 leaves TempParameter unchanged.
            if (Form == 1)
            {
                SetByMode_1();
            }
            else if (Form == 2)
            {
                SetByMode_2();
            }
            else if (Form == 3)
            {
                SetByMode_3();
            }
        }

        private void SetByMode_1()
        {
            int minAtk = TempParameter.damagerParameter.MinAtk;
            int maxAtk = TempParameter.damagerParameter.MaxAtk;
            // Scales by (1 + rate) and truncates toward zero. Example: MinAtk 10 with a rate of
            // 0.25 gives (int)12.5 = 12.
            TempParameter.damagerParameter.MinAtk = (int)(minAtk * (1 + SnakeAssassinTalentAttacker.Form_1_ExtraDamageRate));
            TempParameter.damagerParameter.MaxAtk = (int)(maxAtk * (1 + SnakeAssassinTalentAttacker.Form_1_ExtraDamageRate));
        }

        private void SetByMode_2()
        {
            // Adds a flat amount to Hp, then scales attack the same way as form 1 but with the
            // form 2 rate.
            TempParameter.damageableParameter.Hp += SnakeAssassinTalentAttacker.Form_2_ExtraMaxHp;
            int minAtk = TempParameter.damagerParameter.MinAtk;
            int maxAtk = TempParameter.damagerParameter.MaxAtk;
            TempParameter.damagerParameter.MinAtk = (int)(minAtk * (1 + SnakeAssassinTalentAttacker.Form_2_ExtraDamageRate));
            TempParameter.damagerParameter.MaxAtk = (int)(maxAtk * (1 + SnakeAssassinTalentAttacker.Form_2_ExtraDamageRate));
        }

        private void SetByMode_3()
        {
            TempParameter.damagerParameter.IsAtkFloat = true;
            // Replaces the speed outright instead of adding to it.
            TempParameter.moveableParameter.Speed = SnakeAssassinTalentAttacker.Form_3_MoveSpeed;
        }
    }
}
