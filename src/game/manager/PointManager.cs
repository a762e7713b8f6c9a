/*
 * Keeps a grid of Point objects keyed by cell position and answers neighbourhood queries on it.
 * Init builds the grid once through SetPoint, which merges the tilemaps into pointDic and fills
 * the eight-direction queue, then raises PointComplete. Some lookups create missing points
 * (GetPointByPos and the methods built on it), while others skip them (ForeachSizePoint and its
 * GetPoints callers). GetRandomAroundPoint walks outwards in random order to find a cell of a
 * given tilemap type whose density is within a limit.
 */
using other;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Tilemaps;

namespace game.manager
{
    /// <summary>
    /// 點管理
    /// </summary>
    public class PointManager : other.Class_Singleton<PointManager>
    {
        /// <summary>
        /// Static flag set once Init has built the grid; this class never clears it.
        /// </summary>
        public static bool PointComplete;

        private Vector3 tempPos;
        private Vector3Int arroundPos;

        private Queue<PointDir> dirQueue { get; set; }

        /// <summary>
        /// Holds the queue returned by Shuffle.ShuffleItem for the current step; each step drains
        /// it to empty.
        /// </summary>
        private Queue<PointDir> randomDirQueue;

        private Dictionary<Vector3Int, Point> pointDic { get; set; }
        private List<Vector3Int> pathFlagPoint { get; set; }

        /// <summary>
        /// Shared scratch list that GetPoints, ForeachSizePoint and GetRandomAroundPoint each
        /// replace with a new list, so a caller that needs its contents after the next call must
        /// keep its own reference.
        /// </summary>
        private List<Point> tempPoints;
        /// <summary>
        /// 初始化(在月亮塔前設定)
        /// </summary>
        protected override void Init()
        {
            base.Init();
            SetPoint();
            PointComplete = true;
        }
        /// <summary>
        /// 設定點
        /// </summary>
        public void SetPoint()
        {
            pointDic = new Dictionary<Vector3Int, Point>();
            dirQueue = new Queue<PointDir>();

            // A cell found in several tilemaps becomes one Point whose pointOnMap carries the flag
            // of each of them; tilemaps that TileMapSetting returns as null are skipped.
            foreach (TileMapType tileMapType in Enum.GetValues(typeof(TileMapType)))
            {
                if (tileMapType == TileMapType.None) continue;

                Tilemap tilemap = TileMapSetting.GetTileMap(tileMapType);
                if (tilemap == null) continue;

                AddPointDicTile(tilemap, tileMapType);
            }

            // Fills the queue with PointDir values 0 to 7, the eight directions that
            // GetRandomAroundPoint shuffles.
            for (int i = 0; i <= 7; i++)
            {
                PointDir enumValue = (PointDir)i;
                dirQueue.Enqueue(enumValue);
            }
        }
        /// <summary>
        /// 將瓦片藥加入點字典
        /// </summary>
        /// <param name="tilemap"></param>
        /// <param name="tileMapType"></param>
        private void AddPointDicTile(Tilemap tilemap, TileMapType tileMapType)
        {
            foreach (var tilePoint in TileMapSetting.GetAllTilePoint(tilemap))
            {
                if (!pointDic.ContainsKey(tilePoint))
                {
                    Point point = new Point(tilePoint.x, tilePoint.y);
                    pointDic.Add(tilePoint, point);
                }
                Flag_Extend.AddFlag(ref pointDic[tilePoint].pointOnMap, tileMapType);
            }
        }
        public Point GetPointByPos(Vector3Int pos)
        {
            // Unknown positions are added as new Points, so lookups outside the tilemaps still
            // return a Point and make pointDic grow.
            if (!pointDic.ContainsKey(pos))
            {
                pointDic.Add(pos, new Point(pos.x, pos.y));
            }
            return pointDic[pos];
        }
        #region 位置
        /// <summary>
        /// 獲取一定範圍的座位點
        /// </summary>
        /// <param name="size"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public List<Point> GetPoints(Vector2Int size, Point point)
        {
            tempPoints = new List<Point>();
            // The lambda reads the tempPoints field each time it runs, so it fills the new list
            // that ForeachSizePoint assigns, and that is the list returned here.
            ForeachSizePoint(size, point, (tempPoint) =>
            {
                tempPoints.Add(tempPoint);
            });
            return tempPoints;
        }
        /// <summary>
        /// 獲取一定範圍的座位點
        /// </summary>
        /// <param name="size"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public List<Vector3Int> GetPoints(Vector2Int size, Vector3Int point)
        {
            List<Vector3Int> points = new List<Vector3Int>();
            ForeachSizePoint(size, VectorThing.Point(point), (tempPoint) =>
            {
                points.Add(tempPoint.pos);
            });
            return points;
        }
        /// <summary>
        /// 以size範圍foreach座位點
        /// </summary>
        /// <param name="size"></param>
        /// <param name="point"></param>
        /// <param name="action"></param>
        public void ForeachSizePoint(Vector2Int size, Point point, UnityAction<Point> action)
        {
            tempPoints = new List<Point>();

            Vector3Int pos = point.pos;
            // The start corner is half the width to the left and half the height up, using integer
            // division. For size (3,2) at (5,5) it is (4,6), and the loops cover x 4 to 6 and y 6
            // down to 5.
            Vector3Int tempPos = pos + new Vector3Int(-size.x / 2, size.y / 2, 0);
            for (int i = 0; i < size.x; i++)
            {
                for (int j = 0; j < size.y; j++)
                {
                    pos = tempPos + new Vector3Int(i, -j, 0);
                    // Cells missing from pointDic are skipped here rather than created, unlike in
                    // GetPointByPos.
                    if (!pointDic.ContainsKey(pos)) continue;
                    action(pointDic[pos]);
                }
            }
        }
        /// <summary>
        /// 獲取周圍點
        /// </summary>
        /// <param name="point"></param>
        /// <param name="pointDir"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public Point GetAroundPos(Point point, PointDir pointDir, int length = 1)
        {
            return GetPointByPos(point.pos.GetAroundPos(pointDir, length)); ;
        }

        public List<Point> GetNewAroundPoint(Point point, int length)
        {
            // Each neighbour is looked up through GetPointByPos, so missing cells are created; the
            // order is Right, Left, Up, Down, then the four diagonals.
            return new List<Point>
            {
                GetAroundPos(point, PointDir.Right,length),
                GetAroundPos(point, PointDir.Left,length),
                GetAroundPos(point, PointDir.Up,length),
                GetAroundPos(point,PointDir.Down,length),
                GetAroundPos(point,PointDir.RUp,length),
                GetAroundPos(point,PointDir.RDown,length),
                GetAroundPos(point,PointDir.LDown,length),
                GetAroundPos(point,PointDir.LUp,length),
            };
        }
        /// <summary>
        /// 獲取周圍點
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public List<Vector3Int> GetNewAroundPoint(Vector3Int point)
        {
            return GetNewAroundPoint(point, 1);
        }
        /// <summary>
        /// 獲取周圍點
        /// </summary>
        /// <param name="point"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public List<Vector3Int> GetNewAroundPoint(Vector3Int point, int length)
        {
            return new List<Vector3Int>
            {
                point.GetAroundPos(PointDir.Right,length),
                point.GetAroundPos(PointDir.Left,length),
                point.GetAroundPos(PointDir.Up,length),
                point.GetAroundPos(PointDir.Down,length),
                point.GetAroundPos(PointDir.RUp,length),
                point.GetAroundPos(PointDir.RDown,length),
                point.GetAroundPos(PointDir.LDown,length),
                point.GetAroundPos(PointDir.LUp,length),
            };
        }
        /// <summary>
        /// 遞規尋找點
        /// </summary>
        /// <param name="size"></param>
        /// <param name="point"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        public Point RecursionAroundFindPoint(Vector2Int size, Vector3Int point, Func<Point, bool> action)
        {
            // Tests the centre first, then its eight direct neighbours in GetNewAroundPoint order,
            // keeping only those that also lie inside the size area and exist in pointDic; it
            // returns the first point the test accepts, or null.
            var pointList = GetNewAroundPoint(point);
            List<Vector3Int> pointList2 = GetPoints(size, point);

            // The centre is tested even when it lies outside the size area, and GetPointByPos
            // creates it if it is missing.
            Point tempPoint = GetPointByPos(point);
            if (action(tempPoint)) { return tempPoint; }

            for (int i = 0; i < pointList.Count; i++)
            {
                Vector3Int pos = pointList[i];
                if (!pointList2.Contains(pos)) continue;

                var newPoint = GetPointByPos(pos);

                if (action(newPoint))
                {
                    return newPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// 獲取周圍點
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public List<Vector3Int> GetAroundPoint(Vector3Int point)
        {
            List<Vector3Int> returnValue = new List<Vector3Int>();
            // 獲取周圍座標
            for (int i = 0; i < 8; i++)
            {
                PointDir enumValue = (PointDir)i;
                Vector3Int tempPos = point.GetAroundPos(enumValue);
                returnValue.Add(tempPos);
            }
            return returnValue;
        }

        #endregion
        /// <summary>
        /// 獲取一個類別的隨機向旁邊點位
        /// </summary>
        /// <param name="maxDis"></param>
        /// <param name="density"></param>
        /// <param name="type"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public Point GetRandomAroundPoint(int maxDis, int density, TileMapType type, Point point)
        {
            // maxDis is the remaining search depth and 0 ends a branch, so maxDis 1 checks only
            // direct neighbours and maxDis 2 also checks their neighbours.
            if (maxDis == 0) return null;

            randomDirQueue = Shuffle.ShuffleItem(dirQueue); // 隨機方向

            tempPoints = new List<Point>();
            // 以隨機方向獲取Point
            while (randomDirQueue.Count > 0)
            {
                PointDir dir = randomDirQueue.Dequeue();
                var tempPoint = GetAroundPos(point, dir);
                // 以是否有合法格式為依據 新增到點位中
                if (tempPoint != null && Flag_Extend.HadFlag(tempPoint.pointOnMap, type))
                {
                    tempPoints.Add(tempPoint);
                }
            }

            if (tempPoints.Count < 1) return null;

            // After SortByDensity the first candidate is compared with the limit and returned if
            // it passes; otherwise the search goes on from each candidate in sorted order.
            tempPoints.SortByDensity();

            // 有在密度內的Point
            if (tempPoints[0].density <= density)
            {
                return tempPoints[0];
            }
            // 沒有在密度內的Point 繼續往下探
            List<Point> candidates = tempPoints;
            for (int i = 0; i < candidates.Count; i++)
            {
                // 繼續隨機一個方向
                var tempPoint = GetRandomAroundPoint(maxDis - 1, density, type, candidates[i]);
                if (tempPoint != null) return tempPoint;
            }
            return null;
        }

        /// <summary>
        /// Returns true when any known point in the size area passes checkPoint; an area with no
        /// points in pointDic gives false.
        /// </summary>
        bool CheckCanPut(Vector2Int size, Point check, Func<Point, bool> checkPoint)
        {
            var newPointList = PointManager.Instance.GetPoints(size, check);
            return newPointList.Any(point => checkPoint(point));
        }
    }
}
