/*
 * Scene kinds, game lifecycle states and eight directions plus Center; PointDir runs clockwise
 * from Up, so Up is 0, Right 2, Down 4, Left 6 and Center 8.
 */
namespace game.manager
{
    /// <summary>
    /// 场景类型
    /// </summary>
    public enum SceneType
    {
        GameStart,
        Level,
        Develop,
        Tutorial,
        LevelMap,
        Test,
        None
    }

    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum GameState
    {
        Loading, Prepare, Play, Pause, Over, Quit
    }

    /// <summary>
    /// 八方向
    /// </summary>
    public enum PointDir
    {
        Up, RUp, Right, RDown, Down, LDown, Left, LUp, Center
    }
}
