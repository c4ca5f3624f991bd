/*
 * Adds and initialises the message panel's Ctrl, then its View; the View binds to the Ctrl during
 * its own Init, so this order is needed.
 */
using UnityEngine;

public class MessagePanelManager : MonoBehaviour
{
    public MessagePanelCtrl MessagePanelctrl;
    public MessagePanelView MessagePanelview;

    public void Init()
    {
        MessagePanelctrl = gameObject.AddComponent<MessagePanelCtrl>();
        MessagePanelctrl.Init();

        MessagePanelview = gameObject.AddComponent<MessagePanelView>();
        MessagePanelview.Init();
    }
}
