/*
 * Stackable mark on soldiers that keeps one Buff_TombStone_Tower_Soldier alive while marks exist.
 * The start that sees a count of 1 adds and starts the soldier buff. The stop that sees a count of
 * 1 removes it. Owners that are not soldiers are ignored.
 */
using soldier;


namespace buff
{
    public class Buff_TombStone_Tower_Mark: StackableBuff
    {
        protected override void OnStartBuff()
        {
            if (AGOwner is BaseSoldier)
            {
                // AddUnstackableBuff hands back an existing instance if one is present, and
                // StartBuff is then called on it again.
                if ((AGOwner as BaseSoldier).buffable.GetStackableBuffCount<Buff_TombStone_Tower_Mark>() == 1)
                {
                    (AGOwner as BaseSoldier).buffable.AddUnstackableBuff<Buff_TombStone_Tower_Soldier>(buffGiver).StartBuff();
                }
            }
        }

        protected override void OnStopBuff()
        {
            if (AGOwner is BaseSoldier)
            {
                if ((AGOwner as BaseSoldier).buffable.GetStackableBuffCount<Buff_TombStone_Tower_Mark>() == 1)
                {
                    (AGOwner as BaseSoldier).buffable.RemoveUnstackableBuff<Buff_TombStone_Tower_Soldier>();
                }
            }
        }
    }
}
