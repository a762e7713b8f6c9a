/*
 * Turns one segment of a named path into a trigger edge collider on the Path layer and tag,
 * running from the point at StartIndex to the next point. The same index plus one picks the
 * matching nav point from PathManager, so the collider and nav target stay in step.
 */
using item;
using UnityEngine;
using data;
using other;

public class LevelPathLine : MonoBehaviour
{
    private PathPointData pathPointData;
    public string pathName => pathPointData.pathName;

    public int StartIndex = 0;

    public void SetPath(PathPointData pathPointData, int index)
    {
        transform.position = Vector3.zero;
        this.pathPointData = pathPointData;
        StartIndex = index;

        var points = new Vector2[2];
        // StartIndex must be at most pointList.Count minus 2, or the read of the next point goes
        // out of range.
        points[0] = pathPointData.pointList[StartIndex];
        points[1] = pathPointData.pointList[StartIndex + 1];

        // A new EdgeCollider2D is added on each call, so calling SetPath twice on one object
        // leaves two colliders.
        var edgeCollider2D = gameObject.AddComponent<EdgeCollider2D>();
        edgeCollider2D.points = points;
        edgeCollider2D.isTrigger = true;

        gameObject.layer = LayerMask.NameToLayer("Path");
        gameObject.tag = "Path";
    }

    public NavPoint GetTargetNavPoint() => PathManager.Instance.GetNavPoints(pathName)[StartIndex + 1];
}
