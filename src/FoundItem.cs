using UnityEngine;
using UnityEngine.UI;

public class FoundItem : MonoBehaviour
{
    public int str;
    public int type;
    private Button Btn;
    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// The handler has no body, so a click changes nothing.
    /// </summary>
    public void OnClick()
    {
        UiManager._Instance.FoundPanelManager.FoundPanelctrl.ID = str;
        UiManager._Instance.FoundPanelManager.FoundPanelctrl.type = type;
        UiManager._Instance.FoundPanelManager.FoundPanelctrl.Refresh();
    }
}
