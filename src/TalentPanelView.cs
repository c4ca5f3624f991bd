/*
 * Prepares a talent panel with four scrollable talent groups. Init gets the manager and then runs
 * FindUI and EventBind. FindUI stores each group's inner Content object in Talent01 to Talent04
 * and its heading Text in TitleA to TitleD, loads the TalentItem prefab, and finds the name, exp,
 * tips and body texts under Bg/Explain. Only the back button is bound, to the controller's BackBtn
 * method.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalentPanelView : MonoBehaviour
{
    public TalentPanelManager TalentPanelmanager;//主类脚本
    public Button BackBtn;
    public Text Title;
    public Text TitleA;
    public Text TitleB;
    public Text TitleC;
    public Text TitleD;
    public Text TalentName;
    public Text TalentExp;
    public Text TalentTips;
    public Text TalentText;
    public GameObject Talent01;
    public GameObject Talent02;
    public GameObject Talent03;
    public GameObject Talent04;
    public GameObject TalentItem;

    //初始化脚本
    public void Init()
    {
        TalentPanelmanager = gameObject.GetComponent<TalentPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        // Each group is itself a scroll view nested in the outer Content, so these fields point at
        // the inner Viewport/Content, while the group's heading Text sits beside that inner
        // Viewport.
        Talent01 = transform.Find("Bg/Scroll View/Viewport/Content/Talent01/Viewport/Content").gameObject;
        Talent02 = transform.Find("Bg/Scroll View/Viewport/Content/Talent02/Viewport/Content").gameObject;
        Talent03 = transform.Find("Bg/Scroll View/Viewport/Content/Talent03/Viewport/Content").gameObject;
        Talent04 = transform.Find("Bg/Scroll View/Viewport/Content/Talent04/Viewport/Content").gameObject;
        TalentItem = Resources.Load("TalentItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        TitleA = transform.Find("Bg/Scroll View/Viewport/Content/Talent01/Text").GetComponent<Text>();
        TitleB = transform.Find("Bg/Scroll View/Viewport/Content/Talent02/Text").GetComponent<Text>();
        TitleC = transform.Find("Bg/Scroll View/Viewport/Content/Talent03/Text").GetComponent<Text>();
        TitleD = transform.Find("Bg/Scroll View/Viewport/Content/Talent04/Text").GetComponent<Text>();
        // Explain holds a single set of detail texts, not one per group.
        TalentName = transform.Find("Bg/Explain/Name").GetComponent<Text>();
        TalentExp = transform.Find("Bg/Explain/Exp").GetComponent<Text>();
        TalentTips = transform.Find("Bg/Explain/Tips").GetComponent<Text>();
        TalentText = transform.Find("Bg/Explain/Text").GetComponent<Text>();
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(TalentPanelmanager.TalentPanelctrl.BackBtn);
    }
}
