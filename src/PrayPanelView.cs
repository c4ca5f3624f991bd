/*
 * Finds the pray panel's two buttons, four texts, an image and the scroll content under Bg, loads
 * the Grid and ShowItem prefabs, and binds Back and PrayGo on the manager's Ctrl. The texts, image
 * and prefabs are only stored here.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrayPanelView : MonoBehaviour
{
    public PrayPanelManager PrayPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Button PrayBtn;//按钮
    public Text Title;//文本
    public Text Text;//文本
    public Text Name;//文本
    public Image Gods;//图片
    public Text Tips;//文本
    public GameObject Content;//物体
    public GameObject Grid;//预制件
    public GameObject ShowItem;//预制件
    //初始化脚本
    public void Init()
    {
        PrayPanelmanager = gameObject.GetComponent<PrayPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        PrayBtn = transform.Find("Bg/PrayBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Text = transform.Find("Bg/Text").GetComponent<Text>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Gods = transform.Find("Bg/Gods").GetComponent<Image>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // Loads the same Resources asset name, Grid, as the pack panel view does; a missing asset
        // leaves this null.
        Grid = Resources.Load("Grid") as GameObject;
        ShowItem = Resources.Load("ShowItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.Back);
        PrayBtn.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.PrayGo);
    }
}
