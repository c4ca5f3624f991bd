/*
 * Fills an item detail panel from DataManager._Instance.prop for a given id, and Back hides it.
 * Init must run first so PropShowPanelmanager is set.
 */
using UnityEngine;

public class PropShowPanelCtrl : MonoBehaviour
{

    public PropShowPanelManager PropShowPanelmanager;

    public void Init()
    {
        PropShowPanelmanager = this.gameObject.GetComponent<PropShowPanelManager>();
    }

    /// <summary>
    /// Blanks the three texts first, so an unknown PropId leaves them empty; Icon is not reset, so
    /// it keeps the previous sprite. Only the first prop with that id is used.
    /// </summary>
    public void Refresh(int PropId)
    {
        PropShowPanelmanager.PropShowPanelview.Des.text = "";
        PropShowPanelmanager.PropShowPanelview.Name.text = "";
        PropShowPanelmanager.PropShowPanelview.Type.text = "";
        for (int i = 0; i < DataManager._Instance.prop.Count; i++) 
        {
            if (DataManager._Instance.prop[i].Id == PropId)
            {
                PropShowPanelmanager.PropShowPanelview.Des.text = Tools.StrHin(DataManager._Instance.prop[i].ShowTX);
                PropShowPanelmanager.PropShowPanelview.Name.text = Tools.StrHin(DataManager._Instance.prop[i].NameTX);
                PropShowPanelmanager.PropShowPanelview.Type.text = Tools.StrHin(DataManager._Instance.prop[i].TipsTX);
                PropShowPanelmanager.PropShowPanelview.Icon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                break;
            }
        }
    }
    public void Back()
    {
        this.gameObject.SetActive(false);
    }
}
