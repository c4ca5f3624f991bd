/*
 * Finds the farm panel's widgets and prefabs and binds its four buttons to FarmPanelctrl. The
 * widgets form two groups under Bg. PFtips holds the selection button, product name, count, time
 * and material areas, and DesObj holds a scroll list with its own back button. The controller must
 * exist before EventBind runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class FarmPanelView : MonoBehaviour
{
    public FarmPanelManager FarmPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button SelectBtn;//按钮
    public Image SelectProp;//已选的图标
    public Button ProductionBtn;//按钮
    public Button BackTwoBtn;//按钮
    public GameObject PFtips;//物体
    public GameObject DesObj;//物体
    public GameObject Content;//物体
    public Text NameText;//文本
    public Text NumberText;//文本
    public Text LTime;//文本
    public GameObject Artifact;//物体
    public GameObject MaterialsTwo;//物体
    public GameObject Grid;//预制件
    public GameObject MakeItem;//预制件
    public GameObject ShowItem;//预制件
    //初始化脚本
    public void Init()
    {
        FarmPanelmanager = gameObject.GetComponent<FarmPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        // SelectBtn is resolved before SelectProp because SelectProp is searched under SelectBtn's
        // transform.
        SelectBtn = transform.Find("Bg/PFtips/SelectBtn").GetComponent<Button>();
        SelectProp = SelectBtn.transform.Find("Prop").GetComponent<Image>();
        ProductionBtn = transform.Find("Bg/PFtips/ProductionBtn").GetComponent<Button>();
        BackTwoBtn = transform.Find("Bg/DesObj/BackTwoBtn").GetComponent<Button>();
        PFtips = transform.Find("Bg/PFtips").gameObject;
        DesObj = transform.Find("Bg/DesObj").gameObject;
        Content = transform.Find("Bg/DesObj/Scroll View/Viewport/Content").gameObject;
        NameText = transform.Find("Bg/PFtips/NameText").GetComponent<Text>();
        NumberText = transform.Find("Bg/PFtips/NumberText").GetComponent<Text>();
        LTime = transform.Find("Bg/PFtips/LTime").GetComponent<Text>();
        Artifact = transform.Find("Bg/PFtips/Artifact").gameObject;
        MaterialsTwo = transform.Find("Bg/PFtips/MaterialsTwo").gameObject;
        // Grid loads the same Resources prefab name that the box panel uses for its cells.
        Grid = Resources.Load("Grid") as GameObject;
        MakeItem = Resources.Load("MakeItem") as GameObject;
        ShowItem = Resources.Load("ShowItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.Back);
        // Pressing the select button runs FarmPanelctrl.Refresh.
        SelectBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.Refresh);
        ProductionBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.ProductionMake);
        // BackTwoBtn sits inside DesObj and calls BackTwo, which is separate from the panel's main
        // Back.
        BackTwoBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.BackTwo);
    }
}
