using UnityEngine;

/// <summary>
/// Angles of directions in the 2D plane, in degrees.
/// </summary>
public static class GetAngle
{
    /// <summary>
    /// The angle of the direction from `from` to `to`, counter-clockwise from the right (x) axis,
    /// from -180 to 180: a point straight above gives 90.
    /// </summary>
    public static float Angle(this Vector3 to, Vector3 from)
    {
        Vector3 dir = to - from;
        return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
    }
}
