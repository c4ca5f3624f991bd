/*
 * Finds the account and password fields and five buttons under Bg, then routes each button to its
 * own Ctrl method: Register, Enter, NewReg, Find and SendMS. The input fields are only looked up
 * here; this class reads no text from them.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegisterPanelView : MonoBehaviour
{
    public RegisterPanelManager RegisterPanelmanager;//主类脚本
    public InputField AccountInput;//账号
    public InputField PasswordInput;//密码
    public Button RegisterBtn;//登录按钮
    public Button EnterBtn;//快速进入按钮
    public Button NewRegBtn;//注册按钮
    public Button FindBtn;//找回密码按钮
    public Button SendBtn;//发送登录命令按钮
    //初始化脚本
    public void Init()
    {
        // Finds the manager on this GameObject; its Ctrl must already exist, and the manager adds
        // it before this view.
        RegisterPanelmanager = gameObject.GetComponent<RegisterPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        AccountInput = transform.Find("Bg/AccountInput").GetComponent<InputField>();
        PasswordInput = transform.Find("Bg/PasswordInput").GetComponent<InputField>();
        RegisterBtn = transform.Find("Bg/RegisterBtn").GetComponent<Button>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        NewRegBtn = transform.Find("Bg/NewRegBtn").GetComponent<Button>();
        FindBtn = transform.Find("Bg/FindBtn").GetComponent<Button>();
        SendBtn = transform.Find("Bg/SendBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        // Each EventBind call adds one more listener, so a second call would make a click run the
        // method twice.
        RegisterBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.Register);
        EnterBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.Enter);
        NewRegBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.NewReg);
        FindBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.Find);
        SendBtn.onClick.AddListener(RegisterPanelmanager.RegisterPanelctrl.SendMS);
    }
}
