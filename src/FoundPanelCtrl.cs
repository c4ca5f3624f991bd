/*
 * Runs the map selection panel and enters the chosen map. Refresh lists one FoundItem per map row,
 * and ID and type pick the map that StarGame enters. When type is 1, StarGame places every object
 * listed for the map in mapprop, records each placement in the current account data and writes the
 * accounts to Accout.txt. For any other type, it hands the map's maprandom settings to a new
 * RandomMapMaker on GameMap and builds from the first match only. Both paths close this panel and
 * request the "Main" loading panel.
 */
using UnityEngine.UI;
using UnityEngine;
using Newtonsoft.Json;

public class FoundPanelCtrl : MonoBehaviour
{
    public FoundPanelManager FoundPanelmanager;
    public int ID;//地图ID
    /// <summary>
    /// 1 takes the placed-object path in StarGame; any other value takes the random-terrain path.
    /// </summary>
    public int type;
    public void Init()
    {
        FoundPanelmanager = this.gameObject.GetComponent<FoundPanelManager>();
    }

    // 返回
    public void Back()// 关了就关了
    {
        // Returns to the archive panel and refreshes its list.
        this.gameObject.SetActive(false);
        UiManager._Instance.InitArchivePanel();
        UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.Refresh();
    }
    // —— 按下进入世界按钮
    public void StarGame()// 进入游戏
    {
        if (type == 1)// 大场景
        {                           // 关闭此界面
            // The panel is hidden and the loading panel requested before any object is spawned.
            this.gameObject.SetActive(false);
            // 加载界面
            UiManager._Instance.InitLoadpanl("Main");
            for (int i = 0; i < DataManager._Instance.map.Count; i++)
            {
                if (DataManager._Instance.map[i].Id == ID)
                {
                    // Every mapprop row for this map is placed, each through the worldnpc row
                    // matching its NpcId; the mapprop Id is passed along with the player's weapon
                    // and back objects.
                    for (int x = 0; x < DataManager._Instance.mapprop.Count; x++)
                    {
                        if (DataManager._Instance.map[i].Id == DataManager._Instance.mapprop[x].MapId)
                        {
                            for (int y = 0; y < DataManager._Instance.worldnpc.Count; y++)
                            {
                                if (DataManager._Instance.worldnpc[y].Id == DataManager._Instance.mapprop[x].NpcId)
                                {
                                    // 生成对象
                                    Vector3 V3 = new Vector3(DataManager._Instance.mapprop[x].PositionX,
                                                             DataManager._Instance.mapprop[x].PositionY,
                                                             DataManager._Instance.mapprop[x].PositionZ);
                                    Tools.GenerateTWO(0, DataManager._Instance.worldnpc[y].Id, V3,
                                                   DataManager._Instance.mapprop[x].RotationX,
                                                   DataManager._Instance.mapprop[x].RotationY,
                                                   DataManager._Instance.mapprop[x].RotationZ, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, DataManager._Instance.mapprop[x].Id);
                                    // 数据保存
                                    for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
                                    {
                                        Debug.Log(DataManager._Instance.Curret.AcctonData[a].Id + "/" + DataManager._Instance.Curret.AcctonDataId);
                                        // Only the account entry whose Id equals AcctonDataId is
                                        // updated.
                                        if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
                                        {

                                            DataManager._Instance.Curret.AcctonData[a].MapId = DataManager._Instance.map[i].Id;
                                            DataManager._Instance.Curret.AcctonData[a].AcctonMapId = this.ID;
                                            // The placement is copied into the account's own map
                                            // list, tagged with the current GetIntId value.
                                            MapProp The = new MapProp
                                            {
                                                GetIntID = UiManager._Instance.GetIntId,
                                                MapId = DataManager._Instance.map[i].Id,//地图编号
                                                NpcId = DataManager._Instance.worldnpc[y].Id,
                                                PositionX = DataManager._Instance.mapprop[x].PositionX,
                                                PositionY = DataManager._Instance.mapprop[x].PositionY,
                                                PositionZ = DataManager._Instance.mapprop[x].PositionZ,
                                                RotationX = DataManager._Instance.mapprop[x].RotationX,
                                                RotationY = DataManager._Instance.mapprop[x].RotationY,
                                                RotationZ = DataManager._Instance.mapprop[x].RotationZ
                                            };
                                            DataManager._Instance.Curret.AcctonData[a].AcctonCurretMap.Add(The);
                                            // The whole acc object is serialized and saved after
                                            // each placement, so a map with five objects writes
                                            // the file five times.
                                            string jsonstr = Newtonsoft.Json.JsonConvert.SerializeObject(DataManager._Instance.acc);
                                            Tools.Save("Accout.txt", jsonstr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else// 小场景 随机
        {
            for (int i = 0; i < DataManager._Instance.map.Count; i++)
            {
                if (DataManager._Instance.map[i].Id == ID)
                {
                    for (int x = 0; x < DataManager._Instance.maprandom.Count; x++)
                    {
                        if (DataManager._Instance.map[i].Id == DataManager._Instance.maprandom[x].MapId)
                        {
                            // The loop bound is Object.Count while the match is on worldnpc[y],
                            // and Object[y] supplies AreaX and AreaY, so both lists are read at
                            // the same index.
                            for (int y = 0; y < DataManager._Instance.Object.Count; y++)
                            {
                                if (DataManager._Instance.maprandom[x].NpcId == DataManager._Instance.worldnpc[y].Id)
                                {
                                    for (int a = 0; a < DataManager._Instance.Curret.AcctonData.Count; a++)
                                    {
                                        Debug.Log(DataManager._Instance.Curret.AcctonData[a].Id + "/" + DataManager._Instance.Curret.AcctonDataId);
                                        if (DataManager._Instance.Curret.AcctonData[a].Id == DataManager._Instance.Curret.AcctonDataId)
                                        {
                                            DataManager._Instance.Curret.AcctonData[a].AcctonMapId = this.ID;
                                            // A new RandomMapMaker is added to GameMap on each
                                            // start, and its size, height, origin, ids and area
                                            // are all set before Init is called.
                                            RandomMapMaker N = UiManager._Instance.GameMap.AddComponent<RandomMapMaker>();
                                            N._width = DataManager._Instance.maprandom[x].LandX;// X长度
                                            N._depth = DataManager._Instance.maprandom[x].LandZ;// Z长度
                                            N._maxHeight = DataManager._Instance.maprandom[x].LandY;// 高度
                                            N._originX = DataManager._Instance.maprandom[x].OriginX;
                                            N._originY = DataManager._Instance.maprandom[x].OriginY;
                                            N._originZ = DataManager._Instance.maprandom[x].OriginZ;
                                            // The component shares GameMap's transform, so this
                                            // moves GameMap to the origin.
                                            N.transform.position = new Vector3(N._originX,N._originY, N._originZ);
                                            N.id = this.ID;// 征集ID
                                            N.GameObjectId = DataManager._Instance.maprandom[x].NpcId;//场景物体ID 
                                            N.MapId = DataManager._Instance.map[i].Id;
                                            N._AreaX = DataManager._Instance.Object[y].AreaX;
                                            N._AreaY = DataManager._Instance.Object[y].AreaY;
                                            N.Init();
                                            // Unlike the type 1 path, this one writes no file;
                                            // AcctonMapId changes only in memory here.
                                            this.gameObject.SetActive(false);
                                            UiManager._Instance.InitLoadpanl("Main");
                                            UiManager._Instance.Directionallight.AddComponent<LightMove>();
                                            Tools.PlayLight();
                                            // Returns after the first match, so only one map is
                                            // built and only one LightMove is added.
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    // —— 整体初始化
    public void Refresh()
    {
        // Old entries are cleared first so the list is not doubled.
        Cancel();
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            GameObject item = Instantiate(FoundPanelmanager.FoundPanelview.FoundItem, FoundPanelmanager.FoundPanelview.Content.transform);
            item.GetComponent<FoundItem>().MapId = DataManager._Instance.map[i].Id;
            item.GetComponent<FoundItem>().type = DataManager._Instance.map[i].Type;
            // Only logs the entry that matches the current ID; nothing is highlighted here.
            if(ID == DataManager._Instance.map[i].Id)
            {
                Debug.LogFormat("选中了" + DataManager._Instance.map[i].Id);
            }
            
           
        }
    }
    // —— 整体洗白
    public void Cancel()
    {
        // Destroy is deferred to end of frame, so childCount stays fixed during the loop and every
        // entry is removed.
        for (int i = 0; i < FoundPanelmanager.FoundPanelview.Content.transform.childCount; i++)
        {
            Destroy(FoundPanelmanager.FoundPanelview.Content.transform.GetChild(i).gameObject);
        }
    }

}
