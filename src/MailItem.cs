/*
 * Opens a mail entry on click. An unread mail (State 0) is first marked as read in playerdata, the
 * account is saved and the label text is replaced, then the mail panel is initialised and
 * refreshed with this Id and State.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailItem : MonoBehaviour {

    public int Id;//id
    public int State;//状态
    Button Btn;//按钮组件

	void Start ()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChink);
    }
    //按钮点击
    void OnChink(){
        // If no mail in maildata has this Id, State stays 0 and nothing is saved, but the label
        // still changes and the panel still opens.
        if (State == 0) {
            for (int i = 0; i < UiManager._Instance.playerdata.maildata.Count; i++) {
                if (UiManager._Instance.playerdata.maildata [i].Id == Id) {
                    UiManager._Instance.playerdata.maildata [i].state = 1;
                    Tools.UpdateAccount (DataManager._Instance.Curret);
                    State = 1;
                    break;
                }
            }
            transform.Find ("Text").GetComponent<Text> ().text = Tools.StrHin (623);
        }
        UiManager._Instance.InitMailPanel ();
        UiManager._Instance.MailPanelManager.MailPanelctrl.Id = Id;
        UiManager._Instance.MailPanelManager.MailPanelctrl.State = State;
        UiManager._Instance.MailPanelManager.MailPanelctrl.Refresh ();
    }
}
