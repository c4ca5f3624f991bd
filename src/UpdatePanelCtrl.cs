using UnityEngine;

/// <summary>
/// 更新公告: EnterBtn closes it and goes on into the game; TuanBtn shows or hides the team notice
/// (TuanTips).
/// </summary>
public class UpdatePanelCtrl : MonoBehaviour
{
    public UpdatePanelManager UpdatePanelmanager;

    public void Init()
    {
        UpdatePanelmanager = gameObject.GetComponent<UpdatePanelManager>();
    }

    public void EnterBtn()
    {
        gameObject.SetActive(false);
    }

    public void TuanBtn()
    {
        UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.SetActive(!UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.activeSelf);
    }
}
