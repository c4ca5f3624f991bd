using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 修理栏位脚本
/// </summary>
public class RepairItem : MonoBehaviour
{
    /// <summary>
    /// 栏位按键
    /// </summary>
    public Button Btn;

    /// <summary>
    /// 编号、类型、耐久
    /// </summary>
    public int Id;
    public int Type;
    public int Dp;
    public int MaxDp;
    public int IconId;
    void Start()
    {
        Btn = gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
    }

   

    /// <summary>
    /// 按下实现
    /// </summary>
    private void OnChick()
    {
        // The controller keeps a single selection. Each click overwrites all five values and sets
        // State to 1 before BackTwo and RefreshTwo run.
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.Id = Id;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.Type = Type;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.Dp = Dp;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.MaxDp = MaxDp;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.IconId = IconId;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.State = 1;
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.BackTwo();
        UiManager._Instance.RepairPanelManager.RepairPanelctrl.RefreshTwo();
    }
}
