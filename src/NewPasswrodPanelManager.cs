/*
 * Sets up the new-password panel: the Ctrl is added and initialised before the View, since the
 * View's binding reads the manager's Ctrl field.
 */
using UnityEngine;

public class NewPasswrodPanelManager : MonoBehaviour
{
    public NewPasswrodPanelCtrl NewPasswrodPanelctrl;
    public NewPasswrodPanelView NewPasswrodPanelview;

    public void Init()
    {
        NewPasswrodPanelctrl = gameObject.AddComponent<NewPasswrodPanelCtrl>();
        NewPasswrodPanelctrl.Init();

        NewPasswrodPanelview = gameObject.AddComponent<NewPasswrodPanelView>();
        NewPasswrodPanelview.Init();
    }
}
