/*
 * Resolves the build panel's widgets and the BtnItem and BuildItem prefabs, then wires the back
 * button to BuildPanelctrl.Back. Init needs the sibling BuildPanelManager's controller to exist
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildPanelView : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;//主类脚本
    public Button BackBtn;//返回按钮
    public GameObject TypeContent;//类别列表
    public GameObject Content;//建筑列表
    public GameObject Body;//建筑按钮组
    public GameObject BtnItem;//类别预制件
    public GameObject BuildItem;//建筑预制件
    /// <summary>
    /// It starts true, and nothing in this class changes it.
    /// </summary>
    public bool isMouseDown = true;//是否可以点地面
    //初始化脚本
    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        TypeContent = transform.Find("Bg/Type").gameObject;
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // Body is found directly under the panel root rather than under Bg, so it is shown and
        // hidden separately from the list background.
        Body = transform.Find("Body").gameObject;
        BtnItem = Resources.Load("BtnItem") as GameObject;
        BuildItem = Resources.Load("BuildItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(BuildPanelmanager.BuildPanelctrl.Back);
    }
}
