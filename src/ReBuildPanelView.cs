/*
 * Finds the rebuild panel's back button, title, several child objects and a prefab, then binds the
 * back button to the Ctrl's BackBtn method and the ReBuild object's button to Repair.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReBuildPanelView : MonoBehaviour
{
    public ReBuildPanelManager ReBuildPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public Text Title;//文本
    public GameObject BuildName;//物体
    public GameObject ReBuild;//物体
    public GameObject Container;//物体
    public GameObject Tips;//物体
    public GameObject Item;//预制件
    //初始化脚本
    public void Init()
    {
        ReBuildPanelmanager = gameObject.GetComponent<ReBuildPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        BuildName = transform.Find("Bg/BuildName").gameObject;
        ReBuild = transform.Find("Bg/ReBuild").gameObject;
        Container = transform.Find("Bg/Container").gameObject;
        Tips = transform.Find("Bg/Tips").gameObject;
        // The field Item holds the Resources asset named ReBuildItem, or null if none exists.
        Item = Resources.Load("ReBuildItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BackBtn);
        // ReBuild is kept as a GameObject, so its Button is fetched here; without one,
        // GetComponent gives null and this throws.
        ReBuild.GetComponent<Button>().onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.Repair);
    }
}
