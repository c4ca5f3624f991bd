/*
 * One minimap tile: its key, position, visibility and the keys of the icons it covers.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNode {
   public Vector2 key; // Node的key
   public Vector2 pos; // Node的对应位置
    public bool isShow; // 是否显示地图切片

    public List<Vector2> iconKeys = new List<Vector2>();

    /// <summary>
    /// Adds a 2×2 block of keys with (x, y) as its low corner, so Init(3, 5) adds (3,5), (4,5),
    /// (3,6) and (4,6).
    /// </summary>
    public void Init(int x, int y)
    {
        //  默认4个MapIcon
        iconKeys.Add(new Vector2(x, y));
        iconKeys.Add(new Vector2(x + 1, y));
        iconKeys.Add(new Vector2(x, y + 1));
        iconKeys.Add(new Vector2(x + 1, y + 1));
    }
}
