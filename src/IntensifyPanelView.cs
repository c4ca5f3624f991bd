/*
 * Finds the strengthening panel's widgets by path and loads the IntensifyItem prefab from
 * Resources. It then binds the back and strengthen buttons to the controller and has the
 * controller build the equipment list.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntensifyPanelView : MonoBehaviour
{
    public IntensifyPanelManager IntensifyPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button StrongBtn;//按钮
    public GameObject OptionalEquip;//物体
    public GameObject Strong;//物体
    public GameObject lvMax;//物体
    public GameObject Content;//物体
    public GameObject IntensifyItem;//预制件
    //初始化脚本
    public void Init()
    {
        IntensifyPanelmanager = gameObject.GetComponent<IntensifyPanelManager>();
        FindUI();
        EventBind();
        // Runs last because Refresh uses Content, the prefab and the three panel objects found
        // above.
        IntensifyPanelmanager.IntensifyPanelctrl.Refresh();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        StrongBtn = transform.Find("Bg/Strong/StrongBtn").GetComponent<Button>();
        OptionalEquip = transform.Find("Bg/OptionalEquip").gameObject;
        Strong = transform.Find("Bg/Strong").gameObject;
        lvMax = transform.Find("Bg/lvMax").gameObject;
        Content = transform.Find("Bg/OptionalEquip/Scroll View/Viewport/Content").gameObject;
        // This is null when no IntensifyItem prefab exists in a Resources folder.
        IntensifyItem = Resources.Load("IntensifyItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.Back);
        StrongBtn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.Strong);
    }
}
