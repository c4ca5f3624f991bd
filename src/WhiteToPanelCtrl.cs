/*
 * Grants an item: EnterBtn reads an id and a count from the view's two input fields and passes
 * them to Tools.PlayerGatherTWO only when both are filled, both parse as whole numbers and the
 * count is at least 1. Init must run first, because EnterBtn reads the manager it caches.
 */
using UnityEngine;

public class WhiteToPanelCtrl : MonoBehaviour
{
    public WhiteToPanelManager WhiteToPanelmanager;
    //-------------------—--初始化---------------------------------------
    public void Init()
    {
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
        // Empty fields are checked before parsing, so each empty field gets its own log message.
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
        // Text that is not a whole number is refused, and the count must be at least 1.
        int id, number;
        if (!int.TryParse(WhiteToPanelmanager.WhiteToPanelview.InputFieldId.text, out id) || !int.TryParse(WhiteToPanelmanager.WhiteToPanelview.InputFieldNumber.text, out number))
        {
            Debug.Log("请输入数字");
            return;
        }
        if (number < 1)
        {
            Debug.Log("数量不能小于1");
            return;
        }
        Tools.PlayerGatherTWO(id, number);
    }
}
