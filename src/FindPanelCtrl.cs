/*
 * Handles the two steps of the find-password panel: Send checks that a phone number was typed,
 * then relabels the send button and shows a hint, and NextStep opens the new-password panel once
 * both the phone and code fields hold text.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindPanelCtrl : MonoBehaviour
{
    public FindPanelManager FindPanelmanager;
    public void Init()
    {
        FindPanelmanager = this.gameObject.GetComponent<FindPanelManager>();
    }

    // 返回
    public void Back()// 关了就关了
    {
        this.gameObject.SetActive(false);
    }

    // 发送验证码
    public void Send()
    {
        if(FindPanelmanager.FindPanelview.CellphoneInput.text =="")// 输入为空
        {
            Tools.HinPanel(Tools.StrHin(604));
            return;
        }
        else
        {
            FindPanelmanager.FindPanelview.Send.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(648);
            Tools.HinPanel(Tools.StrHin(650));
        }

    }
    // 进入下一个页面
    public void NextStep()
    {
        // Only emptiness is checked here.
        if(FindPanelmanager.FindPanelview.CellphoneInput.text !="" && FindPanelmanager.FindPanelview.VerificationCodeInput.text != "")
        {
            UiManager._Instance.InitNewPasswrodPanel();
        }
        else
        {
            Debug.Log("信息没有填完整");
        }
    }
}
