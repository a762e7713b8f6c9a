namespace data
{
    /// <summary>
    /// Named by CampUi and Level_4_5_Boss_Hp_Bar (`using Screen = data.Screen;`), which keep the
    /// name Screen from meaning UnityEngine.Screen; neither uses a member.
    /// </summary>
    public class Screen
    {
    }
}
