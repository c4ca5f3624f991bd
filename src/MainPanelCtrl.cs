using UnityEngine;

/// <summary>
/// 主界面: the HUD of a game scene: the chosen slot's values, the guide diary, the shortcut items,
/// and the action button, which acts on Opt, the kind of target PlayerMoveAi.FindOpt found.
/// </summary>
public class MainPanelCtrl : MonoBehaviour
{
    public MainPanelManager MainPanelmanager;
    public int Opt;//当前可执行的操作
    public int Type;//工坊的组别
    public GameObject Temp;//点到的物体
    public bool isLand = true;//是否可以点地面
    public bool isMove;//是否在移动
    public bool isPointerDown = true;//行动按钮是否松开
    public float longPress;//蓄力
    public int fish;//钓鱼状态

    public void Init()
    {
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
    }

    /// <summary>
    /// 蓄力射箭: with a bow (the Tool button has no click then) pressing it draws (PlayerArchery),
    /// the draw grows while it is held, up to the bow's range in a second, and letting go shoots
    /// as far as it grew (Archery).
    /// </summary>
    private void Update()
    {
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        if (archive.WeaponType != 2)
        {
            return;
        }
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        if (!isPointerDown)
        {
            if (longPress == 0)
            {
                player.PlayerArchery();
            }
            longPress = Mathf.Clamp(longPress + Time.deltaTime * archive.MaxAttRange, 0, archive.MaxAttRange);
        }
        else if (longPress > 0)
        {
            player.Archery();
        }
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

    /// <summary>
    /// 刷新日记: the current guide step (GuideId) and how far it is (GuidePar of Par).
    /// </summary>
    public void DiaryR()
    {
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        MainPanelView view = MainPanelmanager.MainPanelview;
        view.DiaryTitle.text = "";
        view.DiaryTips.text = "";
        view.DiaryPar.text = "";
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == archive.GuideId)
            {
                view.DiaryTitle.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                view.DiaryTips.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                view.DiaryPar.text = archive.GuidePar + "/" + DataManager._Instance.guide[i].Par;
                break;
            }
        }
    }

    /// <summary>
    /// 快捷道具图标
    /// </summary>
    public void MainPropIcon()
    {
        Archive archive = UiManager._Instance.playerdata.AcctonArchive[0];
        MainPanelmanager.MainPanelview.ShortcutA.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(archive.ShortcutA));
        MainPanelmanager.MainPanelview.ShortcutB.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(archive.ShortcutB));
    }

    /// <summary>
    /// 睡觉时 (1) 操作区隐藏, 醒来 (0) 显示
    /// </summary>
    public void IsSleep(int state)
    {
        MainPanelmanager.MainPanelview.Operation.SetActive(state == 0);
    }

    /// <summary>
    /// 潜行结束: a crouching player stands, as the creatures that see the player and a new weapon
    /// end it.
    /// </summary>
    public void Skill()
    {
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        if (player.switcher == Switch.Crouch)
        {
            player.SkillRelease(false);
        }
    }

    /// <summary>
    /// 潜行按钮: crouching starts or ends.
    /// </summary>
    public void Crouch()
    {
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        player.SkillRelease(player.switcher != Switch.Crouch);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Back()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置
    /// </summary>
    public void Set()
    {
        UiManager._Instance.InitSetPanel();
    }

    /// <summary>
    /// 行动: what the target allows (Opt).
    /// </summary>
    public void PlayerGo()
    {
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        switch (Opt)
        {
            case 1:
                player.PlayerAttack();
                break;
            case 2:
                player.PlayerWork();
                break;
            case 3:
                UiManager._Instance.InitTaskPanel();
                break;
            case 4:
                UiManager._Instance.InitBoxPanel();
                break;
            case 5:
                UiManager._Instance.InitSciencePanel();
                break;
            case 6:
                UiManager._Instance.InitStudyPanel();
                break;
            case 7:
                UiManager._Instance.InitMakePanel();
                break;
            case 8:
                UiManager._Instance.InitFarmPanel();
                break;
            case 9:
                UiManager._Instance.InitRepairPanel();
                break;
            case 10:
                UiManager._Instance.InitPedlarPanel();
                break;
            case 11:
                player.PlayerFish();
                break;
            case 12:
                UiManager._Instance.InitSleepPanel();
                break;
            case 13:
                UiManager._Instance.InitReBuildPanel();
                break;
            case 14:
                UiManager._Instance.InitPrayPanel();
                break;
            case 15:
                UiManager._Instance.InitFavorabilityPanel();
                break;
            case 16:
                UiManager._Instance.InitMatrixPanel();
                break;
            case 18:
                UiManager._Instance.InitNpcRequirePanel();
                break;
        }
    }
}
