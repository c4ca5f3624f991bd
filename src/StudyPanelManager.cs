/*
 * Sets up a StudyPanelCtrl and StudyPanelView on this component's GameObject.
 */
using UnityEngine;

public class StudyPanelManager : MonoBehaviour
{
    public StudyPanelCtrl StudyPanelctrl;
    public StudyPanelView StudyPanelview;

    /// <summary>
    /// The controller is created and initialized before the view.
    /// </summary>
    public void Init()
    {

        StudyPanelctrl = gameObject.AddComponent<StudyPanelCtrl>();
        StudyPanelctrl.Init();

        StudyPanelview = gameObject.AddComponent<StudyPanelView>();
        StudyPanelview.Init();
    }
}
