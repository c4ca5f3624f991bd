/*
 * Finds this panel's three buttons, its scroll list container and the FoundItem prefab. It then
 * binds the buttons to FoundPanelctrl's Back, StarGame and Cancel, so that controller must exist
 * before Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoundPanelView : MonoBehaviour
{
    public FoundPanelManager FoundPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button StarGameBtn;//按钮
    public Button CancelBtn;//按钮
    public GameObject Content;//物体
    public GameObject FoundItem;//预制件
    //初始化脚本
    public void Init()
    {
        FoundPanelmanager = gameObject.GetComponent<FoundPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        StarGameBtn = transform.Find("Bg/StarGameBtn").GetComponent<Button>();
        CancelBtn = transform.Find("Bg/CancelBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // FoundItem comes from Resources rather than the scene, so it is null when no asset of
        // that name exists.
        FoundItem = Resources.Load("FoundItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(FoundPanelmanager.FoundPanelctrl.Back);
        StarGameBtn.onClick.AddListener(FoundPanelmanager.FoundPanelctrl.StarGame);
        CancelBtn.onClick.AddListener(FoundPanelmanager.FoundPanelctrl.Cancel);
    }
}
