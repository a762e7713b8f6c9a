using ui;

/// <summary>
/// The tutorial level 0-1: its choose-tower ring is in its tutorial mode, one tower to choose.
/// </summary>
public class Level_0_1_GameShow : GameShowController
{
    public override void StartPlay()
    {
        base.StartPlay();
        GameUi_ChooseTower_Panel.Instance.SetTutorialMode(0);
    }
}
