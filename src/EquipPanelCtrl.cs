/*
 * Lists the player's owned weapons, suits and back items in one scroll view, tagging each with
 * kind 1, 2 or 3. Refresh clears the list and reads the first archive of UiManager's playerdata to
 * know what is worn. For each owned record it looks up the matching table row for name and icon,
 * and then Item builds the entry.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 装备: the owned weapons (1), suits (2) and back items (3), each an EquipItem; the worn ones
/// are marked.
/// </summary>
public class EquipPanelCtrl : MonoBehaviour
{
    public EquipPanelManager EquipPanelmanager;
    public GameObject Content;//装备列表
    public GameObject EquipItem;//预制件

    public void Init()
    {
        EquipPanelmanager = gameObject.GetComponent<EquipPanelManager>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        EquipItem = Resources.Load("EquipItem") as GameObject;
        // This controller finds its own widgets and binds its back button in Init, with no
        // separate view class.
        transform.Find("Bg/BackBtn").GetComponent<Button>().onClick.AddListener(Back);
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
        // Only the first archive is consulted for worn items, and an empty AcctonArchive throws
        // here.
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        foreach (AcctonWeapon w in UiManager._Instance.playerdata.AcctonWeapon)
        {
            // Find returns null when an owned Id has no weapon row, and reading NameTX then
            // throws. The suit and back loops behave the same way.
            Weapon row = DataManager._Instance.weapon.Find(r => r.Id == w.Id);
            Item(1, w.Id, w.State, row.NameTX, row.IconId, archive.Weapon == w.Id);
        }
        foreach (AcctonSuit s in UiManager._Instance.playerdata.AcctonSuit)
        {
            Suit row = DataManager._Instance.suit.Find(r => r.Id == s.Id);
            Item(2, s.Id, s.State, row.NameTX, row.IconId, archive.Clothing == s.Id);
        }
        foreach (AcctonBack b in UiManager._Instance.playerdata.AcctonBack)
        {
            Back row = DataManager._Instance.back.Find(r => r.Id == b.Id);
            Item(3, b.Id, b.State, row.NameTX, row.IconId, archive.Back == b.Id);
        }
    }

    private void Item(int type, int id, int sta, int name, int icon, bool worn)
    {
        GameObject item = Instantiate(EquipItem, Content.transform);
        item.GetComponent<EquipItem>().Type = type;
        item.GetComponent<EquipItem>().id = id;
        item.GetComponent<EquipItem>().sta = sta;
        // The lowercase type field carries the worn flag as 1 or 0. It is separate from Type,
        // which holds the kind.
        item.GetComponent<EquipItem>().type = worn ? 1 : 0;
        item.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(name);
        item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(icon);
        // State 2 shows the icon in full colour, and any other state greys it. For example, an
        // owned suit with State 1 appears grey.
        item.transform.Find("Icon").GetComponent<Image>().color = sta == 2 ? Color.white : Color.gray;
        item.transform.Find("Image").gameObject.SetActive(worn);
    }
}
