/*
 * Holds the ParticularsPanelManager from its own GameObject, set by Init, and hides the panel on
 * Back; Refresh is empty.
 */
using UnityEngine;

public class ParticularsPanelCtrl : MonoBehaviour
{

    public  ParticularsPanelManager  ParticularsPanelmanager;


    public void Init()
    {
        ParticularsPanelmanager = this.gameObject.GetComponent<ParticularsPanelManager>();
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
    }

    public void Refresh()
    {

    }
}
