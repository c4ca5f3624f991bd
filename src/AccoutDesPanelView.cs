/*
 * Holds references to the account details panel's widgets and wires its buttons to the controller.
 * Init runs three steps in order: it fetches the sibling AccoutDesPanelManager, FindUI resolves
 * each field by path under Bg, and EventBind subscribes handlers on
 * AccoutDesPanelmanager.AccoutDesPanelctrl. That controller must therefore already exist when Init
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccoutDesPanelView : MonoBehaviour
{
    public AccoutDesPanelManager AccoutDesPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button IconBtn;//按钮
    public Button RenameBtn;//按钮
    public Text Title;//文本
    public Text Acc;//文本
    public Text Name;//文本
    public Text Lv;//文本
    public Text Mw;//文本
    public Text Cn;//文本
    public Text Ch;//文本
    public Text FTips;//文本
    public Text AccText;//文本
    public GameObject NameText;//物体
    public Text LvText;//文本
    public Text MwText;//文本
    public Text CnText;//文本
    public Text ChText;//文本
    public Text Fname;//文本
    public Text Fexp;//文本
    public Text Fxin;//文本
    public Text Fguan;//文本
    public GameObject Content;//物体
    public GameObject Mount;//物体
    public GameObject Pet;//物体
    public GameObject FriendItem;//预制件
    //初始化脚本
    public void Init()
    {
        // GetComponent returns null if no AccoutDesPanelManager sits on the same object, and
        // EventBind would then throw when it dereferences it.
        AccoutDesPanelmanager = gameObject.GetComponent<AccoutDesPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        // transform.Find returns null for a path that does not match, so a renamed child under Bg
        // fails here with a null reference.
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        IconBtn = transform.Find("Bg/IconBtn").GetComponent<Button>();
        RenameBtn = transform.Find("Bg/RenameBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Acc = transform.Find("Bg/Acc").GetComponent<Text>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Lv = transform.Find("Bg/Lv").GetComponent<Text>();
        Mw = transform.Find("Bg/Mw").GetComponent<Text>();
        Cn = transform.Find("Bg/Cn").GetComponent<Text>();
        Ch = transform.Find("Bg/Ch").GetComponent<Text>();
        FTips = transform.Find("Bg/FTips").GetComponent<Text>();
        AccText = transform.Find("Bg/AccText").GetComponent<Text>();
        // NameText keeps the whole GameObject rather than a Text component, unlike the other text
        // fields, so its active state can be toggled directly.
        NameText = transform.Find("Bg/NameText").gameObject;
        LvText = transform.Find("Bg/LvText").GetComponent<Text>();
        MwText = transform.Find("Bg/MwText").GetComponent<Text>();
        CnText = transform.Find("Bg/CnText").GetComponent<Text>();
        ChText = transform.Find("Bg/ChText").GetComponent<Text>();
        Fname = transform.Find("Bg/Friend/Fname").GetComponent<Text>();
        Fexp = transform.Find("Bg/Friend/Fexp").GetComponent<Text>();
        Fxin = transform.Find("Bg/Friend/Fxin").GetComponent<Text>();
        Fguan = transform.Find("Bg/Friend/Fguan").GetComponent<Text>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        Mount = transform.Find("Bg/Mount").gameObject;
        Pet = transform.Find("Bg/Pet").gameObject;
        // The as-cast yields null if no FriendItem asset exists in a Resources folder or if it is
        // not a GameObject.
        FriendItem = Resources.Load("FriendItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        // Method groups bind to the controller instance that exists now. EventBind adds listeners
        // each time it runs, so a second Init would make every handler fire twice.
        BackBtn.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Back);
        IconBtn.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.Head);
        // Mount and Pet are plain objects whose Button is fetched only here. Both route to
        // Particulars, with 2 for the mount and 3 for the pet.
        Mount.GetComponent<Button>().onClick.AddListener(() => AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(2));
        Pet.GetComponent<Button>().onClick.AddListener(() => AccoutDesPanelmanager.AccoutDesPanelctrl.Particulars(3));
        RenameBtn.onClick.AddListener(AccoutDesPanelmanager.AccoutDesPanelctrl.NameRename);
    }
}
