/*
 * Sets up a panel with ID and count input fields: Init gets the manager, finds the back and enter
 * buttons and both fields under Bg, and binds the buttons to the controller's Back and EnterBtn.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhiteToPanelView : MonoBehaviour
{
    public WhiteToPanelManager WhiteToPanelmanager;//主类脚本
    public Button BakcBtn;//返回按钮
    public Button EnterBtn;//进入按钮
    public InputField InputFieldId;//ID
    public InputField InputFieldNumber;//次数
    //初始化脚本
    public void Init()
    {
        WhiteToPanelmanager = gameObject.GetComponent<WhiteToPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        // The scene child must be named BakcBtn exactly, as spelled here.
        BakcBtn = transform.Find("Bg/BakcBtn").GetComponent<Button>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        InputFieldId = transform.Find("Bg/InputFieldId").GetComponent<InputField>();
        InputFieldNumber = transform.Find("Bg/InputFieldNumber").GetComponent<InputField>();
    }
    
    //绑定事件
    public void EventBind()
    {
        BakcBtn.onClick.AddListener(WhiteToPanelmanager.WhiteToPanelctrl.Back);
        EnterBtn.onClick.AddListener(WhiteToPanelmanager.WhiteToPanelctrl.EnterBtn);
    }
    
}
