using UnityEngine;
using UnityEngine.UI;

public class LockBtnItem : MonoBehaviour {

    public Button Btn;//按钮
    public int str;//关卡

    void Start ()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
	}
    /// <summary>
    /// Every lock button refreshes with 1, whatever str holds.
    /// </summary>
    void OnChick(){
        UiManager._Instance.InitJiePanel ();
        UiManager._Instance.JiePanelManager.JiePanelctrl.Refresh (1);
    }
}
