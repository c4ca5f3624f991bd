/*
 * Controls the storage box panel for the building whose ID is in BuildID. Refresh rebuilds one
 * empty cell per slot of that building's Architecture record, and RefreshTwo then fills those
 * cells with item icons, so Refresh has to come first. Xuan holds the selected slot, with 0
 * meaning none. ExpurgatePlayer toggles the selection and BoxDeselect clears it, and each also
 * drives the prop detail panel and redraws the items.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 储物箱: the grids of the box building BuildID (its Architecture record) and the items it holds;
/// items are dragged between it and the pack (PackPanelItem), and clicking one selects it.
/// </summary>
public class BoxPanelCtrl : MonoBehaviour
{
    public BoxPanelManager BoxPanelmanager;
    public int BuildID;//箱子的建筑ID
    public int Type;
    public int Number;
    public int Xuan;//选中的格子 从1起

    public void Init()
    {
        BoxPanelmanager = gameObject.GetComponent<BoxPanelManager>();
    }

    public void Back()
    {
        BoxDeselect();
        gameObject.SetActive(false);
        UiManager._Instance.BoxOpen = false;
    }

    private Architecture Box()
    {
        // Looked up by ID on every call. It returns null when no building matches, and every
        // caller dereferences the result.
        return UiManager._Instance.playerdata.PlayerArchitecture.Find(a => a.ID == BuildID);
    }

    /// <summary>
    /// 箱子的格子
    /// </summary>
    public void Refresh()
    {
        Transform content = BoxPanelmanager.BoxPanelview.Content.transform;
        for (int i = 0; i < content.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and the old cells remain children until then.
            Destroy(content.GetChild(i).gameObject);
        }
        for (int i = 0; i < Box().Grid; i++)
        {
            GameObject grid = Instantiate(BoxPanelmanager.BoxPanelview.Grid, content);
            grid.name = string.Format("Grid{0}", i);
            grid.tag = "Grid";
            // Cells get a 0-based Id. Type 2 marks them as box cells, the same value that box
            // items receive as Their.
            grid.GetComponent<GridItem>().Id = i;
            grid.GetComponent<GridItem>().Type = 2;
        }
    }

    /// <summary>
    /// 箱子里的道具
    /// </summary>
    public void RefreshTwo()
    {
        Transform content = BoxPanelmanager.BoxPanelview.Content.transform;
        for (int i = 0; i < content.childCount; i++)
        {
            if (content.GetChild(i).childCount > 0)
            {
                Destroy(content.GetChild(i).GetChild(0).gameObject);
            }
        }
        foreach (AcctonProp prop in Box().prop)
        {
            // prop.Num is the 1-based slot, so Num 3 goes into child index 2, named Grid2. The
            // item's own Num field stores that 0-based index.
            GameObject obj = Instantiate(BoxPanelmanager.BoxPanelview.PackPanelItem, content.GetChild(prop.Num - 1));
            obj.name = "BoxItem";
            obj.tag = "BoxItem";
            obj.GetComponent<PackPanelItem>().PropId = prop.Id;
            obj.GetComponent<PackPanelItem>().Num = prop.Num - 1;
            obj.GetComponent<PackPanelItem>().Their = 2;
            obj.GetComponent<PackPanelItem>().BuildID = BuildID;
            obj.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(prop.Id));
            obj.transform.Find("Quantity").GetComponent<Text>().text = prop.Quantity.ToString();
            // The highlight shows only on the item whose slot equals Xuan, and both values are
            // 1-based.
            obj.transform.Find("Image").gameObject.SetActive(prop.Num == Xuan);
        }
    }

    /// <summary>
    /// 选中格子num (从0起) 的道具, again to let it go
    /// </summary>
    public void ExpurgatePlayer(int num)
    {
        // num is 0-based. Clicking slot 0 when Xuan is 0 sets Xuan to 1, and clicking the same
        // slot again returns Xuan to 0.
        Xuan = Xuan == num + 1 ? 0 : num + 1;
        if (Xuan > 0)
        {
            // Shows details for the prop whose 1-based Num equals the new Xuan.
            Tools.ShowProp(Box().prop.Find(p => p.Num == Xuan).Id);
        }
        else
        {
            UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
        }
        RefreshTwo();
    }

    public void BoxDeselect()
    {
        // This acts only when something is selected, so closing a box with nothing selected does
        // not touch the prop panel or redraw.
        if (Xuan > 0)
        {
            Xuan = 0;
            UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Back();
            RefreshTwo();
        }
    }
}
