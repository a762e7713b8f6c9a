/*
 * Serializable movement settings that carry only a speed, copied from the config table's
 * MoveableParameter.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
namespace plug
{
    /// <summary>
    /// 对移动的插件对象进行封装
    /// </summary>
    [Serializable]
    public struct MoveableParameter
    {
        /// <summary>
        /// 移动速度
        /// </summary>
        public float Speed;

        public MoveableParameter(cfg.parameter.MoveableParameter parameter)
        {
            Speed = parameter.Speed;
        }
    }
}
