/*
 * Loads every game table and the saved accounts once, in Awake, and exposes them through the
 * static _Instance, which the panel scripts read. Each public generic field is filled by
 * reflection from a JSON TextAsset named after the field. A field's name must therefore match its
 * file, and its element type must fit the JSON rows. Accounts come from Accout.txt in
 * persistentDataPath.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 数据管理: the game tables from Resources/Data and the accounts from Accout.txt; kept across
/// scenes with the Canvas it sits on.
/// </summary>
public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no guard, so a later DataManager replaces the reference with itself.
    /// </summary>
    public static DataManager _Instance;

    /// <summary>
    /// Skipped by the table loop by name. It stays empty unless the account file exists.
    /// </summary>
    public List<AcctonModel> acc = new List<AcctonModel>();//全部账号
    public AcctonModel Curret;//当前登录账号

    public List<Language> language;
    public List<Server> server;
    public List<Level> level;
    public List<Tool> tool;
    public List<Weapon> weapon;
    public List<Car> car;
    public List<Suit> suit;
    public List<Back> back;
    public List<Pet> pet;
    public List<Book> book;
    public List<Tree> tree;
    public List<Talent> talent;
    public List<Friend> friend;
    public List<MapReB> mapreb;
    public List<Inn> inn;
    public List<Map> map;
    public List<WorldNpc> worldnpc;
    public List<Icon> icon;
    public List<Ability> ability;
    public List<ActionRow> action;
    public List<AttributeRow> attribute;
    public List<Drama> drama;
    public List<Drop> drop;
    public List<DropNpc> dropnpc;
    public List<Farm> farm;
    public List<FriendAsk> friendask;
    public List<FriendReply> friendreply;
    public List<FriendShip> friendship;
    public List<Guide> guide;
    public List<Improve> improve;
    public List<InnGuest> innguest;
    public List<InnMenu> innmenu;
    public List<InnOrder> innorder;
    public List<InnWay> innway;
    public List<Item> item;
    public List<MakeGroup> makegroup;
    public List<MapProp> mapprop;
    public List<MapRandom> maprandom;
    public List<Matrix> matrix;
    /// <summary>
    /// The field name Object is what selects the table file Data/Object.
    /// </summary>
    public List<ObjectRow> Object;
    public List<Pedlar> pedlar;
    public List<Plot> plot;
    public List<PrayGods> praygods;
    public List<Product> product;
    public List<Prop> prop;
    public List<ReBuild> rebuild;
    public List<Relation> relation;
    public List<Scenery> scenery;
    public List<Study> study;
    public List<Task> task;
    public List<Toil> toil;
    public List<Fish> fish;
    public List<Letter> letter;

    /// <summary>
    /// sun is not a generic type, so the loading loop leaves it alone.
    /// </summary>
    public GameObject sun;//太阳

    private void Awake()
    {
        _Instance = this;
        // 每张表读取 Resources/Data/表名.json
        foreach (FieldInfo f in GetType().GetFields())
        {
            // Any generic public field qualifies, not only List fields. acc is excluded because it
            // comes from the account file.
            if (f.FieldType.IsGenericType && f.Name != "acc")
            {
                TextAsset table = Resources.Load<TextAsset>("Data/" + f.Name);
                // A missing asset is deserialized from an empty JSON array. The field then becomes
                // an empty list rather than null, and Find on it returns null instead of throwing.
                f.SetValue(this, JsonConvert.DeserializeObject(table == null ? "[]" : table.text, f.FieldType));
            }
        }
        // 读取本地账号
        string path = Path.Combine(Application.persistentDataPath, "Accout.txt");
        if (File.Exists(path))
        {
            // Replaces the initializer's empty list. JSON text of null would make acc null, and
            // malformed JSON throws out of Awake.
            acc = JsonConvert.DeserializeObject<List<AcctonModel>>(File.ReadAllText(path));
        }
    }
}
