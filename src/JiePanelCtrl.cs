/*
 * Runs a confirm dialog that spends crystals from the first account archive on one of two
 * purchases. With Type 1 it adds one to GridNumber at a price set by the current count; with any
 * other Type it resets ShortcutB for a flat 200. Refresh must run before EnterOk, since it sets
 * Type and writes the price into NumTips, and EnterOk parses that text back. After a paid purchase
 * the account is saved, the pack and main panels are redrawn and the dialog hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiePanelCtrl : MonoBehaviour
{
    public JiePanelManager JiePanelmanager;

    /// <summary>
    /// Set by the last Refresh; 1 selects the grid purchase and any other value the ShortcutB
    /// reset.
    /// </summary>
    public int Type;

    public void Init()
    {
        JiePanelmanager = gameObject.GetComponent<JiePanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh(int type)
    {
        JiePanelmanager.JiePanelview.ShowTips.text = "";
        JiePanelmanager.JiePanelview.NumTips.text = "";

        Type = type;
        if (type == 1)
        {
            JiePanelmanager.JiePanelview.ShowTips.text = Tools.StrHin(544);
            // Price for the current GridNumber, e.g. 16 shows 50; at any count outside 15 to 19
            // NumTips keeps the empty string set above.
            switch (UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
            {
                case 15: JiePanelmanager.JiePanelview.NumTips.text = "20"; break;
                case 16: JiePanelmanager.JiePanelview.NumTips.text = "50"; break;
                case 17: JiePanelmanager.JiePanelview.NumTips.text = "80"; break;
                case 18: JiePanelmanager.JiePanelview.NumTips.text = "100"; break;
                case 19: JiePanelmanager.JiePanelview.NumTips.text = "150"; break;
                default: break;
            }
        }
        else
        {
            JiePanelmanager.JiePanelview.ShowTips.text = Tools.StrHin(545);
            JiePanelmanager.JiePanelview.NumTips.text = "200";
        }
    }

    public void EnterOk()
    {
        if (Type == 1)
        {
            // The price is read from the shown text, not recomputed: with GridNumber 16 and 60
            // crystals the check passes, Crystal drops to 10 and GridNumber becomes 17, so the
            // next Refresh would show 80.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Crystal >= int.Parse(JiePanelmanager.JiePanelview.NumTips.text))
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Crystal -= int.Parse(JiePanelmanager.JiePanelview.NumTips.text);
                UiManager._Instance.playerdata.AcctonArchive[0].GridNumber += 1;
                Tools.UpdateAccount(DataManager._Instance.Curret);
                UiManager._Instance.PackPanelManager.PackPanelctrl.GetGridNum();
                UiManager._Instance.PackPanelManager.PackPanelctrl.Refresh();
                UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
                // RefreshTwo runs once now and again 0.1 seconds later through this call by method
                // name, which would stop finding the method if ResherTwo were renamed.
                Invoke("ResherTwo", 0.1f);
                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                Back();
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(536));
            }
        }
        else
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Crystal >= int.Parse(JiePanelmanager.JiePanelview.NumTips.text))
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Crystal -= int.Parse(JiePanelmanager.JiePanelview.NumTips.text);
                UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
                Tools.UpdateAccount(DataManager._Instance.Curret);
                UiManager._Instance.PackPanelManager.PackPanelctrl.Refresh();
                UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
                Invoke("ResherTwo", 0.1f);
                UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                Back();
            }
            else
            {
                Tools.HinPanel(Tools.StrHin(536));
            }
        }
    }

    public void ResherTwo()
    {
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
    }

}
