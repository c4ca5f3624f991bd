/*
 * Teleport button. On click it finds the matrix row with this ID and checks the first archive's
 * power against the row's Ep cost. It then finds the map that the row points to, writes the target
 * position into the archive and deducts Ep. Finally it saves the account and either moves the
 * player or shifts the map. An ID of 0 does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 传送阵按钮脚本
/// </summary>
public class MatrixItem : MonoBehaviour {

    public int ID;//阵列id
    public int Type;//类型

    Button Btn;//按钮组件

	void Start ()
    {
        Btn = this.gameObject.GetComponent<Button>();
        Btn.onClick.AddListener(send);
	}
    void send(){
        if (ID == 0) {
            return;
        }
        // Back runs before the power check, so it is still called when the teleport is then
        // refused with a hint.
        UiManager._Instance.MatrixPanelManager.MatrixPanelctrl.Back ();
        //链接地图
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++) {
            if (DataManager._Instance.matrix [i].Id == ID) {
                //判断体力
                if (UiManager._Instance.playerdata.AcctonArchive [0].PlayerPower < DataManager._Instance.matrix [i].Ep) {
                    Tools.HinPanel(Tools.StrHin(513));
                    return;
                }
                UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;
                // The player is flagged busy and any current go target is dropped. isBusy is reset
                // to false only in the same-map branch below.
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().isBusy = true;
                if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go != null) {
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().goName = 0;
                }
                // If no map row matches MapId, isBusy and Opt have already changed, but no power
                // is deducted and nothing is saved.
                for (int a = 0; a < DataManager._Instance.map.Count; a++) {
                    if (DataManager._Instance.matrix [i].MapId == DataManager._Instance.map[a].Id) {
                        // StorageLocation is called before the archive's place fields are
                        // overwritten with the matrix position.
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().StorageLocation();
                        Vector3 loaction = new Vector3 (DataManager._Instance.matrix [i].PosX, DataManager._Instance.matrix [i].PosY, DataManager._Instance.matrix [i].PosZ);
                        UiManager._Instance.playerdata.AcctonArchive [0].PlaceX = loaction.x;
                        UiManager._Instance.playerdata.AcctonArchive [0].PlaceY = loaction.y;
                        UiManager._Instance.playerdata.AcctonArchive [0].PlaceZ = loaction.z;
                        UiManager._Instance.playerdata.AcctonArchive [0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive [0].PlayerPower - DataManager._Instance.matrix [i].Ep;
                        // The save comes before the branch, so the deducted power and the new
                        // place are stored whether or not the map shifts.
                        Tools.UpdateAccount (DataManager._Instance.Curret);
                        // Within the player's map the player is moved directly. Otherwise the map
                        // shifts to MapRes, and the position lives only in the archive.
                        if (DataManager._Instance.map[a].Id == UiManager._Instance.playerdata.AcctonMapId) {
                            UiManager._Instance.player.transform.position = loaction;
                            UiManager._Instance.player.GetComponent<PlayerMoveAi>().isBusy = false;
                            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
                        } else {
                            Tools.MapShift (DataManager._Instance.map[a].MapRes);
                        }
                        break;
                    }
                }
                break;
            }
        }
    }
}
