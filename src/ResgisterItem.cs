using UnityEngine;
using UnityEngine.UI;
public class ResgisterItem : MonoBehaviour
{
    public Button btn;

    /// <summary>
    /// 服务器ID
    /// </summary>
    public int str;

    private void Start()
    {
        btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(Send);    
    }

    private void Send()
    {
        // Shows the name of the server whose ServerId equals str, then goes back. With no match
        // nothing changes.
        for (int i = 0; i < DataManager._Instance.server.Count; i++)
        {
            if (DataManager._Instance.server[i].ServerId == str)
            {
                UiManager._Instance.SelectServerPanelManager.SelectServerPanelview.NameText.text = DataManager._Instance.server[i].ServerName;
                UiManager._Instance.SelectPanelManager.SelectPanelctrl.Back();
            }
        }
    }
}
