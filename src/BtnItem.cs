using UnityEngine;
using UnityEngine.UI;

public class BtnItem : MonoBehaviour
{
    public int str;

    private Button go;

    void Start()
    {
        go = this.gameObject.GetComponent<Button>();
        go.onClick.AddListener(send);
    }
    /// <summary>
    /// Stores str as the current category, then refreshes the list for it.
    /// </summary>
    private void send()
    {
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.NowType = str;
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.RefreshTwo(str);
    }
}
