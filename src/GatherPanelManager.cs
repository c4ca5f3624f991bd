/*
 * Adds the gather panel's controller to this object and initialises it.
 */
using UnityEngine;

public class GatherPanelManager : MonoBehaviour
{
    public GatherPanelCtrl GatherPanelctrl;

    public void Init()
    {
        GatherPanelctrl = gameObject.AddComponent<GatherPanelCtrl>();
        GatherPanelctrl.Init();
    }
}
