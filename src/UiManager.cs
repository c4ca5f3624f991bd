using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 界面管理: the Canvas singleton, kept across scenes, that opens every panel. The first time a
/// panel opens it is made under the Canvas and its manager is added and initialised; later times it
/// is shown again.
/// </summary>
public class UiManager : MonoBehaviour
{
    public static UiManager _Instance;

    public Canvas Canvas;//画布
    public GameObject Directionallight;//平行光
    public string DeviceId;//设备标识
    public GameObject player;//当前玩家
    public GameObject pet;//跟随的宠物
    public Data playerdata;//当前存档
    public float Light;//明度
    public string WeaponRig = "WeaponRig";//右手武器节点
    public string WeaponLeft = "WeaponLeft";//左手武器节点
    public string BackObj = "BackObj";//背部挂件节点
    public float Music;//音量
    public float Sound;//音效
    public int isplayerMount;//是否骑乘 0 否
    public bool isWhetherAttack;//是否被攻击
    public work work;//当前工作
    public GameObject OptForObject;//选中的建筑
    public GameObject AtPresentObj;//正在放置的建筑
    public GameObject GameMap;//随机地图
    public int GetIntId;//场景物体编号
    public int MaxPackNum = 20;//背包格子数 含未解锁
    public bool PackOpen;//背包是否打开
    public bool BoxOpen;//箱子是否打开
    public GameObject AccoutDesPanel;
    public GameObject BuildPanel;
    public GameObject ReadPanel;
    public GameObject MakePanel;

    public NetworkSocketManager NetworkSocketManager;//网络连接

    public SelectServerPanelManager SelectServerPanelManager;
    public SelectPanelManager SelectPanelManager;
    public LoadPanelManager LoadPanelManager;
    public RegisterPanelManager RegisterPanelManager;
    public NewRegPanelManager NewRegPanelManager;
    public FindPanelManager FindPanelManager;
    public NewPasswrodPanelManager NewPasswrodPanelManager;
    public ArchivePanelManager ArchivePanelManager;
    public MainPanelManager MainPanelManager;
    public AccoutDesPanelManager AccoutDesPanelManager;
    public BoxPanelManager BoxPanelManager;
    public BuildPanelManager BuildPanelManager;
    public EquipPanelManager EquipPanelManager;
    public FarmPanelManager FarmPanelManager;
    public FavorabilityPanelManager FavorabilityPanelManager;
    public GatherPanelManager GatherPanelManager;
    public HintPanelManager HintPanelManager;
    public IntensifyPanelManager IntensifyPanelManager;
    public JiePanelManager JiePanelManager;
    public MailBoxPanelManager MailBoxPanelManager;
    public MailPanelManager MailPanelManager;
    public MakePanelManager MakePanelManager;
    public MatrixPanelManager MatrixPanelManager;
    public PackPanelManager PackPanelManager;
    public PropShowPanelManager PropShowPanelManager;
    public ReadPanelManager ReadPanelManager;
    public RepairPanelManager RepairPanelManager;
    public SciencePanelManager SciencePanelManager;
    public TalentPanelManager TalentPanelManager;
    public WMapPanelManager WMapPanelManager;
    public SetPanelManager SetPanelManager;
    public SleepPanelManager SleepPanelManager;
    public FoundPanelManager FoundPanelManager;
    public WhiteToPanelManager WhiteToPanelManager;
    public MessagePanelManager MessagePanelManager;
    public StudyPanelManager StudyPanelManager;
    public TaskPanelManager TaskPanelManager;
    public PrayPanelManager PrayPanelManager;
    public PedlarPanelManager PedlarPanelManager;
    public NpcRequirePanelManager NpcRequirePanelManager;
    public ParticularsPanelManager ParticularsPanelManager;
    public RenamePanelManager RenamePanelManager;
    public UpdatePanelManager UpdatePanelManager;
    public NoticePanelManager NoticePanelManager;
    public ReBuildPanelManager ReBuildPanelManager;

    private void Awake()
    {
        _Instance = this;
        Canvas = GetComponent<Canvas>();
        NetworkSocketManager = GetComponent<NetworkSocketManager>();
        DeviceId = SystemInfo.deviceUniqueIdentifier;
        Directionallight = GameObject.Find("Directional Light");
        GameMap = GameObject.Find("GameMap");
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(Directionallight);
        DontDestroyOnLoad(GameMap);
        SceneManager.sceneLoaded += SceneLoaded;
    }

    private void Start()
    {
        InitSelectServerPanel();
        InitUpdatePanel();
    }

    /// <summary>
    /// 场景加载完成: the loading screen goes; with no account chosen the login panel opens.
    /// </summary>
    private void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        LoadPanelManager.gameObject.SetActive(false);
        if (DataManager._Instance.Curret == null)
        {
            InitRegisterPanel();
            InitNoticePanel();
            return;
        }
        // 进入存档: the chosen slot's own Data, its player at its place, its saved objects
        playerdata = DataManager._Instance.Curret.AcctonData.Find(d => d.Id == DataManager._Instance.Curret.AcctonDataId);
        Archive archive = playerdata.AcctonArchive[0];
        player = Instantiate(Resources.Load("Player") as GameObject);
        player.name = "Player";
        player.tag = "Role";
        player.transform.position = new Vector3(archive.PlaceX, archive.PlaceY, archive.PlaceZ);
        // 玩家的感知范围
        player.GetComponent<CapsuleCollider>().radius = 1.5f;
        // 装备的宠物跟着玩家
        Tools.GeneratePet(archive.Pet);
        player.transform.Find("Body").GetComponent<PlayerAction>();
        List<MapProp> map = playerdata.AcctonCurretMap.FindAll(prop => prop.MapId == playerdata.AcctonMapId);
        foreach (MapProp prop in map)
        {
            Sow(Tools.GenerateTWO(prop.GetIntID, prop.NpcId, new Vector3(prop.PositionX, prop.PositionY, prop.PositionZ), prop.RotationX, prop.RotationY, prop.RotationZ, WeaponRig, WeaponLeft, BackObj, 0));
        }
        // 玩家建造的建筑, where no map object of theirs stands
        foreach (Architecture built in playerdata.PlayerArchitecture)
        {
            if (!map.Exists(prop => prop.NpcId == built.ID && prop.PositionX == built.x && prop.PositionY == built.y && prop.PositionZ == built.z))
            {
                Sow(Tools.GenerateTWO(0, built.ID, new Vector3(built.x, built.y, built.z), built.Rotx, built.Roty, built.Rotz, null, null, null, 0));
            }
        }
        // 重建点: each site of the player's map as it stands now, ruined or rebuilt
        foreach (Completed site in playerdata.completed)
        {
            MapReB row = DataManager._Instance.mapreb.Find(m => m.Id == site.Id);
            if (row.MapId != playerdata.AcctonMapId) continue;
            GameObject go = Tools.GenerateTWO(0, site.Npcid, new Vector3(row.PositionX, row.PositionY, row.PositionZ), row.RotationX, row.RotationY, row.RotationZ, null, null, null, 0);
            if (go != null) go.GetComponent<BuildAi>().ReBuildId = site.Id;
        }
        InitMainPanel();
        // 客栈的客人陆续到来
        CancelInvoke();
        InvokeRepeating("InnGuest", 5, 30);
        player.GetComponent<PlayerMoveAi>().joystick = MainPanelManager.MainPanelview.Joystick;
        player.GetComponent<PlayerMoveAi>().Init();
        isWhetherAttack = true;
        // 相机跟随, 小地图相机, 太阳
        Camera.main.GetComponent<MainCameraNove>().Init();
        GameObject.Find("Camera").GetComponent<CameraFollow>().Init();
        GameObject.Find("Sun").GetComponent<sunMove>().isOperation = true;
        Tools.PlayerHZ();
    }

    /// <summary>
    /// 打开面板: made under the Canvas the first time; returns whether it was new.
    /// </summary>
    private bool Open<T>(ref T manager, string panel) where T : MonoBehaviour
    {
        bool first = manager == null;
        if (first)
        {
            manager = Instantiate(Resources.Load(panel) as GameObject, transform).AddComponent<T>();
        }
        manager.gameObject.SetActive(true);
        return first;
    }

    public void InitSelectServerPanel()
    {
        if (Open(ref SelectServerPanelManager, "SelectServerPanel"))
        {
            SelectServerPanelManager.Init();
            SelectServerPanelManager.SelectServerPanelview.NameText.text = "服务器名称";
        }
    }

    public void InitSelectPanel()
    {
        if (Open(ref SelectPanelManager, "SelectPanel")) SelectPanelManager.Init();
        else SelectPanelManager.SelectPanelctrl.Refresh();
    }

    /// <summary>
    /// 加载场景: the loading screen shows the progress of the scene's load.
    /// </summary>
    public void InitLoadpanl(string playerSence)
    {
        Open(ref LoadPanelManager, "LoadPanel");
        LoadPanelManager.Init();
        LoadPanelManager.StartCoroutine(LoadPanelManager.LoadScene(playerSence));
    }

    public void InitRegisterPanel()
    {
        if (Open(ref RegisterPanelManager, "RegisterPanel")) RegisterPanelManager.Init();
    }

    public void InitNewRegPanel()
    {
        if (Open(ref NewRegPanelManager, "NewRegPanel")) NewRegPanelManager.Init();
    }

    public void InitFindPanel()
    {
        if (Open(ref FindPanelManager, "FindPanel")) FindPanelManager.Init();
    }

    public void InitNewPasswrodPanel()
    {
        if (Open(ref NewPasswrodPanelManager, "NewPasswrodPanel")) NewPasswrodPanelManager.Init();
    }

    public void InitArchivePanel()
    {
        if (Open(ref ArchivePanelManager, "ArchivePanel")) ArchivePanelManager.Init();
    }

    public void InitMainPanel()
    {
        if (Open(ref MainPanelManager, "MainPanel")) MainPanelManager.Init();
        else MainPanelManager.MainPanelctrl.Refresh();
    }

    public void InitAccoutDesPanel()
    {
        if (Open(ref AccoutDesPanelManager, "AccoutDesPanel")) AccoutDesPanelManager.Init();
        AccoutDesPanel = AccoutDesPanelManager.gameObject;
        AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
    }

    public void InitGatherPanel()
    {
        if (Open(ref GatherPanelManager, "GatherPanel")) GatherPanelManager.Init();
    }

    /// <summary>
    /// 换头像: the next face of the face sheet.
    /// </summary>
    public void InitHeadPanel()
    {
        Icon face = DataManager._Instance.icon.Find(i => i.Id == playerdata.Face);
        List<Icon> faces = DataManager._Instance.icon.FindAll(i => i.Picture == face.Picture);
        playerdata.Face = faces[(faces.IndexOf(face) + 1) % faces.Count].Id;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
        MainPanelManager.MainPanelctrl.Refresh();
    }

    public void InitHintPanel()
    {
        if (Open(ref HintPanelManager, "HintPanel")) HintPanelManager.Init();
    }

    public void InitJiePanel()
    {
        if (Open(ref JiePanelManager, "JiePanel")) JiePanelManager.Init();
    }

    public void InitMailPanel()
    {
        if (Open(ref MailPanelManager, "MailPanel")) MailPanelManager.Init();
    }

    public void InitParticularsPanel()
    {
        if (Open(ref ParticularsPanelManager, "ParticularsPanel")) ParticularsPanelManager.Init();
        ParticularsPanelManager.ParticularsPanelctrl.Refresh();
    }

    public void InitReadPanel()
    {
        if (Open(ref ReadPanelManager, "ReadPanel")) ReadPanelManager.Init();
        ReadPanel = ReadPanelManager.gameObject;
    }

    public void InitRenamePanel()
    {
        if (Open(ref RenamePanelManager, "RenamePanel")) RenamePanelManager.Init();
    }

    public void InitSetPanel()
    {
        if (Open(ref SetPanelManager, "SetPanel")) SetPanelManager.Init();
        else SetPanelManager.SetPanelctrl.Refresh();
    }

    public void InitSleepPanel()
    {
        if (Open(ref SleepPanelManager, "SleepPanel")) SleepPanelManager.Init();
        SleepPanelManager.SleepPanelctrl.Refresh();
    }

    public void InitFoundPanel()
    {
        if (Open(ref FoundPanelManager, "FoundPanel")) FoundPanelManager.Init();
        FoundPanelManager.FoundPanelctrl.Refresh();
    }

    /// <summary>
    /// 背包: the grids are made the first time; the items are shown anew each time.
    /// </summary>
    public void InitPackPanel()
    {
        if (Open(ref PackPanelManager, "PackPanel"))
        {
            PackPanelManager.Init();
            PackPanelManager.PackPanelctrl.Refresh();
        }
        else
        {
            PackPanelManager.PackPanelctrl.Cancel();
        }
        PackPanelManager.PackPanelctrl.RefreshTwo();
        PackOpen = true;
    }

    /// <summary>
    /// 储物箱: the box the player works at, beside the pack; its record is made the first time.
    /// </summary>
    public void InitBoxPanel()
    {
        ObjectControlManager box = player.GetComponent<PlayerMoveAi>().go.GetComponent<ObjectControlManager>();
        Record(box);
        InitPackPanel();
        bool first = Open(ref BoxPanelManager, "BoxPanel");
        if (first) BoxPanelManager.Init();
        BoxPanelManager.BoxPanelctrl.BuildID = box.Id;
        BoxPanelManager.BoxPanelctrl.Refresh();
        BoxPanelManager.BoxPanelctrl.Invoke("RefreshTwo", 0.05f);
        BoxOpen = true;
    }

    public void InitEquipPanel()
    {
        if (Open(ref EquipPanelManager, "EquipPanel")) EquipPanelManager.Init();
        EquipPanelManager.EquipPanelctrl.Refresh();
    }

    public void InitIntensifyPanel()
    {
        if (Open(ref IntensifyPanelManager, "IntensifyPanel")) IntensifyPanelManager.Init();
        else IntensifyPanelManager.IntensifyPanelctrl.Refresh();
    }

    public void InitWhiteToPanel()
    {
        if (Open(ref WhiteToPanelManager, "WhiteToPanel")) WhiteToPanelManager.Init();
    }

    public void InitMessagePanel()
    {
        if (Open(ref MessagePanelManager, "MessagePanel")) MessagePanelManager.Init();
    }

    /// <summary>
    /// 建筑的记录: the building's Architecture record at its place, or null.
    /// </summary>
    private Architecture Built(ObjectControlManager building)
    {
        Vector3 place = building.transform.parent.position;
        return playerdata.PlayerArchitecture.Find(a => a.ID == building.Id && a.x == place.x && a.y == place.y && a.z == place.z);
    }

    /// <summary>
    /// 建筑记录: the building's Architecture record at its place, made the first time a building
    /// that was not built by the player (a map's own) is worked at.
    /// </summary>
    private Architecture Record(ObjectControlManager building)
    {
        Architecture record = Built(building);
        if (record == null)
        {
            Vector3 place = building.transform.parent.position;
            record = new Architecture { ID = building.Id, Grid = building.Grid, x = place.x, y = place.y, z = place.z };
            playerdata.PlayerArchitecture.Add(record);
        }
        return record;
    }

    /// <summary>
    /// 农田上还在长的作物: made again from the farm's record, growing for the time left since its
    /// stamp, as FarmPanelCtrl plants it.
    /// </summary>
    private void Sow(GameObject farm)
    {
        if (farm == null || farm.tag != "Farm")
        {
            return;
        }
        Architecture record = Built(farm.GetComponent<ObjectControlManager>());
        if (record == null || record.isManufacture != 1 || record.Farm == 0)
        {
            return;
        }
        GameObject crop = Tools.GenerateTWO(1, record.MakingObj, farm.transform.position, 0, 0, 0, null, null, null, 0);
        crop.transform.SetParent(farm.transform);
        BotanyInteraction grow = crop.GetComponent<BotanyInteraction>();
        grow.CountDownNumber = (float)(record.MakingTime - (new System.TimeSpan(System.DateTime.UtcNow.Ticks).TotalSeconds - record.UpTime));
        grow.isCountDown = false;
        grow.CountFrequency = 1;
        grow.AcquisitionID = record.MakingObj;
        crop.GetComponent<Animator>().SetInteger("CountFrequency", grow.CountFrequency);
        farm.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 工坊: the recipes of the workshop's group; a job under way or done there is shown as it
    /// stands.
    /// </summary>
    public void InitMakePanel()
    {
        if (Open(ref MakePanelManager, "MakePanel")) MakePanelManager.Init();
        MakePanel = MakePanelManager.gameObject;
        MakePanelCtrl make = MakePanelManager.MakePanelctrl;
        make.BackTwo();
        Architecture record = Record(player.GetComponent<PlayerMoveAi>().go.GetComponent<ObjectControlManager>());
        if (record.isManufacture == 1)
        {
            make.Number = record.MakingNumberObj;
            make.ReMakePanel(record);
            make.CurrentTime(new System.TimeSpan(System.DateTime.UtcNow.Ticks).TotalSeconds);
        }
        else if (record.isManufacture == 2)
        {
            make.Number = record.MakingNumberObj;
            make.ReMakePanel(record);
            make.Gather();
        }
    }

    /// <summary>
    /// 农田: the crops that can be planted on the farm the player works at.
    /// </summary>
    public void InitFarmPanel()
    {
        if (Open(ref FarmPanelManager, "FarmPanel")) FarmPanelManager.Init();
        GameObject farm = player.GetComponent<PlayerMoveAi>().go;
        Record(farm.GetComponent<ObjectControlManager>());
        FarmPanelManager.FarmPanelctrl.Farm = farm;
        FarmPanelManager.FarmPanelctrl.BackTwo();
    }

    public void InitRepairPanel()
    {
        if (Open(ref RepairPanelManager, "RepairPanel")) RepairPanelManager.Init();
        RepairPanelManager.RepairPanelctrl.BackTwo();
        RepairPanelManager.RepairPanelctrl.RefreshTwo();
    }

    public void InitSciencePanel()
    {
        if (Open(ref SciencePanelManager, "SciencePanel")) SciencePanelManager.Init();
        SciencePanelManager.SciencePanelctrl.Show(1, 0);
    }

    /// <summary>
    /// 学习: what the desk the player works at teaches.
    /// </summary>
    public void InitStudyPanel()
    {
        if (Open(ref StudyPanelManager, "StudyPanel")) StudyPanelManager.Init();
        StudyPanelManager.StudyPanelctrl.NpcId = player.GetComponent<PlayerMoveAi>().GoId;
        StudyPanelManager.StudyPanelctrl.Refresh();
    }

    public void InitTalentPanel()
    {
        if (Open(ref TalentPanelManager, "TalentPanel")) TalentPanelManager.Init();
        TalentPanelManager.TalentPanelctrl.Refresh();
    }

    /// <summary>
    /// 任务: the tasks of the NPC the player talks to.
    /// </summary>
    public void InitTaskPanel()
    {
        if (Open(ref TaskPanelManager, "TaskPanel")) TaskPanelManager.Init();
        TaskPanelManager.TaskPanelctrl.NpcId = player.GetComponent<PlayerMoveAi>().GoId;
        TaskPanelManager.TaskPanelctrl.Refresh();
    }

    private void InnGuest()
    {
        ShopDeal.Generate();
    }

    /// <summary>
    /// 信箱: the letters of the player's level arrive, but for those whose task is handed in, then the
    /// box lists them.
    /// </summary>
    public void InitMailBoxPanel()
    {
        if (Open(ref MailBoxPanelManager, "MailBoxPanel")) MailBoxPanelManager.Init();
        foreach (Letter letter in DataManager._Instance.letter)
        {
            Archive archive = playerdata.AcctonArchive[0];
            if (archive.LV >= letter.MinLv && archive.LV <= letter.MaxLv && !playerdata.maildata.Exists(m => m.Id == letter.Id)
                && !playerdata.PlayrTask.Exists(t => t.Id == letter.Id && t.State == 3))
            {
                playerdata.maildata.Add(new MailData { Id = letter.Id, state = 0 });
            }
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        MailBoxPanelManager.MailBoxPanelctrl.Refresh();
    }

    public void InitPrayPanel()
    {
        if (Open(ref PrayPanelManager, "PrayPanel")) PrayPanelManager.Init();
        PrayPanelManager.PrayPanelctrl.Refresh();
    }

    /// <summary>
    /// 货郎: the goods of the pedlar the player talks to.
    /// </summary>
    public void InitPedlarPanel()
    {
        if (Open(ref PedlarPanelManager, "PedlarPanel")) PedlarPanelManager.Init();
        PedlarPanelManager.PedlarPanelctrl.NpcId = player.GetComponent<PlayerMoveAi>().GoId;
        PedlarPanelManager.PedlarPanelctrl.Refresh();
    }

    /// <summary>
    /// 客人的点单: the dish the guest the player stands at ordered.
    /// </summary>
    public void InitNpcRequirePanel()
    {
        if (Open(ref NpcRequirePanelManager, "NpcRequirePanel")) NpcRequirePanelManager.Init();
        NpcRequirePanelManager.NpcRequirePanelctrl.Refresh(player.GetComponent<PlayerMoveAi>().go.GetComponent<ShopNpcMove>().shopid);
    }

    /// <summary>
    /// 好感: the companion the player talks to.
    /// </summary>
    public void InitFavorabilityPanel()
    {
        if (Open(ref FavorabilityPanelManager, "FavorabilityPanel")) FavorabilityPanelManager.Init();
        FavorabilityPanelManager.FavorabilityPanelctrl.Refresh(player.GetComponent<PlayerMoveAi>().GoId);
    }

    /// <summary>
    /// 更新公告, shown at the start
    /// </summary>
    public void InitUpdatePanel()
    {
        if (Open(ref UpdatePanelManager, "UpdatePanel")) UpdatePanelManager.Init();
    }

    /// <summary>
    /// 公告, shown on the login screen
    /// </summary>
    public void InitNoticePanel()
    {
        if (Open(ref NoticePanelManager, "NoticePanel")) NoticePanelManager.Init();
    }

    /// <summary>
    /// 建造: the build menu, with the categories and the buildings of the chosen one.
    /// </summary>
    public void InitBuildPanel()
    {
        if (Open(ref BuildPanelManager, "BuildPanel")) BuildPanelManager.Init();
        BuildPanel = BuildPanelManager.gameObject;
        BuildPanelManager.BuildPanelctrl.Refresh();
    }

    /// <summary>
    /// 重建: the ruined site the player works at.
    /// </summary>
    public void InitReBuildPanel()
    {
        if (Open(ref ReBuildPanelManager, "ReBuildPanel")) ReBuildPanelManager.Init();
        BuildAi site = player.GetComponent<PlayerMoveAi>().go.GetComponent<BuildAi>();
        ReBuildPanelManager.ReBuildPanelctrl.Refresh(site.Id, site.ReBuildId);
    }

    public void InitWMapPanel()
    {
        if (Open(ref WMapPanelManager, "WMapPanel")) WMapPanelManager.Init();
        else WMapPanelManager.WMapPanelctrl.NowPlayer();
    }

    /// <summary>
    /// 传送阵: the destinations of the array the player stands at.
    /// </summary>
    public void InitMatrixPanel()
    {
        if (Open(ref MatrixPanelManager, "MatrixPanel")) MatrixPanelManager.Init();
        MatrixPanelManager.MatrixPanelctrl.NpcID = player.GetComponent<PlayerMoveAi>().GoId;
        MatrixPanelManager.MatrixPanelctrl.Refresh();
    }
}
