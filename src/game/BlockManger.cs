/*
 * Groups the tiles of a tilemap into blocks of touching cells, so later checks can ask which group
 * a cell belongs to. At Init the manager flood-fills the Lock_Layer tilemap into Block objects,
 * each holding its cell list and the source tilemap. Lookups for any other layer type find no
 * entry and return false or null.
 */
using other;
using game.manager;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace game
{
    public class Block
    {
        readonly Tilemap tilemap;
        public readonly TileMapType type;
        public List<Vector3Int> pointList;

        public Block(Tilemap lockTile, TileMapType tileMapType)
        {
            tilemap = lockTile;
            type = tileMapType;
            pointList = new List<Vector3Int>();
        }

        /// <summary>
        /// Duplicate points are ignored, so each cell appears at most once in a block.
        /// </summary>
        public void AddToBlock(Vector3Int point)
        {
            if (IsHadPoint(point)) return;

            pointList.Add(point);
        }

        public bool IsHadPoint(Vector3Int point)
        {
            return pointList.Contains(point);
        }

        /// <summary>
        /// Only the tiles are cleared. pointList keeps its cells, so IsInBlock still reports them
        /// afterwards.
        /// </summary>
        public void WipeBlock()
        {
            foreach (Vector3Int pos in pointList)
            {
                if (tilemap.HasTile(pos))
                    tilemap.SetTile(pos, null);
            }
        }
    }

    public class BlockManger : Class_Singleton<BlockManger>
    {
        Dictionary<TileMapType, List<Block>> blockDic { get; set; }

        protected override void Init()
        {
            base.Init();
            blockDic = new Dictionary<TileMapType, List<Block>>();

            // Only the lock layer is grouped here, so blockDic holds a single key.
            blockDic[TileMapType.Lock_Layer] = GetBlockType(TileMapType.Lock_Layer);
        }

        /// <summary>
        /// 查找是否在块内部,减少建筑的判断次数
        /// </summary>
        public bool IsInBlock(TileMapType type, Vector3Int point)
        {
            if (!blockDic.ContainsKey(type)) return false;

            for (int i = 0; i < blockDic[type].Count; i++)
            {
                if (blockDic[type][i].IsHadPoint(point)) return true;
            }

            return false;
        }

        /// <summary>
        /// Each tile that isn't already in an existing block starts a new block, and CheckPoint
        /// then flood-fills that block. For example, if (5,5) touches none of the cells reached
        /// from (0,0), it starts a second block.
        /// </summary>
        List<Block> GetBlockType(TileMapType type)
        {
            List<Block> blocks = new List<Block>();

            // Shared with the local CheckPoint, which always fills the block created most
            // recently.
            Block lockBlock;
            Tilemap lockTile = TileMapSetting.GetTileMap(type);

            List<Vector3Int> allPoints = TileMapSetting.GetAllTilePoint(lockTile);

            for (int i = 0; i < allPoints.Count; i++)
            {
                bool hadFindBlock = false;
                for (int j = 0; j < blocks.Count; j++)
                {
                    if (blocks[j].IsHadPoint(allPoints[i]))
                    {
                        hadFindBlock = true;
                        break;
                    }
                }

                if (!hadFindBlock)
                {
                    //生成新表
                    lockBlock = new Block(lockTile, type);
                    blocks.Add(lockBlock);

                    CheckPoint(allPoints[i]);
                }
            }

            return blocks;

            void CheckPoint(Vector3Int point)
            {
                // This early return stops the recursion from revisiting cells, so two neighbouring
                // tiles don't keep calling each other.
                if (lockBlock.IsHadPoint(point)) return;

                lockBlock.AddToBlock(point);
                // Casting each of 0 to 7 to PointDir tries eight neighbours through GetAroundPos.
                for (int i = 0; i < 8; i++)
                {
                    PointDir pointDir = (PointDir)i;

                    Vector3Int around = point.GetAroundPos(pointDir);
                    if (lockTile.HasTile(around))
                        CheckPoint(around);
                }
            }
        }

        /// <summary>
        /// The flood fill builds disjoint blocks, so at most one can match and the first hit is
        /// returned.
        /// </summary>
        public Block TryToGetBlock(TileMapType type, Vector3Int point)
        {
            if (!blockDic.ContainsKey(type)) return null;

            for (int i = 0; i < blockDic[type].Count; i++)
            {
                if (blockDic[type][i].IsHadPoint(point)) return blockDic[type][i];
            }

            return null;
        }

        /// <summary>
        /// Returns the manager's own list, so changes made by the caller affect later lookups.
        /// </summary>
        public List<Block> TryToGetBlock(TileMapType type)
        {
            if (blockDic.ContainsKey(type)) return blockDic[type];
            return null;
        }
    }
}
