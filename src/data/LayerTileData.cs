/*
 * Stores the list of tile map types, and for each type a list of TileBase assets, in one asset
 * created from the Data/LayerTileSelect menu.
 */
using System.Collections.Generic;
using DG.Tweening;
using other;
using so;
using UnityEngine;
using UnityEngine.Tilemaps;
namespace data
{
    // 设置点击的图层范围
    [CreateAssetMenu(fileName = "LayerTileSelect",menuName ="Data/LayerTileSelect",order =12)]
    public class LayerTileSelectData:SingletonSo<LayerTileSelectData>
    {
      public List<TileMapType> AllTiles;
        public List<LayerTile> Layers;

    }

    [System.Serializable]
    public class LayerTile
    {
        // 构造方法
        public LayerTile( TileMapType type)
        {
            // 赋值
            TileMapType = type;
            // Starts with an empty list, so tiles can be added straight after construction.
            tileBases = new List<TileBase>();
        }
        public TileMapType TileMapType;
        public List<TileBase> tileBases;
    }
}
