namespace so
{
    /// <summary>
    /// The boss of map 1, met once New_Level_1-5 is passed.
    /// </summary>
    public class EnemyData_Map_1_Boss : EnemyData_Map_Boss
    {
    }
}
