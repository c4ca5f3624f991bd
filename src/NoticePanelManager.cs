/*
 * Sets up only a Ctrl for the notice panel; no View is added.
 */
using UnityEngine;

public class NoticePanelManager : MonoBehaviour
{
    public NoticePanelCtrl NoticePanelctrl;

    public void Init()
    {
        NoticePanelctrl = gameObject.AddComponent<NoticePanelCtrl>();
        NoticePanelctrl.Init();
    }
}
