namespace ui
{
    /// <summary>
    /// The equip button of a tower in the tower panel: a pressed-and-released button whose click
    /// runs clickAction, which its TowerCell sets.
    /// </summary>
    public class TowerChooseClick : ClickUpDownButton
    {
    }
}
