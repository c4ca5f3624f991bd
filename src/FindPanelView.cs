/*
 * Finds the find panel's phone-number and verification-code inputs and its three buttons, then
 * binds send, next step and back to FindPanelctrl. Init needs the sibling manager's controller to
 * exist first.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindPanelView : MonoBehaviour
{
    public FindPanelManager FindPanelmanager;//主类脚本
    public InputField CellphoneInput;//手机号
    public InputField VerificationCodeInput;//验证码
    public GameObject Send;//发送验证码
    public Button NextStepBtn;//下一步
    public Button BackBtn;//返回按钮
    //初始化脚本
    public void Init()
    {
        FindPanelmanager = gameObject.GetComponent<FindPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        CellphoneInput = transform.Find("Bg/CellphoneInput").GetComponent<InputField>();
        VerificationCodeInput = transform.Find("Bg/VerificationCodeInput").GetComponent<InputField>();
        // Send is kept as a GameObject. Its Button is fetched only in EventBind, which throws
        // there if the object has no Button.
        Send = transform.Find("Bg/Send").gameObject;
        NextStepBtn = transform.Find("Bg/NextStepBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        Send.GetComponent<Button>().onClick.AddListener(FindPanelmanager.FindPanelctrl.Send);
        NextStepBtn.onClick.AddListener(FindPanelmanager.FindPanelctrl.NextStep);
        BackBtn.onClick.AddListener(FindPanelmanager.FindPanelctrl.Back);
    }
}
