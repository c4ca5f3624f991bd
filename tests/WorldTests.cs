/*
 * Tests the player and everything met in the world: walking by joystick, gathering, fishing,
 * fighting with tools and bows, dying, NPCs, unit AI, cutscenes, the sight cone and drops. Most
 * tests start a game with Play.GameWith, sometimes with an object id. They then spawn more objects
 * with Tools.GenerateTWO and advance time with Play.Do wait steps. Results are read from the saved
 * slot data, the player's PlayerMoveAi, and the scene objects themselves. Distances and angles are
 * traced from the start point 36, 2, 38 and a walking speed of 4.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The player in the world: moving, gathering, fishing, fighting, NPCs, units and cutscenes.</summary>
public class WorldTests
{
    [Fact]
    public void TheJoystickMovesAndTurnsThePlayerAndThePetFollows()
    {
        Data slot = Play.GameWith();
        // Adds pet 5001 so it can be picked from the third tab of the collection panel.
        slot.AcctonPet.Add(new AcctonPet { Id = 5001, State = 2 });
        // Opens the account panels, picks the first pet entry and reopens the account panel to
        // read the pet icon.
        Play.Do("click Canvas/MainPanel/Top/HeadBtn", "click Canvas/MessagePanel/Bg/PlayerAccoutBtn", "click Canvas/AccoutDesPanel/Bg/Mount",
                "click Canvas/GatherPanel/Bg/Tab3", "click Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/0",
                "click Canvas/GatherPanel/Bg/BackBtn", "click Canvas/AccoutDesPanel/Bg/BackBtn", "click Canvas/MessagePanel/Bg/PlayerAccoutBtn");
        Assert.Equal("Icon5001", Host.At("Canvas/AccoutDesPanel/Bg/Pet").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Play.Do("click Canvas/AccoutDesPanel/Bg/BackBtn", "click Canvas/MessagePanel/Bg/BackBtn");
        // Choosing the pet sets Pet to 5001 and Petgrid to 4.
        Assert.Equal(5001, slot.AcctonArchive[0].Pet);
        Assert.Equal(4, slot.AcctonArchive[0].Petgrid);
        Transform player = UiManager._Instance.player.transform;
        // One second of walking moves 4 units on the diagonal from 36, 2, 38: 4 × cos 45° ≈ 2.83
        // on each axis, x down and z up, so the player faces 315°.
        Play.Walk(1);
        Assert.InRange(Vector3.Distance(new Vector3(36 - 2.83f, 2, 38 + 2.83f), player.position), 0, 0.1f);
        Assert.Equal(315, player.eulerAngles.y, 1);
        Play.Do("wait 1");
        // After a second the pet keeps between 1 and 1.6 units from the player.
        Assert.InRange(Vector3.Distance(GameObject.Find("Pet").transform.position, player.position), 1, 1.6f);

        // The place is saved 10 s after the start and every 60 s after that.
        Play.Do("wait 10");
        Play.Walk(1);
        Vector3 place = player.position;
        Play.Do("wait 60");
        // After the restart the player stands at the saved place, and the new pet's player field
        // points at the new player.
        Play.Continue();
        Assert.Equal(place, UiManager._Instance.player.transform.position);
        Assert.Equal(UiManager._Instance.player.transform, Host.At("Pet").GetComponent<PetMove>().player);
    }

    [Fact]
    public void GatheringRunsItsTimeThenFillsThePackAndMovingCancelsIt()
    {
        Data slot = Play.GameWith(9602);
        // Weapons changed in the collection panel leave the action button one action.
        Play.Do("click Canvas/MainPanel/Top/HeadBtn", "click Canvas/MessagePanel/Bg/PlayerAccoutBtn", "click Canvas/AccoutDesPanel/Bg/Mount", "click Canvas/GatherPanel/Bg/Tab5",
                "click Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/2", "click Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/0",
                "click Canvas/GatherPanel/Bg/BackBtn", "click Canvas/AccoutDesPanel/Bg/BackBtn", "click Canvas/MessagePanel/Bg/BackBtn");
        // With zero power the action shows the power prompt exactly once: one match splits the
        // text into two pieces.
        slot.AcctonArchive[0].PlayerPower = 0;
        Play.Walk(0.4f);
        Assert.Equal(2, Play.Opt);
        Assert.Equal(2, Play.Do(Play.Tool, "show").Split("\"体力不足\"").Length);
        slot.AcctonArchive[0].PlayerPower = 100;
        Play.Do(Play.Tool, "wait 1");
        // One second into a three-second gather the slider is about a third; precision 1 compares
        // to one decimal place.
        Assert.Equal(0.34f, Host.At("Canvas/ReadPanel/Slider").GetComponent<UnityEngine.UI.Slider>().value, 1);
        // A short walk cancels the gather: the progress panel closes, no item 105 is given and no
        // power is spent.
        Play.Walk(0.1f);
        Play.Do("wait 3");
        Assert.False(Host.At("Canvas/ReadPanel").activeSelf);
        Assert.Equal(0, Tools.PropNum(105));
        Assert.Equal(100, slot.AcctonArchive[0].PlayerPower);

        // A full gather gives two of item 105, costs 3 power, and pays 5 exp and 5 gold: 100 + 5 =
        // 105.
        Play.Do(Play.Tool, "wait 3");
        Assert.Equal(2, Tools.PropNum(105));
        Assert.Equal(97, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal(5, slot.AcctonArchive[0].Exp);
        Assert.Equal(105, slot.AcctonArchive[0].Gold);
        string screen = Play.Do("show");
        Assert.Contains("\"金币+5\"", screen);
        // The gathered tree is gone from the shown scene text.
        Assert.DoesNotContain("树 (", screen);
    }

    [Fact]
    public void WhenTheTargetGoesWhatLiesUnderThePlayerIsTaken()
    {
        Play.GameWith(9602);
        Play.Walk(0.4f);
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        GameObject tree = player.go;
        // A pond is spawned 1.5 units from the player while the tree is still the target.
        GameObject pond = Tools.GenerateTWO(0, 9605, player.transform.position + new Vector3(1.5f, 0, 0), 0, 0, 0, null, null, null, 0);
        Play.Do("wait 0.1");
        // The current target is kept while it exists.
        Assert.Equal(tree, player.go);
        Play.Do(Play.Tool, "wait 3.6");
        // Once the tree is gone the pond becomes the target, with action 11.
        Assert.Equal(pond, player.go);
        Assert.Equal(11, Play.Opt);
    }

    [Fact]
    public void FishingLandsACatchOnlyWhenPulledAfterTheBite()
    {
        Play.GameWith(9605);
        Play.Walk(0.5f);
        Assert.Equal(11, Play.Opt);
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        // Pulling a second after casting, before any bite, lands nothing.
        Play.Do(Play.Tool, "wait 1", Play.Tool, "wait 1");
        Assert.Equal(0, Tools.PropNum(109));

        Play.Do(Play.Tool, "wait 0.5");
        // player.Number is used as the bite delay: waiting that long after casting shows the bite
        // prompt.
        Assert.Contains("\"鱼上钩了\"", Play.Do("wait " + player.Number, "show"));
        Assert.Contains("\"钓到了鲫鱼 x 1\"", Play.Do(Play.Tool, "wait 0.5", "show"));
        Assert.Equal(1, Tools.PropNum(109));
        // Whatever the bite time, a pull right after the bite lands the catch.
        for (int i = 2; i <= 9; i++)
        {
            Play.Do(Play.Tool, "wait 0.5");
            // Each round casts, waits the delay read at that moment, and pulls, so the catch count
            // rises by one to i.
            Play.Do("wait " + player.Number, Play.Tool, "wait 0.5");
            Assert.Equal(i, Tools.PropNum(109));
        }
    }

    [Fact]
    public void TheWolfChasesAndBitesAndDropsItsProductsWhenKilled()
    {
        Data slot = Play.GameWith(9603);
        Play.Walk(0.6f);
        Assert.Equal(1, Play.Opt);
        Play.Do("wait 1");
        // The wolf bites within a second of the approach, so hp drops below 100.
        Assert.True(slot.AcctonArchive[0].Hp < 100);
        EnemyMoveAi wolf = GameObject.Find("狼").GetComponent<EnemyMoveAi>();
        // Each strike takes 10 of the wolf's 20 hp and costs 1 power.
        Play.Do(Play.Tool, "wait 0.7");
        Assert.Equal(10, wolf.Hp);
        Assert.Equal(99, slot.AcctonArchive[0].PlayerPower);
        Play.Do(Play.Tool, "wait 0.7");
        // The killed wolf drops two of item 105 and gives 10 exp.
        Assert.Equal(0, wolf.Hp);
        Assert.Equal(2, Tools.PropNum(105));
        Assert.Equal(10, slot.AcctonArchive[0].Exp);
        // The dead wolf notices no one: the player crouches beside it.
        Play.Do("click Canvas/MainPanel/Operation/SkillBtn", "wait 0.1");
        // Crouching halves the speed from 4 to 2.
        Assert.Equal(2, UiManager._Instance.player.GetComponent<PlayerMoveAi>().speed);
        Play.Do("wait 10");
        // Ten seconds later the dead wolf is gone from the scene.
        Assert.DoesNotContain("狼 (", Play.Do("show"));
    }

    [Fact]
    public void ABoltFliesToTheWolf()
    {
        Data slot = Play.GameWith(9603);
        // Weapon 3 is added and equipped before the approach.
        slot.AcctonWeapon.Add(new AcctonWeapon { Id = 3 });
        slot.AcctonArchive[0].Weapon = 3;
        Tools.PlayerHurt();
        Play.Walk(0.2f);
        Play.Do(Play.Tool, "wait 0.35");
        // 0.35 s after use the bolt has hit: the wolf's 20 hp minus the player's Attack.
        Assert.Equal(20 - slot.AcctonArchive[0].Attack, GameObject.Find("狼").GetComponent<EnemyMoveAi>().Hp);
    }

    [Fact]
    public void TheRabbitRunsFromAStandingPlayerWhoCrouchesOnlyByTheButton()
    {
        Play.GameWith(9604);
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        Play.Walk(0.2f);
        Play.Do("wait 1");
        // A standing player scares the rabbit more than 5 units away.
        Assert.True(Vector3.Distance(GameObject.Find("兔子").transform.position, player.transform.position) > 5);
        Assert.Equal(4, player.speed);
        // SkillBtn toggles crouching: speed goes 4, then 2, then 4.
        Play.Do("click Canvas/MainPanel/Operation/SkillBtn");
        Assert.Equal(2, player.speed);
        Play.Do("click Canvas/MainPanel/Operation/SkillBtn");
        Assert.Equal(4, player.speed);
        // Setting the rabbit's Hp to 0 makes it drop three of item 106 within 0.1 s.
        GameObject.Find("兔子").GetComponent<PreyMoveAi>().Hp = 0;
        Play.Do("wait 0.1");
        Assert.Equal(3, Tools.PropNum(106));
    }

    [Fact]
    public void TheBowShootsAsFarAsItIsDrawn()
    {
        Data slot = Play.GameWith();
        Play.Do("click Canvas/MainPanel/Operation/EquipBtn", "click Canvas/EquipPanel/Bg/Scroll View/Viewport/Content/1", "click Canvas/EquipPanel/Bg/BackBtn");
        EnemyMoveAi wolf = Tools.GenerateTWO(0, 9603, new Vector3(36, 2, 44), 0, 0, 0, null, null, null, 0).GetComponent<EnemyMoveAi>();
        // The wolf is 6 units straight ahead. A 0.5 s draw falls short and leaves its hp at 20,
        // though 1 power is spent.
        SpinButtonDown tool = Host.At("Canvas/MainPanel/Operation/Tool").GetComponent<SpinButtonDown>();
        tool.OnPointerDown(null);
        Play.Do("wait 0.5");
        tool.OnPointerUp(null);
        Play.Do("wait 1");
        Assert.Equal(20, wolf.Hp);
        Assert.Equal(99, slot.AcctonArchive[0].PlayerPower);

        // A 1 s draw reaches the wolf and takes the player's Attack from its 20 hp.
        tool.OnPointerDown(null);
        Play.Do("wait 1");
        tool.OnPointerUp(null);
        Play.Do("wait 1");
        Assert.Equal(20 - slot.AcctonArchive[0].Attack, wolf.Hp);
    }

    [Fact]
    public void DyingWakesThePlayerAtHomeWithFullHealth()
    {
        Data slot = Play.GameWith(9603);
        // Both the saved Hp and the component's Hp are set to 1, so one bite is enough.
        slot.AcctonArchive[0].Hp = 1;
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Hp = 1;
        Play.Walk(0.6f);
        Assert.Contains("\"你晕倒了，在家中醒来\"", Play.Do("wait 1", "show"));
        Play.Do("wait 3");
        // The player data is read again from UiManager before checking full hp and map 7004.
        slot = UiManager._Instance.playerdata;
        Assert.Equal(slot.AcctonArchive[0].MaxHp, slot.AcctonArchive[0].Hp);
        Assert.Equal(7004, slot.MapId);
    }

    [Fact]
    public void AnNpcWalksUntilThePlayerComesThenFacesItWithItsName()
    {
        Play.GameWith();
        GameObject villager = Tools.GenerateTWO(0, 9804, new Vector3(30, 2, 44), 0, 0, 0, null, null, null, 0);
        Play.Do("wait 1");
        // Walking for 1 s from x 30 ends about a unit along, near x 31.
        Assert.InRange(Vector3.Distance(new Vector3(31, 2, 44), villager.transform.position), 0, 0.05f);
        // With the player 2 units away, the villager shows its name, no action is offered (-1) and
        // it stops moving.
        UiManager._Instance.player.transform.position = new Vector3(33, 2, 44);
        Play.Do("wait 1");
        Assert.Equal("村民", Play.Text("村民/Name"));
        Assert.Equal(-1, Play.Opt);
        Vector3 stopped = villager.transform.position;
        Play.Do("wait 1");
        Assert.Equal(stopped, villager.transform.position);

        // One that stands turns back to where it faced once the player goes.
        GameObject head = Tools.GenerateTWO(0, 9801, new Vector3(30, 2, 36), 0, 0, 0, null, null, null, 0);
        UiManager._Instance.player.transform.position = new Vector3(32, 2, 36);
        Play.Do("wait 0.1");
        // A standing NPC at x 30 faces a player at x 32 with yaw 90, and returns to yaw 0 once the
        // player is far away.
        Assert.Equal(90, head.transform.eulerAngles.y, 1);
        UiManager._Instance.player.transform.position = new Vector3(50, 2, 50);
        Play.Do("wait 0.1");
        Assert.Equal(0, head.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void AUnitTakesUpWhatItsAbilityAndRelationRowsSay()
    {
        Play.GameWith();
        ObjectControlManager guard = Tools.GenerateTWO(0, 9501, new Vector3(20, 2, 20), 0, 0, 0, null, null, null, 0).GetComponent<ObjectControlManager>();
        ObjectControlManager foe = Tools.GenerateTWO(0, 9503, new Vector3(22, 2, 20), 0, 0, 0, null, null, null, 0).GetComponent<ObjectControlManager>();
        ObjectControlManager friend = Tools.GenerateTWO(0, 9501, new Vector3(20, 2, 22), 0, 0, 0, null, null, null, 0).GetComponent<ObjectControlManager>();
        // With AbilityId 1 and a unit of id 9503 in sight, Search starts a fight: work becomes
        // FightA, the guard stands to fight, the foe is listed as its enemy and the guard as the
        // foe's attacker.
        guard.AbilityId = 1;
        guard.go = foe.gameObject;
        guard.Search(foe.gameObject);
        Assert.Equal(work.FightA, UiManager._Instance.work);
        Assert.Equal(Switcher.Fight_Stand, guard.switcher);
        Assert.Equal(foe.gameObject, guard.Enemy[0]);
        Assert.Contains(guard.gameObject, foe.AttackTarget);

        guard.Attack = 4;
        foe.Defense = 1;
        float hp = foe.HP;
        // Damage is Attack minus Defense: 4 - 1 = 3.
        guard.SubtractHp();
        Assert.Equal(hp - 3, foe.HP);

        // With the enemies cleared and a unit of the guard's own id in sight, Search starts talk
        // instead.
        guard.Enemy.Clear();
        guard.go = friend.gameObject;
        guard.Search(friend.gameObject);
        Assert.Equal(work.Talk, UiManager._Instance.work);
        Assert.Equal(Switcher.Work_Stand, guard.switcher);
    }

    [Fact]
    public void EnteringAPlotAreaPlaysItsStepsInOrderOnce()
    {
        Data slot = Play.GameWith();
        // A trigger area named PlotArea1, with a 2-unit box, is built near the start point where
        // the walk enters it.
        GameObject area = new GameObject("PlotArea1");
        area.transform.position = new Vector3(33.88f, 2, 40.12f);
        area.AddComponent<InterludePlayer>();
        area.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        Play.Do("click Canvas/MainPanel/Operation/Joystick/Right", "wait 0.3");
        // The main panel is hidden while the cutscene plays.
        Assert.False(Host.At("Canvas/MainPanel").activeSelf);
        Assert.Contains("\"欢迎来到村子\"", Play.Do("wait 1", "show"));
        Play.Do("wait 1");
        // The steps run in order: a line, Ahe walking to 38, 2, 40, a second line, and then Ahe
        // gone.
        Assert.InRange(Vector3.Distance(new Vector3(38, 2, 40), GameObject.Find("Ahe").transform.position), 0, 0.1f);
        string screen = Play.Do("wait 1.5", "show");
        Assert.Contains("\"谢谢，请多关照\"", screen);
        Assert.DoesNotContain("Ahe", screen);
        Play.Do("wait 1");
        Assert.True(Host.At("Canvas/MainPanel").activeSelf);
        // Plot 1 is recorded once in PlayerPlot, and the area no longer appears in the scene.
        Assert.Equal(1, slot.PlayerPlot.Single().ID);
        Assert.DoesNotContain("PlotArea1", Play.Do("click Canvas/MainPanel/Operation/Joystick/Stop", "show"));

        // A cutscene's gradual turn ends at its angles.
        PlayerMoveAi player = UiManager._Instance.player.GetComponent<PlayerMoveAi>();
        player.Rotdestination = new Vector3(0, 90, 0);
        player.Rotspeedplot = 7;
        // Rotplot turns toward Rotdestination at Rotspeedplot and clears RotisPlot once it ends at
        // yaw 90.
        player.Rotplot();
        Play.Do("wait 1");
        Assert.False(player.RotisPlot);
        Assert.Equal(90, player.transform.eulerAngles.y, 1);

        // Walking into a plot seen before plays nothing, and the place is still saved.
        GameObject again = new GameObject("PlotArea1");
        // The second area is placed on the player so the walk passes through it. After 60 s the
        // main panel is still shown and PlaceX matches.
        again.transform.position = player.transform.position;
        again.AddComponent<InterludePlayer>();
        again.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        Play.Walk(0.5f);
        Play.Do("wait 60");
        Assert.True(Host.At("Canvas/MainPanel").activeSelf);
        Assert.Equal(player.transform.position.x, slot.AcctonArchive[0].PlaceX);
    }

    [Fact]
    public void TheSectorSightReachesItsAngleAndRadiusOnly()
    {
        Play.GameWith();
        Transform self = new GameObject("self").transform;
        Transform other = new GameObject("other").transform;
        other.position = new Vector3(0, 0, 2);
        // self sits at the origin facing +z. (0,0,2) is straight ahead within radius 3. (2,0,2) is
        // 45° off, beyond half of the 60° cone. (0,0,4) lies past the radius.
        Assert.True(SectorDetect.UmbrellaAttact(self, other, 60, 3));
        other.position = new Vector3(2, 0, 2);
        Assert.False(SectorDetect.UmbrellaAttact(self, other, 60, 3));
        other.position = new Vector3(0, 0, 4);
        Assert.False(SectorDetect.UmbrellaAttact(self, other, 60, 3));
    }

    [Fact]
    public void ADropFallsByItsRatio()
    {
        Play.GameWith();
        // In these single calls, Ratio 0 gives no drop (null) and Ratio 100 gives item 105.
        DataManager._Instance.drop[0].Ratio = 0;
        Assert.Null(Tools.DropOutTWO(0));
        DataManager._Instance.drop[0].Ratio = 100;
        Assert.Equal(105, Tools.DropOutTWO(0).PropId);
    }
}
