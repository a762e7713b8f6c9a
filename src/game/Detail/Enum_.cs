using UnityEngine;

namespace game.Detail
{
    /// <summary>
    /// 可交互接口
    /// </summary>
    public interface IInteractiveable
    {
        /// <summary>
        /// 交互动作
        /// </summary>
        void PlayerInteractive(UnityEngine.InputSystem.InputAction.CallbackContext context);

        /// <summary>
        /// 显示交互提示
        /// </summary>
        void ShowPrompt();

        /// <summary>
        /// 交互UI弹出实体
        /// </summary>
        Transform interActiveTransform { get; }

        /// <summary>
        /// Get-only in the interface, so callers cannot change it; implementers must use this exact
        /// member name.
        /// </summary>
        bool CanInteravtive { get; }
    }

    /// <summary>
    /// 可铲除
    /// </summary>
    public interface IDigThing : IInteractiveable
    {
        /// <summary>
        /// 铲除完毕回调
        /// </summary>
        void DigComplete();
    }
}
