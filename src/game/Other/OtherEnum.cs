namespace game.Other
{
    /// <summary>
    /// 祭坛状态
    /// </summary>
    public enum AltarState
    {
        Active,         // 初始化
        Deactive,       // 被触发
        Inactive,       // 完成
        Trigger,        // 触发
        Enhance,        // 强化
    }

    /// <summary>
    /// 动画状态接口
    /// </summary>
    public interface IAnimatorController : other.IPlug
    {
        /// <summary>
        /// 第一帧回调
        /// </summary>
        void AnimatorStateEnter();

        /// <summary>
        /// 最后一帧回调
        /// </summary>
        void AnimatorStateComplete();
    }

    /// <summary>
    /// Blank is 0, so an unset keeper state is Blank, the no-icon state in its comment.
    /// </summary>
    public enum PickableKeeperState
    {
        Blank,          // 无icon
        Blank_Idle,     // 拖入picable
        Idle,           // 无picable
        PickUp,         // 拿起picable
        PutDown,        // 放置picable
    }
}
