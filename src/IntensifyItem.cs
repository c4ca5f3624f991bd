/*
 * Handles a click on one equipment entry in the intensify panel. It finds the owned item whose Id
 * matches this entry, then looks up the improve row whose EqId and Lv match that owned item. It
 * then switches the panel's sub-views. A positive Rate on that row shows the Strong view and calls
 * PresentRefresh. Otherwise it shows the lvMax view and calls StrongShow. The listener is wired in
 * Start, so Id, Type, lv and Icon must already be set on the object when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class IntensifyItem : MonoBehaviour {

    public Button Btn;//按钮组件
    public int Icon;//背包图片id
    public int Type;//类型
    public int Id;//装备id
    /// <summary>
    /// lv is only passed on to the panel controller; the improve lookup below uses the owned
    /// entry's own Lv instead.
    /// </summary>
    public int lv;//装备等级

    void Start()
    {
        // Btn is overwritten with the Button on this same object, so any value assigned to the
        // field beforehand is replaced.
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChick);
    }
    //按钮点击
    void OnChick(){
        // Type picks the owned list to search: 1 is AcctonWeapon, 2 is AcctonSuit, and any other
        // value is AcctonBack.
        if (Type == 1) {
            // If no owned weapon has this Id, the loop ends without changing the panel at all.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++) {
                if (UiManager._Instance.playerdata.AcctonWeapon [i].Id == Id) {
                    // The lookup key is the pair EqId and Lv. If the owned entry's level has no
                    // row, the search moves on to any later owned entry with the same Id, and if
                    // none fits, the click does nothing.
                    for (int a = 0; a < DataManager._Instance.improve.Count; a++) {
                        if (DataManager._Instance.improve [a].EqId == UiManager._Instance.playerdata.AcctonWeapon [i].Id &&
                            DataManager._Instance.improve [a].Lv == UiManager._Instance.playerdata.AcctonWeapon [i].Lv) {
                            // A Rate of zero or less, for example a row with Rate 0, selects the
                            // lvMax branch instead of Strong.
                            if (DataManager._Instance.improve [a].Rate > 0) {
                                // OptionalEquip is hidden in both branches, and exactly one of
                                // Strong and lvMax is left active.
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive (true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.PresentRefresh (Type, Id, lv, Icon);
                            } else {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive (true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.StrongShow (lv, Id, Icon);
                            }
                            // Returning here stops at the first matching row, so later rows with
                            // the same EqId and Lv are never consulted.
                            return;
                        }
                    }
                }
            }
        } else if (Type == 2) {
            // Same two-level search as for weapons, run over the owned suits.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++) {
                if (UiManager._Instance.playerdata.AcctonSuit [i].Id == Id) {
                    for (int a = 0; a < DataManager._Instance.improve.Count; a++) {
                        if (DataManager._Instance.improve [a].EqId == UiManager._Instance.playerdata.AcctonSuit [i].Id &&
                            DataManager._Instance.improve [a].Lv == UiManager._Instance.playerdata.AcctonSuit [i].Lv) {
                            if (DataManager._Instance.improve [a].Rate > 0) {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive (true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.PresentRefresh (Type, Id, lv, Icon);
                            } else {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive (true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.StrongShow (lv, Id, Icon);
                            }
                            return;
                        }
                    }
                }
            }
        } else {
            // Same two-level search, run over AcctonBack.
            for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++) {
                if (UiManager._Instance.playerdata.AcctonBack [i].Id == Id) {
                    for (int a = 0; a < DataManager._Instance.improve.Count; a++) {
                        if (DataManager._Instance.improve [a].EqId == UiManager._Instance.playerdata.AcctonBack [i].Id &&
                            DataManager._Instance.improve [a].Lv == UiManager._Instance.playerdata.AcctonBack [i].Lv) {
                            if (DataManager._Instance.improve [a].Rate > 0) {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive (true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.PresentRefresh (Type, Id, lv, Icon);
                            } else {
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OptionalEquip.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.Strong.gameObject.SetActive (false);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.lvMax.gameObject.SetActive (true);
                                UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.StrongShow (lv, Id, Icon);
                            }
                            return;
                        }
                    }
                }
            }
        }
    }
}
