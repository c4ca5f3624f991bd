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
    //初始化脚本
    public void Init()
    {
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
        FindUI();
        EventBind();
        MainPanelmanager.MainPanelctrl.Refresh();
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
    }
    //绑定事件
    public void EventBind()
    {
    }
}
