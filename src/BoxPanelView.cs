/*
 * Finds the storage box panel's widgets and its Grid and PackPanelItem prefabs, then binds the
 * back button to BoxPanelctrl.Back. Init expects the sibling BoxPanelManager to already hold its
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxPanelView : MonoBehaviour
{
    public BoxPanelManager BoxPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public GameObject BoxG;//物体
    public GameObject Content;//物体
    public GameObject Grid;//预制件
    public GameObject PackPanelItem;//预制件
    //初始化脚本
    public void Init()
    {
        BoxPanelmanager = gameObject.GetComponent<BoxPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        // 拖动时显示的放置区
        BoxG = transform.Find("Bg/BoxG").gameObject;
        // Assigning a tag from code requires the tag BoxG to be defined in the project's tag list;
        // otherwise Unity raises an error here.
        BoxG.tag = "BoxG";
        BoxG.SetActive(false);
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        Grid = Resources.Load("Grid") as GameObject;
        PackPanelItem = Resources.Load("PackPanelItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(BoxPanelmanager.BoxPanelctrl.Back);
    }
}
