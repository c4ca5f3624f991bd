/*
 * Button handlers for a message panel: Init caches the sibling MessagePanelManager, Back hides the
 * panel, and the other two ask UiManager to open other panels.
 */
using UnityEngine;
public class MessagePanelCtrl : MonoBehaviour
{
    public MessagePanelManager MessagePanelmanager;
    public void Init()
    {
        MessagePanelmanager = this.gameObject.GetComponent<MessagePanelManager>();
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
    public void Homeland()
    {
        UiManager._Instance.InitParticularsPanel();
    }

    public void PlayerAccout()
    {
        UiManager._Instance.InitAccoutDesPanel();
    }
}
