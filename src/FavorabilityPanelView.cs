/*
 * Finds the favorability panel's head icon, level, name, plot and experience texts, slider and
 * option container under Bg, and loads the FavoranilityItem prefab. Only the back button is bound,
 * to FavorabilityPanelctrl.Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavorabilityPanelView : MonoBehaviour
{
    public FavorabilityPanelManager FavorabilityPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Image HeadIcon;//图片
    public Text LVText;//文本
    public Text Name;//文本
    public GameObject OptionObject;//物体
    public Text PlotText;//文本
    public Text PresentEXP;//文本
    public Slider Slider;//滑动条
    public Text Title;//文本
    public GameObject FavoranilityItem;//预制件
    //初始化脚本
    public void Init()
    {
        FavorabilityPanelmanager = gameObject.GetComponent<FavorabilityPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        HeadIcon = transform.Find("Bg/HeadIcon").GetComponent<Image>();
        LVText = transform.Find("Bg/LVText").GetComponent<Text>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        OptionObject = transform.Find("Bg/OptionObject").gameObject;
        PlotText = transform.Find("Bg/PlotText").GetComponent<Text>();
        PresentEXP = transform.Find("Bg/PresentEXP").GetComponent<Text>();
        Slider = transform.Find("Bg/Slider").GetComponent<Slider>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        // The load uses the exact spelling FavoranilityItem, so the asset in Resources must carry
        // that name or this field is null.
        FavoranilityItem = Resources.Load("FavoranilityItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(FavorabilityPanelmanager.FavorabilityPanelctrl.Back);
    }
}
