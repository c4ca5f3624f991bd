/*
 * Holds a reference to the sibling NoticePanelManager, fetched when Init is called.
 */
using UnityEngine;
public class NoticePanelCtrl : MonoBehaviour
{
    public NoticePanelManager NoticePanelmanager;

    public void Init()
    {
        NoticePanelmanager = this.gameObject.GetComponent<NoticePanelManager>();
    }
}
