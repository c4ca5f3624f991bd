/*
 * Click handler for a production option. Type 1 loads the farm controller with this item's id,
 * MaxNum and output, then calls BackTwo and RefreshTwo. Any other type goes to the make
 * controller, and only when state is 2.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 制作选项脚本
/// </summary>
public class MakeItem : MonoBehaviour {

    public Button Btn;//按钮组件
    public int id;//物品id
    public int MaxNum;//最大值
    public int type;//类型
    public int output;//单次产量
    public int state;//锁定状态

    void Start ()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
    }
    //按钮点击
    void OnChick(){
        if (type == 1) {
            UiManager._Instance.FarmPanelManager.FarmPanelctrl.FarmId = this.id;
            // Number restarts at 1 on every click, so a count set for an earlier item is not
            // carried over.
            UiManager._Instance.FarmPanelManager.FarmPanelctrl.Number = 1;
            UiManager._Instance.FarmPanelManager.FarmPanelctrl.MaxNum = this.MaxNum;
            UiManager._Instance.FarmPanelManager.FarmPanelctrl.Output = output;
            UiManager._Instance.FarmPanelManager.FarmPanelctrl.BackTwo ();
            UiManager._Instance.FarmPanelManager.FarmPanelctrl.RefreshTwo ();
        } else {
            // The farm branch above ignores state. Here, state 1 only shows a hint, and any state
            // other than 1 or 2 makes the click do nothing.
            if(state == 2){
                UiManager._Instance.MakePanelManager.MakePanelctrl.MakeId = this.id;
                UiManager._Instance.MakePanelManager.MakePanelctrl.Number = 1;
                UiManager._Instance.MakePanelManager.MakePanelctrl.MaxNum = this.MaxNum;
                UiManager._Instance.MakePanelManager.MakePanelctrl.BackTwo ();
                UiManager._Instance.MakePanelManager.MakePanelctrl.RefreshTwo ();
            } else if (state == 1) {
                Tools.HinPanel (Tools.StrHin(662));
            }
        }
    }

}
