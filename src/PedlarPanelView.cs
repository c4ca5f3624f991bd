/*
 * Finds the pedlar panel's back button, title and tips texts, list content and item prefab; only
 * the back button is bound here, to the Ctrl's Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class PedlarPanelView : MonoBehaviour
{
    public PedlarPanelManager PedlarPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Text Title;//文本
    public Text Tips;//文本
    public GameObject Content;//物体
    public GameObject PedlarItem;//预制件
    //初始化脚本
    public void Init()
    {
        PedlarPanelmanager = gameObject.GetComponent<PedlarPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // Null when Resources holds no GameObject named PedlarItem; FindUI itself does not check.
        PedlarItem = Resources.Load("PedlarItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.Back);
    }
}
