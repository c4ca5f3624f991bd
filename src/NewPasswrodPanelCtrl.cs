/*
 * Enter closes the panel once both password fields contain text. Otherwise it only logs a message
 * and leaves the panel open. Init must run first to reach the view.
 */
using UnityEngine;
public class NewPasswrodPanelCtrl : MonoBehaviour
{
    public NewPasswrodPanelManager NewPasswrodPanelmanager;

    public void Init()
    {
        NewPasswrodPanelmanager = this.gameObject.GetComponent<NewPasswrodPanelManager>();
    }
    public void Enter()
    {
        if (NewPasswrodPanelmanager.NewPasswrodPanelview.NewPasswordInput.text != "" && NewPasswrodPanelmanager.NewPasswrodPanelview.EnterPasswordInput.text != "")
        {
            Debug.Log("更改密码成功");
            this.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("密码不能为空");
        }
    }

}
