/*
 * Selects friend FID on the account panel: it stores FID as FriendID, then calls RefreshF(FID) and
 * RefreshItem, in that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendItem : MonoBehaviour
{
    private Button Btn;
    public int FID;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnChink);
    }
    void OnChink()
    {
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.FriendID = FID;
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.RefreshF(FID);
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.RefreshItem();
    }
}
