using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造: the categories (BtnItem) and the buildings of the chosen one (NowType); a building that
/// can be paid is made for placing, and the building's buttons (BodyBtnItem: 1 confirm, 2 remove,
/// 3 turn, 4 countdown) show while one is placed or selected.
/// </summary>
public class BuildPanelCtrl : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;
    public int NowType = 1;//当前类别

    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
    }

    public void Back()
    {
        Tools.BuilBtnBack();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 类别按钮
    /// </summary>
    public void Refresh()
    {
        BuildPanelView view = BuildPanelmanager.BuildPanelview;
        for (int i = 0; i < view.TypeContent.transform.childCount; i++)
        {
            Destroy(view.TypeContent.transform.GetChild(i).gameObject);
        }
        for (int i = 1; i <= 4; i++)
        {
            GameObject btn = Instantiate(view.BtnItem, view.TypeContent.transform);
            btn.GetComponent<BtnItem>().Type = i;
            btn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(570 + i);
        }
        RefreshTwo(NowType);
        BtnFalse();
    }

    /// <summary>
    /// 类别type的建筑: the buildings (item rows) of that type.
    /// </summary>
    public void RefreshTwo(int type)
    {
        BuildPanelView view = BuildPanelmanager.BuildPanelview;
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        foreach (Item item in DataManager._Instance.item)
        {
            WorldNpc npc = DataManager._Instance.worldnpc.Find(w => w.Id == item.ObjectId);
            if (npc == null || item.Type != type)
            {
                continue;
            }
            GameObject go = Instantiate(view.BuildItem, view.Content.transform);
            go.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(npc.NameTX);
            Item chosen = item;
            go.GetComponent<Button>().onClick.AddListener(() => Place(chosen));
        }
    }

    /// <summary>
    /// 放置: made in front of the player for placing, if it can be paid.
    /// </summary>
    public void Place(Item item)
    {
        if (UiManager._Instance.AtPresentObj != null)
        {
            return;
        }
        Book book = DataManager._Instance.book.Find(b => b.Id == item.ObjectId);
        bool paid = book != null;
        int[,] cost = paid ? new int[,] { { book.PropAId, book.PropAQTY }, { book.PropBId, book.PropBQTY }, { book.PropCId, book.PropCQTY }, { book.PropDId, book.PropDQTY }, { book.PropEId, book.PropEQTY }, { book.PropFId, book.PropFQTY } } : new int[0, 2];
        for (int i = 0; i < cost.GetLength(0); i++)
        {
            paid = paid && (cost[i, 0] == 0 || Tools.PlayerPackMackNumber(cost[i, 0], cost[i, 1]));
        }
        if (!paid)
        {
            Tools.HinPanel(Tools.StrHin(524));
            return;
        }
        Vector3 place = UiManager._Instance.player.transform.position + UiManager._Instance.player.transform.forward * 5;
        GameObject house = Tools.GenerateTWO(0, item.ObjectId, new Vector3(Mathf.Round(place.x), place.y, Mathf.Round(place.z)), 0, 0, 0, null, null, null, 0);
        ObjectControlManager building = house.GetComponent<ObjectControlManager>();
        building.BuilInt = 1;
        building.ItemId = item.Id;
        building.ItemType = item.Type;
        UiManager._Instance.AtPresentObj = house;
        UiManager._Instance.OptForObject = house;
        Tools.MaterColor(house);
        BtnTrue();
    }

    /// <summary>
    /// 建筑按钮收起
    /// </summary>
    public void BtnFalse()
    {
        BuildPanelmanager.BuildPanelview.Body.SetActive(false);
    }

    /// <summary>
    /// 建筑按钮显示: all four
    /// </summary>
    public void BtnTrue()
    {
        Transform body = BuildPanelmanager.BuildPanelview.Body.transform;
        BuildPanelmanager.BuildPanelview.Body.SetActive(true);
        for (int i = 1; i <= 4; i++)
        {
            BodyBtn(i).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 选中的建筑的按钮 (its set buttonId): all four, or only removal for a broken one (show).
    /// </summary>
    public void ShowBtn(int buttonId, bool show)
    {
        BuildPanelmanager.BuildPanelview.Body.SetActive(true);
        for (int i = 1; i <= 4; i++)
        {
            BodyBtn(i).gameObject.SetActive(!show || i == 2);
        }
    }

    /// <summary>
    /// 刷新建筑列表, after one is bought
    /// </summary>
    public void ShowRe()
    {
        RefreshTwo(NowType);
    }

    private BodyBtnItem BodyBtn(int type)
    {
        Transform btn = BuildPanelmanager.BuildPanelview.Body.transform.Find("BodyBtn" + type);
        BodyBtnItem item = btn.GetComponent<BodyBtnItem>();
        if (item.Btn == null)
        {
            item.Type = type;
            item.Init();
        }
        return item;
    }
}
