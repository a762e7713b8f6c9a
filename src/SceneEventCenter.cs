/// <summary>
/// The event center of the current scene: the BeforeSceneChange broadcast drops every listener,
/// so what a scene's objects add never outlives the scene. Listeners added once the next scene's
/// objects wake are kept.
/// </summary>
public class SceneEventCenter : BaseEvent<SceneEventCenter>
{
    public override void BeforeSceneChange()
    {
        eventDic.Clear();
    }
}
