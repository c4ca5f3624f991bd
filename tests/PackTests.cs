/*
 * Exercises the pack, the storage box, item details, grid locks, equipment and upgrades in a game
 * started by Play.GameWith. Items are granted through the WhiteTo panel and read back from the
 * slot's AcctonProp, where each entry's Num is its grid. Grid numbers start at 1 while the pack's
 * child objects start at 0, so child 0 holds Num 1.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The pack, the storage box, item details, grid unlocking, equipment and upgrades.</summary>
public class PackTests
{
    private const string Pack = "Canvas/PackPanel/Bg/";
    private const string Grids = Pack + "Scroll View/Viewport/Content/";

    /// <summary>
    /// Opens the grant panel, enters an id and a count, confirms, and closes the panel.
    /// </summary>
    private static void Grant(int id, int count)
    {
        Play.Do("click Canvas/MainPanel/Operation/WhiteToBtn", "type Canvas/WhiteToPanel/Bg/InputFieldId " + id,
                "type Canvas/WhiteToPanel/Bg/InputFieldNumber " + count, "click Canvas/WhiteToPanel/Bg/EnterBtn", "click Canvas/WhiteToPanel/Bg/BakcBtn");
    }

    private static AcctonProp InGrid(int grid)
    {
        return UiManager._Instance.playerdata.AcctonProp.Find(p => p.Num == grid);
    }

    [Fact]
    public void GrantingStacksUpToTheMaximumAndRefusesNoCount()
    {
        Play.GameWith();
        Grant(103, 12);
        // Twelve of item 103 fill grid 1 to its stack of 10 and put the other 2 in grid 2.
        Assert.Equal(new[] { 10, 2 }, new[] { InGrid(1).Quantity, InGrid(2).Quantity });
        // A count of 0 is refused with a log line and adds nothing. Item 101 then goes to the next
        // free grid, 3.
        Grant(103, 0);
        Grant(101, 5);
        Assert.Equal(12, Tools.PropNum(103));
        Assert.Equal(5, InGrid(3).Quantity);
        Assert.Contains("数量不能小于1", Play.Log.ToString());
    }

    [Fact]
    public void AFullPackKeepsWhatFitsAndSaysSo()
    {
        Play.GameWith();
        // Fifteen open grids of 99 hold 1485 of item 101, so granting 1488 keeps 1485, drops 3 and
        // reports a full pack.
        Grant(101, 99 * 15 + 3);
        Assert.Equal(99 * 15, Tools.PropNum(101));
        Assert.Contains("\"背包已满\"", Host.Show());
    }

    [Fact]
    public void ThePackShowsItemsAndLocksAndSelectingShowsDetails()
    {
        Play.GameWith();
        Grant(104, 3);
        Play.Do("click Canvas/MainPanel/Operation/PackBtn");
        Assert.Equal("3", Play.Text(Grids + "0/PackItem/Quantity"));
        Assert.Equal("Icon104", Host.At(Grids + "0/PackItem").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Five locked grids appear as Lock buttons in the output of Host.Show.
        Assert.Equal(5, Host.Show().Split("Lock [button]").Length - 1);
        Play.Do("click " + Grids + "0/PackItem");
        Assert.True(Host.At(Grids + "0/PackItem/Image").activeSelf);
        Assert.Equal("药水", Play.Text("Canvas/PropShowPanel/Bg/Name"));
        Play.Do("click " + Grids + "0/PackItem");
        Assert.False(Host.At("Canvas/PropShowPanel").activeSelf);
    }

    [Fact]
    public void UseDeleteDecomposeAndShortcutActOnTheSelectedItem()
    {
        Data slot = Play.GameWith();
        slot.AcctonArchive[0].PlayerPower = 80;
        Grant(103, 3);
        Grant(101, 1);
        // Use with nothing selected changes nothing. Using 103 raises power from 80 to 90 and
        // takes one from the stack.
        Play.Do("click Canvas/MainPanel/Operation/PackBtn", "click " + Pack + "UseBtn");
        Assert.Equal(80, slot.AcctonArchive[0].PlayerPower);

        Play.Do("click " + Grids + "0/PackItem", "click " + Pack + "UseBtn");
        Assert.Equal(90, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal(2, InGrid(1).Quantity);
        Assert.Equal("90/100", Play.Text("Canvas/MainPanel/Top/Ep"));

        Play.Do("click " + Grids + "1/PackItem", "click " + Pack + "UseBtn");
        Assert.Contains("\"该道具无法使用\"", Host.Show());
        Play.Do("click " + Pack + "ResolutionBtn");
        Assert.Contains("\"该道具无法分解\"", Host.Show());
        // Item 101 can be neither used nor decomposed. CancelBtn removes it from grid 2
        // altogether.
        Play.Do("click " + Pack + "CancelBtn");
        Assert.Null(InGrid(2));

        Play.Do("click " + Grids + "0/PackItem", "click " + Pack + "ResolutionBtn");
        Assert.Equal(1, InGrid(1).Quantity);
        // Decomposing one 103 leaves one and yields two of item 105.
        Assert.Equal(2, Tools.PropNum(105));

        Play.Do("drag " + Grids + "0/PackItem " + Pack + "ShortcutA");
        Assert.Equal(103, slot.AcctonArchive[0].ShortcutA);
        Assert.Equal("Icon103", Host.At("Canvas/MainPanel/Operation/ShortcutA").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Play.Do("click " + Pack + "ShortcutA");
        Assert.Equal(0, slot.AcctonArchive[0].ShortcutA);
        Assert.Null(Host.At("Canvas/MainPanel/Operation/ShortcutA").GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void DraggingMovesMergesAndSwaps()
    {
        Play.GameWith();
        Grant(103, 14);
        Grant(101, 2);
        Play.Do("click Canvas/MainPanel/Operation/PackBtn");
        // Fourteen of 103 take grids 1 (10) and 2 (4), and 101 takes grid 3. Dropping it on empty
        // child 6 moves it to grid 7.
        Play.Do("drag " + Grids + "2/PackItem " + Grids + "6");
        Assert.Equal(101, InGrid(7).Id);
        Assert.Null(InGrid(3));
        // Dragging 4 of 103 onto the full stack of 10 leaves both stacks as they were.
        Play.Do("drag " + Grids + "1/PackItem " + Grids + "0/PackItem");
        Assert.Equal(10, InGrid(1).Quantity);
        Assert.Equal(4, InGrid(2).Quantity);
        // Dropping on a different item swaps them: 103 goes to grid 7 and 101 to grid 2.
        Play.Do("drag " + Grids + "1/PackItem " + Grids + "6/PackItem");
        Assert.Equal(new[] { 103, 101 }, new[] { InGrid(7).Id, InGrid(2).Id });
    }

    [Fact]
    public void ThePetPackTakesItemsAndMovesThem()
    {
        Data slot = Play.GameWith();
        Grant(103, 3);
        Grant(102, 1);
        slot.AcctonArchive[0].Pet = 5001;
        // With a pet set, dropping the stack on PetG gives the pet pack 4 grids and puts all 3 in
        // its grid 1. Its Number also starts at 1, so child 2 is Number 3.
        Play.Do("click Canvas/MainPanel/Operation/PackBtn", "drag " + Grids + "0/PackItem " + Pack + "PetG");
        Assert.Equal(4, slot.AcctonArchive[0].Petgrid);
        Assert.Equal(3, slot.petGrid.Find(p => p.Number == 1).Quantity);
        Play.Do("drag " + Pack + "PetPack/Scroll View/Viewport/Content/0/PackPanelItem(Clone) " + Pack + "PetPack/Scroll View/Viewport/Content/2");
        Assert.Equal(103, slot.petGrid.Find(p => p.Number == 3).Id);
        Play.Do("click " + Pack + "PetPack/Scroll View/Viewport/Content/2/PackPanelItem(Clone)", "click " + Pack + "ResolutionBtn");
        Assert.Equal(2, slot.petGrid.Find(p => p.Id == 105).Quantity);
    }

    [Fact]
    public void ALockUnlocksAGridForItsPriceOrIsRefused()
    {
        Data slot = Play.GameWith();
        // Child 15 is the sixteenth grid and the first locked one. Its price is 20 crystal, taken
        // from 100 to leave 80, and one lock fewer shows.
        Play.Do("click Canvas/MainPanel/Operation/PackBtn", "click " + Grids + "15");
        Assert.Equal("20", Play.Text("Canvas/JiePanel/Bg/NumTips"));
        Play.Do("click Canvas/JiePanel/Bg/EnterBtn", "wait 0.2");
        Assert.Equal(16, slot.AcctonArchive[0].GridNumber);
        Assert.Equal(80, slot.AcctonArchive[0].Crystal);
        Assert.Equal(4, Host.Show().Split("Lock [button]").Length - 1);

        slot.AcctonArchive[0].Crystal = 10;
        // With 10 crystal the next grid is refused and GridNumber stays 16.
        Play.Do("click " + Grids + "16", "click Canvas/JiePanel/Bg/EnterBtn");
        Assert.Contains("\"余额不足\"", Host.Show());
        Assert.Equal(16, slot.AcctonArchive[0].GridNumber);
    }

    [Fact]
    public void TheBoxKeepsWhatIsDraggedIntoItAfterARestart()
    {
        Data slot = Play.GameWith(9401);
        Grant(102, 4);
        Play.Walk(0.5f);
        Assert.Equal(4, Play.Opt);
        Play.Do(Play.Tool, "wait 0.1");
        Assert.True(UiManager._Instance.BoxOpen);
        Play.Do("drag " + Grids + "0/PackItem Canvas/BoxPanel/Bg/BoxG");
        Assert.Null(InGrid(1));

        // Continue restarts from the save folder, so the box contents read back after it are what
        // was saved, not what stayed in memory.
        Play.Continue();
        Assert.Equal(4, UiManager._Instance.playerdata.PlayerArchitecture.Find(a => a.ID == 9401).prop[0].Quantity);
        Play.Walk(0.5f);
        Play.Do(Play.Tool, "wait 0.1");
        Assert.Equal("4", Play.Text("Canvas/BoxPanel/Bg/Scroll View/Viewport/Content/0/BoxItem/Quantity"));
        Play.Do("drag Canvas/BoxPanel/Bg/Scroll View/Viewport/Content/0/BoxItem " + Pack + "PackG");
        Assert.Equal(4, Tools.PropNum(102));
    }

    [Fact]
    public void EquipmentChangesTheWeaponStatsAndLooks()
    {
        Data slot = Play.GameWith();
        Play.Do("click Canvas/MainPanel/Operation/EquipBtn", "click Canvas/EquipPanel/Bg/Scroll View/Viewport/Content/1");
        // Equipping entry 1 sets weapon 2, type 2 and attack 18, and swaps the visible sword for
        // the bow.
        Assert.Equal(2, slot.AcctonArchive[0].Weapon);
        Assert.Equal(2, slot.AcctonArchive[0].WeaponType);
        Assert.Equal(18, slot.AcctonArchive[0].Attack);
        Assert.True(Host.At("Player/Body/WeaponLeft/Bow").activeSelf);
        Assert.False(Host.At("Player/Body/WeaponRig/Sword").activeSelf);
        Assert.Contains("\"尚未获得\"", Play.Do("click Canvas/EquipPanel/Bg/Scroll View/Viewport/Content/4", "show"));

        Play.Do("click Canvas/MainPanel/Top/HeadBtn", "click Canvas/MessagePanel/Bg/PlayerAccoutBtn", "click Canvas/AccoutDesPanel/Bg/Mount",
                "click Canvas/GatherPanel/Bg/Scroll View/Viewport/Content/0");
        Assert.Equal(3001, slot.AcctonArchive[0].Car);
    }

    [Fact]
    public void UpgradingPaysTheCostAtTheRateOrSaysWhy()
    {
        Data slot = Play.GameWith();
        Play.Do("click Canvas/MainPanel/Operation/IntensifyBtn", "click Canvas/IntensifyPanel/Bg/OptionalEquip/Scroll View/Viewport/Content/0");
        Assert.True(Host.At("Canvas/IntensifyPanel/Bg/Strong").activeSelf);
        Assert.Contains("\"材料不足\"", Play.Do("click Canvas/IntensifyPanel/Bg/Strong/StrongBtn", "show"));
        Grant(101, 2);
        Play.Do("click Canvas/IntensifyPanel/Bg/Strong/StrongBtn");
        // With two 101 in the pack, upgrading weapon 1 reaches level 2, leaves 90 gold and uses
        // both.
        Assert.Equal(2, slot.AcctonWeapon.Find(w => w.Id == 1).Lv);
        Assert.Equal(90, slot.AcctonArchive[0].Gold);
        Assert.Equal(0, Tools.PropNum(101));
    }
}
