using UnityEngine;

/// <summary>
/// 编辑器的模式
/// </summary>
public enum DrawMode
{
    /// <summary>
    /// None is the default value of the enum.
    /// </summary>
    None,
    Draw,
    Move,
    Delet,
    Rotate,
    Scale
}
