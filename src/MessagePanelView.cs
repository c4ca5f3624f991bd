/*
 * Looks up the back, homeland and player-account buttons under Bg and routes each click to the
 * matching method on the Ctrl held by the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessagePanelView : MonoBehaviour
{
    public MessagePanelManager MessagePanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button HomelandBtn;//按钮
    public Button PlayerAccoutBtn;//按钮
    //初始化脚本
    public void Init()
    {
        // Read from this object, so the manager must sit on the same GameObject; otherwise this is
        // null and EventBind throws.
        MessagePanelmanager = gameObject.GetComponent<MessagePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        HomelandBtn = transform.Find("Bg/HomelandBtn").GetComponent<Button>();
        PlayerAccoutBtn = transform.Find("Bg/PlayerAccoutBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MessagePanelmanager.MessagePanelctrl.Back);
        HomelandBtn.onClick.AddListener(MessagePanelmanager.MessagePanelctrl.Homeland);
        PlayerAccoutBtn.onClick.AddListener(MessagePanelmanager.MessagePanelctrl.PlayerAccout);
    }
}
