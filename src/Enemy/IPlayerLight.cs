using UnityEngine;
namespace Enemy
{
    public interface IPlayerLight
    {
        /// <summary>
        /// 摧毁
        /// </summary>
        void ShadowBreak();
        /// <summary>
        ///  恢复
        /// </summary>
        void ShadowResume();
    }
}
