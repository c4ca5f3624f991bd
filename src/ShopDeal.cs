/*
 * Picks a seat and paths for the next inn guest, and spawns that guest. Generate clears the shared
 * static fields, chooses a guest row and instantiates the guest with a hidden sleep effect. When
 * the guest reaches its stop, ShopNpcMove calls Init, which picks a random eligible seat and fills
 * id, RebMapId, Positions and LeavePositions from the inn and innway tables. Every guest shares
 * these statics, so each guest copies them right after Init and before Generate runs again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ShopDeal : MonoBehaviour
{
    /// <summary>
    /// Entry waypoints for the chosen seat, in innway table order. Each Generate and each Init that
    /// finds a seat replaces this with a new array.
    /// </summary>
    public static Vector3[] Positions;
    public static int id;//生成谁

    /// <summary>
    /// Indexes into DataManager inn of eligible seats, one per matching pair, so a seat can occur
    /// more than once.
    /// </summary>
    private static int[] shopGui;//临时 容量

    /// <summary>
    /// The innguest row chosen by Generate. It is read again when the seat record is filled.
    /// </summary>
    public static int GuestIndex;//刷出id

    public static int RebMapId;

    public static Vector3[] LeavePositions;

    /// <summary>
    /// A seat is eligible when the player owns the inn row in shopinn with State 0, its RebMapId is
    /// a completed entry, and that entry's Npcid has an innorder row. If no seat qualifies, id,
    /// RebMapId and both paths keep the values they had before the call.
    /// </summary>
    public static void Init()
    {
        // The first pass counts the matches and the second pass fills an array of exactly that
        // size. Both passes must test the same conditions, or shopGui[filled] runs past the end.
        int filled = 0;
        int count = 0;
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
                                if (DataManager._Instance.innorder[l].NpcId == UiManager._Instance.playerdata.completed[k].Npcid && UiManager._Instance.playerdata.shopinn[j].State == 0)
                                {
                                    count++;
                                    // Stops at the first innorder match, so each shopinn and
                                    // completed pair adds at most one.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        shopGui = new int[count];
        for (int m = 0; m < DataManager._Instance.inn.Count; m++)
        {
            for (int n = 0; n < UiManager._Instance.playerdata.shopinn.Count; n++)
            {
                if (DataManager._Instance.inn[m].Id == UiManager._Instance.playerdata.shopinn[n].Id)
                {
                    for (int k = 0; k < UiManager._Instance.playerdata.completed.Count; k++)
                    {
                        if (DataManager._Instance.inn[m].RebMapId == UiManager._Instance.playerdata.completed[k].Id)
                        {
                            for (int l = 0; l < DataManager._Instance.innorder.Count; l++)
                            {
                                if (DataManager._Instance.innorder[l].NpcId == UiManager._Instance.playerdata.completed[k].Npcid && UiManager._Instance.playerdata.shopinn[n].State == 0)
                                {
                                    // Example: if two completed entries share the seat's RebMapId
                                    // and both have innorder rows, m is stored twice and that seat
                                    // is twice as likely to be picked.
                                    shopGui[filled] = m;
                                    filled++;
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
            // Integer Random.Range excludes the upper bound, so pick falls in 0 to Length - 1.
            int pick = Random.Range(0, shopGui.Length);
            int innIndex = shopGui[pick];
            id = DataManager._Instance.inn[innIndex].Id;
            RebMapId = DataManager._Instance.inn[innIndex].RebMapId;
            int inIndex = 0;
            int outIndex = 0;
            int inCount = 0;
            int outCount = 0;
            // Counts each path's rows first so the arrays below can be sized exactly. A row
            // belongs to both paths when InWay equals OutWay.
            for (int i = 0; i < DataManager._Instance.innway.Count; i++)
            {
                if (DataManager._Instance.innway[i].Id == DataManager._Instance.inn[innIndex].InWay)
                {
                    inCount++;
                }
                if (DataManager._Instance.innway[i].Id == DataManager._Instance.inn[innIndex].OutWay)
                {
                    outCount++;
                }
            }
            Positions = new Vector3[inCount];
            LeavePositions = new Vector3[outCount];
            for (int i = 0; i < DataManager._Instance.innway.Count; i++)
            {
                if (DataManager._Instance.innway[i].Id == DataManager._Instance.inn[innIndex].InWay)
                {
                    Positions[inIndex] = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                    inIndex++;
                }
                if (DataManager._Instance.innway[i].Id == DataManager._Instance.inn[innIndex].OutWay)
                {
                    LeavePositions[outIndex] = new Vector3(DataManager._Instance.innway[i].WayX, DataManager._Instance.innway[i].WayY, DataManager._Instance.innway[i].WayZ);
                    outIndex++;
                }
            }
        }
    }

    public static void Generate()
    {
        // Clears the shared results so a new guest cannot read the previous guest's seat or paths
        // before Init runs.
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
        // Spawn point. ShopNpcMove.GoOut walks the guest back to this same point before destroying
        // it.
        Vector3 position = new Vector3(50f, 2f, 31f);
        var bo = Tools.GenerateTWO(1, DataManager._Instance.innguest[GuestIndex].NpcId, position, 0f, 0f, 0f, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        // Starts the walk in ShopNpcMove.FixedUpdate toward its isTerminus point.
        bo.GetComponent<ShopNpcMove>().isMove = true;
        // Adds the effect as a hidden child named "Tm", 0.2 lower on z and turned -90 about x.
        // ShopNpcMove.ShuiJiao and QiChuang find it by that name.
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
