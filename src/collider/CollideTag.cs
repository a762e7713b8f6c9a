namespace collider
{
    /// <summary>
    /// 碰撞体标签
    /// </summary>
    public enum CollideTag
    {
        /// <summary>
        /// player is 0, the default for an unassigned CollideTag.
        /// </summary>
        player,
        enemy,
        solider,
    }


}
