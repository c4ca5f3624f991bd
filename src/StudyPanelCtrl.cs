/*
 * Refresh chooses StudyId for the desk in NpcId and fills the view. Study and Now both read
 * StudyId, so Refresh must run after NpcId is set and before Study is used. Study checks every
 * cost before spending any, then saves the account and redraws both panels.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 学习: at a desk (the study rows of its NpcId) the next level of its talent can be studied:
/// Study takes the power, gold and materials, and grants the talent's experience and the country
/// points; the talent rises a level once its experience reaches MaxExp.
/// </summary>
public class StudyPanelCtrl : MonoBehaviour
{
    public StudyPanelManager StudyPanelmanager;
    public int NpcId;//书桌
    public int StudyId;//当前可学

    public void Init()
    {
        // StudyPanelManager must sit on this same object, because Refresh reads its view through
        // this field.
        StudyPanelmanager = gameObject.GetComponent<StudyPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    private Study Now()
    {
        return DataManager._Instance.study.Find(s => s.Id == StudyId);
    }

    public void Refresh()
    {
        StudyPanelView view = StudyPanelmanager.StudyPanelview;
        // Reset first so that a desk with no matching row leaves StudyId at 0.
        StudyId = 0;
        foreach (Study study in DataManager._Instance.study)
        {
            TalentData talent = UiManager._Instance.playerdata.Talentdata.Find(t => t.ID == study.Type);
            // The first row in table order wins. The row's Lv must equal the talent's current Lv,
            // so a talent at Lv 2 picks the desk's Lv 2 row. A player without that talent gets
            // nothing here.
            if (study.NpcId == NpcId && talent != null && study.Lv == talent.Lv)
            {
                StudyId = study.Id;
                break;
            }
        }
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        Study now = Now();
        view.Title.text = now == null ? Tools.StrHin(712) : Tools.StrHin(now.NameTX);
        view.Name.text = now == null ? "" : "Lv" + now.Lv;
        view.Exp.text = now == null ? "" : Tools.StrHin(107) + now.Exp;
        view.Gold.text = now == null ? "" : Tools.StrHin(106) + now.Gold;
        view.Ep.text = now == null ? "" : Tools.StrHin(555) + now.Ep;
        view.Result.text = now == null ? "" : Tools.StrHin(now.Result);
        // With no row, only the title (text 712) is shown and no material grids are built.
        if (now == null)
        {
            return;
        }
        foreach (int[] p in Materials(now))
        {
            GameObject grid = Instantiate(view.Grid, view.Content.transform);
            GameObject show = Instantiate(view.ShowItem, grid.transform);
            show.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(p[0]));
            // Shows the amount held over the amount needed, for example 3/5.
            show.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(p[0])) + " " + Tools.PropNum(p[0]) + "/" + p[1];
        }
    }

    private static int[][] Materials(Study s)
    {
        // Four fixed material slots, each an id and a count. Slots whose id is 0 or less are
        // dropped, so InAP=5, InAPN=2 with the rest 0 gives the single pair {5,2}.
        return System.Array.FindAll(new int[][] { new[] { s.InAP, s.InAPN }, new[] { s.InBP, s.InBPN }, new[] { s.InCP, s.InCPN }, new[] { s.InDP, s.InDPN } }, p => p[0] > 0);
    }

    public void Study()
    {
        Study now = Now();
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        if (now == null)
        {
            Tools.HinPanel(Tools.StrHin(712));
            return;
        }
        if (archive.PlayerPower < now.Ep)
        {
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }
        if (archive.Gold < now.Gold)
        {
            Tools.HinPanel(Tools.StrHin(536));
            return;
        }
        // All materials are checked before any are taken, so a failed attempt costs nothing.
        foreach (int[] p in Materials(now))
        {
            if (!Tools.PlayerPackMackNumber(p[0], p[1]))
            {
                Tools.HinPanel(Tools.StrHin(511));
                return;
            }
        }
        foreach (int[] p in Materials(now))
        {
            Tools.PlayerCosProp(p[0], p[1]);
        }
        archive.PlayerPower -= now.Ep;
        archive.Gold -= now.Gold;
        archive.Cn += now.Cn;
        TalentData talent = UiManager._Instance.playerdata.Talentdata.Find(t => t.ID == now.Type);
        talent.Exp += now.Exp;
        // On level-up Exp resets to 0 and any excess is discarded. For example, Exp 8 plus 5
        // against MaxExp 10 gives the next level at 0 Exp.
        if (talent.Exp >= now.MaxExp)
        {
            talent.Lv += 1;
            talent.Exp = 0;
            Tools.HinPanel(Tools.StrHin(now.Result));
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        // Refresh runs again so the desk offers the row for the new talent level.
        Refresh();
    }
}
