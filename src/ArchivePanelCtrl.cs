/*
 * Lists the account's save slots and starts play from the chosen one. Refresh rebuilds one row per
 * slot in Curret.AcctonData and marks the row matching ArchiveId in red. The type and ArchiveId
 * fields hold the choice, and both start methods read them. StarGame and StarGameSence both refuse
 * when type is -1. For type 0 they turn the slot into a new save, seeded with one entry per row of
 * each DataManager table, then write the account to "Accout.txt" and load a scene. For any other
 * type they select the existing slot and update the account; StarGame also loads its scene, and
 * StarGameSence spawns from its saved map entries instead.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
public class ArchivePanelCtrl : MonoBehaviour
{
    public ArchivePanelManager ArchivePanelmanager;
    /// <summary>
    /// -1 means nothing has been chosen. 0 means an unused slot, the same value that makes Refresh
    /// label a row with string 2. Any other value means a slot already in play.
    /// </summary>
    public int type = -1;
    /// <summary>
    /// Id of the chosen slot in Curret.AcctonData. Refresh colours the row with this id red.
    /// </summary>
    public int ArchiveId = -1;
    public string Name;
    public void Init()
    {
        ArchivePanelmanager = gameObject.GetComponent<ArchivePanelManager>();
    }
    public void Back()
    {

        gameObject.SetActive(false);
        // Hiding this panel and opening the register panel returns to the previous screen.
        UiManager._Instance.InitRegisterPanel();
    }
    public void StarGame()
    {
       
        // The -1 guard stops either start method from running with no slot chosen, and shows hint
        // 632 instead.
        if (type == -1)
        {
            Tools.HinPanel(Tools.StrHin(632));
            return;
        }
        if (type == 0)
        {
            // The match is made against ArchivePanelmanager.ArchivePanelctrl.ArchiveId. A new slot
            // is marked Type 1 and made current, so later screens, such as the account panel's
            // Refresh, read this slot.
            gameObject.SetActive(false);
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.ArchiveId)
                {
                    DataManager._Instance.Curret.AcctonData[i].Type = 1;
                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;
                   

                    // The numeric constructor arguments are passed as they stand. The reads below
                    // use index 0, so the added entry is the one used only when the slot's archive
                    // list started empty.
                    Archive archive = new Archive(DataManager._Instance.Curret.AcctonData[i].DaName, 100, 100, 100, 100, 100, 1, 0.5f, 1.6f, 0.5f, 15);
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive.Add(archive);

                    for (int j = 0; j < DataManager._Instance.level.Count; j++)
                    {
                        // Stats for the archive's level come from the level table. If no row
                        // matches, the constructor's values remain, and if several rows match, the
                        // last one wins.
                        if (DataManager._Instance.level[j].Lv == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = 0;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = DataManager._Instance.level[j].Exp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = DataManager._Instance.level[j].Ep;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.level[j].Ep;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Attack = DataManager._Instance.level[j].Att;
                        }
                    }
                    for (int j = 0; j < DataManager._Instance.tool.Count; j++)
                    {
                        // Only tools with State 2 are granted to a new save here. StarGameSence
                        // grants every tool.
                        if(DataManager._Instance.tool[j].State == 2)
                        {
                            AcctonTool acctonTool = new AcctonTool();
                            acctonTool.Id = DataManager._Instance.tool[j].Id;
                            DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(acctonTool);
                        }
                    }
                    // Each weapon, suit and back entry starts at Lv 1 and copies its table State,
                    // so a new save holds one entry per table row.
                    for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                    {
                        AcctonWeapon acctonWeapon = new AcctonWeapon();
                        acctonWeapon.Id = DataManager._Instance.weapon[j].Id;
                        acctonWeapon.Lv = 1;
                        acctonWeapon.State = DataManager._Instance.weapon[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonWeapon.Add(acctonWeapon);
                    }

                    for (int j = 0; j < DataManager._Instance.car.Count; j++)
                    {
                        AcctonCar acctonWeapon = new AcctonCar();
                        acctonWeapon.Id = DataManager._Instance.car[j].Id;
                        acctonWeapon.State = DataManager._Instance.car[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonCar.Add(acctonWeapon);
                    }

                    for (int j = 0; j < DataManager._Instance.suit.Count; j++)
                    {
                        AcctonSuit acctonSuit = new AcctonSuit();
                        acctonSuit.Id = DataManager._Instance.suit[j].Id;
                        acctonSuit.Lv = 1;
                        acctonSuit.State = DataManager._Instance.suit[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonSuit.Add(acctonSuit);
                    }

                    for (int j = 0; j < DataManager._Instance.back.Count; j++)
                    {
                        AcctonBack acctonback = new AcctonBack();
                        acctonback.Id = DataManager._Instance.back[j].Id;
                        acctonback.Lv = 1;
                        acctonback.State = DataManager._Instance.back[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonBack.Add(acctonback);
                    }

                    // Pets, books and trees copy only their id and State. Book and tree use a
                    // lower-case state field.
                    for (int j = 0; j < DataManager._Instance.pet.Count; j++)
                    {
                        AcctonPet acctonPet = new AcctonPet();
                        acctonPet.Id = DataManager._Instance.pet[j].Id;
                        acctonPet.State = DataManager._Instance.pet[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonPet.Add(acctonPet);
                    }

                    for (int j = 0; j < DataManager._Instance.book.Count;j++)
                    {
                        AcctonBook acctonbook = new AcctonBook();
                        acctonbook.Id = DataManager._Instance.book[j].Id;
                        acctonbook.state= DataManager._Instance.book[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonBook.Add(acctonbook);
                    }



                    for (int j = 0; j < DataManager._Instance.tree.Count; j++)
                    {
                        AcctonTree actontree = new AcctonTree();
                        actontree.Id = DataManager._Instance.tree[j].Id;
                        actontree.state = DataManager._Instance.tree[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonTree.Add(actontree);
                    }

                    
                    // Each talent starts at level 1 with no experience.
                    for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                    {
                        TalentData acctonTalentData = new TalentData();
                        acctonTalentData.ID = DataManager._Instance.talent[j].Id;
                        acctonTalentData.Lv = 1;
                        acctonTalentData.Exp = 0;
                        DataManager._Instance.Curret.AcctonData[i].Talentdata.Add(acctonTalentData);
                    }
                    // A companion entry is created for every friend table row, starting at Lv 1
                    // with zero Exp, AskId and Xin. The account panel's face colouring treats Lv 1
                    // as the lowest level.
                    for (int j = 0; j < DataManager._Instance.friend.Count; j++)
                    {
                        FriendData acctonTalentData = new FriendData();
                        acctonTalentData.Id = DataManager._Instance.friend[j].Id;
                        acctonTalentData.Lv = 1;
                        acctonTalentData.Exp = 0;
                        acctonTalentData.AskId = 0;
                        acctonTalentData.Xin = 0;
                        DataManager._Instance.Curret.AcctonData[i].Frienddata.Add(acctonTalentData);
                    }

                    // Each mapreb row is copied with its NpcId and State into the slot's completed
                    // list.
                    for (int j = 0; j < DataManager._Instance.mapreb.Count; j++)
                    {
                        Completed completed = new Completed();
                        completed.Id = DataManager._Instance.mapreb[j].Id;
                        completed.Npcid = DataManager._Instance.mapreb[j].NpcId;
                        completed.State = DataManager._Instance.mapreb[j].State;
                        DataManager._Instance.Curret.AcctonData[i].completed.Add(completed);
                    }

                    // Inn entries start with NpcId, State and OrderDishes all at 0.
                    for (int j = 0; j < DataManager._Instance.inn.Count; j++)
                    {
                        ShopInn shopInn = new ShopInn();
                        shopInn.Id = DataManager._Instance.inn[j].Id;
                        shopInn.NpcId = 0;
                        shopInn.State = 0;
                        shopInn.OrderDishes = 0;
                        DataManager._Instance.Curret.AcctonData[i].shopinn.Add(shopInn);
                    }
                    // The whole DataManager._Instance.acc object is serialized with Json.NET and
                    // written through Tools.Save, so the new slot is stored before the scene
                    // loads.
                    string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
                    Tools.Save("Accout.txt", json);
                    gameObject.SetActive(false);
                    

                    // The scene name comes from the archive's PlayerSence field.
                    UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerSence);

                    Tools.PlayLight();

                    // Returning here ends the search after the first slot with a matching id.
                    return;
                }
            }
        }
        else
        {
            // For an existing slot, the loop does not return after a match. Every slot with the
            // chosen id is made current and loads a scene, which is a single load when ids are
            // unique.
            Tools.PlayLight();
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {

                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.ArchiveId)
                {
                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;
                    gameObject.SetActive(false);
                    // The account is updated through Tools.UpdateAccount, not through the JSON
                    // save used for new slots.
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerSence);
                    
                }
            }

        }

    }

    public void Refresh()
    {
        // Old rows are destroyed first. Unity defers Destroy to the end of the frame, so they
        // still exist while the new rows are added.
        Cancel();
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            GameObject item = Instantiate(ArchivePanelmanager.ArchivePanelview.ArchiveItem, ArchivePanelmanager.ArchivePanelview.Content.transform);
            // A Type 0 slot shows string 2 in place of a name. Any other slot shows its DaName.
            if (DataManager._Instance.Curret.AcctonData[i].Type == 0)
            {
                item.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(2);               
            }
            else
            {
                item.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.Curret.AcctonData[i].DaName.ToString();
            }
            // Each row keeps its slot's Type, Id and DaName in its ArchiveItem component.
            item.GetComponent<ArchiveItem>().Type = DataManager._Instance.Curret.AcctonData[i].Type;
            item.GetComponent<ArchiveItem>().ArchiveId = DataManager._Instance.Curret.AcctonData[i].Id;
            item.GetComponent<ArchiveItem>().Name = DataManager._Instance.Curret.AcctonData[i].DaName;
            // The row whose id equals ArchiveId is red and all others are white, so a Refresh
            // after ArchiveId changes moves the mark.
            if(ArchiveId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                item.transform.Find("Image").GetComponent<Image>().color = Color.red; 
            }
            else
            {
                item.transform.Find("Image").GetComponent<Image>().color = Color.white;
            }


        }
    }
    public void Cancel()
    {
        // Because Destroy only takes effect at the end of the frame, childCount stays fixed and
        // every row is reached by index.
        for (int i = 0; i < ArchivePanelmanager.ArchivePanelview.Content.transform.childCount; i++)
        {
            Destroy(ArchivePanelmanager.ArchivePanelview.Content.transform.GetChild(i).gameObject);
        }
    }
    public void PlayMusic()
    {

    }

    public void StarGameSence()
    {
        if (type == -1)
        {
            Tools.HinPanel(Tools.StrHin(632));
            return;
        }
        // Set-up for a new slot matches StarGame, with two differences: every tool is granted
        // whatever its State, and the scene loaded is "Main" rather than the saved PlayerSence.
        if (type == 0)
        {
            gameObject.SetActive(false);
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.ArchiveId)
                {
                    DataManager._Instance.Curret.AcctonData[i].Type = 1;
                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;
                    // Logs the id that has just been made current.
                    Debug.Log(DataManager._Instance.Curret.AcctonDataId);

                    Archive archive = new Archive(DataManager._Instance.Curret.AcctonData[i].DaName, 100, 100, 100, 100, 100, 1, 0.5f, 1.6f, 0.5f, 15);
                    DataManager._Instance.Curret.AcctonData[i].AcctonArchive.Add(archive);

                    for (int j = 0; j < DataManager._Instance.level.Count; j++)
                    {
                        if (DataManager._Instance.level[j].Lv == DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].LV)
                        {
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxHp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Exp = 0;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxExp = DataManager._Instance.level[j].Exp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].MaxPlayerPower = DataManager._Instance.level[j].Ep;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Hp = DataManager._Instance.level[j].Hp;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].PlayerPower = DataManager._Instance.level[j].Ep;
                            DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Attack = DataManager._Instance.level[j].Att;
                        }
                    }
                    // Every tool row is added, with no State filter.
                    for (int j = 0; j < DataManager._Instance.tool.Count; j++)
                    {
                        AcctonTool acctonTool = new AcctonTool();
                        acctonTool.Id = DataManager._Instance.tool[j].Id;
                        DataManager._Instance.Curret.AcctonData[i].AcctonTool.Add(acctonTool);
                    }

                    for (int j = 0; j < DataManager._Instance.car.Count; j++)
                    {
                        AcctonCar acctonWeapon = new AcctonCar();
                        acctonWeapon.Id = DataManager._Instance.car[j].Id;
                        acctonWeapon.State = DataManager._Instance.car[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonCar.Add(acctonWeapon);
                    }

                    for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                    {
                        AcctonWeapon acctonWeapon = new AcctonWeapon();
                        acctonWeapon.Id = DataManager._Instance.weapon[j].Id;
                        acctonWeapon.Lv = 1;
                        acctonWeapon.State = DataManager._Instance.weapon[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonWeapon.Add(acctonWeapon);
                    }

                    for (int j = 0; j < DataManager._Instance.suit.Count; j++)
                    {
                        AcctonSuit acctonSuit = new AcctonSuit();
                        acctonSuit.Id = DataManager._Instance.suit[j].Id;
                        acctonSuit.Lv = 1;
                        acctonSuit.State = DataManager._Instance.suit[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonSuit.Add(acctonSuit);
                    }

                    for (int j = 0; j < DataManager._Instance.back.Count; j++)
                    {
                        AcctonBack acctonback = new AcctonBack();
                        acctonback.Id = DataManager._Instance.back[j].Id;
                        acctonback.Lv = 1;
                        acctonback.State = DataManager._Instance.back[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonBack.Add(acctonback);
                    }

                    for (int j = 0; j < DataManager._Instance.pet.Count; j++)
                    {
                        AcctonPet acctonPet = new AcctonPet();
                        acctonPet.Id = DataManager._Instance.pet[j].Id;
                        acctonPet.State = DataManager._Instance.pet[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonPet.Add(acctonPet);
                    }

                    for (int j = 0; j < DataManager._Instance.book.Count; j++)
                    {
                        AcctonBook acctonbook = new AcctonBook();
                        acctonbook.Id = DataManager._Instance.book[j].Id;
                        acctonbook.state = DataManager._Instance.book[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonBook.Add(acctonbook);
                    }
                    for (int j = 0; j < DataManager._Instance.tree.Count; j++)
                    {
                        AcctonTree actontree = new AcctonTree();
                        actontree.Id = DataManager._Instance.tree[j].Id;
                        actontree.state = DataManager._Instance.tree[j].State;
                        DataManager._Instance.Curret.AcctonData[i].AcctonTree.Add(actontree);
                    }
                    for (int j = 0; j < DataManager._Instance.talent.Count; j++)
                    {
                        TalentData acctonTalentData = new TalentData();
                        acctonTalentData.ID = DataManager._Instance.talent[j].Id;
                        acctonTalentData.Lv = 1;
                        acctonTalentData.Exp = 0;
                        DataManager._Instance.Curret.AcctonData[i].Talentdata.Add(acctonTalentData);
                    }
                    for (int j = 0; j < DataManager._Instance.friend.Count; j++)
                    {
                        FriendData acctonTalentData = new FriendData();
                        acctonTalentData.Id = DataManager._Instance.friend[j].Id;
                        acctonTalentData.Lv = 1;
                        acctonTalentData.Exp = 0;
                        acctonTalentData.AskId = 0;
                        acctonTalentData.Xin = 0;
                        DataManager._Instance.Curret.AcctonData[i].Frienddata.Add(acctonTalentData);
                    }

                    for (int j = 0; j < DataManager._Instance.mapreb.Count; j++)
                    {
                        Completed completed = new Completed();
                        completed.Id = DataManager._Instance.mapreb[j].Id;
                        completed.Npcid = DataManager._Instance.mapreb[j].NpcId;
                        completed.State = DataManager._Instance.mapreb[j].State;
                        DataManager._Instance.Curret.AcctonData[i].completed.Add(completed);
                    }

                    for (int j = 0; j < DataManager._Instance.inn.Count; j++)
                    {
                        ShopInn shopInn = new ShopInn();
                        shopInn.Id = DataManager._Instance.inn[j].Id;
                        shopInn.NpcId = 0;
                        shopInn.State = 0;
                        shopInn.OrderDishes = 0;
                        DataManager._Instance.Curret.AcctonData[i].shopinn.Add(shopInn);
                    }
                    // As in StarGame, the whole account object is saved to "Accout.txt" before the
                    // load starts.
                    string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
                    Tools.Save("Accout.txt", json);
                    gameObject.SetActive(false);
                    UiManager._Instance.InitLoadpanl("Main");

                    Tools.PlayLight();

                    return;
                }
            }
        }
        else
        {
            // For an existing slot, this branch loads no scene. It makes the slot current and
            // spawns from its saved map entries.
            gameObject.SetActive(false);

            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {

                if (DataManager._Instance.Curret.AcctonData[i].Id == ArchivePanelmanager.ArchivePanelctrl.ArchiveId)
                {
                    DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;
                    Debug.Log(DataManager._Instance.Curret.AcctonDataId);
                    // The saved map id selects a map row. Each saved entry on that map whose NpcId
                    // matches a worldnpc row is passed to Tools.GenerateTWO, with its stored
                    // position, its rotation components and UiManager's weapon and back objects.
                    for (int j = 0; j < DataManager._Instance.map.Count; j++)
                    {
                        if (DataManager._Instance.map[j].Id == DataManager._Instance.Curret.AcctonData[i].AcctonMapId)
                        {
                            for (int a = 0; a < DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap.Count; a++)
                            {
                                if (DataManager._Instance.map[j].Id == DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].MapId)
                                {
                                    for (int b = 0; b < DataManager._Instance.worldnpc.Count; b++)
                                    {
                                        if (DataManager._Instance.worldnpc[b].Id == DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].NpcId)
                                        {
                                            // The slot is set as current again before each spawn,
                                            // so the current id is already in place when
                                            // GenerateTWO runs.
                                            DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[i].Id;
                                            Vector3 vector3 = new Vector3(DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].PositionX, DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].PositionY, DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].PositionZ);
                                            Tools.GenerateTWO(DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].GetIntID, DataManager._Instance.worldnpc[b].Id, vector3, DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].RotationX, DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].RotationY, DataManager._Instance.Curret.AcctonData[i].AcctonCurretMap[a].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
                                        }

                                    }

                                }
                            }


                        }

                    }


                }
            }

            // The account is updated once, after the search, whether or not any slot matched.
            Tools.UpdateAccount(DataManager._Instance.Curret);

        }

    }

}
