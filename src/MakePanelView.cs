/*
 * Collects the crafting panel's widgets by path. These are the texts, images and buttons in
 * PFtips, including the Artifact object and the four Materials objects, and the DesObj part with
 * its own back button and scroll Content. It also loads the Grid, MakeItem and ShowItem prefabs
 * from Resources and binds six buttons to controller methods, so the controller must already be on
 * the manager when Init runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakePanelView : MonoBehaviour
{
    public MakePanelManager MakePanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button SelectBtn;//按钮
    public Image SelectProp;//已选的图标
    public Button ProductionBtn;//按钮
    public Button AddBtn;//按钮
    public Button SubtractBtn;//按钮
    public Button BackTwoBtn;//按钮
    public GameObject PFtips;//物体
    public GameObject DesObj;//物体
    public GameObject Content;//物体
    public Text NameText;//文本
    public Text NumberText;//文本
    public Text LTime;//文本
    public Text CosEp;//文本
    public Image JD;//图片
    public GameObject Artifact;//物体
    public GameObject MaterialsOne;//物体
    public GameObject MaterialsTwo;//物体
    public GameObject MaterialsThree;//物体
    public GameObject MaterialsFour;//物体
    public GameObject Grid;//预制件
    public GameObject MakeItem;//预制件
    public GameObject ShowItem;//预制件
    //初始化脚本
    public void Init()
    {
        MakePanelmanager = gameObject.GetComponent<MakePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        SelectBtn = transform.Find("Bg/PFtips/SelectBtn").GetComponent<Button>();
        // SelectProp is looked up under SelectBtn, so SelectBtn must be found first.
        SelectProp = SelectBtn.transform.Find("Prop").GetComponent<Image>();
        ProductionBtn = transform.Find("Bg/PFtips/ProductionBtn").GetComponent<Button>();
        AddBtn = transform.Find("Bg/PFtips/AddBtn").GetComponent<Button>();
        SubtractBtn = transform.Find("Bg/PFtips/SubtractBtn").GetComponent<Button>();
        // BackTwoBtn sits under DesObj, apart from the main BackBtn, and is bound to BackTwo.
        BackTwoBtn = transform.Find("Bg/DesObj/BackTwoBtn").GetComponent<Button>();
        PFtips = transform.Find("Bg/PFtips").gameObject;
        DesObj = transform.Find("Bg/DesObj").gameObject;
        Content = transform.Find("Bg/DesObj/Scroll View/Viewport/Content").gameObject;
        NameText = transform.Find("Bg/PFtips/NameText").GetComponent<Text>();
        NumberText = transform.Find("Bg/PFtips/NumberText").GetComponent<Text>();
        LTime = transform.Find("Bg/PFtips/LTime").GetComponent<Text>();
        CosEp = transform.Find("Bg/PFtips/CosEp").GetComponent<Text>();
        JD = transform.Find("Bg/PFtips/JD").GetComponent<Image>();
        Artifact = transform.Find("Bg/PFtips/Artifact").gameObject;
        MaterialsOne = transform.Find("Bg/PFtips/MaterialsOne").gameObject;
        MaterialsTwo = transform.Find("Bg/PFtips/MaterialsTwo").gameObject;
        MaterialsThree = transform.Find("Bg/PFtips/MaterialsThree").gameObject;
        MaterialsFour = transform.Find("Bg/PFtips/MaterialsFour").gameObject;
        // Loaded on each Init. Resources.Load returns null when no prefab of that name exists in a
        // Resources folder.
        Grid = Resources.Load("Grid") as GameObject;
        MakeItem = Resources.Load("MakeItem") as GameObject;
        ShowItem = Resources.Load("ShowItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Back);
        // The button field and the controller method share the name SelectBtn; this line binds the
        // method.
        SelectBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.SelectBtn);
        ProductionBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.ProductionMake);
        // AddBtn and SubtractBtn go to the controller's ADD and Subtract methods.
        AddBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.ADD);
        SubtractBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Subtract);
        BackTwoBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.BackTwo);
    }
}
