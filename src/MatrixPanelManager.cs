/*
 * Builds the matrix panel's pair at runtime: it adds and inits the Ctrl first, then the View,
 * which binds its button to that Ctrl.
 */
using UnityEngine;

public class MatrixPanelManager : MonoBehaviour
{
    public MatrixPanelCtrl MatrixPanelctrl;
    public MatrixPanelView MatrixPanelview;

    public void Init()
    {
        MatrixPanelctrl = gameObject.AddComponent<MatrixPanelCtrl>();
        MatrixPanelctrl.Init();

        MatrixPanelview = gameObject.AddComponent<MatrixPanelView>();
        MatrixPanelview.Init();
    }
}
