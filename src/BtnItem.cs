using UnityEngine;
using UnityEngine.UI;

public class BtnItem : MonoBehaviour
{
    public int Type;

    private Button Btn;

    void Start()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(send);
    }
    /// <summary>
    /// Stores Type as the current category, then refreshes the list for it.
    /// </summary>
    private void send()
    {
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.NowType = Type;
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.RefreshTwo(Type);
    }
}
