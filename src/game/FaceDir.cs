namespace game
{
    /// <summary>
    /// 面朝向
    /// </summary>
    public enum FaceDir
    {
        /// <summary>
        /// Clockwise from Up: Up 0, Right 1, Down 2, Left 3.
        /// </summary>
        Up, Right, Down, Left
    }
}
