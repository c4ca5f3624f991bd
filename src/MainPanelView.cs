/*
 * Gathers the HUD's widgets by path: the player values under Top, the guide diary under Diary, and
 * the joystick, buttons and shortcut images under Operation. Init then binds the buttons and has
 * the controller fill in the values, the diary text and the shortcut icons, so every field must be
 * found before those calls. The action, crouch and settings buttons go to the controller, and the
 * other buttons open panels through UiManager._Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPanelView : MonoBehaviour
{
    public MainPanelManager MainPanelmanager;//主类脚本
    public Image Face;//头像
    public Text Name;//名字
    public Text Lv;//等级
    public Text Hp;//血量
    public Text Ep;//体力
    public Text Exp;//经验
    public Text Gold;//金币
    public Text Food;//食物
    public Text Ore;//矿石
    public Text Wood;//木材
    public Text Crystal;//水晶
    public Text DiaryTitle;//日记标题
    public Text DiaryTips;//日记内容
    public Text DiaryPar;//日记进度
    public Button Tool;//行动按钮
    public Button SkillBtn;//潜行按钮
    public Button SetBtn;//设置按钮
    public Button FoundBtn;//探索按钮
    public Button PackBtn;//背包按钮
    public Button EquipBtn;//装备按钮
    public Button IntensifyBtn;//强化按钮
    public Button HeadBtn;//信息按钮
    public Button WhiteToBtn;//发放道具按钮
    public Button TalentBtn;//天赋按钮
    public Button MailBtn;//信箱按钮
    public Button BuildBtn;//建造按钮
    public Button MapBtn;//地图按钮
    public Image ShortcutA;//快捷道具A
    public Image ShortcutB;//快捷道具B
    public GameObject Operation;//操作区
    public Joystick Joystick;//摇杆
    public bool isMouseDown;//是否按在界面上
    //初始化脚本
    public void Init()
    {
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
        FindUI();
        EventBind();
        // Refresh, DiaryR and MainPropIcon write into the fields FindUI just set, so they must run
        // after it.
        MainPanelmanager.MainPanelctrl.Refresh();
        MainPanelmanager.MainPanelctrl.DiaryR();
        MainPanelmanager.MainPanelctrl.MainPropIcon();
    }
    //查找UI
    public void FindUI()
    {
        Face = transform.Find("Top/Face").GetComponent<Image>();
        Name = transform.Find("Top/Name").GetComponent<Text>();
        Lv = transform.Find("Top/Lv").GetComponent<Text>();
        Hp = transform.Find("Top/Hp").GetComponent<Text>();
        Ep = transform.Find("Top/Ep").GetComponent<Text>();
        Exp = transform.Find("Top/Exp").GetComponent<Text>();
        Gold = transform.Find("Top/Gold").GetComponent<Text>();
        Food = transform.Find("Top/Food").GetComponent<Text>();
        Ore = transform.Find("Top/Ore").GetComponent<Text>();
        Wood = transform.Find("Top/Wood").GetComponent<Text>();
        Crystal = transform.Find("Top/Crystal").GetComponent<Text>();
        // 日记挂着 DiaryItem
        transform.Find("Diary").GetComponent<DiaryItem>();
        DiaryTitle = transform.Find("Diary/Title").GetComponent<Text>();
        DiaryTips = transform.Find("Diary/Tips").GetComponent<Text>();
        DiaryPar = transform.Find("Diary/Par").GetComponent<Text>();
        // Operation groups the controls that IsSleep hides: the joystick, the action button, the
        // shortcut images and most buttons.
        Operation = transform.Find("Operation").gameObject;
        Joystick = transform.Find("Operation/Joystick").GetComponent<Joystick>();
        Tool = transform.Find("Operation/Tool").GetComponent<Button>();
        Tool.GetComponent<SpinButtonDown>();
        SkillBtn = transform.Find("Operation/SkillBtn").GetComponent<Button>();
        SetBtn = transform.Find("Operation/SetBtn").GetComponent<Button>();
        FoundBtn = transform.Find("Operation/FoundBtn").GetComponent<Button>();
        PackBtn = transform.Find("Operation/PackBtn").GetComponent<Button>();
        EquipBtn = transform.Find("Operation/EquipBtn").GetComponent<Button>();
        IntensifyBtn = transform.Find("Operation/IntensifyBtn").GetComponent<Button>();
        // HeadBtn and MapBtn sit under Top rather than Operation, so they stay visible when
        // Operation is hidden during sleep.
        HeadBtn = transform.Find("Top/HeadBtn").GetComponent<Button>();
        WhiteToBtn = transform.Find("Operation/WhiteToBtn").GetComponent<Button>();
        TalentBtn = transform.Find("Operation/TalentBtn").GetComponent<Button>();
        MailBtn = transform.Find("Operation/MailBtn").GetComponent<Button>();
        BuildBtn = transform.Find("Operation/BuildBtn").GetComponent<Button>();
        MapBtn = transform.Find("Top/MapBtn").GetComponent<Button>();
        // MainPropIcon sets these two images from the prop icons of the archive's ShortcutA and
        // ShortcutB.
        ShortcutA = transform.Find("Operation/ShortcutA").GetComponent<Image>();
        ShortcutB = transform.Find("Operation/ShortcutB").GetComponent<Image>();
    }
    //绑定事件
    public void EventBind()
    {
        // PlayerGo acts on the controller's Opt, so what this button does depends on the last
        // target found.
        Tool.onClick.AddListener(MainPanelmanager.MainPanelctrl.PlayerGo);
        // Crouch toggles: it calls SkillRelease with true unless the player is already crouching.
        SkillBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Crouch);
        SetBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Set);
        // These method groups are bound to the UiManager instance that exists when EventBind runs,
        // so that instance must already be set.
        FoundBtn.onClick.AddListener(UiManager._Instance.InitFoundPanel);
        PackBtn.onClick.AddListener(UiManager._Instance.InitPackPanel);
        EquipBtn.onClick.AddListener(UiManager._Instance.InitEquipPanel);
        IntensifyBtn.onClick.AddListener(UiManager._Instance.InitIntensifyPanel);
        HeadBtn.onClick.AddListener(UiManager._Instance.InitMessagePanel);
        WhiteToBtn.onClick.AddListener(UiManager._Instance.InitWhiteToPanel);
        TalentBtn.onClick.AddListener(UiManager._Instance.InitTalentPanel);
        MailBtn.onClick.AddListener(UiManager._Instance.InitMailBoxPanel);
        BuildBtn.onClick.AddListener(UiManager._Instance.InitBuildPanel);
        MapBtn.onClick.AddListener(UiManager._Instance.InitWMapPanel);
    }
}
