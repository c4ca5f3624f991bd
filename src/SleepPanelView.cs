/*
 * Binds a sleep panel: Init gets the manager, FindUI collects the energy slider, the three buttons
 * and the display images, and EventBind routes the buttons to the controller's Back, Sleep and
 * Load.
 */
using UnityEngine;
using UnityEngine.UI;

public class SleepPanelView : MonoBehaviour
{
    public SleepPanelManager SleepPanelmanager;//主类脚本
    public Slider Ep;//精力
    public Button SleepBtn;//睡觉
    public Button BackBtn;//返回
    public Button Load;//进入游戏
    public Text NowEp;//文本
    public Image CountDown;//倒计时
    public Image Face;//表情
    public Image Bg;//背景
    //初始化脚本
    public void Init()
    {
        SleepPanelmanager = gameObject.GetComponent<SleepPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        // SleepBtn, Ep and Load are direct children of the panel, not of Bg like the other
        // elements.
        SleepBtn = transform.Find("SleepBtn").GetComponent<Button>();
        NowEp = transform.Find("Bg/NowEp").GetComponent<Text>();
        Face = transform.Find("Bg/Face").GetComponent<Image>();
        Bg = transform.Find("Bg").GetComponent<Image>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();//返回按钮
        Ep = transform.Find("Ep").GetComponent<Slider>();
        Load = transform.Find("Load").GetComponent<Button>();
        // The load button's label and tip text are filled from Tools.StrHin lookups when the UI is
        // found.
        Load.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(664);
        Load.transform.Find("Tips").GetComponent<Text>().text = Tools.StrHin(665);
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Back);
        SleepBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Sleep);
        Load.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Load);
    }
}
