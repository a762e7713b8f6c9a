namespace data
{
    /// <summary>
    /// Placia, the final boss of map 5, met once New_Level_5-3 is passed.
    /// </summary>
    public class EnemyData_Placia : so.EnemyData_Map_Boss
    {
    }
}
