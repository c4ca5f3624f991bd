/*
 * Finds the repair panel's widgets under Bg, including a description area, DesObj, that holds a
 * scroll list and its own back button. It loads the RepairItem prefab and binds four buttons to
 * the manager's Ctrl: Back, Refresh through the select button, Repair, and BackTwo.
 */
using UnityEngine;
using UnityEngine.UI;

public class RepairPanelView : MonoBehaviour
{
    public RepairPanelManager RepairPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button SelectBtn;//按钮
    public Image SelectProp;//已选的图标
    public Button RepairBtn;//按钮
    public Button BackTwoBtn;//按钮
    public GameObject DesObj;//物体
    public GameObject Content;//物体
    public GameObject Artifact;//物体
    public Text NameText;//文本
    public Text NowDp;//文本
    public Text Tips;//文本
    public GameObject RepairItem;//预制件
    //初始化脚本
    public void Init()
    {
        RepairPanelmanager = gameObject.GetComponent<RepairPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        SelectBtn = transform.Find("Bg/SelectBtn").GetComponent<Button>();
        // The selected-prop image is a child named Prop of the select button, so it is searched
        // from SelectBtn, not from Bg.
        SelectProp = SelectBtn.transform.Find("Prop").GetComponent<Image>();
        RepairBtn = transform.Find("Bg/RepairBtn").GetComponent<Button>();
        // Found by full path before DesObj itself is stored; the order does not matter, since both
        // lookups start from this transform.
        BackTwoBtn = transform.Find("Bg/DesObj/BackTwoBtn").GetComponent<Button>();
        DesObj = transform.Find("Bg/DesObj").gameObject;
        Content = transform.Find("Bg/DesObj/Scroll View/Viewport/Content").gameObject;
        Artifact = transform.Find("Bg/Artifact").gameObject;
        NameText = transform.Find("Bg/NameText").GetComponent<Text>();
        NowDp = transform.Find("Bg/NowDp").GetComponent<Text>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        RepairItem = Resources.Load("RepairItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.Back);
        // Clicking the select button runs the Ctrl's Refresh.
        SelectBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.Refresh);
        RepairBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.Repair);
        BackTwoBtn.onClick.AddListener(RepairPanelmanager.RepairPanelctrl.BackTwo);
    }
}
