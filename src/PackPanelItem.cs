/*
 * Makes one item slot in the pack, chest or pet-pack grid draggable and clickable, and moves the
 * item's record between the player's lists when it is dropped. Start wires the click and locks
 * items bound to a shortcut. OnBeginDrag lifts the item onto the root canvas and stops it blocking
 * raycasts, and OnDrag follows the mouse and shows the drop zones. OnEndDrag reads the object
 * under the pointer and, by its tag and by Their, picks a move, merge, swap or shortcut change.
 * After a data change it saves the account and rebuilds the panels; otherwise the item snaps back
 * to its saved parent, and MoveOver hides the zones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Besides the three drag handlers it implements ICanvasRaycastFilter, which lets the item stop
/// catching pointer raycasts while it is dragged, so the drop target beneath it can be found at
/// drag end.
/// </summary>
public class PackPanelItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, ICanvasRaycastFilter
{
    /// <summary>
    /// Start replaces this with the Button on the same GameObject, so a value set in the Inspector
    /// does not last.
    /// </summary>
    public Button Btn;
    /// <summary>
    /// 物品ID
    /// </summary>
    public int PropId;
    /// <summary>
    /// 面板 1包裹 2仓库 3灵物包裹
    /// </summary>
    public int Their;
    /// <summary>
    /// 位置
    /// </summary>
    public int Num;
    /// <summary>
    /// 是放盒子的
    /// </summary>
    public int BuildID;

    /// <summary>
    /// 画布
    /// </summary>
    static private Transform canvasTra;
    /// <summary>
    /// 父物体
    /// </summary>
    private Transform nowParent;

    private Camera canvasCamera;

    /// <summary>
    /// Read by IsRaycastLocationValid. It is false only from drag start to drag end, so while
    /// dragging, the pointer raycast passes through this item and reports the slot or item under
    /// it, which OnEndDrag then reads.
    /// </summary>
    private bool isRaycastLocationValid = true;

    /// <summary>
    /// When true, OnDrag switches the drop zones on and off according to Their; when false,
    /// dragging changes no zones.
    /// </summary>
    public bool isShowZones = true;

    Vector3 PlayerPos;
    private void Start()
    {
        Btn = gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
        // Only the first archive entry holds the shortcuts. An item bound to shortcut A has this
        // component disabled, so the EventSystem sends it no drag events, and its tag is cleared,
        // so it is not matched as a PackItem drop target; red marks it.
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == PropId)
        {
            gameObject.GetComponent<PackPanelItem>().enabled = false;
            gameObject.GetComponent<Image>().color = Color.red;
            gameObject.tag = "Untagged";
        }
        // Same lock for shortcut B. If PropId equals both shortcuts, this block runs second and
        // the item ends up yellow.
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == PropId)
        {
            gameObject.GetComponent<PackPanelItem>().enabled = false;
            gameObject.tag = "Untagged";
            gameObject.GetComponent<Image>().color = Color.yellow;
        }
    }

    #region --拖动事件--
    /// <summary>
    /// 拖动开始
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        //消耗品详情关闭
        Deselect();
        //获取当前根画布
        if (canvasTra == null)
        {
            // Found by name once and cached in a static field shared by every item, so only the
            // first drag of any item pays for the search.
            canvasTra = GameObject.Find("Canvas").transform;
        }
        canvasCamera = Camera.main;
        //保存当前位置
        nowParent = transform.parent;
        //从背包的子集移除 直接添加到画布的子级
        transform.SetParent(canvasTra);
        // Turns off this item's raycast hits so that at drop time pointerCurrentRaycast finds what
        // lies below it rather than the item itself.
        isRaycastLocationValid = false;
    }

    /// <summary>
    /// 拖动过程
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
        // Sets the world position straight from the screen-space mouse position, which matches the
        // pointer only when the canvas's world units are screen pixels.
        transform.position = Input.mousePosition;

        //拖动过程 如果是打开仓库后拖动物品
        if (isShowZones == true)
        {
            // Runs on every drag frame. A pack item hides the pack zone and shows the pet zone,
            // and shows the chest zone only if a chest is open. Moves within the pack go through
            // items tagged PackItem, not through the pack zone.
            if (Their == 1)
            {
                UiManager._Instance.PackPanelManager.PackPanelview.PackG.gameObject.SetActive(false);
                UiManager._Instance.PackPanelManager.PackPanelview.PetG.gameObject.SetActive(true);
                if (UiManager._Instance.BoxOpen)
                {
                    UiManager._Instance.BoxPanelManager.BoxPanelview.BoxG.gameObject.SetActive(true);
                }
            }
            else if (Their == 2)
            {
                // A chest item shows the pack and pet zones only while the pack panel is open, and
                // always hides the chest zone, because moves within the chest go through BoxItem
                // targets.
                if (UiManager._Instance.PackOpen)
                {
                    UiManager._Instance.PackPanelManager.PackPanelview.PackG.gameObject.SetActive(true);
                    UiManager._Instance.PackPanelManager.PackPanelview.PetG.gameObject.SetActive(true);
                }
                UiManager._Instance.BoxPanelManager.BoxPanelview.BoxG.gameObject.SetActive(false);
            }
            else if(Their == 3)
            {
                // A pet item shows the pack zone, hides its own pet zone and shows the chest zone
                // if a chest is open.
                UiManager._Instance.PackPanelManager.PackPanelview.PackG.gameObject.SetActive(true);
                UiManager._Instance.PackPanelManager.PackPanelview.PetG.gameObject.SetActive(false);

                if (UiManager._Instance.BoxOpen)
                {
                    UiManager._Instance.BoxPanelManager.BoxPanelview.BoxG.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 隐藏 其他地方
    /// </summary>
    public void MoveOver()
    {
        // Each panel's zones are hidden only when that panel is open. OnEndDrag may call this more
        // than once on one drop; a repeat call changes nothing further.
        if (UiManager._Instance.PackOpen)
        {
            UiManager._Instance.PackPanelManager.PackPanelview.PackG.gameObject.SetActive(false);
            UiManager._Instance.PackPanelManager.PackPanelview.PetG.gameObject.SetActive(false);
        }
        if (UiManager._Instance.BoxOpen)
        {
            UiManager._Instance.BoxPanelManager.BoxPanelview.BoxG.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 拖动结束
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        // The object under the pointer when the drag ends. It is never this item, because its
        // raycast filter is off. When it is null, the item was dropped over nothing and goes back
        // to its slot.
        GameObject go = eventData.pointerCurrentRaycast.gameObject;
        if (go != null)
        {
            //如果是主面板
            if (Their == 1)
            {
                //放在仓库 放在(仓库位置标签)
                if (go.tag.Equals("BoxG"))
                {
                    // freeSlot records that a free chest slot was found. A free slot is a child of
                    // Content with no children, and its index i gives the 1-based position i + 1,
                    // e.g. index 2 becomes position 3.
                    bool freeSlot = false;
                    for (int i = 0; i < UiManager._Instance.BoxPanelManager.BoxPanelview.Content.transform.childCount; i++)
                    {
                        if (UiManager._Instance.BoxPanelManager.BoxPanelview.Content.transform.GetChild(i).childCount < 1)
                        {
                            freeSlot = true;

                            // Finds the pack record at 1-based position Num + 1, so Num is treated
                            // as this slot's 0-based index; for example, Num 4 matches the record
                            // whose Num is 5.
                            for (int a = 0; a < UiManager._Instance.playerdata.AcctonProp.Count; a++)
                            {
                                if (UiManager._Instance.playerdata.AcctonProp[a].Num == Num + 1)
                                {
                                    //交换道具
                                    AcctonProp acctonProp = new AcctonProp();
                                    acctonProp.Id = UiManager._Instance.playerdata.AcctonProp[a].Id;
                                    // The copied record takes the chest position of the empty
                                    // slot, 1-based, while Id and Quantity are carried over
                                    // unchanged.
                                    acctonProp.Num = i + 1;
                                    acctonProp.Quantity = UiManager._Instance.playerdata.AcctonProp[a].Quantity;

                                    for (int r=0;r< UiManager._Instance.playerdata.PlayerArchitecture.Count; r++)
                                    {
                                        // The target chest is the one whose ID equals the BuildID of
                                        // the BoxPanelCtrl two levels above the drop zone, so the
                                        // zone must stay at that depth.
                                        if (UiManager._Instance.playerdata.PlayerArchitecture[r].ID == go.transform.parent.parent.GetComponent<BoxPanelCtrl>().BuildID)
                                        {
                                            // The record is added to the chest before it is
                                            // removed from the pack, then the account is saved.
                                            // The chest panel is rebuilt, and the pack panel runs
                                            // Cancel before RefreshTwo.
                                            UiManager._Instance.playerdata.PlayerArchitecture[r].prop.Add(acctonProp);
                                            UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[a]);

                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // The dragged object is destroyed whenever an empty chest slot was seen, and
                    // the rebuilt panels draw the items again from the data. With no empty slot it
                    // returns to the parent saved at drag start.
                    if (freeSlot)
                    {
                        freeSlot = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        SetParentAndPosition(transform, nowParent);
                        
                    }
                    MoveOver();
                }
                else if (go.tag.Equals("PetG"))
                {
                    //放在(灵物包裹位置标签)
                    bool freeSlot = false;
                    // Scans the pet grid's slots in order. The break after the first empty one
                    // means the item takes the lowest free position; for example, with slots 0 and
                    // 1 filled and slot 2 empty, the new record gets Number 3.
                    for (int i = 0; i < UiManager._Instance.PackPanelManager.PackPanelview.Pet_Prop.transform.childCount; i++)
                    {
                        if (UiManager._Instance.PackPanelManager.PackPanelview.Pet_Prop.transform.GetChild(i).childCount < 1)
                        {
                            freeSlot = true;

                            for (int a = 0; a < UiManager._Instance.playerdata.AcctonProp.Count; a++)
                            {
                                // Same match as for the chest: the pack record whose Num equals
                                // this slot index plus one.
                                if (UiManager._Instance.playerdata.AcctonProp[a].Num == Num + 1)
                                {
                                    //交换道具
                                    PetGrid petGrid = new PetGrid();
                                    petGrid.Id= UiManager._Instance.playerdata.AcctonProp[a].Id;
                                    petGrid.Number = i + 1;
                                    petGrid.Quantity = UiManager._Instance.playerdata.AcctonProp[a].Quantity;

                                    // The pet list stores position in Number where pack records
                                    // use Num, so the copy maps Num to Number.
                                    UiManager._Instance.playerdata.petGrid.Add(petGrid);
                                    UiManager._Instance.playerdata.AcctonProp.Remove(UiManager._Instance.playerdata.AcctonProp[a]);
                            
                                    Tools.UpdateAccount(DataManager._Instance.Curret);
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();

                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // Stops after the first empty slot, so at most one record moves per
                            // drop.
                            break;
                        }
                        else
                        {
                            continue;
                        }
                        
                    }
                    if (freeSlot)
                    {
                        freeSlot = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        SetParentAndPosition(transform, nowParent);
                        // Every pet slot already has a child, so nothing changes and the item
                        // snaps back.
                        Debug.Log("没有空余位置了");
                    }
                    MoveOver();
                }
                else if (go.tag.Equals("Grid"))//放在(操作位置)
                {
                    //传入参数
                    int Gamenumber = Num;
                    // Dropped on a grid cell: the cell's GridItem Id and this slot index go to
                    // Tools.InProp, then the account is saved, the dragged object destroyed and
                    // the pack panel rebuilt.
                    int id= go.GetComponent<GridItem>().Id;

                    Tools.InProp(Gamenumber, id);

                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    Destroy(gameObject);

                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    MoveOver();
                }

                else if (go.tag.Equals("PackItem"))
                {
                    //放在(操作位置标签)
                    if (go.GetComponent<PackPanelItem>().PropId == PropId)
                    {
                        //传入参数
                        int Gamenumber = Num;
                        // The target is another pack item with the same PropId, so both 0-based
                        // slot indexes go to Tools.MergeProp. An item cannot land on itself,
                        // because its raycast filter is off.
                        int id = go.GetComponent<PackPanelItem>().Num;

                        Tools.MergeProp(Gamenumber, id);

                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        Destroy(gameObject);

                        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    }
                    else
                    {
                        //传入参数
                        int Gamenumber = Num;
                        // The target holds a different PropId, so the two slot indexes go to
                        // Tools.HanWeiPackProp.
                        int id = go.GetComponent<PackPanelItem>().Num;

                        Tools.HanWeiPackProp(Gamenumber, id);

                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        Destroy(gameObject);

                        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    }
                    MoveOver();
                }
                else if (go.tag.Equals("ShowA"))
                {
                    // The item always returns to its slot first. If it is already shortcut B, B is
                    // cleared and A is left as it is; otherwise A becomes this PropId. For
                    // example, ShortcutB 7 and PropId 7 gives ShortcutB 0. MainPropIcon then
                    // redraws the main panel's shortcut icons.
                    SetParentAndPosition(transform, nowParent);
                    if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == PropId)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = PropId;
                    }
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    UiManager._Instance.MainPanelManager.MainPanelctrl.MainPropIcon();
                    MoveOver();
                }
                else if (go.tag.Equals("ShowB"))
                {
                    // Mirror of the ShowA case: if the item is already shortcut A, A is cleared;
                    // otherwise B becomes this PropId.
                    SetParentAndPosition(transform, nowParent);
                    if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == PropId)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = 0;
                    }
                    else
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = PropId;
                    }
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    UiManager._Instance.MainPanelManager.MainPanelctrl.MainPropIcon();
                    MoveOver();
                }
                else
                {
                    // Any other tag under a pack item changes no data, so the item goes back to
                    // its slot.
                    SetParentAndPosition(transform, nowParent);
                }
                // Runs after every pack-item branch, including those that already hid the zones
                // themselves.
                MoveOver();
            }
            else if (Their == 2)
            {
                //放在仓库物品上
                if (go.tag.Equals("BoxItem"))
                {
                    //放在(操作位置标签)
                    if (go.GetComponent<PackPanelItem>().PropId == PropId)
                    {
                        //传入参数
                        int Gamenumber = Num;
                        // Same PropId on another chest item: both slot indexes and this item's
                        // BuildID go to Tools.MergeBoxProp. Only the chest panel is rebuilt, since
                        // the pack is not touched.
                        int id = go.GetComponent<PackPanelItem>().Num;

                        Tools.MergeBoxProp(Gamenumber, id, BuildID);

                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        Destroy(gameObject);

                        UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                    }
                    else
                    {
                        //传入参数
                        int Gamenumber = Num;
                        // Different PropId: the two slot indexes and BuildID go to
                        // Tools.HanWeiBoxProp.
                        int id = go.GetComponent<PackPanelItem>().Num;

                        Tools.HanWeiBoxProp(Gamenumber, id, BuildID);

                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        Destroy(gameObject);

                        UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                    }
                }
                else if (go.tag.Equals("Grid"))
                {
                    //传入参数
                    int Gamenumber = Num;
                    // Dropped on a grid cell: the cell's GridItem Id, this slot index and BuildID
                    // go to Tools.InBoxProp.
                    int id = go.GetComponent<GridItem>().Id;

                    Tools.InBoxProp(Gamenumber, id, BuildID);

                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    Destroy(gameObject);

                    UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                }
                else if (go.tag.Equals("PackG"))
                {
                    //放在(包裹位置标签)
                    bool freeSlot = false;
                    // Finds the first empty pack slot, then the chest in PlayerArchitecture whose
                    // ID equals this item's own BuildID, then that chest's record at Num + 1. The
                    // record is copied to the pack at the slot's 1-based position and removed from
                    // the chest. Each loop breaks after its first hit, so at most one record
                    // moves.
                    for (int i = 0; i < UiManager._Instance.PackPanelManager.PackPanelview.Content.transform.childCount; i++)
                    {
                        if (UiManager._Instance.PackPanelManager.PackPanelview.Content.transform.GetChild(i).childCount < 1)
                        {
                            freeSlot = true;

                            for (int a = 0; a < UiManager._Instance.playerdata.PlayerArchitecture.Count; a++)
                            {
                                if (UiManager._Instance.playerdata.PlayerArchitecture[a].ID == BuildID)
                                {
                                    for (int b=0;b< UiManager._Instance.playerdata.PlayerArchitecture[a].prop.Count; b++)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b].Num == Num + 1)
                                        {
                                            //交换道具
                                            AcctonProp acctonProp = new AcctonProp();
                                            acctonProp.Id = UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b].Id;
                                            acctonProp.Num = i + 1;
                                            acctonProp.Quantity = UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b].Quantity;

                                            UiManager._Instance.playerdata.AcctonProp.Add(acctonProp);
                                            UiManager._Instance.playerdata.PlayerArchitecture[a].prop.Remove(UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b]);

                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;
                        }
                        else
                        {
                            continue;
                        }

                    }

                    if (freeSlot)
                    {
                        freeSlot = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        SetParentAndPosition(transform, nowParent);
                        // The pack has no empty slot, so the chest is left unchanged and the item
                        // returns.
                        Debug.Log("没有空余位置了");
                    }

                }
                else if (go.tag.Equals("PetG"))
                {
                    //放在(灵物包裹位置标签)
                    bool freeSlot = false;
                    // Same search as for the pack, but the record goes to the pet list, with
                    // Number set to the empty pet slot's 1-based position.
                    for (int i = 0; i < UiManager._Instance.PackPanelManager.PackPanelview.Pet_Prop.transform.childCount; i++)
                    {
                        if (UiManager._Instance.PackPanelManager.PackPanelview.Pet_Prop.transform.GetChild(i).childCount < 1)
                        {
                            freeSlot = true;

                            for (int a = 0; a < UiManager._Instance.playerdata.PlayerArchitecture.Count; a++)
                            {
                                if (UiManager._Instance.playerdata.PlayerArchitecture[a].ID == BuildID)
                                {
                                    for (int b = 0; b < UiManager._Instance.playerdata.PlayerArchitecture[a].prop.Count; b++)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b].Num == Num + 1)
                                        {
                                            //交换道具
                                            PetGrid petGrid = new PetGrid();
                                            petGrid.Id = UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b].Id;
                                            petGrid.Number = i + 1;
                                            petGrid.Quantity = UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b].Quantity;

                                            UiManager._Instance.playerdata.petGrid.Add(petGrid);
                                            UiManager._Instance.playerdata.PlayerArchitecture[a].prop.Remove(UiManager._Instance.playerdata.PlayerArchitecture[a].prop[b]);

                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();

                                            break;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;
                        }
                        else
                        {
                            continue;
                        }

                    }
                    if (freeSlot)
                    {
                        freeSlot = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        SetParentAndPosition(transform, nowParent);
                        Debug.Log("没有空余位置了");
                    }
                }
                else
                {
                    SetParentAndPosition(transform, nowParent);
                }
                // Hides the zones once after every chest-item branch.
                MoveOver();
            }
            else if (Their == 3)
            {
                //放在灵物包裹物品上
                if (go.tag.Equals("PetItem"))
                {
                    //放在(操作位置标签)
                    if (go.GetComponent<PackPanelItem>().PropId == PropId)
                    {
                        //传入参数
                        int Gamenumber = Num;
                        // Same PropId on another pet item: both slot indexes go to
                        // Tools.MergePetProp, and only the pack panel, which also shows the pet
                        // grid, is rebuilt.
                        int id = go.GetComponent<PackPanelItem>().Num;

                        Tools.MergePetProp(Gamenumber, id);

                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        Destroy(gameObject);

                        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    }
                    else
                    {
                        //传入参数
                        int Gamenumber = Num;
                        // Different PropId: the two slot indexes go to Tools.HanWeiPetProp.
                        int id = go.GetComponent<PackPanelItem>().Num;

                        Tools.HanWeiPetProp(Gamenumber, id);

                        Tools.UpdateAccount(DataManager._Instance.Curret);
                        Destroy(gameObject);

                        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                    }
                }
                else if (go.tag.Equals("Grid"))
                {
                    //传入参数
                    int Gamenumber = Num;
                    // Dropped on a grid cell: the cell's GridItem Id and this slot index go to
                    // Tools.InPetProp.
                    int id = go.GetComponent<GridItem>().Id;

                    Tools.InPetProp(Gamenumber, id);

                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    Destroy(gameObject);

                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                }
                else if (go.tag.Equals("PackG"))
                {
                    //放在(包裹位置标签)
                    bool freeSlot = false;
                    // Finds the first empty pack slot and the pet record whose Number is Num + 1,
                    // then moves it into the pack list as an AcctonProp at that slot's 1-based
                    // position.
                    for (int i = 0; i < UiManager._Instance.PackPanelManager.PackPanelview.Content.transform.childCount; i++)
                    {
                        if (UiManager._Instance.PackPanelManager.PackPanelview.Content.transform.GetChild(i).childCount < 1)
                        {
                            freeSlot = true;

                            for (int a = 0; a < UiManager._Instance.playerdata.petGrid.Count; a++)
                            {
                                if (UiManager._Instance.playerdata.petGrid[a].Number == Num+1)
                                {
                                    //交换道具
                                    AcctonProp acctonProp = new AcctonProp();
                                    acctonProp.Id = UiManager._Instance.playerdata.petGrid[a].Id;
                                    acctonProp.Num = i + 1;
                                    acctonProp.Quantity = UiManager._Instance.playerdata.petGrid[a].Quantity;

                                    UiManager._Instance.playerdata.AcctonProp.Add(acctonProp);
                                    UiManager._Instance.playerdata.petGrid.Remove(UiManager._Instance.playerdata.petGrid[a]);

                                    Tools.UpdateAccount(DataManager._Instance.Curret);
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                    UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                    break;


                                }
                                else
                                {
                                    continue;
                                }
                            }
   
                            break;
                        }
                        else
                        {
                            continue;
                        }

                    }
                    if (freeSlot)
                    {
                        freeSlot = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        SetParentAndPosition(transform, nowParent);
                        // No empty pack slot, so the pet record stays and the item returns.
                        Debug.Log("没有空余位置了");
                    }

                }
                else if (go.tag.Equals("BoxG"))
                {
                    //放在(仓库位置标签)
                    bool freeSlot = false;
                    // The target chest is taken from the BoxPanelCtrl two levels above the drop
                    // zone, as in the pack-to-chest case, not from this item's BuildID.
                    for (int i = 0; i < UiManager._Instance.BoxPanelManager.BoxPanelview.Content.transform.childCount; i++)
                    {
                        if (UiManager._Instance.BoxPanelManager.BoxPanelview.Content.transform.GetChild(i).childCount < 1)
                        {
                            freeSlot = true;

                            for (int a = 0; a < UiManager._Instance.playerdata.petGrid.Count; a++)
                            {
                                if (UiManager._Instance.playerdata.petGrid[a].Number == Num + 1)
                                {
                                    //交换道具
                                    AcctonProp acctonProp = new AcctonProp();
                                    acctonProp.Id = UiManager._Instance.playerdata.petGrid[a].Id;
                                    // The record copied from the pet list takes the chest position
                                    // of the empty slot, 1-based.
                                    acctonProp.Num = i + 1;
                                    acctonProp.Quantity = UiManager._Instance.playerdata.petGrid[a].Quantity;

                                    for (int r = 0; r < UiManager._Instance.playerdata.PlayerArchitecture.Count; r++)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerArchitecture[r].ID == go.transform.parent.parent.GetComponent<BoxPanelCtrl>().BuildID)
                                        {
                                            UiManager._Instance.playerdata.PlayerArchitecture[r].prop.Add(acctonProp);
                                            UiManager._Instance.playerdata.petGrid.Remove(UiManager._Instance.playerdata.petGrid[a]);

                                            Tools.UpdateAccount(DataManager._Instance.Curret);
                                            UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                                            UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            continue;
                        }

                    }
                    if (freeSlot)
                    {
                        freeSlot = false;
                        Destroy(gameObject);
                    }
                    else
                    {
                        SetParentAndPosition(transform, nowParent);
                        Debug.Log("没有空余位置了");
                    }
                }
                else
                {
                    SetParentAndPosition(transform, nowParent);
                }
                MoveOver();
            }
            else
            {
                // A Their value other than 1, 2 or 3 has no drop rules, so the item only returns
                // to its slot.
                SetParentAndPosition(transform, nowParent);
            }
            MoveOver();
        }
        else
        {
            // Dropped over nothing: back to the saved parent, and the zones are hidden.
            SetParentAndPosition(transform, nowParent);
            MoveOver();
        }
        // Raycast hits come back only after the drop has been handled, and this runs on every
        // path, including those where the object is destroyed.
        isRaycastLocationValid = true;
    }


    /// <summary>
    /// Rebuilds only the pack panel; unlike the drop paths, it does not call Cancel first.
    /// </summary>
    public void Delay()
    {
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
      
    }
    /// <summary>
    /// 设置父物体与自身位置
    /// </summary>
    /// <param name="child">自身</param>
    /// <param name="parent">父物体</param>
    private void SetParentAndPosition(Transform child, Transform parent)
    {
        // SetParent keeps the world position by default, so the next line moves the item onto the
        // parent's position to sit on the slot again.
        child.SetParent(parent);
        child.position = parent.position;
    }
    #endregion
    /// <summary>
    /// The canvas asks this for every raycast against this item. While the flag is false, the item
    /// is treated as missed whatever the point or camera, so both arguments are ignored.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return isRaycastLocationValid;
    }
    /// <summary>
    /// 背包详情关闭
    /// </summary>
    private void Deselect()
    {
        // Pack items and pet items both close the pack panel's details, and chest items close the
        // chest panel's; any other Their does nothing.
        if (Their == 1)
        {
            UiManager._Instance.PackPanelManager.PackPanelctrl.PackDeselect();
        }else if (Their == 2)
        {
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.BoxDeselect();
        }else if (Their == 3)
        {
            UiManager._Instance.PackPanelManager.PackPanelctrl.PackDeselect();
        }
    }

    /// <summary>
    /// Stores Their and Num in the matching controller's Type and Number, then calls
    /// ExpurgatePlayer with the slot index. Pet items use the pack controller, which can tell them
    /// apart by Type 3.
    /// </summary>
    private void OnChick()
    {
        if (Their == 1)
        {
            UiManager._Instance.PackPanelManager.PackPanelctrl.Type = Their;
            UiManager._Instance.PackPanelManager.PackPanelctrl.Number = Num;
            UiManager._Instance.PackPanelManager.PackPanelctrl.ExpurgatePlayer(Num);
        }
        else if (Their == 2)
        {
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.Type = Their;
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.Number = Num;
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.ExpurgatePlayer(Num);
        }
        else if (Their == 3)
        {
            UiManager._Instance.PackPanelManager.PackPanelctrl.Type = Their;
            UiManager._Instance.PackPanelManager.PackPanelctrl.Number = Num;
            UiManager._Instance.PackPanelManager.PackPanelctrl.ExpurgatePlayer(Num);
        }
    }


}
