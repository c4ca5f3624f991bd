using UnityEngine;
using UnityEngine.UI;

public class FoundItem : MonoBehaviour
{
    public int MapId;
    public int type;
    private Button Btn;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Chooses this map (MapId) and its kind (type) in the Found panel and lists the maps again.
    /// </summary>
    public void OnClick()
    {
        UiManager._Instance.FoundPanelManager.FoundPanelctrl.ID = MapId;
        UiManager._Instance.FoundPanelManager.FoundPanelctrl.type = type;
        UiManager._Instance.FoundPanelManager.FoundPanelctrl.Refresh();
    }
}
