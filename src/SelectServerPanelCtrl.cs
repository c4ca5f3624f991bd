/*
 * Handles the server-select panel buttons: EnterInto hides the panel and opens the loading panel
 * with "Main" once a server is chosen, and Select opens the server list.
 */
using UnityEngine;

public class SelectServerPanelCtrl : MonoBehaviour
{
    public SelectServerPanelManager SelectServerPanelmanager;

    public void Init()
    {
        SelectServerPanelmanager = this.gameObject.GetComponent<SelectServerPanelManager>();
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void EnterInto()
    {
        // If the label still shows its default text, no server has been picked yet, so entry is
        // refused.
        if(SelectServerPanelmanager.SelectServerPanelview.NameText.text == "服务器名称")
        {
            Debug.Log("请选择服务器之后再进入游戏");
            return;
        }
        this.gameObject.SetActive(false);
        UiManager._Instance.InitLoadpanl("Main");
    }

    public void Select()
    {
        UiManager._Instance.InitSelectPanel();
    }
}
