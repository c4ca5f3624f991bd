/*
 * Builds a server list with one instantiated item per DataManager server entry, each labelled with
 * the server name and carrying its id. Init must run before Refresh or Eliminate, because both
 * reach the view through the manager that Init finds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPanelCtrl : MonoBehaviour
{
    public SelectPanelManager SelectPanelmanager;

    public void Init()
    {
        SelectPanelmanager = this.gameObject.GetComponent<SelectPanelManager>();
    }

    public void Refresh()
    {
        Eliminate();
        for (int i = 0; i < DataManager._Instance.server.Count; i++)
        {
            GameObject g = GameObject.Instantiate(SelectPanelmanager.SelectPanelview.RegisterItem, SelectPanelmanager.SelectPanelview.Content.transform);
            g.transform.Find("Text").GetComponent<Text>().text = DataManager._Instance.server[i].ServerName;
            g.GetComponent<ResgisterItem>().ServerId = DataManager._Instance.server[i].ServerId;
        }
    }

    public void Eliminate()
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every old item is removed, even though Refresh adds new items right after.
        for (int i = 0; i < SelectPanelmanager.SelectPanelview.Content.transform.childCount; i++)
        {
            Destroy(SelectPanelmanager.SelectPanelview.Content.transform.GetChild(i).gameObject);
        }
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
    }
}
