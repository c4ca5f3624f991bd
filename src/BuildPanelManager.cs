using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 类解释
/// </summary>
public class BuildPanelManager : MonoBehaviour
{
    /// <summary>
    /// 建造主页控制类
    /// </summary>
    public BuildPanelCtrl BuildPanelctrl;
    /// <summary>
    /// 建造主页视图类
    /// </summary>
    public BuildPanelView BuildPanelview;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The ctrl is added and initialised before the view is created. Because AddComponent adds
        // a new component each time, Init should run only once per object.
        BuildPanelctrl = this.gameObject.AddComponent<BuildPanelCtrl>();
        BuildPanelctrl.Init();
        BuildPanelview = this.gameObject.AddComponent<BuildPanelView>();
        BuildPanelview.Init();
    }
}
