using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 工具类: text lookup, hints, saving, the inventory, spawning and the player's values.
/// </summary>
public static class Tools
{
    /// <summary>
    /// 根据文字ID获取文字
    /// </summary>
    public static string StrHin(int textId)
    {
        for (int i = 0; i < DataManager._Instance.language.Count; i++)
        {
            if (DataManager._Instance.language[i].Id == textId)
            {
                return DataManager._Instance.language[i].StrShow;
            }
        }
        return "";
    }

    /// <summary>
    /// 文字提示: rises over the Canvas and goes (NewsTips).
    /// </summary>
    public static void HinPanel(string text)
    {
        GameObject go = Object.Instantiate(Resources.Load("NewsTips") as GameObject, UiManager._Instance.transform);
        go.transform.Find("Text").GetComponent<Text>().text = text;
        go.GetComponent<NewsTips>();
    }

    /// <summary>
    /// 保存文件到本地存档目录
    /// </summary>
    public static void Save(string fileName, string content)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), content);
    }

    /// <summary>
    /// 更新账号并保存全部账号
    /// </summary>
    public static void UpdateAccount(AcctonModel account)
    {
        int i = DataManager._Instance.acc.FindIndex(m => m.Account == account.Account);
        if (i >= 0)
        {
            DataManager._Instance.acc[i] = account;
        }
        Save("Accout.txt", JsonConvert.SerializeObject(DataManager._Instance.acc));
    }

    /// <summary>
    /// 当前存档的明度: at or below 0.3 the light is off, at or above 0.7 it is full (1.6), and in
    /// between it follows the day (LightMove), as the settings panel's light slider sets it.
    /// </summary>
    public static void PlayLight()
    {
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                float light = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Light;
                UiManager._Instance.Light = light;
                if (light <= 0.3f || light >= 0.7f)
                {
                    UiManager._Instance.Directionallight.GetComponent<Light>().intensity = light <= 0.3f ? 0 : 1.6f;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = false;
                }
                else
                {
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().iskai = true;
                    UiManager._Instance.Directionallight.GetComponent<LightMove>().Init();
                }
            }
        }
    }

    /// <summary>
    /// 生成场景物体: the worldnpc row's object at a place and rotation, with the weapon and back
    /// objects named under its Body. Its Type says what it is: 1 a resource (Res), 2 prey, 3 an
    /// NPC, 4 an enemy, 5 a building (BuildD), 6 a fixed building (Build), 7 a box, 8 a farm plot,
    /// 9 a fishing spot, 10 an inn guest (ShopNpc); its component
    /// takes the row's values, and the Object row of the same index gives a building its size.
    /// Buildings stand under a root with their footprint (BuildingSize) beside them.
    /// </summary>
    public static GameObject GenerateTWO(int getIntId, int npcId, Vector3 position, float rotationX, float rotationY, float rotationZ, string weaponRig, string weaponLeft, string backObj, int mapPropId)
    {
        int i = DataManager._Instance.worldnpc.FindIndex(w => w.Id == npcId);
        if (i < 0)
        {
            return null;
        }
        WorldNpc npc = DataManager._Instance.worldnpc[i];
        ObjectRow row = i < DataManager._Instance.Object.Count ? DataManager._Instance.Object[i] : new ObjectRow();
        GameObject go = Object.Instantiate(Resources.Load("Obj/Npc/" + npcId) as GameObject);
        go.name = StrHin(npc.NameTX);
        go.transform.position = position;
        go.transform.rotation = Quaternion.Euler(rotationX, rotationY, rotationZ);
        foreach (string part in new string[] { weaponRig, weaponLeft, backObj })
        {
            if (part != null)
            {
                go.transform.Find("Body/" + part);
            }
        }
        go.GetComponent<BoxCollider>();
        Toil toil = DataManager._Instance.toil.Find(t => t.NpcId == npcId);
        switch (npc.Type)
        {
            case 1:
            case 9:
                // 9类3是农田里的作物，其余9类是鱼塘
                go.tag = npc.Type == 9 && npc.Category != 3 ? "Fish" : "Res";
                BotanyInteraction res = go.GetComponent<BotanyInteraction>();
                res.Id = npc.Id;
                res.Type = npc.Type;
                res.Category = npc.Category;
                res.Name = npc.NameTX;
                res.getintid = getIntId;
                res.PlantKind = true;
                res.ToilId = toil == null ? 0 : toil.Id;
                if (toil != null) res.Init();
                break;
            case 2:
                go.tag = "Prey";
                PreyMoveAi prey = go.GetComponent<PreyMoveAi>();
                prey.Id = npc.Id;
                prey.Type = npc.Type;
                prey.Category = npc.Category;
                prey.Hp = npc.HP;
                prey.Attack = npc.Attack;
                prey.WalkSpeed = npc.WalkSpeed;
                prey.RunSpeed = npc.RunSpeed;
                prey.DieDropId = npc.DropId;
                prey.DieDropNpc = npc.DropNpc;
                prey.DieExp = npc.Exp;
                prey.Name = npc.NameTX;
                prey.getintid = getIntId;
                prey.PlantKind = true;
                prey.ToilId = toil == null ? 0 : toil.Id;
                if (toil != null) prey.Init();
                break;
            case 3:
                go.tag = "Npc";
                NpcMoveAi man = go.GetComponent<NpcMoveAi>();
                man.Id = npc.Id;
                man.Type = npc.Type;
                man.Category = npc.Category;
                man.Speed = npc.WalkSpeed;
                man.DropId = npc.DropId;
                man.Name = npc.NameTX;
                man.Hp = npc.HP;
                man.Attack = npc.Attack;
                man.Init();
                break;
            case 4:
                go.tag = "Enemy";
                EnemyMoveAi enemy = go.GetComponent<EnemyMoveAi>();
                enemy.Id = npc.Id;
                enemy.Type = npc.Type;
                enemy.Category = npc.Category;
                enemy.Speed = npc.WalkSpeed;
                enemy.DieDropId = npc.DropId;
                enemy.DieDropNpc = npc.DropNpc;
                enemy.DieExp = npc.Exp;
                enemy.Name = npc.NameTX;
                enemy.Hp = npc.HP;
                enemy.Attack = npc.Attack;
                break;
            case 5:
            case 7:
            case 8:
                go.tag = npc.Type == 5 ? "BuildD" : npc.Type == 7 ? "Box" : "Farm";
                GameObject root = new GameObject(go.name);
                root.transform.position = position;
                root.transform.rotation = go.transform.rotation;
                root.GetComponent<Rigidbody>().isKinematic = true;
                go.transform.SetParent(root.transform);
                GameObject size = root.transform.Find("BuildingSize").gameObject;
                size.GetComponent<BoxCollider>().size = new Vector3(row.AreaX, 1, row.AreaY);
                size.GetComponent<BuildingSize>();
                ObjectControlManager building = go.GetComponent<ObjectControlManager>();
                building.House = go;
                building.Building = size;
                building.Id = npc.Id;
                building.type = npc.Type;
                building.Category = npc.Category;
                building.Response = npc.Response;
                building.Name = npc.NameTX;
                building.HP = npc.HP;
                building.Attack = npc.Attack;
                building.Defense = npc.Defense;
                building.AttackSpeed = npc.AttackSpeed;
                building.WalkSpeed = npc.WalkSpeed;
                building.RunSpeed = npc.RunSpeed;
                building.MaxAttRange = npc.MaxAttRange;
                building.MinAttRange = npc.MinAttRange;
                building.AreaX = row.AreaX;
                building.AreaY = row.AreaY;
                building.AttributeId = row.AttributeId;
                building.Grid = row.Grid;
                building.Grod = row.Grod;
                building.Scale = 1;
                building.GetIntId = getIntId;
                break;
            case 6:
                go.tag = "Build";
                BuildAi build = go.GetComponent<BuildAi>();
                build.Id = npc.Id;
                build.Type = npc.Type;
                build.Category = npc.Category;
                build.Name = npc.NameTX;
                build.isResponse = npc.Response;
                break;
            case 10:
                go.tag = "ShopNpc";
                go.GetComponent<Rigidbody>().isKinematic = true;
                go.GetComponent<CapsuleCollider>();
                go.GetComponent<ShopNpcMove>().Init();
                break;
        }
        // FindEB的层: 活的敌人和猎物在21层，先找；其余能操作的在22层
        if (go.tag != "Untagged")
        {
            go.layer = npc.Type == 2 || npc.Type == 4 ? 21 : 22;
        }
        return go;
    }

    /// <summary>
    /// 根据图标ID获取图片
    /// </summary>
    public static Sprite PlayerAccoutIcon(int iconId)
    {
        for (int i = 0; i < DataManager._Instance.icon.Count; i++)
        {
            if (DataManager._Instance.icon[i].Id == iconId)
            {
                return Resources.Load<Sprite>(DataManager._Instance.icon[i].Picture + "/" + DataManager._Instance.icon[i].Name);
            }
        }
        return null;
    }

    #region 提示
    /// <summary>
    /// 金币提示 (GainPanel): slides and fades.
    /// </summary>
    public static void HinGoldPanel(string text)
    {
        GameObject go = Object.Instantiate(Resources.Load("GainPanel") as GameObject, UiManager._Instance.transform);
        go.transform.Find("Bg/Text").GetComponent<Text>().text = text;
        go.GetComponent<GainPanel>();
    }

    /// <summary>
    /// 经验提示 (NewsExpTips)
    /// </summary>
    public static void HinExpPanel(string text)
    {
        GameObject go = Object.Instantiate(Resources.Load("NewsExpTips") as GameObject, UiManager._Instance.transform);
        go.transform.Find("Text").GetComponent<Text>().text = text;
        go.GetComponent<NewsExpTips>();
    }

    /// <summary>
    /// 说话气泡: the text over the object, gone after a while.
    /// </summary>
    public static void HinSpeakPanel(GameObject go, int text)
    {
        GameObject speak = Object.Instantiate(Resources.Load("Speak") as GameObject, go.transform);
        speak.name = "Speak";
        speak.transform.localPosition = new Vector3(0, 2, 0);
        speak.transform.Find("Text").GetComponent<Text>().text = StrHin(text);
        speak.GetComponent<NewsTips>().BTC = 3;
    }

    /// <summary>
    /// 名字显示: the target's name over it; type 0 a creature, 1 an object.
    /// </summary>
    public static void NameDialogue(int type, GameObject go, int nameId)
    {
        Transform name = go.transform.Find("Name");
        name.localPosition = new Vector3(0, type == 0 ? 2.2f : 1.5f, 0);
        name.GetComponent<Text>().text = StrHin(nameId);
    }

    /// <summary>
    /// 伤害数字: rises from the place and goes (SubtractHpMove); type 1 the player was hurt.
    /// </summary>
    public static void SubtractHp(Vector3 position, int amount, int type)
    {
        GameObject go = Object.Instantiate(Resources.Load("SubtractHp") as GameObject);
        go.transform.position = position + Vector3.up * 2;
        go.GetComponent<Text>().text = "-" + amount;
        go.GetComponent<Text>().color = type == 1 ? Color.red : Color.white;
        go.GetComponent<SubtractHpMove>();
    }

    /// <summary>
    /// 显示道具详情
    /// </summary>
    public static void ShowProp(int propId)
    {
        if (UiManager._Instance.PropShowPanelManager == null)
        {
            UiManager._Instance.PropShowPanelManager = Object.Instantiate(Resources.Load("PropShowPanel") as GameObject, UiManager._Instance.transform).AddComponent<PropShowPanelManager>();
            UiManager._Instance.PropShowPanelManager.Init();
        }
        UiManager._Instance.PropShowPanelManager.gameObject.SetActive(true);
        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Refresh(propId);
    }
    #endregion

    #region 表查询
    /// <summary>
    /// 当前存档
    /// </summary>
    private static Archive Player()
    {
        return UiManager._Instance.playerdata.AcctonArchive[0];
    }

    private static Prop FindProp(int propId)
    {
        return DataManager._Instance.prop.Find(p => p.Id == propId);
    }

    /// <summary>
    /// 道具名字的文字ID
    /// </summary>
    public static int PropName(int propId)
    {
        Prop prop = FindProp(propId);
        return prop == null ? 0 : prop.NameTX;
    }

    /// <summary>
    /// 道具的图标ID
    /// </summary>
    public static int PropIcon(int propId)
    {
        Prop prop = FindProp(propId);
        return prop == null ? 0 : prop.IconId;
    }

    /// <summary>
    /// 坐骑的图标ID, 0 when none
    /// </summary>
    public static int PlayerAccoutCar(int carId)
    {
        Car car = DataManager._Instance.car.Find(c => c.Id == carId);
        return car == null ? 0 : car.IconId;
    }

    /// <summary>
    /// 宠物的图标ID, 0 when none
    /// </summary>
    public static int PlayerAccoutPet(int petId)
    {
        Pet pet = DataManager._Instance.pet.Find(c => c.Id == petId);
        return pet == null ? 0 : pet.IconId;
    }

    /// <summary>
    /// 伙伴名字的文字ID
    /// </summary>
    public static int PlayerName(int npcId)
    {
        Friend friend = DataManager._Instance.friend.Find(f => f.NpcId == npcId);
        return friend == null ? 0 : friend.NpcName;
    }

    /// <summary>
    /// 地图名字的文字ID
    /// </summary>
    public static int MapName(int mapId)
    {
        Map map = DataManager._Instance.map.Find(m => m.Id == mapId);
        return map == null ? 0 : map.NameTX;
    }

    /// <summary>
    /// 采集记录
    /// </summary>
    public static Toil PlayerToil(int toilId)
    {
        return DataManager._Instance.toil.Find(t => t.Id == toilId);
    }

    /// <summary>
    /// 掉落: rolls the drop row at index i against its Ratio (in hundredths) and gives its product,
    /// or null.
    /// </summary>
    public static Product DropOutTWO(int i)
    {
        if (Random.Range(0, 100) >= DataManager._Instance.drop[i].Ratio)
        {
            return null;
        }
        return DataManager._Instance.product.Find(p => p.Id == DataManager._Instance.drop[i].ProductId);
    }
    #endregion

    #region 背包
    /// <summary>
    /// 背包里某道具的数量
    /// </summary>
    public static int PropNum(int propId)
    {
        int num = 0;
        foreach (AcctonProp prop in UiManager._Instance.playerdata.AcctonProp)
        {
            if (prop.Id == propId)
            {
                num += prop.Quantity;
            }
        }
        return num;
    }

    /// <summary>
    /// 背包里是否有足够的道具
    /// </summary>
    public static bool PlayerPackMackNumber(int id, int num)
    {
        return PropNum(id) >= num;
    }

    /// <summary>
    /// 获得道具: onto the stacks of the same item up to its MaxQTY, then into the free grids.
    /// What finds no room is lost, with a hint.
    /// </summary>
    public static void PlayerGatherTWO(int propId, int amount)
    {
        Prop prop = FindProp(propId);
        int max = prop == null || prop.MaxQTY <= 0 ? int.MaxValue : prop.MaxQTY;
        List<AcctonProp> pack = UiManager._Instance.playerdata.AcctonProp;
        foreach (AcctonProp stack in pack)
        {
            if (stack.Id == propId && stack.Quantity < max && amount > 0)
            {
                int add = System.Math.Min(amount, max - stack.Quantity);
                stack.Quantity += add;
                amount -= add;
            }
        }
        for (int grid = 1; grid <= Player().GridNumber && amount > 0; grid++)
        {
            if (!pack.Exists(p => p.Num == grid))
            {
                int add = System.Math.Min(amount, max);
                pack.Add(new AcctonProp { Id = propId, Num = grid, Quantity = add });
                amount -= add;
            }
        }
        if (amount > 0)
        {
            HinPanel(StrHin(700));
        }
    }

    /// <summary>
    /// 扣除道具, from the first stacks on
    /// </summary>
    public static void PlayerCosProp(int propId, int propQTY)
    {
        List<AcctonProp> pack = UiManager._Instance.playerdata.AcctonProp;
        for (int i = 0; i < pack.Count && propQTY > 0; i++)
        {
            if (pack[i].Id == propId)
            {
                int take = System.Math.Min(propQTY, pack[i].Quantity);
                pack[i].Quantity -= take;
                propQTY -= take;
                if (pack[i].Quantity <= 0)
                {
                    pack.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// 放入空格子: the item of grid gamenumber goes to the empty grid id (both from 0).
    /// </summary>
    public static void InProp(int gamenumber, int id)
    {
        Move(UiManager._Instance.playerdata.AcctonProp, gamenumber, id);
    }

    public static void InBoxProp(int gamenumber, int id, int buildID)
    {
        Move(Box(buildID), gamenumber, id);
    }

    public static void InPetProp(int gamenumber, int id)
    {
        PetGrid from = UiManager._Instance.playerdata.petGrid.Find(p => p.Number == gamenumber + 1);
        from.Number = id + 1;
    }

    /// <summary>
    /// 合并: the stack of grid gamenumber goes onto the stack of grid id, up to its MaxQTY.
    /// </summary>
    public static void MergeProp(int gamenumber, int id)
    {
        Merge(UiManager._Instance.playerdata.AcctonProp, gamenumber, id);
    }

    public static void MergeBoxProp(int gamenumber, int id, int buildID)
    {
        Merge(Box(buildID), gamenumber, id);
    }

    public static void MergePetProp(int gamenumber, int id)
    {
        List<PetGrid> grids = UiManager._Instance.playerdata.petGrid;
        PetGrid from = grids.Find(p => p.Number == gamenumber + 1);
        PetGrid to = grids.Find(p => p.Number == id + 1);
        Prop prop = FindProp(to.Id);
        int max = prop == null || prop.MaxQTY <= 0 ? int.MaxValue : prop.MaxQTY;
        int add = System.Math.Min(from.Quantity, max - to.Quantity);
        to.Quantity += add;
        from.Quantity -= add;
        if (from.Quantity <= 0)
        {
            grids.Remove(from);
        }
    }

    /// <summary>
    /// 换位: the items of grids gamenumber and id change places.
    /// </summary>
    public static void HanWeiPackProp(int gamenumber, int id)
    {
        Swap(UiManager._Instance.playerdata.AcctonProp, gamenumber, id);
    }

    public static void HanWeiBoxProp(int gamenumber, int id, int buildID)
    {
        Swap(Box(buildID), gamenumber, id);
    }

    public static void HanWeiPetProp(int gamenumber, int id)
    {
        PetGrid a = UiManager._Instance.playerdata.petGrid.Find(p => p.Number == gamenumber + 1);
        PetGrid b = UiManager._Instance.playerdata.petGrid.Find(p => p.Number == id + 1);
        a.Number = id + 1;
        b.Number = gamenumber + 1;
    }

    private static List<AcctonProp> Box(int buildID)
    {
        return UiManager._Instance.playerdata.PlayerArchitecture.Find(a => a.ID == buildID).prop;
    }

    private static void Move(List<AcctonProp> grids, int gamenumber, int id)
    {
        grids.Find(p => p.Num == gamenumber + 1).Num = id + 1;
    }

    private static void Swap(List<AcctonProp> grids, int gamenumber, int id)
    {
        AcctonProp a = grids.Find(p => p.Num == gamenumber + 1);
        AcctonProp b = grids.Find(p => p.Num == id + 1);
        a.Num = id + 1;
        b.Num = gamenumber + 1;
    }

    private static void Merge(List<AcctonProp> grids, int gamenumber, int id)
    {
        AcctonProp from = grids.Find(p => p.Num == gamenumber + 1);
        AcctonProp to = grids.Find(p => p.Num == id + 1);
        Prop prop = FindProp(to.Id);
        int max = prop == null || prop.MaxQTY <= 0 ? int.MaxValue : prop.MaxQTY;
        int add = System.Math.Min(from.Quantity, max - to.Quantity);
        to.Quantity += add;
        from.Quantity -= add;
        if (from.Quantity <= 0)
        {
            grids.Remove(from);
        }
    }

    /// <summary>
    /// 删除格子xuan (from 1) 的道具
    /// </summary>
    public static void CancelPlayer(int xuan)
    {
        UiManager._Instance.playerdata.AcctonProp.RemoveAll(p => p.Num == xuan);
        UpdateAccount(DataManager._Instance.Curret);
    }

    public static void CancelPetPlayer(int xuan)
    {
        UiManager._Instance.playerdata.petGrid.RemoveAll(p => p.Number == xuan);
        UpdateAccount(DataManager._Instance.Curret);
    }

    /// <summary>
    /// 使用格子xuan (from 1) 的一个道具: its Hp, Ep, Exp and Gold go to the player; returns what
    /// is left there.
    /// </summary>
    public static int PlayerUse(int xuan, int nowNum)
    {
        AcctonProp item = UiManager._Instance.playerdata.AcctonProp.Find(p => p.Num == xuan);
        if (item == null || !UseOne(item.Id))
        {
            return item == null ? 0 : item.Quantity;
        }
        item.Quantity -= 1;
        if (item.Quantity <= 0)
        {
            UiManager._Instance.playerdata.AcctonProp.Remove(item);
        }
        UpdateAccount(DataManager._Instance.Curret);
        return item.Quantity;
    }

    public static int PlayerPetUse(int xuan, int nowPetNum)
    {
        PetGrid item = UiManager._Instance.playerdata.petGrid.Find(p => p.Number == xuan);
        if (item == null || !UseOne(item.Id))
        {
            return item == null ? 0 : item.Quantity;
        }
        item.Quantity -= 1;
        if (item.Quantity <= 0)
        {
            UiManager._Instance.playerdata.petGrid.Remove(item);
        }
        UpdateAccount(DataManager._Instance.Curret);
        return item.Quantity;
    }

    /// <summary>
    /// 道具效果; false for an item that cannot be used.
    /// </summary>
    private static bool UseOne(int propId)
    {
        Prop prop = FindProp(propId);
        Archive archive = Player();
        if (prop == null || (prop.Hp == 0 && prop.Ep == 0 && prop.Exp == 0 && prop.Gold == 0))
        {
            HinPanel(StrHin(701));
            return false;
        }
        archive.Hp = System.Math.Min(archive.MaxHp, archive.Hp + prop.Hp);
        archive.PlayerPower = System.Math.Min(archive.MaxPlayerPower, archive.PlayerPower + prop.Ep);
        archive.Gold += prop.Gold;
        if (prop.Exp > 0 && archive.LV < archive.MaxLV)
        {
            archive.Exp += prop.Exp;
            PlayerIncreaseExp();
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        return true;
    }

    /// <summary>
    /// 分解格子xuan (from 1) 的一个道具: its DropId's products go to the empty grid j (from 0).
    /// </summary>
    public static void ResolutionPlayer(int xuan, int j)
    {
        AcctonProp item = UiManager._Instance.playerdata.AcctonProp.Find(p => p.Num == xuan);
        Product product = Resolve(item.Id);
        if (product == null)
        {
            return;
        }
        item.Quantity -= 1;
        if (item.Quantity <= 0)
        {
            UiManager._Instance.playerdata.AcctonProp.Remove(item);
        }
        UiManager._Instance.playerdata.AcctonProp.Add(new AcctonProp { Id = product.PropId, Num = j + 1, Quantity = product.Amount });
        UpdateAccount(DataManager._Instance.Curret);
    }

    public static void ResolutionPet(int xuan, int j)
    {
        PetGrid item = UiManager._Instance.playerdata.petGrid.Find(p => p.Number == xuan);
        Product product = Resolve(item.Id);
        if (product == null)
        {
            return;
        }
        item.Quantity -= 1;
        if (item.Quantity <= 0)
        {
            UiManager._Instance.playerdata.petGrid.Remove(item);
        }
        UiManager._Instance.playerdata.petGrid.Add(new PetGrid { Id = product.PropId, Number = j + 1, Quantity = product.Amount });
        UpdateAccount(DataManager._Instance.Curret);
    }

    /// <summary>
    /// 分解所得; null with a hint for an item that cannot be taken apart.
    /// </summary>
    private static Product Resolve(int propId)
    {
        Prop prop = FindProp(propId);
        Drop drop = prop == null ? null : DataManager._Instance.drop.Find(d => d.Id == prop.DropId);
        Product product = drop == null ? null : DataManager._Instance.product.Find(p => p.Id == drop.ProductId);
        if (product == null)
        {
            HinPanel(StrHin(702));
        }
        return product;
    }
    #endregion

    #region 角色
    /// <summary>
    /// 扣除体力
    /// </summary>
    public static void PlayerDeductEp(int costEp)
    {
        Player().PlayerPower = System.Math.Max(0, Player().PlayerPower - costEp);
        UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
    }

    /// <summary>
    /// 检测升级: while Exp reaches MaxExp (a running total) and LV is below MaxLV, the level rises
    /// and takes the level table's stats, at full Hp and power.
    /// </summary>
    public static void PlayerIncreaseExp()
    {
        Archive archive = Player();
        while (archive.LV < archive.MaxLV && archive.Exp >= archive.MaxExp)
        {
            Level next = DataManager._Instance.level.Find(l => l.Lv == archive.LV + 1);
            if (next == null)
            {
                break;
            }
            archive.LV = next.Lv;
            archive.MaxExp = next.Exp;
            archive.MaxHp = next.Hp;
            archive.Hp = next.Hp;
            archive.MaxPlayerPower = next.Ep;
            archive.PlayerPower = next.Ep;
            PlayerHurt();
            HinPanel(StrHin(703) + archive.LV);
        }
        UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
    }

    /// <summary>
    /// 才艺是否足够: talentLv names a study row; the player's talent of its Type must reach its Lv.
    /// No row asks for nothing.
    /// </summary>
    public static bool PlayerTalentWork(int talentLv)
    {
        Study study = DataManager._Instance.study.Find(s => s.Id == talentLv);
        if (study == null)
        {
            return true;
        }
        TalentData talent = UiManager._Instance.playerdata.Talentdata.Find(t => t.ID == study.Type);
        return talent != null && talent.Lv >= study.Lv;
    }

    /// <summary>
    /// 攻击力: the level's attack and the held weapon's hurt.
    /// </summary>
    public static void PlayerHurt()
    {
        Archive archive = Player();
        Level level = DataManager._Instance.level.Find(l => l.Lv == archive.LV);
        Weapon weapon = DataManager._Instance.weapon.Find(w => w.Id == archive.Weapon);
        archive.Attack = (level == null ? 0 : level.Att) + (weapon == null ? 0 : weapon.Hurt);
        if (weapon != null)
        {
            archive.MinAttRange = weapon.MinRange;
            archive.MaxAttRange = weapon.MaxRange;
        }
    }

    /// <summary>
    /// 换装: the held weapon's models in the hands and the back item's model on the back, each the
    /// only one shown there.
    /// </summary>
    public static void PlayerHZ()
    {
        Archive archive = Player();
        Weapon weapon = DataManager._Instance.weapon.Find(w => w.Id == archive.Weapon);
        Back back = DataManager._Instance.back.Find(b => b.Id == archive.Back);
        ShowModel(UiManager._Instance.WeaponRig, weapon == null ? null : weapon.ZModel);
        ShowModel(UiManager._Instance.WeaponLeft, weapon == null ? null : weapon.FModel);
        ShowModel(UiManager._Instance.BackObj, back == null ? null : back.Model);
    }

    private static void ShowModel(string part, string model)
    {
        Transform at = UiManager._Instance.player.transform.Find("Body/" + part);
        for (int i = 0; i < at.childCount; i++)
        {
            at.GetChild(i).gameObject.SetActive(at.GetChild(i).name == model);
        }
        if (!string.IsNullOrEmpty(model))
        {
            at.Find(model).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 死亡: at no Hp the player wakes at home with full Hp.
    /// </summary>
    public static void Dieing()
    {
        Archive archive = Player();
        if (archive.Hp > 0)
        {
            return;
        }
        archive.Hp = archive.MaxHp;
        HinPanel(StrHin(704));
        MapInto(7004);
    }

    /// <summary>
    /// 钓鱼: the fishing spot's catch (Fish by NpcId) is rolled from its drop rows into the pack.
    /// </summary>
    public static void PlayerFishing(int id)
    {
        Fish fish = DataManager._Instance.fish.Find(f => f.NpcId == id);
        if (fish == null)
        {
            return;
        }
        for (int i = 0; i < DataManager._Instance.drop.Count; i++)
        {
            if (DataManager._Instance.drop[i].Id == fish.DropId)
            {
                Product product = DropOutTWO(i);
                if (product != null)
                {
                    PlayerGatherTWO(product.PropId, product.Amount);
                    HinPanel(StrHin(705) + StrHin(PropName(product.PropId)) + " x " + product.Amount);
                }
            }
        }
        UpdateAccount(DataManager._Instance.Curret);
    }

    /// <summary>
    /// 生成宠物: the pet follows the player (PetMove); the one made before goes.
    /// </summary>
    public static void GeneratePet(int petId)
    {
        Pet pet = DataManager._Instance.pet.Find(p => p.Id == petId);
        Object.Destroy(UiManager._Instance.pet);
        if (pet == null)
        {
            return;
        }
        GameObject go = Object.Instantiate(Resources.Load("Obj/Pet/" + pet.Model) as GameObject);
        go.name = "Pet";
        UiManager._Instance.pet = go;
        go.transform.position = UiManager._Instance.player.transform.position;
        go.GetComponent<PetMove>().player = UiManager._Instance.player.transform;
        go.GetComponent<PetMove>().speed = pet.Speen;
    }
    #endregion

    #region 地图
    /// <summary>
    /// 进入地图 by its Id
    /// </summary>
    public static void MapInto(int mapId)
    {
        Map map = DataManager._Instance.map.Find(m => m.Id == mapId);
        if (map != null)
        {
            MapShift(map.MapRes);
        }
    }

    /// <summary>
    /// 切换地图: the map whose scene is name becomes the slot's map (and the map whose objects are
    /// shown), is saved, and is loaded.
    /// </summary>
    public static void MapShift(string name)
    {
        Map map = DataManager._Instance.map.Find(m => m.MapRes == name);
        if (map == null)
        {
            return;
        }
        UiManager._Instance.playerdata.MapId = map.Id;
        UiManager._Instance.playerdata.AcctonMapId = map.Id;
        Player().PlayerSence = map.MapRes;
        UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.InitLoadpanl(map.MapRes);
    }
    #endregion

    #region 建造
    /// <summary>
    /// 建造花费: the building's drawing (the book of its Id) asks for its materials; all are taken
    /// when the pack holds them all.
    /// </summary>
    public static bool PlayerDeduct(int id)
    {
        Book book = DataManager._Instance.book.Find(b => b.Id == id);
        if (book == null)
        {
            return false;
        }
        int[,] cost = { { book.PropAId, book.PropAQTY }, { book.PropBId, book.PropBQTY }, { book.PropCId, book.PropCQTY },
                        { book.PropDId, book.PropDQTY }, { book.PropEId, book.PropEQTY }, { book.PropFId, book.PropFQTY } };
        for (int i = 0; i < cost.GetLength(0); i++)
        {
            if (cost[i, 0] > 0 && !PlayerPackMackNumber(cost[i, 0], cost[i, 1]))
            {
                return false;
            }
        }
        for (int i = 0; i < cost.GetLength(0); i++)
        {
            if (cost[i, 0] > 0)
            {
                PlayerCosProp(cost[i, 0], cost[i, 1]);
            }
        }
        return true;
    }

    /// <summary>
    /// 选中颜色: the chosen building is tinted green.
    /// </summary>
    public static void MaterColor(GameObject go)
    {
        foreach (MeshRenderer renderer in go.GetComponentsInChildren<MeshRenderer>())
        {
            renderer.material.color = Color.green;
        }
    }

    /// <summary>
    /// 原本颜色: the building takes its own colours again.
    /// </summary>
    public static void MaterColorEntity(GameObject go)
    {
        foreach (MeshRenderer renderer in go.GetComponentsInChildren<MeshRenderer>())
        {
            renderer.material.color = Color.white;
        }
    }

    /// <summary>
    /// 取消建造: the building being placed goes, a selected one is deselected as the build buttons
    /// do and goes back to its saved place, and the build buttons go.
    /// </summary>
    public static void BuilBtnBack()
    {
        if (UiManager._Instance.AtPresentObj != null)
        {
            Object.Destroy(UiManager._Instance.AtPresentObj.transform.parent.gameObject);
            UiManager._Instance.AtPresentObj = null;
        }
        else if (UiManager._Instance.OptForObject != null)
        {
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().Building.GetComponent<MeshRenderer>().enabled = false;
            UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().isTarget = false;
            MaterColorEntity(UiManager._Instance.OptForObject);
            UiManager._Instance.OptForObject.transform.parent.localPosition = UiManager._Instance.OptForObject.GetComponent<ObjectControlManager>().BuilPos;
        }
        UiManager._Instance.OptForObject = null;
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.BtnFalse();
        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
        UiManager._Instance.MainPanelManager.MainPanelctrl.isLand = true;
    }

    /// <summary>
    /// 重建完成: the rebuilt site's new object stands where the site was.
    /// </summary>
    public static void RestoreTwoModel(int reBID, int npcIdB)
    {
        MapReB site = DataManager._Instance.mapreb.Find(m => m.Id == reBID);
        GameObject go = GenerateTWO(0, npcIdB, new Vector3(site.PositionX, site.PositionY, site.PositionZ), site.RotationX, site.RotationY, site.RotationZ, null, null, null, 0);
        go.GetComponent<BuildAi>().ReBuildId = reBID;
    }

    /// <summary>
    /// 记录位置: the saved map object numbered getIntId takes the object's place and rotation.
    /// </summary>
    public static void AccoutRotEnd(int getIntId, GameObject gameObject)
    {
        MapProp prop = UiManager._Instance.playerdata.AcctonCurretMap.Find(m => m.GetIntID == getIntId);
        if (prop == null || getIntId == 0)
        {
            return;
        }
        prop.PositionX = gameObject.transform.position.x;
        prop.PositionY = gameObject.transform.position.y;
        prop.PositionZ = gameObject.transform.position.z;
        prop.RotationX = gameObject.transform.eulerAngles.x;
        prop.RotationY = gameObject.transform.eulerAngles.y;
        prop.RotationZ = gameObject.transform.eulerAngles.z;
    }
    #endregion
}
