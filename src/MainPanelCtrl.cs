using UnityEngine;

/// <summary>
/// 主界面: the HUD of a game scene, showing the chosen slot's values.
/// </summary>
public class MainPanelCtrl : MonoBehaviour
{
    public MainPanelManager MainPanelmanager;

    public void Init()
    {
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
    }

    /// <summary>
    /// 刷新角色数值
    /// </summary>
    public void Refresh()
    {
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        MainPanelView view = MainPanelmanager.MainPanelview;
        view.Face.sprite = Tools.PlayerAccoutIcon(UiManager._Instance.playerdata.Face);
        view.Name.text = archive.PlayerName;
        view.Lv.text = "Lv." + archive.LV;
        view.Hp.text = archive.Hp + "/" + archive.MaxHp;
        view.Ep.text = archive.PlayerPower + "/" + archive.MaxPlayerPower;
        view.Exp.text = archive.Exp + "/" + archive.MaxExp;
        view.Gold.text = archive.Gold.ToString();
        view.Food.text = archive.Food.ToString();
        view.Ore.text = archive.Ore.ToString();
        view.Wood.text = archive.Wood.ToString();
        view.Crystal.text = archive.Crystal.ToString();
    }
}
