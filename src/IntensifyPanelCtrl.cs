/*
 * The selected equipment is kept in Type, Id, lv and Icon, which PresentRefresh or StrongShow set
 * and Row and Strong read. The improve row for that id and level gives the material, gold and Ep
 * costs and the success chance. Owned equipment and the player's stats come from UiManager's
 * playerdata, and table rows come from DataManager. After each upgrade attempt both the main HUD
 * and this list are rebuilt.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 强化: the owned weapons (1), suits (2) and back items (3), each an IntensifyItem; choosing one
/// shows its next level's cost (PresentRefresh) or that it is at its top (StrongShow), and Strong
/// pays the cost and raises its level with the improve row's Rate in hundredths.
/// </summary>
public class IntensifyPanelCtrl : MonoBehaviour
{
    public IntensifyPanelManager IntensifyPanelmanager;
    /// <summary>
    /// Strong uses Type to pick the owned list that gets the new level: 1 is weapons, 2 is suits,
    /// and any other value is back items.
    /// </summary>
    public int Type;//类型
    public int Id;//装备id
    public int lv;//装备等级
    public int Icon;//图标

    public void Init()
    {
        IntensifyPanelmanager = gameObject.GetComponent<IntensifyPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        IntensifyPanelView view = IntensifyPanelmanager.IntensifyPanelview;
        view.OptionalEquip.SetActive(true);
        view.Strong.SetActive(false);
        view.lvMax.SetActive(false);
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
        // and index i reaches every old item.
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        foreach (AcctonWeapon w in UiManager._Instance.playerdata.AcctonWeapon)
        {
            // Only owned entries whose State is 2 are listed, and the icon comes from the table
            // row with the same id.
            if (w.State == 2) Item(1, w.Id, w.Lv, DataManager._Instance.weapon.Find(r => r.Id == w.Id).IconId);
        }
        foreach (AcctonSuit s in UiManager._Instance.playerdata.AcctonSuit)
        {
            if (s.State == 2) Item(2, s.Id, s.Lv, DataManager._Instance.suit.Find(r => r.Id == s.Id).IconId);
        }
        foreach (AcctonBack b in UiManager._Instance.playerdata.AcctonBack)
        {
            if (b.State == 2) Item(3, b.Id, b.Lv, DataManager._Instance.back.Find(r => r.Id == b.Id).IconId);
        }
    }

    private void Item(int type, int id, int lv, int icon)
    {
        // Each item stores its type, id, level and icon on its IntensifyItem and shows its level,
        // for example "Lv3".
        GameObject item = Instantiate(IntensifyPanelmanager.IntensifyPanelview.IntensifyItem, IntensifyPanelmanager.IntensifyPanelview.Content.transform);
        item.GetComponent<IntensifyItem>().Type = type;
        item.GetComponent<IntensifyItem>().Id = id;
        item.GetComponent<IntensifyItem>().lv = lv;
        item.GetComponent<IntensifyItem>().Icon = icon;
        item.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(icon);
        item.transform.Find("Text").GetComponent<Text>().text = "Lv" + lv;
    }

    private Improve Row()
    {
        // Matches on equipment id and current level only, and returns null when no row fits.
        // Strong then returns without doing anything.
        return DataManager._Instance.improve.Find(r => r.EqId == Id && r.Lv == lv);
    }

    /// <summary>
    /// 当前强化: the cost and chance of the next level.
    /// </summary>
    public void PresentRefresh(int type, int id, int lv, int icon)
    {
        // Stores the selection so that a later Strong call acts on this item.
        this.Type = type;
        Id = id;
        this.lv = lv;
        Icon = icon;
        Improve row = Row();
        IntensifyPanelView view = IntensifyPanelmanager.IntensifyPanelview;
        view.Strong.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(icon);
        // For example, level 3 shows "Lv3 → Lv4".
        view.Strong.transform.Find("Lv").GetComponent<Text>().text = "Lv" + lv + " → Lv" + (lv + 1);
        string cost = "";
        // Each material adds its name, the count Tools.PropNum gives for that prop id, and the
        // required count, such as "name 3/5  ".
        foreach (int[] p in Cost(row))
        {
            cost += Tools.StrHin(Tools.PropName(p[0])) + " " + Tools.PropNum(p[0]) + "/" + p[1] + "  ";
        }
        // The gold and Ep costs follow the material list, each after its own label text.
        view.Strong.transform.Find("Cost").GetComponent<Text>().text = cost + Tools.StrHin(106) + row.Gold + "  " + Tools.StrHin(555) + row.Ep;
        // Shown as a percent because Strong compares Rate with a roll from 0 to 99.
        view.Strong.transform.Find("Rate").GetComponent<Text>().text = row.Rate + "%";
    }

    /// <summary>
    /// 满级显示
    /// </summary>
    public void StrongShow(int lv, int id, int icon)
    {
        this.lv = lv;
        Id = id;
        Icon = icon;
        IntensifyPanelView view = IntensifyPanelmanager.IntensifyPanelview;
        view.lvMax.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(icon);
        view.lvMax.transform.Find("Lv").GetComponent<Text>().text = "Lv" + lv;
    }

    private static int[][] Cost(Improve row)
    {
        // Each pair is a prop id and a required count, and pairs with id 0 are dropped. For
        // example, InAP 12 with InAPN 3 and InBP 0 leaves only [12, 3].
        return new int[][] { new[] { row.InAP, row.InAPN }, new[] { row.InBP, row.InBPN }, new[] { row.InCP, row.InCPN }, new[] { row.InDP, row.InDPN } }
            .Where(p => p[0] > 0).ToArray();
    }

    /// <summary>
    /// 强化: pays and rolls; success raises the level.
    /// </summary>
    public void Strong()
    {
        Improve row = Row();
        // The first archive holds the gold and PlayerPower that the upgrade spends.
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        if (row == null)
        {
            return;
        }
        // Every material is checked before any is consumed, so a failed check leaves the pack,
        // gold and power unchanged.
        foreach (int[] p in Cost(row))
        {
            if (!Tools.PlayerPackMackNumber(p[0], p[1]))
            {
                Tools.HinPanel(Tools.StrHin(511));
                return;
            }
        }
        if (archive.Gold < row.Gold)
        {
            Tools.HinPanel(Tools.StrHin(536));
            return;
        }
        if (archive.PlayerPower < row.Ep)
        {
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }
        // Costs are paid before the roll, so a failed attempt still spends them.
        foreach (int[] p in Cost(row))
        {
            Tools.PlayerCosProp(p[0], p[1]);
        }
        archive.Gold -= row.Gold;
        archive.PlayerPower -= row.Ep;
        // The integer Random.Range(0, 100) gives 0 to 99. With Rate 30, the 30 values from 0 to 29
        // succeed. Rate 100 always succeeds and Rate 0 never does.
        if (Random.Range(0, 100) < row.Rate)
        {
            lv += 1;
            // The raised level is written back into the matching owned entry so that the list and
            // later rows use it.
            if (Type == 1) UiManager._Instance.playerdata.AcctonWeapon.Find(w => w.Id == Id).Lv = lv;
            else if (Type == 2) UiManager._Instance.playerdata.AcctonSuit.Find(w => w.Id == Id).Lv = lv;
            else UiManager._Instance.playerdata.AcctonBack.Find(w => w.Id == Id).Lv = lv;
            Tools.HinPanel(Tools.StrHin(706));
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(707));
        }
        // UpdateAccount is passed DataManager's Curret after the changes. The HUD then shows the
        // new gold and power, and Refresh rebuilds the list with the new level and hides the cost
        // panel again.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Refresh();
    }
}
