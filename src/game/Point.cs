/*
 * Holds one grid cell's state: its coordinates and centre, a flag set of the map layers it belongs
 * to, an interactive object and at most one pickable. Putting down a pickable clears the cell's
 * build flag, and picking it up sets the flag again.
 */
using System;
using cfg;
using game.Detail;
using UnityEngine;
using UnityEngine.Tilemaps;
using other;
using pick;
using Object = UnityEngine.Object;
using cfg.item;

namespace game
{
   /// <summary>
   /// 分层数据
   /// </summary>
   public class Point
   {
	  public readonly int      x; //位置 x,y
	  public readonly int      y;
	  public readonly Vector3Int pos;
	  public readonly Vector3    centerPos;

	  public TileMapType pointOnMap; //标记这个位置所具有的地图类型 每多一个图层相当于加入2^期数  至少为1

	  //交互物数量
	  public int density;

	  public       IInteractiveable Interactiveable { get; private set; } //交互物类型
	  public       Pickable         peekPickable; //每一个Point只种最多一种Pickable

	  /// <summary>
	  /// A cell counts as road when the Road_Layer bit is set, whatever other layers it also has.
	  /// </summary>
	  public static bool IsRoad(Point point) => Flag_Extend.HadFlag(point.pointOnMap, TileMapType.Road_Layer);

	  public static TileMapType GetPointType(Point point) => point.pointOnMap;

	  public Point(int x, int y)
	  {
		 this.x    = x;
		 this.y    = y;
		 pos       = new Vector3Int(this.x, this.y, 0);
		 centerPos = VectorThing.PointCenterPos(pos);
		 pointOnMap = TileMapType.Base_Layer; //默认添加了一层地面
	  }

	  //设定交互物
	  public void SetInterActive(IInteractiveable interactiveable)
	  {
		 Interactiveable = interactiveable;
	  }

	  //能否采摘
	  public bool IsCanPick()
	  {
		 // With no pickable, or one marked UnPickable, the answer is false; otherwise the pickable
		 // decides.
		 if (peekPickable == null || peekPickable.pickableType == pick.PickableType.UnPickable) return false;
		 return peekPickable.IsCanPickUp();
	  }

	  //采摘之后
	  public void PickUpPickable()
	  {
		 Flag_Extend.AddFlag(ref pointOnMap, TileMapType.CanBuild_Layer); //恢复成可以建造
		 peekPickable = null;
	  }

	  public bool HadTowerPlace
	  {
		 get
		 {
			// Any interactive object on the cell counts as a placed tower, and passing null to
			// SetInterActive clears it.
			if (Interactiveable == null)
			{
			   return false;
			}

			return true;
		 }
	  }

	  public void PutPickable(Pickable pickable)
	  {
		 peekPickable =  pickable;
		 Flag_Extend.RemoveFlag(ref pointOnMap, TileMapType.CanBuild_Layer); //设置成不可建造
	  }

	  public Sprite GetTileSp(TileMapType tileMapType)
	  {
		 TileBase create;

		 //如果这个地方不含有这个图层的Tile 就默认使用地面的
		 if (!Flag_Extend.HadFlag(pointOnMap, tileMapType))
		 {
			create = TileMapSetting.GetTileBase(TileMapType.Base_Layer, pos);
		 }
		 else
		 {
			create = TileMapSetting.GetTileBase(tileMapType, pos);
		 }

		 // A RuleTile gives its default sprite, then a plain Tile gives its sprite; any other tile
		 // type, or no tile, yields null.
		 return (create as RuleTile)?.m_DefaultSprite ?? (create as Tile)?.sprite;
	  }
   }
}
