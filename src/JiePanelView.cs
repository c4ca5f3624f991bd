/*
 * Finds the back and enter buttons and two tip texts by path under Bg, then binds the buttons to
 * the controller's Back and EnterOk.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiePanelView : MonoBehaviour
{
    public JiePanelManager JiePanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button EnterBtn;//按钮
    public Text ShowTips;//文本
    public Text NumTips;//文本
    //初始化脚本
    public void Init()
    {
        JiePanelmanager = gameObject.GetComponent<JiePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        ShowTips = transform.Find("Bg/ShowTips").GetComponent<Text>();
        NumTips = transform.Find("Bg/NumTips").GetComponent<Text>();
    }
    //绑定事件
    public void EventBind()
    {
        // The controller must already be set on the manager, or building these delegates throws.
        BackBtn.onClick.AddListener(JiePanelmanager.JiePanelctrl.Back);
        EnterBtn.onClick.AddListener(JiePanelmanager.JiePanelctrl.EnterOk);
    }
}
