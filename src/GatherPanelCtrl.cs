/*
 * Shows one category of the player's owned collectibles at a time in a scroll list. Init finds the
 * list and prefab and binds the back button and five tabs, each tab calling Refresh with its own
 * number. Refresh stores the category in Type and clears the list. For each owned record of that
 * category it finds the table row and passes the id, state, name, icon and whether the first
 * archive has it equipped to Item.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 收集: the owned records of one kind (1 suits, 2 mounts, 3 pets, 4 back items, 5 weapons), each a
/// GatherPanelItem; a locked one (State 1) cannot be chosen and the chosen one is marked.
/// </summary>
public class GatherPanelCtrl : MonoBehaviour
{
    public GatherPanelManager GatherPanelmanager;
    public GameObject Content;//列表
    public GameObject GatherPanelItem;//预制件
    public int Type;//类型

    public void Init()
    {
        GatherPanelmanager = gameObject.GetComponent<GatherPanelManager>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        GatherPanelItem = Resources.Load("GatherPanelItem") as GameObject;
        transform.Find("Bg/BackBtn").GetComponent<Button>().onClick.AddListener(Back);
        // 分类页签 1 到 5
        for (int i = 1; i <= 5; i++)
        {
            // Copies the loop variable so each lambda keeps its own tab number. Capturing i
            // directly would make every tab call Refresh(6), the value i holds after the loop.
            int tab = i;
            transform.Find("Bg/Tab" + i).GetComponent<Button>().onClick.AddListener(() => Refresh(tab));
        }
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh(int type)
    {
        // Type is set before any entries are built because Item copies it into each entry.
        this.Type = type;
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            Destroy(Content.transform.GetChild(i).gameObject);
        }
        Data data = UiManager._Instance.playerdata;
        // The chosen mark is compared against the first archive only, and an empty AcctonArchive
        // throws here.
        Archive archive = data.AcctonArchive[0];
        // A type outside 1 to 5 matches no case and leaves the list empty after clearing.
        switch (type)
        {
            case 1:
                foreach (AcctonSuit s in data.AcctonSuit)
                {
                    // Find returns null when an owned Id has no table row, and reading NameTX then
                    // throws. The other categories behave the same way.
                    Suit row = DataManager._Instance.suit.Find(r => r.Id == s.Id);
                    Item(s.Id, s.State, row.NameTX, row.IconId, archive.Clothing == s.Id);
                }
                break;
            case 2:
                foreach (AcctonCar c in data.AcctonCar)
                {
                    Car row = DataManager._Instance.car.Find(r => r.Id == c.Id);
                    Item(c.Id, c.State, row.NameTX, row.IconId, archive.Car == c.Id);
                }
                break;
            case 3:
                foreach (AcctonPet p in data.AcctonPet)
                {
                    Pet row = DataManager._Instance.pet.Find(r => r.Id == p.Id);
                    Item(p.Id, p.State, row.NameTX, row.IconId, archive.Pet == p.Id);
                }
                break;
            case 4:
                foreach (AcctonBack b in data.AcctonBack)
                {
                    Back row = DataManager._Instance.back.Find(r => r.Id == b.Id);
                    Item(b.Id, b.State, row.NameTX, row.IconId, archive.Back == b.Id);
                }
                break;
            case 5:
                foreach (AcctonWeapon w in data.AcctonWeapon)
                {
                    Weapon row = DataManager._Instance.weapon.Find(r => r.Id == w.Id);
                    Item(w.Id, w.State, row.NameTX, row.IconId, archive.Weapon == w.Id);
                }
                break;
        }
    }

    private void Item(int id, int state, int name, int icon, bool chosen)
    {
        GameObject item = Instantiate(GatherPanelItem, Content.transform);
        item.GetComponent<GatherPanelItem>().Type = Type;
        item.GetComponent<GatherPanelItem>().ID = id;
        item.GetComponent<GatherPanelItem>().stade = state;
        item.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(name);
        item.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(icon);
        // State 1 greys the icon, and every other state shows it white. EquipPanelCtrl, by
        // contrast, shows white only for State 2.
        item.transform.Find("Icon").GetComponent<Image>().color = state == 1 ? Color.gray : Color.white;
        // The Image child is the selection mark, turned on only for the record the first archive
        // has equipped.
        item.transform.Find("Image").gameObject.SetActive(chosen);
    }
}
