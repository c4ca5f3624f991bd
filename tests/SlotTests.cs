/*
 * Drives the save slot screen through Play commands and checks the results in three places: the
 * scene, DataManager's current account, and the Accout.txt file in the folder that Play.Start
 * returns. Tests that need a restart pass that same folder back to Play.Start, so the account
 * written earlier is read again. Slot rows are addressed by child index 0 to 2, while the ids the
 * code keeps are that index plus one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The save slots: a new character, continuing, and entering the game.</summary>
public class SlotTests
{
    /// <summary>
    /// Prefix of the slot list. Appending a child index and an optional child name, such as 1 or
    /// 0/Text, gives one slot's button or label.
    /// </summary>
    private const string Slots = "Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content/";

    [Fact]
    public void ClickingASlotMarksItRedAndTheOthersWhite()
    {
        Play.Start();
        Play.ToSlots();
        Play.Do("click " + Slots + "1");
        // Clicking child 1 must tint only its own Image red and leave the other two white, so
        // selection is exclusive across the three rows.
        Assert.Equal(new[] { Color.white, Color.red, Color.white }, new[] { 0, 1, 2 }.Select(i => Host.At(Slots + i + "/Image").GetComponent<UnityEngine.UI.Image>().color).ToArray());
        // The stored id is one more than the clicked index: child 1 gives 2.
        Assert.Equal(2, UiManager._Instance.ArchivePanelManager.ArchivePanelctrl.ArchiveId);
    }

    [Fact]
    public void NewGameMakesTheCharacterSavesItAndShowsTheHud()
    {
        string folder = Play.Start();
        Play.NewGame();
        // The new character is written to the first slot, and its stats sit in the first archive
        // entry.
        Data slot = DataManager._Instance.Curret.AcctonData[0];
        Archive archive = slot.AcctonArchive[0];
        Assert.Equal(1, slot.Type);
        // The four starting values are compared as one array so a mismatch shows all of them: max
        // hp, power, max exp and attack.
        Assert.Equal(new[] { 100, 100, 100, 10 }, new[] { archive.MaxHp, archive.PlayerPower, archive.MaxExp, archive.Attack });
        Assert.Equal(new[] { 1001, 1002 }, slot.AcctonTool.ConvertAll(t => t.Id).ToArray());
        Assert.Equal(DataManager._Instance.weapon.Count, slot.AcctonWeapon.Count);
        // Each owned collection must have exactly as many entries as the matching DataManager
        // table has rows.
        DataManager tables = DataManager._Instance;
        Assert.Equal(new[] { tables.car.Count, tables.suit.Count, tables.back.Count, tables.pet.Count, tables.book.Count, tables.tree.Count, tables.talent.Count, tables.friend.Count, tables.mapreb.Count, tables.inn.Count },
            new[] { slot.AcctonCar.Count, slot.AcctonSuit.Count, slot.AcctonBack.Count, slot.AcctonPet.Count, slot.AcctonBook.Count, slot.AcctonTree.Count, slot.Talentdata.Count, slot.Frienddata.Count, slot.completed.Count, slot.shopinn.Count });
        // The account file is written as part of starting, so the slot's Type is already in its
        // JSON text.
        Assert.Contains("\"Type\":1", File.ReadAllText(Path.Combine(folder, "Accout.txt")));

        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Same(slot, UiManager._Instance.playerdata);
        Assert.Equal("100/100", Play.Text("Canvas/MainPanel/Top/Hp"));
        Assert.Equal("旅人", Play.Text("Canvas/MainPanel/Top/Name"));
        // The player starts at 36, 2, 38, the point WorldTests walks from.
        Assert.Equal(new Vector3(36, 2, 38), UiManager._Instance.player.transform.position);
    }

    [Fact]
    public void StartingWithNoSlotChosenChangesNothing()
    {
        Play.Start();
        Play.ToSlots();
        // Play.Do with show returns the screen text, where the prompt must appear while the slot
        // panel stays open.
        Assert.Contains("\"请先选择存档\"", Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn", "show"));
        Assert.True(Host.At("Canvas/ArchivePanel").activeSelf);
        // No slot gained an archive, so the refused start wrote no character.
        Assert.All(DataManager._Instance.Curret.AcctonData, d => Assert.Empty(d.AcctonArchive));
    }

    [Fact]
    public void ContinuingAfterARestartShowsTheSavedValues()
    {
        string folder = Play.Start();
        Play.NewGame();
        // Gold is changed after the start and saved with Tools.UpdateAccount, so 345 can only come
        // back from the file.
        UiManager._Instance.playerdata.AcctonArchive[0].Gold = 345;
        Tools.UpdateAccount(DataManager._Instance.Curret);

        Play.Start(folder);
        Play.ToSlots();
        Assert.Equal("旅人", Play.Text(Slots + "0/Text"));
        // The wait gives the scene time to load before the HUD gold is read.
        Play.Do("click " + Slots + "0", "click Canvas/ArchivePanel/Bg/StarGameBtn", "wait 3");
        Assert.Equal("345", Play.Text("Canvas/MainPanel/Top/Gold"));
    }

    [Fact]
    public void InPlaceStartGrantsEveryToolOrRespawnsTheSavedObjects()
    {
        string folder = Play.Start();
        Play.ToSlots();
        // Slot index 2 is started with the in-scene start button rather than StarGameBtn.
        Play.Do("click " + Slots + "2", "click Canvas/ArchivePanel/Bg/StarGameSenceBtn", "wait 3");
        Data slot = DataManager._Instance.Curret.AcctonData[2];
        // An in-place start on an empty slot grants one tool per tool table row.
        Assert.Equal(DataManager._Instance.tool.Count, slot.AcctonTool.Count);
        Assert.True(Host.At("Canvas/MainPanel").activeSelf);

        // Two saved objects: one on map 7004, the slot's map, and one on 7005. Only the first
        // should be spawned again.
        slot.AcctonMapId = 7004;
        slot.AcctonCurretMap.Add(new MapProp { MapId = 7004, NpcId = 9002, PositionX = 5, PositionZ = 6 });
        slot.AcctonCurretMap.Add(new MapProp { MapId = 7005, NpcId = 9001 });
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Play.Start(folder);
        Play.ToSlots();
        Play.Do("click " + Slots + "2", "click Canvas/ArchivePanel/Bg/StarGameSenceBtn");
        // The saved X and Z are used, with Y at 0.
        Assert.Equal(new Vector3(5, 0, 6), Host.At("木箱").transform.position);
        Assert.Null(Host.At("稻草人"));
        // Slot index 2 gives AcctonDataId 3, the same one-based numbering as ArchiveId.
        Assert.Equal(3, DataManager._Instance.Curret.AcctonDataId);
    }

    [Fact]
    public void BackReturnsToTheLoginPanel()
    {
        Play.Start();
        Play.ToSlots();
        Play.Do("click Canvas/ArchivePanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/ArchivePanel").activeSelf);
        Assert.True(Host.At("Canvas/RegisterPanel").activeSelf);
    }
}
