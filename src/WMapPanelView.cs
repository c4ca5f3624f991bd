/*
 * Sets up a world map panel: Init gets the manager, finds the back button, scroll Content and
 * ShowMap image under Bg, binds the back button, and then calls the controller's NowPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
public class WMapPanelView : MonoBehaviour {
    public WMapPanelManager WMapPanelmanager;//主类脚本
    public Button BackBtn;//返回按注
    public GameObject Content;//视图容器
    public Image ShowMap;//地图
    public void Init()
    {
        WMapPanelmanager = gameObject.GetComponent<WMapPanelManager>();
        FindUI();
        EventBind();
        // Called last, once every reference and listener is in place.
        WMapPanelmanager.WMapPanelctrl.NowPlayer();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        ShowMap = transform.Find("Bg/ShowMap").GetComponent<Image>();
    }

    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(WMapPanelmanager.WMapPanelctrl.Back);
    }
}
