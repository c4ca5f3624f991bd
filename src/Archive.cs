/*
 * Plain record of one player's saved state: resources, level and experience, audio and light
 * levels, equipment and shortcuts, combat stats, world position and scene, and guide progress. It
 * has no methods; the constructor takes the name, five resource amounts, level, three audio or
 * light levels and the grid count from the caller, and gives every other field a fixed starting
 * value.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// 档案实体
/// </summary>
public class Archive
{
    /// <summary>
    /// The constructor never sets this, so a new Archive has Account 0; ByTime likewise keeps the
    /// default DateTime.
    /// </summary>
    public int Account;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public string PlayerName;
    public int Food;
    public int Ore;
    public int Wood;
    public int Gold;
    public int Crystal;
    public int MaxLV;
    public int LV;

    public int Mw;
    public int Cn;
    public int Ch;
    /// <summary>
    /// 当前经验
    /// </summary>
    public int Exp;
    /// <summary>
    /// 满经验
    /// </summary>
    public int MaxExp;

    public float Music;
    public float Light;
    public float Sound;

    public int WeaponType;
    public int Weapon;
    public int WeaponRig;
    public float MinAttRange;
    public float MaxAttRange;

    public int  Car;
    public int  Pet;
    public int  Petgrid;
    public int  Tool;
    public int  Back;
    public int  Clothing;
    public int  ShortcutA;
    public int ShortcutB;

    public int Hp;
    public int MaxHp;
    public int PlayerPower;
    public int MaxPlayerPower;
    public int Attack;
    public int Defense;

    public float PlaceX;
    public float PlaceY;
    public float PlaceZ;
    public float speed;

    public string PlayerSence;
    public int GridNumber;
    public bool isMount;

    public int ShortcutAGrid;
    public int ShortcutBGrid;

    public int GuideId;
    public int GuidePar;

    public int Skill;

    public DateTime ByTime;

    /// <summary>
    /// Only the eleven parameters come from the caller. Every other field gets a hard-coded start
    /// value here.
    /// </summary>
    public Archive(string Name, int Food, int Ore, int Wood, int Gold, int Crystal, int LV, float Music, float Light, float Sound,int GridNumber)
    {
        this.PlayerName = Name;
        this.Food = Food;
        this.Ore = Ore;
        this.Wood = Wood;
        this.Gold = Gold;
        this.Crystal = Crystal;
        this.LV = LV;
        this.Music = Music;
        this.Light = Light;
        this.Sound = Sound;
        // Health, power, attack, defense and MaxExp all start at zero; nothing here derives them
        // from LV.
        this.MaxHp = 0;
        this.Attack = 0;
        this.Defense = 0;
        this.Hp = 0;
        this.MaxPlayerPower = 0;
        this.PlayerPower = 0;
        this.GridNumber = GridNumber;
        this.isMount = false;
        this.MaxExp = 0;
        // MaxLV is fixed at 10 whatever LV was passed.
        this.MaxLV = 10;
        this.Exp =0;
        this.Mw = 0;
        this.Cn = 0;
        this.Ch = 301;
        this.Weapon = 1;
        this.WeaponRig = 0;
        this.MinAttRange = 0.5f;
        this.MaxAttRange = 1.0f;
        this.Car =0;
        this.Pet =0;
        this.Tool =0;
        this.Back = 0;
        Clothing = 1;
        this.ShortcutA = 0;
        // Both shortcut grids start at -1, and ShortcutB is also -1 while ShortcutA is 0.
        this.ShortcutAGrid = -1;
        this.ShortcutBGrid = -1;
        this.ShortcutB = -1;
        // A new player starts at (36, 2, 38) in the scene named "Main", moving at speed 4.
        this.PlaceX = 36;
        this.PlaceY = 2;
        this.PlaceZ = 38;
        this.PlayerSence = "Main";
        Petgrid = 0;
        speed = 4f;
        GuideId = 1;
        GuidePar = 0;
        Skill = 0;
        this.WeaponType = 1;
        
    }
}
