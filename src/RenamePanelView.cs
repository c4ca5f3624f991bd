/*
 * Finds the rename panel's back and confirm buttons and name input under Bg, and binds the buttons
 * to Back and Confirm on the manager's Ctrl; the input is only stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class RenamePanelView : MonoBehaviour
{
    public RenamePanelManager RenamePanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button ConfirmBtn;//按钮
    public InputField NameInputField;//输入框
    //初始化脚本
    public void Init()
    {
        // Null if no manager sits on this GameObject, in which case EventBind throws.
        RenamePanelmanager = gameObject.GetComponent<RenamePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        ConfirmBtn = transform.Find("Bg/ConfirmBtn").GetComponent<Button>();
        NameInputField = transform.Find("Bg/NameInputField").GetComponent<InputField>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(RenamePanelmanager.RenamePanelctrl.Back);
        ConfirmBtn.onClick.AddListener(RenamePanelmanager.RenamePanelctrl.Confirm);
    }
}
