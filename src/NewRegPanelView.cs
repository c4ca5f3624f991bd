/*
 * Gathers the registration form under Bg: phone, verification code, password and confirm fields,
 * an agreement toggle and three buttons. Only the buttons are bound, to the Ctrl's Get, Register
 * and Back; the inputs and toggle are only stored in these public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewRegPanelView : MonoBehaviour
{
    public NewRegPanelManager NewRegPanelmanager;//主类脚本
    public InputField CellphoneInput;//手机号
    public InputField VerifyInput;//验证码
    public InputField PasswordInput;//密码
    public InputField EnterPasswordInput;//确认密码
    public Toggle AgreementToggle;//用户协议
    public Button GetBtn;//获取验证码
    public Button RegisterBtn;//注册按钮
    public Button BackBtn;//返回按钮
    //初始化脚本
    public void Init()
    {
        NewRegPanelmanager = gameObject.GetComponent<NewRegPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        // Each lookup throws if its path is missing, so renaming a child under Bg means changing
        // the matching string here.
        CellphoneInput = transform.Find("Bg/CellphoneInput").GetComponent<InputField>();
        VerifyInput = transform.Find("Bg/VerifyInput").GetComponent<InputField>();
        PasswordInput = transform.Find("Bg/PasswordInput").GetComponent<InputField>();
        EnterPasswordInput = transform.Find("Bg/EnterPasswordInput").GetComponent<InputField>();
        AgreementToggle = transform.Find("Bg/AgreementToggle").GetComponent<Toggle>();
        GetBtn = transform.Find("Bg/GetBtn").GetComponent<Button>();
        RegisterBtn = transform.Find("Bg/RegisterBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        GetBtn.onClick.AddListener(NewRegPanelmanager.NewRegPanelctrl.Get);
        RegisterBtn.onClick.AddListener(NewRegPanelmanager.NewRegPanelctrl.Register);
        BackBtn.onClick.AddListener(NewRegPanelmanager.NewRegPanelctrl.Back);
    }
}
