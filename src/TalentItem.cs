/*
 * Handles a talent list button: a click stores ID as the talent panel controller's NowType and
 * then has the controller refresh its talents for that ID.
 */
using UnityEngine;
using UnityEngine.UI;
//类解释
/// <summary>
/// Item类
/// </summary>
public class TalentItem : MonoBehaviour
{
    //要监听的按钮的控件
    public Button Btn;
    //要赋值的值
    public int ID;

    void Start()
    {
        //初始化这个按钮
        Btn = this.gameObject.GetComponent<Button>();
        //绑定按钮
        Btn.onClick.AddListener(OnChick);
    }
    //这个类的方法
    public void OnChick()
    {
        UiManager._Instance.TalentPanelManager.TalentPanelctrl.NowType = ID;
        UiManager._Instance.TalentPanelManager.TalentPanelctrl.RefreshTalent(ID);
    }
}
