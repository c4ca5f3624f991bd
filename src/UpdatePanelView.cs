/*
 * Binds the enter button and TuanBtn on an update panel to the controller's EnterBtn and TuanBtn
 * methods, after fetching the manager on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdatePanelView : MonoBehaviour
{
    public UpdatePanelManager UpdatePanelmanager;//主类脚本
    public Button EnterBtn;//进入按钮
    public Button TuanBtn;
    public Image TuanTips;
    public void Init()
    {
        UpdatePanelmanager = gameObject.GetComponent<UpdatePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();//进入游戏
        TuanBtn = transform.Find("Bg/TuanBtn").GetComponent<Button>();
        // TuanTips is looked up under the child name Image, not under its field name.
        TuanTips = transform.Find("Bg/Image").GetComponent<Image>();
    }
    //绑定事件
    public void EventBind()
    {
        EnterBtn.onClick.AddListener(UpdatePanelmanager.UpdatePanelctrl.EnterBtn);
        TuanBtn.onClick.AddListener(UpdatePanelmanager.UpdatePanelctrl.TuanBtn);
    }
}
