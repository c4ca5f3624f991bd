using UnityEngine;

public class WhiteToPanelCtrl : MonoBehaviour
{
    public WhiteToPanelManager WhiteToPanelmanager;
    //-------------------—--初始化---------------------------------------
    public void Init()
    {
        // Init must run before EnterBtn, which reads both input fields through this manager.
        WhiteToPanelmanager = gameObject.GetComponent<WhiteToPanelManager>();
    }
    /// <summary>
    /// 返回
    /// </summary>
    public void Back()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 确认
    /// </summary>
    public void EnterBtn()
    {
        // An empty ID or count only logs and returns; nothing is granted.
        if (WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text == "")
        {
            Debug.Log("Id不能为空");
            return;
        }
        if (WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text == "")
        {
            Debug.Log("数量不能为空");
            return;
        }
        // int.Parse throws on text that is not a whole number, so the only value check here is
        // that the count is at least 1.
        if (int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text) < 1)
        {
            Debug.Log("数量不能小于1");
            return;
        }
        Tools.PlayerGatherTWO(int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text), int.Parse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text));
    }
}
