using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static state for the guest currently arriving. Generate resets it and spawns the guest, and Init
/// picks a seat and that seat's paths.
/// </summary>
public class ShopDeal : MonoBehaviour
{
    public static Vector3[] Positions;
    public static int id;//生成谁

    private static int[] shopGui;//临时 容量

    public static int GuestIndex;//刷出id

    public static int RebMapId;

    public static Vector3[] LeavePositions;

    public static void Init()
    {
        // The first pass counts the matches and the second pass fills an array of exactly that
        // size. Both passes must test the same conditions, or shopGui[num] runs past the end.
        int num = 0;
        int num2 = 0;
        for (int i = 0; i < DataManager._Instance.inn.Count; i++)
        {
            for (int j = 0; j < UiManager._Instance.playerdata.shopinn.Count; j++)
            {
                if (DataManager._Instance.inn[i].Id == UiManager._Instance.playerdata.shopinn[j].Id)
                {
                    for (int k = 0; k < UiManager._Instance.playerdata.completed.Count; k++)
                    {
                        if (DataManager._Instance.inn[i].RebMapId == UiManager._Instance.playerdata.completed[k].Id)
                        {
                            for (int l = 0; l < DataManager._Instance.innorder.Count; l++)
                            {
                                // A seat qualifies when it is free (State 0), its RebMapId is a
                                // completed Id, and some innorder has that completed entry's
                                // Npcid. If several completed entries match, the same inn is
                                // listed several times and is picked more often.
                                if (DataManager._Instance.innorder[l].NpcId == UiManager._Instance.playerdata.completed[k].Npcid && UiManager._Instance.playerdata.shopinn[j].State == 0)
                                {
                                    num2++;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        shopGui = new int[num2];
        for (int m = 0; m < DataManager._Instance.inn.Count; m++)
        {
            for (int n = 0; n < UiManager._Instance.playerdata.shopinn.Count; n++)
            {
                if (DataManager._Instance.inn[m].Id == UiManager._Instance.playerdata.shopinn[n].Id)
                {
                    for (int num3 = 0; num3 < UiManager._Instance.playerdata.completed.Count; num3++)
                    {
                        if (DataManager._Instance.inn[m].RebMapId == UiManager._Instance.playerdata.completed[num3].Id)
                        {
                            for (int num4 = 0; num4 < DataManager._Instance.innorder.Count; num4++)
                            {
                                if (DataManager._Instance.innorder[num4].NpcId == UiManager._Instance.playerdata.completed[num3].Npcid && UiManager._Instance.playerdata.shopinn[n].State == 0)
                                {
                                    // Stores the index into DataManager inn, not its Id.
                                    shopGui[num] = m;
                                    num++;
                                    break;
                                }
                            }
                        }
                    }

                    break;
                }
            }
        }
        //取随机值
        if (shopGui.Length != 0)
        {
            // The int overload excludes the maximum. With a Length of 3 the result is 0, 1 or 2.
            int num8 = Random.Range(0, shopGui.Length);
            int num9 = shopGui[num8];
            id = DataManager._Instance.inn[num9].Id;
            RebMapId = DataManager._Instance.inn[num9].RebMapId;
            int num10 = 0;
            int num11 = 0;
            int num12 = 0;
            int num13 = 0;
            // The innway rows whose Id equals InWay or OutWay form the paths. Their order in
            // innway is the walking order, and they are counted and then filled the same way as
            // shopGui.
            for (int num14 = 0; num14 < DataManager._Instance.innway.Count; num14++)
            {
                if (DataManager._Instance.innway[num14].Id == DataManager._Instance.inn[num9].InWay)
                {
                    num12++;
                }
                if (DataManager._Instance.innway[num14].Id == DataManager._Instance.inn[num9].OutWay)
                {
                    num13++;
                }
            }
            Positions = new Vector3[num12];
            LeavePositions = new Vector3[num13];
            for (int num15 = 0; num15 < DataManager._Instance.innway.Count; num15++)
            {
                if (DataManager._Instance.innway[num15].Id == DataManager._Instance.inn[num9].InWay)
                {
                    Vector3 vector = new Vector3(DataManager._Instance.innway[num15].WayX, DataManager._Instance.innway[num15].WayY, DataManager._Instance.innway[num15].WayZ);
                    Positions[num10] = vector;
                    num10++;
                }
                if (DataManager._Instance.innway[num15].Id == DataManager._Instance.inn[num9].OutWay)
                {
                    Vector3 vector2 = new Vector3(DataManager._Instance.innway[num15].WayX, DataManager._Instance.innway[num15].WayY, DataManager._Instance.innway[num15].WayZ);
                    LeavePositions[num11] = vector2;
                    num11++;
                }
            }
        }
    }

    public static void Generate()
    {
        // Clears the previous guest's result before the new guest walks in and calls Init.
        Positions = new Vector3[0];
        shopGui = new int[0];
        LeavePositions = new Vector3[0];
        id = 0;
        GuestIndex = 0;
        RebMapId = 0;
        // innguest must not be empty, because Random.Range(0, 0) returns 0 and the index below
        // would fail. GuestIndex is read again in ShopNpcMove.DealGoods, so it must not change
        // before then.
        GuestIndex = Random.Range(0, DataManager._Instance.innguest.Count);
        // GoOut walks back to this same point before destroying the guest.
        Vector3 position = new Vector3(50f, 2f, 31f);
        var bo = Tools.GenerateTWO(1, DataManager._Instance.innguest[GuestIndex].NpcId, position, 0f, 0f, 0f, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        bo.GetComponent<ShopNpcMove>().isMove = true;
        // The hidden child is named "Tm" because ShuiJiao and QiChuang look it up by that name.
        var file = Resources.Load("Obj/Effects/Effects_zzz");
        var tui = (GameObject)Instantiate(file, bo.transform);
        tui.name = "Tm";
        tui.transform.name = "Tm";
        tui.gameObject.SetActive(false);
        tui.transform.position = new Vector3(bo.transform.position.x, bo.transform.position.y, bo.transform.position.z - 0.2f);
        tui.transform.localRotation = Quaternion.Euler(-90f, 0, 0);
    }

    public static void SeatNpc()
    {
    }

}
