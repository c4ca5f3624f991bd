/*
 * Holds one mail's widgets, found by path under Bg: a head icon, the name, the mail text, a
 * further text, and the ON, OFF and Del objects. The back button is wired to the controller's
 * Back, and the three objects are wired to OnMail, OffMail and DelMail.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailPanelView : MonoBehaviour
{
    public MailPanelManager MailPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Image HeadIcon;//图片
    public Text Name;//文本
    public Text MailText;//文本
    public Text Text;//文本
    public GameObject ON;//物体
    public GameObject OFF;//物体
    public GameObject Del;//物体
    //初始化脚本
    public void Init()
    {
        MailPanelmanager = gameObject.GetComponent<MailPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        HeadIcon = transform.Find("Bg/HeadIcon").GetComponent<Image>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        MailText = transform.Find("Bg/MailText").GetComponent<Text>();
        Text = transform.Find("Bg/Text").GetComponent<Text>();
        ON = transform.Find("Bg/ON").gameObject;
        OFF = transform.Find("Bg/OFF").gameObject;
        Del = transform.Find("Bg/Del").gameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MailPanelmanager.MailPanelctrl.Back);
        // ON, OFF and Del must each carry a Button. Otherwise GetComponent returns null and adding
        // the listener throws.
        ON.GetComponent<Button>().onClick.AddListener(MailPanelmanager.MailPanelctrl.OnMail);
        OFF.GetComponent<Button>().onClick.AddListener(MailPanelmanager.MailPanelctrl.OffMail);
        Del.GetComponent<Button>().onClick.AddListener(MailPanelmanager.MailPanelctrl.DelMail);
    }
}
