using System.Collections.Generic;
using game.manager;
using UnityEngine;

/// <summary>
/// Vector helpers: distances, angles and directions in the 2D plane, colliders around a point,
/// and the map cells (game.Point) under world positions. The map's cells are the tilemap cells
/// of a 1 x 1 grid at the origin: cell (x, y) covers x to x + 1 and y to y + 1.
/// </summary>
public static class VectorThing
{
    #region 距離與方向

    /// <summary>
    /// True when pos1 is farther than dis from pos2.
    /// </summary>
    public static bool DisLongerThan(this Vector3 pos1, Vector3 pos2, float dis)
    {
        return Vector3.Distance(pos1, pos2) > dis;
    }

    /// <summary>
    /// The point halfway between start and end.
    /// </summary>
    public static Vector3 GetBetweenPoint(Vector3 start, Vector3 end)
    {
        return (start + end) / 2;
    }

    /// <summary>
    /// The signed angle in degrees that turns dir1 onto dir2 in the plane, counter-clockwise
    /// positive, from -180 to 180.
    /// </summary>
    public static float GetDir1To2Angle(Vector3 dir1, Vector3 dir2)
    {
        return Vector2.SignedAngle(dir1, dir2);
    }

    /// <summary>
    /// dir turned by angle degrees about the z axis, counter-clockwise positive.
    /// </summary>
    public static Vector3 Rota2DAxis(Vector3 dir, float angle)
    {
        return Quaternion.Euler(0, 0, angle) * dir;
    }

    /// <summary>
    /// The point at radius from center in the direction of angle degrees (0 is right, 90 is up).
    /// </summary>
    public static Vector3 TrianglePoint(Vector3 center, float angle, float radius)
    {
        float radian = angle * Mathf.Deg2Rad;
        return center + new Vector3(Mathf.Cos(radian), Mathf.Sin(radian)) * radius;
    }

    /// <summary>
    /// Turns the transform about z so that its right (x) axis points at target.
    /// </summary>
    public static void LookToTarget(this Transform transform, Vector3 target)
    {
        Vector3 dir = target - transform.position;
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
    }

    #endregion

    #region 碰撞

    /// <summary>
    /// The T components (on the collider's object or a parent) of the colliders on layerMask that
    /// overlap the circle, each once; with a tag, only colliders of objects with that tag.
    /// </summary>
    public static List<T> FindCircleAllCollider<T>(this Vector3 center, float radius, int layerMask, string tag = null)
    {
        return GetComponents<T>(Physics2D.OverlapCircleAll(center, radius, layerMask), tag);
    }

    /// <summary>
    /// As the Vector3 form, around the transform's position.
    /// </summary>
    public static List<T> FindCircleAllCollider<T>(Transform center, float radius, int layerMask, string tag = null)
    {
        return FindCircleAllCollider<T>(center.position, radius, layerMask, tag);
    }

    /// <summary>
    /// The T components of the colliders on layerMask that overlap the box of size hv at center,
    /// turned by zRotate degrees, each once (a T on a parent counts); with a tag, only objects with
    /// that tag.
    /// </summary>
    public static List<T> FindBoxAllCollider<T>(Vector3 center, Vector2 hv, float zRotate, int layerMask, string tag = null)
    {
        return GetComponents<T>(Physics2D.OverlapBoxAll(center, hv, zRotate, layerMask), tag);
    }

    private static List<T> GetComponents<T>(Collider2D[] colliders, string tag)
    {
        var list = new List<T>();
        foreach (Collider2D collider in colliders)
        {
            if (tag != null && !collider.CompareTag(tag))
            {
                continue;
            }
            T component = collider.GetComponentInParent<T>();
            if (component != null && !list.Contains(component))
            {
                list.Add(component);
            }
        }
        return list;
    }

    #endregion

    #region 地圖點

    /// <summary>
    /// The cell that holds the world position.
    /// </summary>
    public static Vector3Int PointIntPos(Vector3 pos)
    {
        return new Vector3Int(Mathf.FloorToInt(pos.x), Mathf.FloorToInt(pos.y), 0);
    }

    /// <summary>
    /// The world position of the cell's centre.
    /// </summary>
    public static Vector3 PointCenterPos(Vector3Int pos)
    {
        return new Vector3(pos.x + 0.5f, pos.y + 0.5f, 0);
    }

    /// <summary>
    /// The world position snapped to the centre of the cell that holds it.
    /// </summary>
    public static Vector3 PointPos(Vector3 pos)
    {
        return PointCenterPos(PointIntPos(pos));
    }

    /// <summary>
    /// The map point of the cell; PointManager makes it when the map has none there.
    /// </summary>
    public static game.Point Point(this Vector3Int pos)
    {
        return PointManager.Instance.GetPointByPos(pos);
    }

    /// <summary>
    /// The map point under the world position.
    /// </summary>
    public static game.Point Point(this Vector3 pos)
    {
        return Point(PointIntPos(pos));
    }

    /// <summary>
    /// The map point under the transform.
    /// </summary>
    public static game.Point Point(this Transform transform)
    {
        return Point(transform.position);
    }

    /// <summary>
    /// The cell length cells away in the direction (up is +y, right is +x).
    /// </summary>
    public static Vector3Int GetAroundPos(this Vector3Int pos, PointDir pointDir, int length = 1)
    {
        Vector3Int dir;
        switch (pointDir)
        {
            case PointDir.Up:
                dir = new Vector3Int(0, 1, 0);
                break;
            case PointDir.RUp:
                dir = new Vector3Int(1, 1, 0);
                break;
            case PointDir.Right:
                dir = new Vector3Int(1, 0, 0);
                break;
            case PointDir.RDown:
                dir = new Vector3Int(1, -1, 0);
                break;
            case PointDir.Down:
                dir = new Vector3Int(0, -1, 0);
                break;
            case PointDir.LDown:
                dir = new Vector3Int(-1, -1, 0);
                break;
            case PointDir.Left:
                dir = new Vector3Int(-1, 0, 0);
                break;
            default:
                dir = new Vector3Int(-1, 1, 0);
                break;
        }
        return pos + dir * length;
    }

    #endregion
}
