/*
 * Handles sign-in. Enter logs in by device id, and creates and saves a new account with three save
 * slots when none matches. Register checks the typed account and password against the loaded
 * accounts. Each successful path sets DataManager.Curret, opens and refreshes the archive panel,
 * and hides this panel. NewReg, Find and SendMS hand off to other panels or the socket.
 */
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Events;

public class RegisterPanelCtrl : MonoBehaviour
{

    public RegisterPanelManager RegisterPanelmanager;

    public void Init()
    {
        RegisterPanelmanager = gameObject.GetComponent<RegisterPanelManager>();
    }

    /// <summary>
    /// Compares UiManager.DeviceId with each stored Account and uses the first match.
    /// </summary>
    public void Enter()
    {
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if(UiManager._Instance.DeviceId == DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
                UiManager._Instance.InitArchivePanel();
                UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
                gameObject.SetActive(false);
                return;
            }
        }

        //没有账号执行注册
        AcctonModel model = new AcctonModel(UiManager._Instance.DeviceId, UiManager._Instance.DeviceId);
        // Adds three slots with ids 1, 2 and 3, each named with string 611. The whole account
        // list, including the new account, is then serialized to JSON and written to Accout.txt.
        for (int k = 0; k < 3; k++)
        {
            Data data = new Data(k + 1, 0, Tools.StrHin(611), 1);
            model.AcctonData.Add(data);
        }
        DataManager._Instance.acc.Add(model);
        DataManager._Instance.Curret = model;
        string jsonstr = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", jsonstr);
        UiManager._Instance.InitArchivePanel();
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
        gameObject.SetActive(false);
    }

    public void NewReg()
    {
        UiManager._Instance.InitNewRegPanel();
    }

    public void Find()
    {
        UiManager._Instance.InitFindPanel();
    }

    public void SendMS()
    {
        //登录命令
        int _id = 1;
        //登录账号
        string Account = "abcd";
        UiManager._Instance.NetworkSocketManager.Send(_id, Account);
    }

    /// <summary>
    /// An empty account gives prompt 612, then an empty password gives 607. A stored account with
    /// the wrong password does not end the search; if no account and password pair matches, prompt
    /// 613 is shown.
    /// </summary>
    public void Register()
    {
        if(RegisterPanelmanager.RegisterPanelview.AccountInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(612));
            return;
        }
        else
        {
            if (RegisterPanelmanager.RegisterPanelview.PasswordInput.text == "")
            {
                Tools.HinPanel(Tools.StrHin(607));
                return;
            }
        }

        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if (RegisterPanelmanager.RegisterPanelview.AccountInput.text == DataManager._Instance.acc[i].Account)
            {
                if (RegisterPanelmanager.RegisterPanelview.PasswordInput.text == DataManager._Instance.acc[i].Passwode)
                {
                    DataManager._Instance.Curret = DataManager._Instance.acc[i];
                    UiManager._Instance.InitArchivePanel();
                    UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
                    gameObject.SetActive(false);
                    return;
                }
            }
        }

        Tools.HinPanel(Tools.StrHin(613));
    }
}
