/*
 * Binds the save-selection panel. Init grabs the sibling ArchivePanelManager, FindUI resolves the
 * list container, the ArchiveItem prefab and three buttons under Bg, and EventBind routes those
 * buttons to ArchivePanelctrl, which must already exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArchivePanelView : MonoBehaviour
{
    public ArchivePanelManager ArchivePanelmanager;//主类脚本
    public GameObject Content;//存档列表
    public GameObject ArchiveItem;//存档预制体
    public Button StarGameBtn;//开始游戏
    public Button StarGameSenceBtn;//原地开始
    public Button BackBtn;//返回按钮
    //初始化脚本
    public void Init()
    {
        ArchivePanelmanager = gameObject.GetComponent<ArchivePanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // ArchiveItem is a prefab asset rather than a scene child, and it is null when no such
        // asset exists in Resources.
        ArchiveItem = Resources.Load("ArchiveItem") as GameObject;
        StarGameBtn = transform.Find("Bg/StarGameBtn").GetComponent<Button>();
        StarGameSenceBtn = transform.Find("Bg/StarGameSenceBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }
    //绑定事件
    public void EventBind()
    {
        StarGameBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.StarGame);
        StarGameSenceBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.StarGameSence);
        BackBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.Back);
    }
}
