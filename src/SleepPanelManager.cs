/*
 * Gives this GameObject a SleepPanelCtrl and SleepPanelView, initializing each once added.
 */
using UnityEngine;

public class SleepPanelManager : MonoBehaviour
{
    public SleepPanelCtrl SleepPanelctrl;
    public SleepPanelView SleepPanelview;

    /// <summary>
    /// Each call adds a further pair of components, and the fields then refer to the newest pair.
    /// </summary>
    public void Init()
    {

        SleepPanelctrl = gameObject.AddComponent<SleepPanelCtrl>();
        SleepPanelctrl.Init();

        SleepPanelview = gameObject.AddComponent<SleepPanelView>();
        SleepPanelview.Init();
    }
}
