/*
 * Renames the current character for 100 gold, writing the new name to the account's active save
 * slot and to the loaded archive.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RenamePanelCtrl : MonoBehaviour
{

    public RenamePanelManager RenamePanelmanager;

    public void Init()
    {
        RenamePanelmanager = gameObject.GetComponent<RenamePanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// An empty name gives prompt 660, and less than 100 gold gives 536: 99 is refused, while 100
    /// passes and leaves 0. The save slot whose Id equals AcctonDataId takes the name, then the
    /// account is saved and two panels are refreshed before closing.
    /// </summary>
    public void Confirm()
    {

        if(RenamePanelmanager.RenamePanelview.NameInputField.text == "")
        {
            Tools.HinPanel(Tools.StrHin(660));
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < 100)
        {
            Tools.HinPanel(Tools.StrHin(536));
            return;
        }
        for (var i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            if (DataManager._Instance.Curret.AcctonDataId == DataManager._Instance.Curret.AcctonData[i].Id)
            {
                DataManager._Instance.Curret.AcctonData[i].DaName = RenamePanelmanager.RenamePanelview.NameInputField.text;
                break;
            }
        }
        UiManager._Instance.playerdata.AcctonArchive[0].PlayerName = RenamePanelmanager.RenamePanelview.NameInputField.text;
        UiManager._Instance.playerdata.AcctonArchive[0].Gold -= 100;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Back();
    }
}
