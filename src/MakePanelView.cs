using UnityEngine;
using UnityEngine.UI;

public class MakePanelView : MonoBehaviour
{
    public MakePanelManager MakePanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button SelectBtn;//按钮
    public Button ProductionBtn;//按钮
    public Button AddBtn;//按钮
    public Button SubtractBtn;//按钮
    public Button BackTwoBtn;//按钮
    public GameObject PFtips;//物体
    public GameObject Content;//物体
    public GameObject DesObj;//物体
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
        SelectBtn = transform.Find("Bg/DesObj/SelectBtn").GetComponent<Button>();
        ProductionBtn = transform.Find("Bg/DesObj/ProductionBtn").GetComponent<Button>();
        AddBtn = transform.Find("Bg/DesObj/AddBtn").GetComponent<Button>();
        SubtractBtn = transform.Find("Bg/DesObj/SubtractBtn").GetComponent<Button>();
        BackTwoBtn = transform.Find("Bg/PFtips/BackTwoBtn").GetComponent<Button>();
        PFtips = transform.Find("Bg/PFtips").gameObject;
        Content = transform.Find("Bg/PFtips/Scroll View/Viewport/Content").gameObject;
        DesObj = transform.Find("Bg/DesObj").gameObject;
        NameText = transform.Find("Bg/DesObj/NameText").GetComponent<Text>();
        NumberText = transform.Find("Bg/DesObj/NumberText").GetComponent<Text>();
        LTime = transform.Find("Bg/DesObj/LTime").GetComponent<Text>();
        CosEp = transform.Find("Bg/DesObj/CosEp").GetComponent<Text>();
        JD = transform.Find("Bg/DesObj/JD").GetComponent<Image>();
        Artifact = transform.Find("Bg/DesObj/Artifact").gameObject;
        MaterialsOne = transform.Find("Bg/DesObj/MaterialsOne").gameObject;
        MaterialsTwo = transform.Find("Bg/DesObj/MaterialsTwo").gameObject;
        MaterialsThree = transform.Find("Bg/DesObj/MaterialsThree").gameObject;
        MaterialsFour = transform.Find("Bg/DesObj/MaterialsFour").gameObject;
        Grid = Resources.Load("Grid") as GameObject;
        MakeItem = Resources.Load("MakeItem") as GameObject;
        ShowItem = Resources.Load("ShowItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Back);
        SelectBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.SelectBtn);
        ProductionBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.ProductionMake);
        AddBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.ADD);
        SubtractBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Subtract);
        BackTwoBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.BackTwo);
    }
}
