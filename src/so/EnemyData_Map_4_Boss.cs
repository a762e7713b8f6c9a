namespace so
{
    /// <summary>
    /// The boss of map 4, met once New_Level_4-5 is passed.
    /// </summary>
    public class EnemyData_Map_4_Boss : EnemyData_Map_Boss
    {
    }
}
