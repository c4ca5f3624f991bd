/*
 * Adds a TaskPanelCtrl and TaskPanelView to this GameObject, initializing the controller before
 * the view.
 */
using UnityEngine;

public class TaskPanelManager : MonoBehaviour
{

    public TaskPanelCtrl TaskPanelctrl;
    public TaskPanelView TaskPanelview;

    /// <summary>
    /// Repeated calls attach another pair.
    /// </summary>
    public void Init()
    {

        TaskPanelctrl = gameObject.AddComponent<TaskPanelCtrl>();
        TaskPanelctrl.Init();

        TaskPanelview = gameObject.AddComponent<TaskPanelView>();
        TaskPanelview.Init();

    }

}
