/*
 * Map definition row: type, ride, text and icon ids, resource name, MapX/MapZ and BGM.
 */
using System;


public class Map
{
    public int Id;
    public int Type; //类型
    public int Ride; //坐骑
    public int NameTX; //标题文字
    public int IconId;//图标
    public int ShowTX;
    public string MapRes; //地图资源
    public int MapX;
    public int MapZ;
    public string BGM;
}
