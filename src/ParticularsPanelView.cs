/*
 * Finds the single back button under Bg and routes its clicks to Back on the Ctrl held by the
 * manager on this same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParticularsPanelView : MonoBehaviour
{
    public ParticularsPanelManager ParticularsPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    //初始化脚本
    public void Init()
    {
        ParticularsPanelmanager = gameObject.GetComponent<ParticularsPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(ParticularsPanelmanager.ParticularsPanelctrl.Back);
    }
}
