/*
 * Drives the backpack panel. It builds the slot objects for the main pack and, when the player has
 * a pet, for the pet pack. It then fills those slots with item objects from the player data and
 * draws the two shortcut icons. Refresh rebuilds the slots themselves, while Cancel followed by
 * RefreshTwo only swaps the item objects inside the existing slots; that pair runs after each
 * change to items. The selection lives in Xuan (a 1-based slot, 0 for none) and Type (1 for the
 * pack, 3 for the pet pack), and clicks, use, discard and deselect read and reset the two
 * together.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackPanelCtrl : MonoBehaviour
{

    /// <summary>
    /// Taken from the same GameObject in Init and null until then; every slot lookup goes through
    /// its PackPanelview.
    /// </summary>
    public PackPanelManager PackPanelmanager;

    //格子数量
    public int Number;
    //选中哪个格子
    public int Xuan;
    //格子类型1是普通格子，2是兽血，3是宠物栏
    public int Type;

    /// <summary>
    /// Usable pack slot count, copied by GetGridNum from GridNumber; Cancel, Resolution and the
    /// pack branch of ExpurgatePlayer only visit Content children below this count, and Use passes
    /// it to Tools.PlayerUse.
    /// </summary>
    public int NowPackNum;

    /// <summary>
    /// Usable pet slot count, copied by GetGridNum from Petgrid; Cancel and Resolution loop up to
    /// it over Pet_Prop, and Use passes it to Tools.PlayerPetUse.
    /// </summary>
    public int NowPetNum;

    /// <summary>
    /// Must run before the other methods, since it fills PackPanelmanager and the two slot counts.
    /// </summary>
    public void Init()
    {
        PackPanelmanager = this.gameObject.GetComponent<PackPanelManager>();
        GetGridNum();
    }


    //获取当前背包格子数
    public void GetGridNum()
    {
        // Finds the active account by AcctonDataId and reads its first archive; when no account
        // matches, NowPackNum and NowPetNum keep whatever they held before.
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                NowPackNum = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].GridNumber;
                NowPetNum = DataManager._Instance.Curret.AcctonData[i].AcctonArchive[0].Petgrid;
                return;
            }
        }
    }

    public void Back()
    {
        // Xuan above zero means an item is highlighted, so its highlight is hidden in the
        // container chosen by Type and the detail panel is closed before the selection is cleared.
        // A Type other than 1 or 3 skips the highlight step but still closes the detail panel.
        if(Xuan>0)
        {
            if (Type == 1)
            {
                PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).Find("Image").gameObject.SetActive(false);
            }
            else if (Type == 3)
            {
                PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).Find("Image").gameObject.SetActive(false);
            }
            UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
            Xuan = 0;
        }

        // An open box panel is closed together with the pack, and its flag is cleared so UiManager
        // sees both panels as shut.
        if (UiManager._Instance.BoxOpen)
        {
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.Back();
            UiManager._Instance.BoxOpen = false;
        }
        this.gameObject.SetActive(false);
        UiManager._Instance.PackOpen = false;
    }



    //刷新背包格子
    public void Refresh()
    {
        // ShanChu removes the old slot objects and resets the selection first, so the loops below
        // build a fresh set rather than adding to the old one.
        ShanChu();
        //如果人物有兽血才展示宠物背包
        if(UiManager._Instance.playerdata.AcctonArchive[0].Pet>0)
        {
            PackPanelmanager.PackPanelview.PetPack.gameObject.SetActive(true);
            for (int i = 0; i < DataManager._Instance.pet.Count; i++)
            {
                if (DataManager._Instance.pet[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Pet)
                {
                    // The stored pet slot count is only raised here, to the pet's PetExtent: with
                    // PetExtent 12 and Petgrid 8, Petgrid becomes 12 and the account is saved;
                    // with PetExtent 6 it stays 8.
                    if (DataManager._Instance.pet[i].PetExtent <= UiManager._Instance.playerdata.AcctonArchive[0].Petgrid)
                    {
                        break;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].Petgrid = DataManager._Instance.pet[i].PetExtent;
                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        break;
                    }
                }
            }
        }
        else
        {
            PackPanelmanager.PackPanelview.PetPack.gameObject.SetActive(false);
        }
        // The slot counts are read again, since the pet storage may have grown since Init.
        GetGridNum();

        // Every one of the MN positions gets an object. With MN 30 and GridNumber 20, slots 0 to
        // 19 are usable grids and 10 lock buttons follow with Slot 21 to 30.
        int MN = UiManager._Instance.MaxPackNum;

        //实例化宠物背包所有格子
        for (int l = 0; l < DataManager._Instance.pet.Count; l++)
        {
            if (DataManager._Instance.pet[l].Id == UiManager._Instance.playerdata.AcctonArchive[0].Pet)
            {
                // Each pet slot gets a GridItem with Type 3 and its 0-based position as Id, which
                // matches the child index RefreshTwo uses when it parents pet items under
                // Pet_Prop.
                for(int p=0;p< UiManager._Instance.playerdata.AcctonArchive[0].Petgrid;p++)
                {
                    GameObject obj = Instantiate(PackPanelmanager.PackPanelview.Grid, PackPanelmanager.PackPanelview.Pet_Prop.transform);
                    obj.name = string.Format("Grid{0}", p);
                    obj.transform.name = string.Format("Grid{0}", p);
                    obj.tag = "Grid";
                    obj.GetComponent<GridItem>().Id = p;
                    obj.GetComponent<GridItem>().Type = 3;
                }
            }
        }

        for (int o = 0; o < MN; o++)
        {
            if (o + 1 > UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
            {
                GameObject Lock = Instantiate(Resources.Load("LockBtn"), PackPanelmanager.PackPanelview.Content.transform) as GameObject;
                Lock.name = "Lock";
                Lock.AddComponent<LockBtnItem>();
                // Slot is the 1-based slot number this lock button stands for.
                Lock.GetComponent<LockBtnItem>().Slot = o + 1;
            }
            else
            {
                // Usable slots carry Type 1 and their 0-based position, so the child index in
                // Content, the GridItem Id and the stored slot number minus one all agree.
                GameObject obj = Instantiate(PackPanelmanager.PackPanelview.Grid, PackPanelmanager.PackPanelview.Content.transform);
                obj.name = string.Format("Grid{0}", o);
                obj.transform.name = string.Format("Grid{0}", o);
                obj.tag = "Grid";
                obj.GetComponent<GridItem>().Id = o;
                obj.GetComponent<GridItem>().Type = 1;
            }
        }


    }

    /// <summary>
    /// Clears the selection and destroys every child of Content, lock buttons included. Pet slots
    /// are destroyed only while the player has a pet, so with Pet at 0 any earlier pet slots stay
    /// under Pet_Prop.
    /// </summary>
    public void ShanChu()
    {
        Type = 0;
        Xuan = 0;
        for (int d = 0; d < PackPanelmanager.PackPanelview.Content.transform.childCount; d++)
        {
            Destroy(PackPanelmanager.PackPanelview.Content.transform.GetChild(d).gameObject);
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet > 0)
        {
            for (int f = 0; f < PackPanelmanager.PackPanelview.Pet_Prop.transform.childCount; f++)
            {
                Destroy(PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(f).gameObject);
            }
        }
    }


    /// <summary>
    /// Fills the slots built by Refresh with item objects, then redraws the shortcut icons. It only
    /// adds, so callers run Cancel first to clear the previous items; otherwise a slot would hold
    /// two items and the lookups that read GetChild(0) would find the older one.
    /// </summary>
    public void RefreshTwo()
    {

        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet > 0)
        {
            for (int k = 0; k < UiManager._Instance.playerdata.petGrid.Count; k++)
            {
                GameObject obj = Instantiate(PackPanelmanager.PackPanelview.PackPanelItem);
                // Number in the saved data is 1-based while slot indices are 0-based: an entry
                // with Number 5 goes under child 4, the fifth pet slot.
                int a = UiManager._Instance.playerdata.petGrid[k].Number - 1;
                obj.transform.SetParent(PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a));
                // Snapping to the parent's position and resetting the scale to 1 lines the item up
                // with its slot, since SetParent keeps the world position and scale the object had
                // when it was created.
                obj.transform.position = obj.transform.parent.position;
                obj.transform.Find("Quantity").GetComponent<Text>().text = UiManager._Instance.playerdata.petGrid[k].Quantity.ToString();
                obj.tag = "PetItem";
                obj.GetComponent<PackPanelItem>().PropId = UiManager._Instance.playerdata.petGrid[k].Id;
                obj.GetComponent<PackPanelItem>().Num = a;
                obj.GetComponent<PackPanelItem>().Their = 3;
                obj.GetComponent<PackPanelItem>().isShowZones = true;
                obj.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                // When no prop in DataManager matches the id, the item keeps the prefab's sprite.
                for (int m = 0; m < DataManager._Instance.prop.Count; m++)
                {
                    if (DataManager._Instance.prop[m].Id == UiManager._Instance.playerdata.petGrid[k].Id)
                    {
                        obj.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[m].IconId);
                        break;

                    }
                }
                // Only the item whose Num plus one equals Xuan is highlighted, and only while the
                // pet pack holds the selection: with Type 3 and Xuan 5, the item with Num 4 shows
                // its Image.
                if (Type == 3)
                {
                    if (obj.GetComponent<PackPanelItem>().Num + 1 == Xuan)
                    {
                        obj.transform.Find("Image").gameObject.SetActive(true);
                    }
                    else
                    {
                        obj.transform.Find("Image").gameObject.SetActive(false);
                    }
                }
                else
                {
                    obj.transform.Find("Image").gameObject.SetActive(false);
                }
            }
        }



        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            // Num in AcctonProp is also 1-based; the item goes under Content child Num minus one,
            // and its PackPanelItem keeps that 0-based index.
            int num = UiManager._Instance.playerdata.AcctonProp[i].Num - 1;
            GameObject obj = Instantiate(PackPanelmanager.PackPanelview.PackPanelItem);
            obj.GetComponent<PackPanelItem>().PropId = UiManager._Instance.playerdata.AcctonProp[i].Id;
            obj.GetComponent<PackPanelItem>().Num = num;
            obj.GetComponent<PackPanelItem>().Their = 1;
            obj.transform.SetParent(PackPanelmanager.PackPanelview.Content.transform.GetChild(num));
            obj.transform.position = obj.transform.parent.position;
            obj.transform.Find("Quantity").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonProp[i].Quantity.ToString();
            obj.name = "PackItem";
            obj.tag = "PackItem";
            obj.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            // Same highlight rule as for the pet items, applied when Type is 1.
            if (Type == 1)
            {
                if (obj.GetComponent<PackPanelItem>().Num + 1 == Xuan)
                {
                    obj.transform.Find("Image").gameObject.SetActive(true);
                }
                else
                {
                    obj.transform.Find("Image").gameObject.SetActive(false);
                }
            }
            else
            {
                obj.transform.Find("Image").gameObject.SetActive(false);
            }
            for (int j = 0; j < DataManager._Instance.prop.Count; j++)
            {
                if (DataManager._Instance.prop[j].Id == UiManager._Instance.playerdata.AcctonProp[i].Id)
                {
                    obj.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[j].IconId);
                    break;

                }
            }
        }
        // ShortcutA holds a prop id, with 0 meaning empty. When Tools.PropNum returns zero or less
        // for that id, the shortcut is cleared and the account saved, so the slot is emptied here
        // rather than showing an icon.
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == 0)
        {
            PackPanelmanager.PackPanelview.ShortcutA.GetComponent<Image>().sprite = null;
            PackPanelmanager.PackPanelview.ShortcutA.GetComponent<Image>().color = Color.clear;
        }
        else if (Tools.PropNum(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA) > 0)
        {

            // If the id matches no prop, the icon is left as it was.
            for (int i = 0; i < DataManager._Instance.prop.Count; i++)
            {
                if (DataManager._Instance.prop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA)
                {
                    PackPanelmanager.PackPanelview.ShortcutA.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                    PackPanelmanager.PackPanelview.ShortcutA.GetComponent<Image>().color = Color.white;
                    break;
                }

            }
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = 0;
            Tools.UpdateAccount(DataManager._Instance.Curret);
            PackPanelmanager.PackPanelview.ShortcutA.GetComponent<Image>().sprite = null;
            PackPanelmanager.PackPanelview.ShortcutA.GetComponent<Image>().color = Color.clear;
        }


        // A negative ShortcutB shows ProB and leaves the B icon untouched; 0 and positive values
        // go through the same three cases as ShortcutA.
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB < 0)
        {
            PackPanelmanager.PackPanelview.ProB.gameObject.SetActive(true);
        }
        else
        {
            PackPanelmanager.PackPanelview.ProB.gameObject.SetActive(false);
            if(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB==0)
            {
                PackPanelmanager.PackPanelview.ShortcutB.GetComponent<Image>().sprite = null;
                PackPanelmanager.PackPanelview.ShortcutB.GetComponent<Image>().color = Color.clear;
            }
            else if (Tools.PropNum(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB) > 0)
            {

                for (int i = 0; i < DataManager._Instance.prop.Count; i++)
                {
                    if (DataManager._Instance.prop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB)
                    {
                        PackPanelmanager.PackPanelview.ShortcutB.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                        PackPanelmanager.PackPanelview.ShortcutB.GetComponent<Image>().color = Color.white;
                        break;

                    }
                }
            }
            else
            {
                UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
                Tools.UpdateAccount(DataManager._Instance.Curret);
                PackPanelmanager.PackPanelview.ShortcutB.GetComponent<Image>().sprite = null;
                PackPanelmanager.PackPanelview.ShortcutB.GetComponent<Image>().color = Color.clear;
            }
        }

    }

    //取消功能
    public void Cancel()
    {
        // Removes the item objects but keeps the slots. The first child of each of the first
        // NowPackNum Content slots is destroyed, and the pet slots up to NowPetNum are cleared too
        // when the player has a pet; slots past those counts are not visited.
        UiManager._Instance.PackPanelManager.PackPanelview.PackImage.gameObject.SetActive(false);
        for (int i = 0; i < NowPackNum; i++)
        {
            if (PackPanelmanager.PackPanelview.Content.transform.GetChild(i).childCount > 0)
            {
                Destroy(PackPanelmanager.PackPanelview.Content.transform.GetChild(i).GetChild(0).gameObject);
            }
        }

        if (UiManager._Instance.playerdata.AcctonArchive[0].Pet > 0)
        {
            for (int i = 0; i < NowPetNum; i++)
            {
                if (PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).childCount > 0)
                {
                    Destroy(PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(i).GetChild(0).gameObject);
                }
            }
        }
    }

    //点击药物装备的具体信息
    public void ExpurgatePlayer(int num)
    {
        // Handles a click on the 0-based slot num in the container that Type names. An
        // unhighlighted item becomes highlighted, Xuan is set to num plus one and its details are
        // shown; clicking it again hides the highlight, sets Xuan to 0 and closes the details. For
        // example, clicking index 2 gives Xuan 3, and a second click gives 0.
        if (Type == 1)
        {
            for (int d = 0; d < NowPackNum; d++)
            {

                if (d == num)
                {
                    // The clicked slot has to hold an item, because GetChild(0) is read here
                    // without checking childCount.
                    if (!PackPanelmanager.PackPanelview.Content.transform.GetChild(d).GetChild(0).Find("Image").gameObject.activeSelf)
                    {
                        PackPanelmanager.PackPanelview.Content.transform.GetChild(d).GetChild(0).Find("Image").gameObject.SetActive(true);
                        Xuan = d + 1;
                        Tools.ShowProp(PackPanelmanager.PackPanelview.Content.transform.GetChild(d).GetChild(0).GetComponent<PackPanelItem>().PropId);

                    }
                    else
                    {
                        PackPanelmanager.PackPanelview.Content.transform.GetChild(d).GetChild(0).Find("Image").gameObject.SetActive(false);
                        Xuan = 0;
                        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                    }

                }
                else
                {
                    // Every other filled slot loses its highlight, so at most one item in the pack
                    // stays marked.
                    if (PackPanelmanager.PackPanelview.Content.transform.GetChild(d).childCount > 0)
                    {
                        PackPanelmanager.PackPanelview.Content.transform.GetChild(d).GetChild(0).Find("Image").gameObject.SetActive(false);
                    }
                }
            }
            // The pet pack's highlights are cleared too, so the new pack selection is not shown
            // next to one in the pet pack.
            if(UiManager._Instance.playerdata.AcctonArchive[0].Pet>0)
            {
                for (int d = 0; d < PackPanelmanager.PackPanelview.Pet_Prop.transform.childCount; d++)
                {
                    if (PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(d).childCount > 0)
                    {
                        PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(d).GetChild(0).Find("Image").gameObject.SetActive(false);
                    }
                }
            }
            

        }
        else if(Type==3)
        {
            // Same toggle over all Pet_Prop children, followed by clearing the pack highlights
            // within NowPackNum.
            for (int a=0;a< PackPanelmanager.PackPanelview.Pet_Prop.transform.childCount;a++)
            {
                if(a==num)
                {
                    if (!PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).GetChild(0).Find("Image").gameObject.activeSelf)
                    {
                        PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).GetChild(0).Find("Image").gameObject.SetActive(true);
                        Xuan = a + 1;
                        Tools.ShowProp(PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).GetChild(0).GetComponent<PackPanelItem>().PropId);

                    }
                    else
                    {
                        PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).GetChild(0).Find("Image").gameObject.SetActive(false);
                        Xuan = 0;
                        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                    }
                }else
                {
                    if (PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).childCount > 0)
                    {
                        PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(a).GetChild(0).Find("Image").gameObject.SetActive(false);
                    }
                }
            }

            for (int a = 0; a < NowPackNum; a++)
            {
                if (PackPanelmanager.PackPanelview.Content.transform.GetChild(a).childCount > 0)
                {
                    PackPanelmanager.PackPanelview.Content.transform.GetChild(a).GetChild(0).Find("Image").gameObject.SetActive(false);
                }
            }
        }

    }

    //丢弃
    public void CancelBtn()
    {
        // Discards the selected item. Its object is destroyed at once and Tools.CancelPlayer or
        // Tools.CancelPetPlayer receives the 1-based Xuan, then the detail panel closes and the
        // selection is cleared. Nothing happens when Xuan is 0 or Type is neither 1 nor 3.
        if (Xuan > 0)
        {
            if (Type == 1)
            {
                Destroy(PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                Tools.CancelPlayer(Xuan);
                UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                Xuan = 0;

            }
            else if (Type == 3)
            {
                Destroy(PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                Tools.CancelPetPlayer(Xuan);
                UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
                Xuan = 0;

            }
        }
    }

    public void Resolution()
    {
        // Needs a selection. For the pack, it checks that the active account holds fewer
        // AcctonProp entries than NowPackNum, finds the first Content slot with no child, and
        // passes the 1-based Xuan and that 0-based index to Tools.ResolutionPlayer. After that
        // call it redraws the items with Cancel and RefreshTwo. With 20 slots and 20 entries it
        // returns without a change.
        if (Xuan == 0)
        {
            return;
        }
        if (Type == 1)
        {
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
                {
                    int Num = NowPackNum;

                    if (DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count < Num)
                    {
                        for (int g = 0; g < DataManager._Instance.Curret.AcctonData[i].AcctonProp.Count; g++)
                        {
                            for (int j = 0; j < NowPackNum; j++)
                            {
                                if (PackPanelmanager.PackPanelview.Content.transform.GetChild(j).childCount < 1)
                                {
                                    Tools.ResolutionPlayer(Xuan, j);
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                    return;
                                }
                            }
                        }
                    }
                    // Reached when the account has no room or no empty slot was found; either way
                    // the search over accounts stops at the first match.
                    return;

                }
            }
        }
        else if (Type == 3)
        {
            // Same steps for the pet pack: petGrid entries are counted against NowPetNum, Pet_Prop
            // is scanned and Tools.ResolutionPet is called.
            for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
            {
                if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
                {
                    int Num = NowPetNum;

                    if (DataManager._Instance.Curret.AcctonData[i].petGrid.Count < Num)
                    {
                        for (int g = 0; g < DataManager._Instance.Curret.AcctonData[i].petGrid.Count; g++)
                        {
                            for (int j = 0; j < NowPetNum; j++)
                            {
                                if (PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(j).childCount < 1)
                                {
                                    Tools.ResolutionPet(Xuan, j);
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                    return;
                                }

                            }
                        }
                    }
                    return;

                }
            }
        }

    }


    //使用功能
    public void Use()
    {
        // Uses the selected item by passing the 1-based Xuan and the slot count to Tools.PlayerUse
        // or Tools.PlayerPetUse. A result of 0 makes the code destroy the item object and reset
        // both Xuan and Type.
        if (Xuan > 0)
        {
            //药物
            if (Type == 1)
            {
                int NowNum = NowPackNum;
                int num = Tools.PlayerUse(Xuan, NowNum);
                if (num == 0)
                {
                    Destroy(PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                    Xuan = 0;
                    Type = 0;
                }
            }
            //宠物
            else if (Type == 3)
            {
                // This local shadows the field and holds the same value.
                int NowPetNum = this.NowPetNum;
                int num = Tools.PlayerPetUse(Xuan, NowPetNum);
                if (num == 0)
                {
                    Destroy(PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).gameObject);
                    Xuan = 0;
                    Type = 0;
                }
            }

            // The detail panel stays open while the item is still selected, and closes only once
            // Xuan has dropped to 0.
            if (Xuan == 0)
            {
                UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
            }
            // The items are redrawn after each use so quantities follow the data; with Xuan still
            // set, RefreshTwo marks the same slot again.
            UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
            UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
        }

    }


    public void PackDeselect()
    {
        // Clears the highlight and selection and closes the detail panel, like the first part of
        // Back, but leaves the pack panel open.
        if (Xuan > 0)
        {

            if (Type == 1)
            {
                PackPanelmanager.PackPanelview.Content.transform.GetChild(Xuan - 1).GetChild(0).Find("Image").gameObject.SetActive(false);

            }
            else if (Type == 3)
            {
                PackPanelmanager.PackPanelview.Pet_Prop.transform.GetChild(Xuan - 1).GetChild(0).Find("Image").gameObject.SetActive(false);
            }
            Xuan = 0;
            UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
        }
    }



    /// <summary>
    /// A type of 1 clears shortcut A, and any other value clears shortcut B. The stored grid is
    /// cleared together with the item id, then the change is saved and both the pack and the main
    /// panel icons are redrawn.
    /// </summary>
    public void Shortcut(int type)
    {
        if(type==1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutAGrid = 0;
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].ShortcutBGrid = 0;
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // Cancel runs before RefreshTwo so the old item objects are cleared instead of new ones
        // stacking on them; the main panel is then redrawn through MainPropIcon.
        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
        UiManager._Instance.MainPanelManager.MainPanelctrl.MainPropIcon();
    }

    /// <summary>
    /// Runs UiManager.InitJiePanel and then calls Refresh with 0 on that panel's controller.
    /// </summary>
    public void JiePanel()
    {
        UiManager._Instance.InitJiePanel();

        UiManager._Instance.JiePanelManager.JiePanelctrl.Refresh(0);
    }
}
