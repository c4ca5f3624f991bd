using UnityEngine;
using UnityEngine.UI;

public class LockBtnItem : MonoBehaviour {

    public Button Btn;//按钮
    public int Slot;//关卡

    void Start ()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
	}
    /// <summary>
    /// Every lock button refreshes with 1, whatever Slot holds.
    /// </summary>
    void OnChick(){
        UiManager._Instance.InitJiePanel ();
        UiManager._Instance.JiePanelManager.JiePanelctrl.Refresh (1);
    }
}
