/*
 * Adds and initialises the controller, then the view, whose button bindings read the controller
 * from this manager.
 */
using UnityEngine;

public class JiePanelManager : MonoBehaviour
{
    public JiePanelCtrl JiePanelctrl;
    public JiePanelView JiePanelview;

    public void Init()
    {
        JiePanelctrl = gameObject.AddComponent<JiePanelCtrl>();
        JiePanelctrl.Init();

        JiePanelview = gameObject.AddComponent<JiePanelView>();
        JiePanelview.Init();
    }
}
