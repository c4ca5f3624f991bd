/*
 * Holds one player's account-level data: ids, a name, a face number, two map ids and one list for
 * each kind of owned or recorded entry. Every list is created empty by its field initializer, so
 * each new Data object has its own non-null lists that callers can add to at once. The smaller
 * classes after Data are the row types those lists hold; most are just an Id plus a count, level
 * or state integer.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 玩家数据
/// </summary>
public class Data
{
    public int Id;
    public int Type;
    public string DaName;
    /// <summary>
    /// The constructor never sets MapId or AcctonMapId, so both start at 0.
    /// </summary>
    public int MapId;
    public int AcctonMapId;
    public int Face;

    /// <summary>
    /// 获取当前地图物体
    /// </summary>
    public List<MapProp> AcctonCurretMap = new List<MapProp>();
    /// <summary>
    /// A player can hold several Archive records here; nothing in this class limits the count or
    /// picks a current one.
    /// </summary>
    public List<Archive> AcctonArchive = new List<Archive>();
    public List<Map> AcctonMap = new List<Map>();
    public List<AcctonSuit> AcctonSuit = new List<AcctonSuit>();
    public List<AcctonWeapon> AcctonWeapon = new List<AcctonWeapon>();
    public List<AcctonCar> AcctonCar = new List<AcctonCar>();
    public List<AcctonPet> AcctonPet = new List<AcctonPet>();
    public List<AcctonBack> AcctonBack = new List<AcctonBack>();
    public List<AcctonTool> AcctonTool = new List<AcctonTool>();
    public List<AcctonBook> AcctonBook = new List<AcctonBook>();
    public List<AcctonTree> AcctonTree = new List<AcctonTree>();
    public List<AcctonProp> AcctonProp = new List<AcctonProp>();
    public List<AcctonLevel> AcctonLevel = new List<AcctonLevel>();
    public List<PlayerBuff> PlayerBuff = new List<PlayerBuff>();
    public List<Architecture> PlayerArchitecture = new List<Architecture>();
    public List<PlayrTask> PlayrTask = new List<PlayrTask>();
    public List<PlayerPloat> PlayerPlot = new List<PlayerPloat>();
    public List<PlayerReBuil> PlayerReBuil = new List<PlayerReBuil>();
    public List<StorageNumber> PlayerStorageNumber = new List<StorageNumber>();
    public List<TypeStorageNumber> PlayerTypeStorageNumber = new List<TypeStorageNumber>(); 
    public List<TalentData> Talentdata = new List<TalentData>();
    public List<Completed> completed = new List<Completed>();
    public List<FriendData> Frienddata = new List<FriendData>();
    public List<PetGrid> petGrid = new List<PetGrid>();
    public List<ShopInn> shopinn = new List<ShopInn>();
    public List<RecordMaterials> recordMaterials = new List<RecordMaterials>();
    public List<MailData> maildata = new List<MailData>();
    /// <summary>
    /// Sets only Id, Type, DaName and Face; every list is already allocated by its initializer
    /// before this body runs.
    /// </summary>
    public Data(int Id, int Type, string Name, int Face)
    {
        this.Id = Id;
        this.Type = Type;
        this.DaName = Name;
        this.Face = Face;
    }
}
/// <summary>
/// One letter entry for the player: an Id and a state integer.
/// </summary>
public class MailData//PlayerLetter表
{
    public int Id;
    public int state;
}
/// <summary>
/// Per-player inn entry; all six fields are plain integers that are not checked here.
/// </summary>
public class ShopInn//PlayerShopInn
{
    public int Id;
    public int NpcId;
    public int State;
    public int Index;
    public int OrderDishes;
    public int T;
}
/// <summary>
/// Records one exchanged item: its Id, a count and a Sole integer.
/// </summary>
public class RecordMaterials//记录兑换物品
{
    public int Id;
    public int Number;//数量
    public int Sole;//唯一
}
/// <summary>
/// Pet grid slot: an Id, a quantity and a sequence number.
/// </summary>
public class PetGrid//PlayerPetGrid
{
    public int Id;
    public int Quantity; //数量
    public int Number;   //序列号
}


/// <summary>
/// Friend progress row: level and experience, plus AskId and Xin integers.
/// </summary>
public class FriendData
{
    public int Id;
    public int Lv;
    public int Exp;
    public int AskId;
    public int Xin;
}

/// <summary>
/// Spells its key as ID in upper case, as PlayerReBuil, PlayerPloat and Architecture do, unlike the
/// other row types; code reading these fields must match that spelling.
/// </summary>
public class TalentData
{
    public int ID;
    public int Lv;
    public int Exp;
}

/// <summary>
/// 已经重建的建筑
/// </summary>
public class PlayerReBuil
{
    public int ID;
    public int Category;
}
/// <summary>
/// 当前地图获取到的资源点
/// </summary>
public class PlayerPloat
{
    public int ID;
}
/// <summary>
/// 安特敦本地收集资源类库存
/// </summary>
public class StorageNumber
{
    public int Id;
    public int Number;
}
/// <summary>
/// 安特敦本地收集资源类的库存类型
/// </summary>
public class TypeStorageNumber
{
    public int Id;
    public int Number;
}
/// <summary>
/// 安特敦本地收集资源类
/// </summary>
public class PlayrTask
{
    public int Id;
    public int State;
    public int Number;
}
/// <summary>
/// 玩家本地建造记录
/////建筑队列
/// </summary>
public class Architecture
{
    /// <summary>
    /// One placed building: three position floats, three rotation floats, a grid and farm number,
    /// and production state fields.
    /// </summary>
    public int ID;
    public float x;
    public float y;
    public float z;
    public float Rotx;
    public float Roty;
    public float Rotz;
    public int Grid;
    public int Farm;
    public int isManufacture;
    /// <summary>
    /// UpTime is a double while MakingTime is an int, so the two are not interchangeable without
    /// conversion.
    /// </summary>
    public double UpTime;
    public int MakingTime;
    public int MakingObj;
    public int MakingNumberObj;
    /// <summary>
    /// Each Architecture starts with its own empty list of AcctonProp rows, the same row type
    /// Data.AcctonProp holds.
    /// </summary>
    public List<AcctonProp> prop = new List<AcctonProp>();


}
/// <summary>
/// 重建
/// </summary>
public class PlayerBuff
{
    public int Id;
}
/// <summary>
/// 已激活套装
/// </summary>
public class AcctonSuit
{
    public int Id;
    public int Lv;
    public int State;
}
/// <summary>
/// 已激活武器
/// </summary>
public class AcctonWeapon
{
    public int Id;
    public int Lv;
    public int State;
}
/// <summary>
/// 已激活载具
/// </summary>
public class AcctonCar
{
    public int Id;
    public int State;
}
/// <summary>
/// 已激活坐骑
/// </summary>
public class AcctonPet
{
    public int Id;
    public int State;
}
/// <summary>
/// 已激活挂件
/// </summary>
public class AcctonBack
{
    public int Id;
    public int Lv;
    public int State;
}
/// <summary>
/// 已激活工具
/// </summary>
public class AcctonTool
{
    public int Id;
    public int Lv;
}
/// <summary>
/// 已激活书籍
/// </summary>
public class AcctonBook
{
    public int Id;
    public int state; 
}
/// <summary>
/// 已激活科技树
/// </summary>
public class AcctonTree
{
    public int Id;
    public int state;
}
/// <summary>
/// 已拥有道具
/// </summary>
public class AcctonProp
{
    public int Id;//对应战斗服的道具ID
    public int Quantity;//格子id
    public int Num;//道具数量
}
/// <summary>
/// 已激活科技树
/// </summary>
public class AcctonLevel
{
    public int Id;
    public int isActivate;
}
