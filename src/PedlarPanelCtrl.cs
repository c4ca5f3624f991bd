/*
 * Fills a trading panel with the offers of one NPC. Init must run first, because Refresh and Omit
 * both read the manager it finds. The caller sets NpcId and then calls Refresh. Refresh clears old
 * rows through Omit, then takes the first record in DataManager's pedlar list that matches NpcId.
 * It builds one row for each filled slot A to D, and each row's PedlarItem gets that slot's
 * values. Back clears NpcId and hides the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class PedlarPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Sibling component holding the view. Refresh and Omit dereference it without a check, so it
    /// must be set by Init before either runs.
    /// </summary>
    public PedlarPanelManager PedlarPanelmanager;
    /// <summary>
    /// Selects which pedlar record Refresh shows. After Back it is 0, so a Refresh at that point
    /// would match any record whose NpcId is 0.
    /// </summary>
    public int NpcId;
    public void Init()
    {
        // GetComponent yields null when the GameObject has no PedlarPanelManager, and later calls
        // would then fail on the first access.
        PedlarPanelmanager = this.gameObject.GetComponent<PedlarPanelManager>();
    }
    public void Back()
    {
        // NpcId is cleared before the panel is deactivated, so a new NpcId must be set before the
        // next Refresh.
        NpcId = 0;
        this.gameObject.SetActive(false);
    }
    public void Refresh()
    {
        // Old rows are removed first; without this, each Refresh would append a second copy of the
        // list.
        Omit();
        PedlarPanelmanager.PedlarPanelview.Title.text = Tools.StrHin(541);
        for (int i = 0; i < DataManager._Instance.pedlar.Count; i++)
        {
            if (DataManager._Instance.pedlar[i].NpcId == NpcId)
            {
                // A Type of 1 picks string 542 for the tips, and any other value picks 543. Type
                // is also copied into every row below.
                if (DataManager._Instance.pedlar[i].Type == 1)
                {
                    PedlarPanelmanager.PedlarPanelview.Tips.text = Tools.StrHin(542);
                }
                else
                {
                    PedlarPanelmanager.PedlarPanelview.Tips.text = Tools.StrHin(543);
                }
                // A prop id of 0 marks an empty slot and gives no row. One record therefore yields
                // between zero and four rows, in the order A, B, C, D.
                if (DataManager._Instance.pedlar[i].APropId != 0)
                {
                    GameObject item = Instantiate(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);
                    item.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].APropId));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].APropId));
                    item.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].APropNum.ToString();
                    // The price label is the gold number followed by string 106. For example,
                    // AGold 50 gives "50" with that text appended.
                    item.transform.Find("Price").GetComponent<Text>().text = DataManager._Instance.pedlar[i].AGold + Tools.StrHin(106);
                    // Each row stores the record Id and the slot's own prop, count and gold. Init
                    // is called only after all five fields are set, so it sees the final values.
                    item.GetComponent<PedlarItem>().Id = DataManager._Instance.pedlar[i].Id;
                    item.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;
                    item.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].APropId;
                    item.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].APropNum;
                    item.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].AGold;
                    item.GetComponent<PedlarItem>().Init();
                }
                // Slot B follows the same steps as slot A, using the B fields.
                if (DataManager._Instance.pedlar[i].BPropId != 0)
                {
                    GameObject item = Instantiate(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);
                    item.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].BPropId));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].BPropId));
                    item.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].BPropNum.ToString();
                    item.transform.Find("Price").GetComponent<Text>().text = DataManager._Instance.pedlar[i].BGold + Tools.StrHin(106);
                    item.GetComponent<PedlarItem>().Id = DataManager._Instance.pedlar[i].Id;
                    item.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;
                    item.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].BPropId;
                    item.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].BPropNum;
                    item.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].BGold;
                    item.GetComponent<PedlarItem>().Init();
                }
                // Slot C follows the same steps as slot A, using the C fields.
                if (DataManager._Instance.pedlar[i].CPropId != 0)
                {
                    GameObject item = Instantiate(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);
                    item.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].CPropId));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].CPropId));
                    item.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].CPropNum.ToString();
                    item.transform.Find("Price").GetComponent<Text>().text = DataManager._Instance.pedlar[i].CGold + Tools.StrHin(106);
                    item.GetComponent<PedlarItem>().Id = DataManager._Instance.pedlar[i].Id;
                    item.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;
                    item.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].CPropId;
                    item.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].CPropNum;
                    item.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].CGold;
                    item.GetComponent<PedlarItem>().Init();
                }
                // Slot D follows the same steps as slot A, using the D fields.
                if (DataManager._Instance.pedlar[i].DPropId != 0)
                {
                    GameObject item = Instantiate(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);
                    item.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].DPropId));
                    item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].DPropId));
                    item.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].DPropNum.ToString();
                    item.transform.Find("Price").GetComponent<Text>().text = DataManager._Instance.pedlar[i].DGold + Tools.StrHin(106);
                    item.GetComponent<PedlarItem>().Id = DataManager._Instance.pedlar[i].Id;
                    item.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;
                    item.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].DPropId;
                    item.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].DPropNum;
                    item.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].DGold;
                    item.GetComponent<PedlarItem>().Init();
                }
                // Only the first matching record is used, and later records with the same NpcId
                // are ignored. If no record matches, the list stays empty and Tips keeps its
                // previous text.
                break;
            }
        }
    }
    public void Omit()
    {
        // Unity's Destroy takes effect only at the end of the frame, so childCount stays fixed
        // during this loop and each existing child is visited once.
        for (int i = 0; i < PedlarPanelmanager.PedlarPanelview.Content.transform.childCount; i++)
        {
            Destroy(PedlarPanelmanager.PedlarPanelview.Content.transform.GetChild(i).gameObject);
        }
    }
}
