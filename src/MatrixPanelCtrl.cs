/*
 * Fills a scroll list from the matrix table, clearing earlier rows first and skipping entries
 * whose NpcId equals NpcID. Init must run before Refresh so that the sibling MatrixPanelManager
 * can supply the item prefab and the Content parent. Back resets NpcID to 0 and hides the panel,
 * so no NPC is excluded until NpcID is set again.
 */
using UnityEngine;
using UnityEngine.UI;
public class MatrixPanelCtrl : MonoBehaviour
{
    public MatrixPanelManager MatrixPanelmanager;
    /// <summary>
    /// NPC whose matrix entries Refresh leaves out. It is 0 after Back.
    /// </summary>
    public int NpcID = 0;
    public bool isReb = false;

    public void Init()
    {
        MatrixPanelmanager = this.gameObject.GetComponent<MatrixPanelManager>();
    }
    public void Back()
    {
        NpcID = 0;
        gameObject.SetActive(false);
    }
    public void Refresh()
    {
        // Old rows are removed first so that repeated calls do not stack duplicate rows.
        Expurgate();
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            if (DataManager._Instance.matrix[i].NpcId != NpcID)
            {
                // Type 1 entries are listed with their map name and Ep, with no check against the
                // player's completed list.
                if (DataManager._Instance.matrix[i].Type == 1)
                {
                    GameObject obj = Instantiate(MatrixPanelmanager.MatrixPanelview.MatrixItem, MatrixPanelmanager.MatrixPanelview.Content.transform);
                    obj.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.MapName(DataManager._Instance.matrix[i].MapId));
                    obj.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(555) + DataManager._Instance.matrix[i].Ep;
                    obj.GetComponent<MatrixItem>().ID = DataManager._Instance.matrix[i].Id;
                }
                else
                {
                    // Other types get a row only when some completed record has an Id equal to the
                    // entry's ReBID. With no such record, the entry adds nothing.
                    for (int k = 0; k < UiManager._Instance.playerdata.completed.Count; k++)
                    {
                        if(UiManager._Instance.playerdata.completed[k].Id == DataManager._Instance.matrix[i].ReBID)
                        {
                            // Only the first matching completed record decides, because both
                            // branches break. When its Npcid equals the entry's NpcId, the full
                            // row is shown. Otherwise a row with the StrHin(562) name, a null
                            // detail text and ID 0 is added.
                            if (DataManager._Instance.matrix[i].NpcId == UiManager._Instance.playerdata.completed[k].Npcid)
                            {
                                GameObject obj = Instantiate(MatrixPanelmanager.MatrixPanelview.MatrixItem, MatrixPanelmanager.MatrixPanelview.Content.transform);
                                obj.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.MapName(DataManager._Instance.matrix[i].MapId));
                                obj.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(555) + DataManager._Instance.matrix[i].Ep;
                                obj.GetComponent<MatrixItem>().ID = DataManager._Instance.matrix[i].Id;
                                break;
                            }
                            else
                            {
                                GameObject obj = Instantiate(MatrixPanelmanager.MatrixPanelview.MatrixItem, MatrixPanelmanager.MatrixPanelview.Content.transform);
                                obj.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(562);
                                obj.transform.Find("Text").GetComponent<Text>().text = null;
                                obj.GetComponent<MatrixItem>().ID = 0;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    public void Expurgate()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
        // while this loop walks the children by index.
        for (int i = 0; i < MatrixPanelmanager.MatrixPanelview.Content.transform.childCount; i++)
        {
            Destroy(MatrixPanelmanager.MatrixPanelview.Content.transform.GetChild(i).gameObject);
        }
    }



}
