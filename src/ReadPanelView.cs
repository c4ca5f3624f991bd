/*
 * Holds one slider found directly under this object, not under Bg as in the other panels;
 * EventBind binds nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadPanelView : MonoBehaviour
{
    public ReadPanelManager ReadPanelmanager;//主类脚本
    public Slider Slider;//滑动条
    //初始化脚本
    public void Init()
    {
        ReadPanelmanager = gameObject.GetComponent<ReadPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        Slider = transform.Find("Slider").GetComponent<Slider>();
    }
    //绑定事件
    public void EventBind()
    {
    }
}
