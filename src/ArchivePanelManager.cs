/*
 * Init adds an ArchivePanelCtrl, then an ArchivePanelView, to this GameObject and calls each one's
 * Init as soon as it is added.
 */
using UnityEngine;
public class ArchivePanelManager : MonoBehaviour
{
    public ArchivePanelCtrl ArchivePanelctrl;
    public ArchivePanelView ArchivePanelview;
    public void Init()
    {
        ArchivePanelctrl = this.gameObject.AddComponent<ArchivePanelCtrl>();
        ArchivePanelctrl.Init();
        ArchivePanelview = this.gameObject.AddComponent<ArchivePanelView>();
        ArchivePanelview.Init();
    }
}
