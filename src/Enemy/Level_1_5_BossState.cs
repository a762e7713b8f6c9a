namespace Enemy
{
    /// <summary>
    /// 关卡1.5 boss状态
    /// </summary>
    public enum Level_1_5_BossState
    {
        /// <summary>
        /// The declaration order interleaves the enter and idle states, so the numbers do not
        /// follow stage order.
        /// </summary>
        Stage1_Enter,         //阶段1进入
        Stage2_Enter,         //阶段2进入
        Stage1_Idle,          //阶段1 默认状态
        Stage2_Idle           //阶段2 默认状态
    }
}
