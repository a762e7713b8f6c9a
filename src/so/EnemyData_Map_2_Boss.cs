namespace so
{
    /// <summary>
    /// The boss of map 2, met once New_Level_2-5 is passed.
    /// </summary>
    public class EnemyData_Map_2_Boss : EnemyData_Map_Boss
    {
    }
}
