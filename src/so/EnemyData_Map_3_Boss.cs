namespace so
{
    /// <summary>
    /// The boss of map 3, met once New_Level_3-5 is passed.
    /// </summary>
    public class EnemyData_Map_3_Boss : EnemyData_Map_Boss
    {
    }
}
