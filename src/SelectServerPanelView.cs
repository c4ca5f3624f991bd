/*
 * Wires a server selection panel: Init fetches the manager on the same GameObject, looks up the
 * enter and select buttons and the name text under Bg, and binds both buttons to the manager's
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectServerPanelView : MonoBehaviour
{
    public SelectServerPanelManager SelectServerPanelmanager;//主类脚本
    public Button EnterIntoBtn;//进入按钮
    public Button SelectBtn;//选择按钮
    public Text NameText;//名称
    //初始化脚本
    public void Init()
    {
        // Must run before EventBind, which reaches the controller through this reference.
        SelectServerPanelmanager = gameObject.GetComponent<SelectServerPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        EnterIntoBtn = transform.Find("Bg/EnterIntoBtn").GetComponent<Button>();
        SelectBtn = transform.Find("Bg/SelectBtn").GetComponent<Button>();
        NameText = transform.Find("Bg/NameText").GetComponent<Text>();
    }

    //绑定事件
    public void EventBind()
    {
        //监听按钮点击
        EnterIntoBtn.onClick.AddListener(SelectServerPanelmanager.SelectServerPanelctrl.EnterInto);
        SelectBtn.onClick.AddListener(SelectServerPanelmanager.SelectServerPanelctrl.Select);
    }
}
