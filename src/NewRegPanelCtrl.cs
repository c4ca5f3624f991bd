/*
 * Registers a phone-number account in DataManager's in-memory account list and writes the whole
 * list to disk. Register checks its inputs in a fixed order and stops at the first failure with a
 * hint panel, so only one message shows per press. Get only shows one of two hints, depending on
 * whether the phone field is empty. Init must run first so that the view fields can be reached.
 */
using Newtonsoft.Json;
using UnityEngine;
public class NewRegPanelCtrl : MonoBehaviour
{
    public NewRegPanelManager NewRegPanelmanager;

    public void Init()
    {
        NewRegPanelmanager = this.gameObject.GetComponent<NewRegPanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Get()
    {
        if (NewRegPanelmanager.NewRegPanelview.CellphoneInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(604));
        }
        else
        {
           
            Tools.HinPanel(Tools.StrHin(605));
        }
    }
    public void Register()
    {     
        if (NewRegPanelmanager.NewRegPanelview.CellphoneInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(604));
            return;
        }
        if(NewRegPanelmanager.NewRegPanelview.VerifyInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(606));
            return;
        }
        if (NewRegPanelmanager.NewRegPanelview.PasswordInput.text == "" || NewRegPanelmanager.NewRegPanelview.EnterPasswordInput.text == "")
        {
            Tools.HinPanel(Tools.StrHin(607));
            return;
        }
        if (NewRegPanelmanager.NewRegPanelview.PasswordInput.text != NewRegPanelmanager.NewRegPanelview.EnterPasswordInput.text)// 两次密码不一致
        {
            Tools.HinPanel(Tools.StrHin(614));
            return;
        }
        if (!NewRegPanelmanager.NewRegPanelview.AgreementToggle.isOn)
        {
            Tools.HinPanel(Tools.StrHin(608));
            return;
        }

        // Accounts are compared by exact string match with the phone input. A duplicate stops
        // registration before anything is added.
        for(int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if(NewRegPanelmanager.NewRegPanelview.CellphoneInput.text == DataManager._Instance.acc[i].Account)
            {
                Tools.HinPanel(Tools.StrHin(609));
                return;
            }
        }

        AcctonModel account = new AcctonModel(NewRegPanelmanager.NewRegPanelview.CellphoneInput.text, NewRegPanelmanager.NewRegPanelview.PasswordInput.text);

        // Each new account starts with three Data entries, with indexes 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            Data data = new Data(i, 0, Tools.StrHin(611), 1);
            account.AcctonData.Add(data);
        }
        Debug.Log(account);
        DataManager._Instance.acc.Add(account);
        // The full list, including earlier accounts, is serialized to JSON and passed to
        // Tools.Save under Accout.txt.
        string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", json);
        Tools.HinPanel(Tools.StrHin(610));
    }
}
