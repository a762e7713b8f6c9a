using System.Collections.Generic;
using data;
using game.Other;
using other;
using UnityEngine;

/// <summary>
/// 路徑管理: the enemy paths of the level, built from its TileMapData. Under this object each
/// path is an object named after it (Path_0 ...) holding NavPoints, a NavPoint on each point in
/// order, whose gates turn the enemies of that path toward the next point, and Lines, a
/// LevelPathLine trigger along each segment.
/// </summary>
public class PathManager : Mono_Singleton<PathManager>
{
    private readonly Dictionary<string, PathPointData> pathDic = new Dictionary<string, PathPointData>();
    private readonly Dictionary<string, List<NavPoint>> navPointDic = new Dictionary<string, List<NavPoint>>();
    private readonly Dictionary<string, GameObject> pathObjDic = new Dictionary<string, GameObject>();

    /// <summary>
    /// Builds every path of the level.
    /// </summary>
    public void LoadPath(TileMapData tileMapData)
    {
        foreach (PathPointData pathPointData in tileMapData.PathPointDatas)
        {
            string pathName = pathPointData.pathName;
            Transform pathTrans = new GameObject(pathName).transform;
            pathTrans.SetParent(transform);
            Transform navPointTrans = new GameObject("NavPoints").transform;
            navPointTrans.SetParent(pathTrans);
            Transform lineTrans = new GameObject("Lines").transform;
            lineTrans.SetParent(pathTrans);

            List<NavPoint> navPoints = new List<NavPoint>();
            foreach (Vector3 point in pathPointData.pointList)
            {
                NavPoint navPoint = NavPoint.Load();
                navPoint.transform.SetParent(navPointTrans);
                navPoint.transform.position = point;
                navPoints.Add(navPoint);
            }
            // A NavPoint links to its neighbours by sibling order, so all of them are in place
            // before the first is set up.
            for (int i = 0; i < navPoints.Count; i++)
            {
                navPoints[i].InitNavPoint(pathName, i);
            }

            for (int i = 0; i < pathPointData.pointList.Count - 1; i++)
            {
                LevelPathLine line = new GameObject("Line_" + i).AddComponent<LevelPathLine>();
                line.transform.SetParent(lineTrans);
                line.SetPath(pathPointData, i);
            }

            pathDic[pathName] = pathPointData;
            navPointDic[pathName] = navPoints;
            pathObjDic[pathName] = pathTrans.gameObject;
        }
    }

    /// <summary>
    /// The NavPoints of the path in order, start first.
    /// </summary>
    public List<NavPoint> GetNavPoints(string pathName)
    {
        return navPointDic[pathName];
    }

    /// <summary>
    /// The points of the path in order, start first.
    /// </summary>
    public List<Vector3> GetPath(string pathId)
    {
        return pathDic[pathId].pointList;
    }

    /// <summary>
    /// The NavPoint ahead on the line of an open path nearest pos, or null when none is within
    /// range.
    /// </summary>
    public NavPoint NextNavNear(Vector3 pos, float range = float.MaxValue)
    {
        LevelPathLine closest = null;
        float closestDis = range;
        foreach (LevelPathLine line in GetComponentsInChildren<LevelPathLine>())
        {
            List<Vector3> points = GetPath(line.pathName);
            float dis = DisToSegment(pos, points[line.StartIndex], points[line.StartIndex + 1]);
            if (dis < closestDis)
            {
                closestDis = dis;
                closest = line;
            }
        }
        return closest == null ? null : closest.GetTargetNavPoint();
    }

    private static float DisToSegment(Vector3 pos, Vector3 a, Vector3 b)
    {
        return Vector2.Distance(pos, ClosestOnSegment(pos, a, b));
    }

    /// <summary>
    /// The point of the segment from a to b nearest pos.
    /// </summary>
    public static Vector3 ClosestOnSegment(Vector3 pos, Vector3 a, Vector3 b)
    {
        Vector3 ab = b - a;
        float t = ab.sqrMagnitude <= 0 ? 0 : Mathf.Clamp01(Vector3.Dot(pos - a, ab) / ab.sqrMagnitude);
        return a + ab * t;
    }

    /// <summary>
    /// A closed path's gates and lines are off, so nothing is turned along it.
    /// </summary>
    public void SetPathEnable(string pathId, bool isEnable)
    {
        pathObjDic[pathId].SetActive(isEnable);
    }

    /// <summary>
    /// An arrow running along each of the paths (a wave flag under the cursor), until
    /// PathArrow.HideAll.
    /// </summary>
    public void ShowArrow(List<PathPointData> pathLines)
    {
        foreach (PathPointData pathPointData in pathLines)
        {
            PathArrow.Show(pathPointData.pointList);
        }
    }
}
