using UnityEngine;
using UnityEngine.UI;
using System;

public class ArchiveItem : MonoBehaviour
{
    public int Type;
    public int ArchiveId;
    public string Name;
    Button Btn;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Button on the same object; the listener is added once, in Start.
        Btn = gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(OnClick);
    }
    public void OnClick()
    {
        // Copies this slot's Type, ArchiveId and Name into the archive panel controller before Refresh,
        // so Refresh sees the clicked slot.
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.type = Type;
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.ArchiveId = ArchiveId;
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Name = Name;
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();

    }


}
