/*
 * Clears the four group containers and rebuilds one TalentItem per player talent, then redraws the
 * detail for NowType. Each item carries its talent ID, which lets a selection pass that ID to
 * RefreshTalent.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 天赋: the character's talents in four groups by Type, each a TalentItem with its level;
/// choosing one shows it (RefreshTalent).
/// </summary>
public class TalentPanelCtrl : MonoBehaviour
{
    public TalentPanelManager TalentPanelmanager;
    /// <summary>
    /// 0 selects nothing, and BackBtn restores that value.
    /// </summary>
    public int NowType;//选中的天赋

    public void Init()
    {
        TalentPanelmanager = gameObject.GetComponent<TalentPanelManager>();
    }

    public void BackBtn()
    {
        NowType = 0;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        TalentPanelView view = TalentPanelmanager.TalentPanelview;
        GameObject[] groups = { view.Talent01, view.Talent02, view.Talent03, view.Talent04 };
        foreach (GameObject group in groups)
        {
            for (int i = 0; i < group.transform.childCount; i++)
            {
                // Deferred Destroy keeps childCount stable while indexing.
                Destroy(group.transform.GetChild(i).gameObject);
            }
        }
        foreach (TalentData data in UiManager._Instance.playerdata.Talentdata)
        {
            Talent talent = DataManager._Instance.talent.Find(t => t.Id == data.ID);
            // Types 1 to 4 map to groups 0 to 3. Unknown ids and any other Type are skipped.
            if (talent == null || talent.Type < 1 || talent.Type > groups.Length)
            {
                continue;
            }
            GameObject item = Instantiate(view.TalentItem, groups[talent.Type - 1].transform);
            item.GetComponent<TalentItem>().ID = data.ID;
            item.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(talent.NameTX);
            item.transform.Find("Lv").GetComponent<Text>().text = "Lv" + data.Lv;
        }
        // Keeps the detail area in step with the rebuilt list.
        RefreshTalent(NowType);
    }

    /// <summary>
    /// 天赋详情
    /// </summary>
    public void RefreshTalent(int id)
    {
        TalentPanelView view = TalentPanelmanager.TalentPanelview;
        Talent talent = DataManager._Instance.talent.Find(t => t.Id == id);
        TalentData data = UiManager._Instance.playerdata.Talentdata.Find(t => t.ID == id);
        view.TalentName.text = talent == null ? "" : Tools.StrHin(talent.NameTX);
        view.TalentExp.text = data == null ? "" : Tools.StrHin(107) + data.Exp;
        view.TalentTips.text = data == null ? "" : "Lv" + data.Lv;
        view.TalentText.text = "";
        foreach (Study study in DataManager._Instance.study)
        {
            // Shows the tips of the row one level above the talent's, so a talent at Lv 2 shows
            // the Lv 3 row's tips. It stays blank if no such row exists.
            if (data != null && study.Type == id && study.Lv == data.Lv + 1)
            {
                view.TalentText.text = Tools.StrHin(study.Tips);
                break;
            }
        }
    }
}
