/*
 * Makes a map button toggle the world map's selection. A click stores this GameObject's name as
 * MapName, or clears it to null if that name is already selected, and then asks the controller to
 * Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class WMapBtn : MonoBehaviour {
    private Button Btn;
    void Start () {
        Btn= gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(send);
    }
    void send()
    {
        if (UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName == this.transform.name)
        {
            UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName = null;
        }
        else
        {
            UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName = this.transform.name;
        }

        UiManager._Instance.WMapPanelManager.WMapPanelctrl.Show();
    }
}
