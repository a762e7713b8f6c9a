namespace ui
{
    /// <summary>
    /// The world hp bar of a boss: unlike a common enemy's it never hides itself (at full hp or
    /// at death), so once shown it stays on screen, empty when the boss is dead.
    /// </summary>
    public class BossWorldHpBar : WorldHpBar
    {
        protected override void AutoHideHpBar()
        {
        }
    }
}
