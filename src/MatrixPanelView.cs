/*
 * Finds the matrix panel's back button, list content and item prefab under this object, then binds
 * the button to the Ctrl that the manager created before this view.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatrixPanelView : MonoBehaviour
{
    public MatrixPanelManager MatrixPanelmanager;//主类脚本
    public Button BackBtn;//按钮
    public GameObject Content;//物体
    public GameObject MatrixItem;//预制件
    //初始化脚本
    public void Init()
    {
        MatrixPanelmanager = gameObject.GetComponent<MatrixPanelManager>();
        FindUI();
        EventBind();
    }
    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // Null if no Resources asset is named MatrixItem or if that asset isn't a GameObject.
        MatrixItem = Resources.Load("MatrixItem") as GameObject;
    }
    //绑定事件
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MatrixPanelmanager.MatrixPanelctrl.Back);
    }
}
