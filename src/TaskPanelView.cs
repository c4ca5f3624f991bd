/*
 * Wires a task panel: Init gets the manager, finds the back button, OBtn and the two tip texts
 * under Bg, binds the buttons to Back and TakeTask, and then calls Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskPanelView : MonoBehaviour
{
    public TaskPanelManager TaskPanelmanager;//主类脚本
    public Button BackBtn;//返回按
    public Button OBtn;//选择
    public Text ShowTips;//文本
    public Text PropTips;//文本
    //初始化脚本
    public void Init()
    {
        TaskPanelmanager = gameObject.GetComponent<TaskPanelManager>();
        FindUI();
        EventBind();
        // Runs last, after every reference has been found and every button bound.
        TaskPanelmanager.TaskPanelctrl.Refresh();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        OBtn = transform.Find("Bg/OBtn").GetComponent<Button>();
        ShowTips = transform.Find("Bg/ShowTips").GetComponent<Text>();
        PropTips = transform.Find("Bg/PropTips").GetComponent<Text>();
    }

    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(TaskPanelmanager.TaskPanelctrl.Back);
        OBtn.onClick.AddListener(TaskPanelmanager.TaskPanelctrl.TakeTask);
    }
}
