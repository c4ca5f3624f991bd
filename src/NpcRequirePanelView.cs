/*
 * Finds the NPC request panel's four buttons, an icon, a count text and a price text under Bg, and
 * binds the buttons to Back, Serving, Refuse and GoRefuse on the manager's Ctrl. The icon and
 * texts are only looked up here; nothing in this class writes to them.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcRequirePanelView : MonoBehaviour
{
    public NpcRequirePanelManager NpcRequirePanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button ServingBtn;//按钮
    public Button RefuseBtn;//按钮
    public Button GoRefuseBtn;//按钮
    public Image Icon;//图片
    public Text Number;//文本
    public Text PriceText;//文本
    //初始化脚本
    public void Init()
    {
        NpcRequirePanelmanager = gameObject.GetComponent<NpcRequirePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        ServingBtn = transform.Find("Bg/ServingBtn").GetComponent<Button>();
        RefuseBtn = transform.Find("Bg/RefuseBtn").GetComponent<Button>();
        GoRefuseBtn = transform.Find("Bg/GoRefuseBtn").GetComponent<Button>();
        // Icon, Number and PriceText must exist under Bg with an Image or Text, or the lookup
        // throws before EventBind runs.
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Number = transform.Find("Bg/Number").GetComponent<Text>();
        PriceText = transform.Find("Bg/PriceText").GetComponent<Text>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Back);
        ServingBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Serving);
        RefuseBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Refuse);
        GoRefuseBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.GoRefuse);
    }
}
