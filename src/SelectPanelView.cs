/*
 * Sets up a list panel: Init takes the manager on the same GameObject, finds the scroll Content,
 * loads the RegisterItem prefab, and then asks the controller to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPanelView : MonoBehaviour
{
    public SelectPanelManager SelectPanelmanager;
    public GameObject Content;

    public void Init()
    {
        SelectPanelmanager = gameObject.GetComponent<SelectPanelManager>();
        FindUI();
        EventBind();
        SelectPanelmanager.SelectPanelctrl.Refresh();
    }

    public GameObject RegisterItem;

    public void FindUI()
    {
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        RegisterItem = Resources.Load("RegisterItem") as GameObject;
    }

    public void EventBind()
    {
    }
}
