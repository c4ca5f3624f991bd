/*
 * Finds the prop display's back button, icon, and name, type and description texts under Bg, and
 * binds only the back button, to the Ctrl's Back; the rest are only looked up here.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropShowPanelView : MonoBehaviour
{
    public PropShowPanelManager PropShowPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Image Icon;//图片
    public Text Name;//文本
    public Text Type;//文本
    public Text Des;//文本
    //初始化脚本
    public void Init()
    {
        PropShowPanelmanager = gameObject.GetComponent<PropShowPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        // A missing child under Bg throws here and leaves the later fields and the binding unset.
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Type = transform.Find("Bg/Type").GetComponent<Text>();
        Des = transform.Find("Bg/Des").GetComponent<Text>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PropShowPanelmanager.PropShowPanelctrl.Back);
    }
}
