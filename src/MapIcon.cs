/*
 * Holds one minimap icon's image, visibility, sprite index, position, grid key and parent nodes.
 */
using System.Collections.Generic;
using UnityEngine;

//小地图图片Node类
public class MapIcon
{
    public UnityEngine.UI.Image image;//小地图图片
    public bool isShow; //是否显示地图图标
    public int spIndex; // 图集索引
    public Vector3 pos;
    public Vector2 key = new Vector2(); // Node的key
    public List<MapNode> parentNodes = new List<MapNode>();
}
