/*
 * Outcome values a behavior tree node reports after running.
 */
using UnityEngine;
namespace BehaviorTree
{
    /// <summary>
    /// 行为树节点运行结果
    /// </summary>
    public enum Bt_Result
    {
        None,
        Successful,
        Fail,
        Runing
    }
}
