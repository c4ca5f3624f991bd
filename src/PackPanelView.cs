/*
 * Gathers the pack panel's buttons, slot containers, drop zones, shortcut bars and two prefabs
 * under Bg, then routes clicks to the manager's Ctrl. FindUI also tags the drop zones and shortcut
 * bars and hides the drop zones, so those objects start hidden and can be told apart by tag. Both
 * shortcut bars go to Shortcut, with 1 for bar A and 2 for bar B.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackPanelView : MonoBehaviour
{
    public PackPanelManager PackPanelmanager;//主类脚本
    public Button BackBtn;//返回按钮
    public Button CancelBtn;//删除按钮
    public Button ResolutionBtn;//分解按钮
    public Button UseBtn;//使用按钮
    public GameObject Content;//背包格子
    public GameObject Pet_Prop;//宠物背包格子
    public GameObject PetPack;//宠物背包
    public GameObject PackG;//放入背包
    public GameObject PetG;//放入宠物背包
    public Image PackImage;//选中图片
    public GameObject ProB;//快捷栏B的锁
    public GameObject ShortcutA;//快捷栏A
    public GameObject ShortcutB;//快捷栏B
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
        CancelBtn = transform.Find("Bg/CancelBtn").GetComponent<Button>();
        ResolutionBtn = transform.Find("Bg/ResolutionBtn").GetComponent<Button>();
        UseBtn = transform.Find("Bg/UseBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        Pet_Prop = transform.Find("Bg/PetPack/Scroll View/Viewport/Content").gameObject;
        PetPack = transform.Find("Bg/PetPack").gameObject;
        // 拖动时显示的放置区
        PackG = transform.Find("Bg/PackG").gameObject;
        // Assigning a tag throws unless it is defined in the project's tag list; PackG, PetG,
        // ShowA and ShowB must all exist there.
        PackG.tag = "PackG";
        PackG.SetActive(false);
        PetG = transform.Find("Bg/PetG").gameObject;
        PetG.tag = "PetG";
        PetG.SetActive(false);
        PackImage = transform.Find("Bg/PackImage").GetComponent<Image>();
        ProB = transform.Find("Bg/ProB").gameObject;
        ShortcutA = transform.Find("Bg/ShortcutA").gameObject;
        ShortcutA.tag = "ShowA";
        ShortcutB = transform.Find("Bg/ShortcutB").gameObject;
        ShortcutB.tag = "ShowB";
        // Grid and PackPanelItem are null if no GameObject of that name is under Resources.
        Grid = Resources.Load("Grid") as GameObject;
        PackPanelItem = Resources.Load("PackPanelItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Back);
        CancelBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.CancelBtn);
        ResolutionBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Resolution);
        UseBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Use);
        // ProB, ShortcutA and ShortcutB are plain objects, so each needs its own Button component,
        // or GetComponent returns null and AddListener throws.
        ProB.GetComponent<Button>().onClick.AddListener(PackPanelmanager.PackPanelctrl.JiePanel);
        // Unlike the method groups above, this lambda reads PackPanelctrl only when the button is
        // clicked.
        ShortcutA.GetComponent<Button>().onClick.AddListener(() => PackPanelmanager.PackPanelctrl.Shortcut(1));
        ShortcutB.GetComponent<Button>().onClick.AddListener(() => PackPanelmanager.PackPanelctrl.Shortcut(2));
    }
}
