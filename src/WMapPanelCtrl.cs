using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 世界地图: marks where the player is (NowPlayer); a map's button selects it and again clears it
/// (MapName), and Show marks the selected one.
/// </summary>
public class WMapPanelCtrl : MonoBehaviour
{
    public WMapPanelManager WMapPanelmanager;
    public string MapName;//选中的地图

    public void Init()
    {
        WMapPanelmanager = gameObject.GetComponent<WMapPanelManager>();
    }

    public void Back()
    {
        MapName = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 玩家所在: the button of the player's map shows "Player".
    /// </summary>
    public void NowPlayer()
    {
        Transform content = WMapPanelmanager.WMapPanelview.Content.transform;
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            Transform btn = content.Find(DataManager._Instance.map[i].MapRes);
            btn.GetComponent<WMapBtn>();
            btn.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.map[i].NameTX);
            btn.Find("Player").gameObject.SetActive(DataManager._Instance.map[i].Id == UiManager._Instance.playerdata.MapId);
        }
        Show();
    }

    /// <summary>
    /// 选中显示
    /// </summary>
    public void Show()
    {
        Transform content = WMapPanelmanager.WMapPanelview.Content.transform;
        for (int i = 0; i < content.childCount; i++)
        {
            content.GetChild(i).GetComponent<Image>().color = content.GetChild(i).name == MapName ? Color.red : Color.white;
        }
        Map map = DataManager._Instance.map.Find(m => m.MapRes == MapName);
        WMapPanelmanager.WMapPanelview.ShowMap.sprite = map == null ? null : Tools.PlayerAccoutIcon(map.IconId);
    }
}
