/*
 * Finds the two password fields and the confirm button under Bg and wires only the button, to the
 * Ctrl's Enter; the fields are just held as public references.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewPasswrodPanelView : MonoBehaviour
{
    public NewPasswrodPanelManager NewPasswrodPanelmanager;//主类脚本
    public InputField NewPasswordInput;//新密码
    public InputField EnterPasswordInput;//确认密码
    public Button EnterBtn;//确定按钮
    //初始化脚本
    public void Init()
    {
        NewPasswrodPanelmanager = gameObject.GetComponent<NewPasswrodPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        NewPasswordInput = transform.Find("Bg/NewPasswordInput").GetComponent<InputField>();
        EnterPasswordInput = transform.Find("Bg/EnterPasswordInput").GetComponent<InputField>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        // The delegate is made from the Ctrl here, so a null Ctrl fails at bind time rather than
        // at click time.
        EnterBtn.onClick.AddListener(NewPasswrodPanelmanager.NewPasswrodPanelctrl.Enter);
    }
}
