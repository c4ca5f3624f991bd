/*
 * Finds the mailbox's back button and the scroll content that holds the mails. It loads the
 * MailItem prefab from Resources and binds the back button to the controller's Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailBoxPanelView : MonoBehaviour
{
    public MailBoxPanelManager MailBoxPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public GameObject MailBox;//物体
    public GameObject Mail;//预制件
    //初始化脚本
    public void Init()
    {
        MailBoxPanelmanager = gameObject.GetComponent<MailBoxPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        MailBox = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // This stays null if no MailItem prefab exists in a Resources folder.
        Mail = Resources.Load("MailItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MailBoxPanelmanager.MailBoxPanelctrl.Back);
    }
}
