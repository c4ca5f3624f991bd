using UnityEngine;
using UnityEngine.UI;
public class ResgisterItem : MonoBehaviour
{
    public Button btn;

    /// <summary>
    /// 服务器ID
    /// </summary>
    public int ServerId;

    private void Start()
    {
        btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(Send);    
    }

    private void Send()
    {
        // Shows the name of the server with this item's ServerId, then goes back. With no match
        // nothing changes.
        for (int i = 0; i < DataManager._Instance.server.Count; i++)
        {
            if (DataManager._Instance.server[i].ServerId == ServerId)
            {
                UiManager._Instance.SelectServerPanelManager.SelectServerPanelview.NameText.text = DataManager._Instance.server[i].ServerName;
                UiManager._Instance.SelectPanelManager.SelectPanelctrl.Back();
            }
        }
    }
}
