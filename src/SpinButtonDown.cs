/*
 * Holds MainPanelctrl.isPointerDown false while a pointer is pressed on this UI object and sets it
 * true on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class SpinButtonDown : MonoBehaviour, IPointerDownHandler,IPointerUpHandler{

    public void OnPointerDown(PointerEventData eventData)
    {
       UiManager._Instance.MainPanelManager.MainPanelctrl.isPointerDown = false;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.isPointerDown = true;
    }

}
