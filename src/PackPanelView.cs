using UnityEngine;
using UnityEngine.UI;

public class PackPanelView : MonoBehaviour
{
    public PackPanelManager PackPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button ShanChuBtn;//按钮
    public Button CancelBtn;//按钮
    public Button ResolutionBtn;//按钮
    public Button UseBtn;//按钮
    public Button JieBtn;//按钮
    public GameObject Content;//物体
    public GameObject Pet_Prop;//物体
    public GameObject PetPack;//物体
    public GameObject PackG;//物体
    public GameObject PetG;//物体
    public Image PackImage;//图片
    public GameObject ProB;//物体
    public GameObject ShortcutA;//物体
    public GameObject ShortcutB;//物体
    public GameObject Grid;//预制件
    public GameObject PackPanelItem;//预制件
    //初始化脚本
    public void Init()
    {
        PackPanelmanager = gameObject.GetComponent<PackPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        ShanChuBtn = transform.Find("Bg/ShanChuBtn").GetComponent<Button>();
        CancelBtn = transform.Find("Bg/CancelBtn").GetComponent<Button>();
        ResolutionBtn = transform.Find("Bg/ResolutionBtn").GetComponent<Button>();
        UseBtn = transform.Find("Bg/UseBtn").GetComponent<Button>();
        JieBtn = transform.Find("Bg/JieBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        Pet_Prop = transform.Find("Bg/PetPack/Scroll View/Viewport/Content").gameObject;
        PetPack = transform.Find("Bg/PetPack").gameObject;
        PackG = transform.Find("Bg/PackG").gameObject;
        PetG = transform.Find("Bg/PetG").gameObject;
        PackImage = transform.Find("Bg/PackImage").GetComponent<Image>();
        ProB = transform.Find("Bg/ProB").gameObject;
        ShortcutA = transform.Find("Bg/ShortcutA").gameObject;
        ShortcutB = transform.Find("Bg/ShortcutB").gameObject;
        Grid = Resources.Load("Grid") as GameObject;
        PackPanelItem = Resources.Load("PackPanelItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Back);
        ShanChuBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.ShanChu);
        CancelBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.CancelBtn);
        ResolutionBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Resolution);
        UseBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Use);
        JieBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.JiePanel);
    }
}
