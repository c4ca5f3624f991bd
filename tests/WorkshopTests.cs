/*
 * Covers crafting at a workshop, planting and harvesting on a farm, and the repair panel, each
 * reached by Play.GameWith with the building's id, a short walk and the action button. Materials
 * are granted through the WhiteTo panel, and results are read from the pack with Tools.PropNum and
 * from the building's PlayerArchitecture entry.
 */
using UnityEngine;
using Xunit;

/// <summary>Crafting at a workshop, farming and repair.</summary>
public class WorkshopTests
{
    /// <summary>
    /// Panel roots, and the recipe list path that both the make and farm panels place under their
    /// Bg.
    /// </summary>
    private const string Make = "Canvas/MakePanel/Bg/";
    private const string Farm = "Canvas/FarmPanel/Bg/";
    private const string List = "DesObj/Scroll View/Viewport/Content/";

    /// <summary>
    /// Grants count of item id through the WhiteTo panel: it opens the panel, types the id and the
    /// number, confirms and closes it again.
    /// </summary>
    private static void Grant(int id, int count)
    {
        Play.Do("click Canvas/MainPanel/Operation/WhiteToBtn", "type Canvas/WhiteToPanel/Bg/InputFieldId " + id,
                "type Canvas/WhiteToPanel/Bg/InputFieldNumber " + count, "click Canvas/WhiteToPanel/Bg/EnterBtn", "click Canvas/WhiteToPanel/Bg/BakcBtn");
    }

    [Fact]
    public void TheWorkshopListsItsRecipesAndMakesTakingTheMaterialsAndPowerOnTheClock()
    {
        Data slot = Play.GameWith(9501);
        Grant(101, 3);
        Play.Walk(0.5f);
        Assert.Equal(7, Play.Opt);
        Assert.Equal(1, UiManager._Instance.MainPanelManager.MainPanelctrl.Type);
        Play.Do(Play.Tool, "click " + Make + "PFtips/SelectBtn");
        // Two recipes are listed, and the second one is still locked.
        Assert.Equal(2, Host.At(Make + List.TrimEnd('/')).transform.childCount);
        Assert.Contains("\"该配方尚未解锁\"", Play.Do("click " + Make + List + "1/MakeItem", "show"));
        Play.Do("click " + Make + List + "0/MakeItem");
        Assert.Equal("木板", Play.Text(Make + "PFtips/NameText"));
        // One plank needs two wood.
        Assert.Equal("木材 × 2", Play.Text(Make + "PFtips/MaterialsOne/ShowItem(Clone)/Text"));
        // Pressing add makes the materials too few: the material text turns red and production is
        // refused.
        Play.Do("click " + Make + "PFtips/AddBtn");
        Assert.Equal(Color.red, Host.At(Make + "PFtips/MaterialsOne/ShowItem(Clone)/Text").GetComponent<UnityEngine.UI.Text>().color);
        Assert.Contains("\"材料不足，无法生产\"", Play.Do("click " + Make + "PFtips/ProductionBtn", "show"));
        Play.Do("click " + Make + "PFtips/SubtractBtn", "click " + Make + "PFtips/SubtractBtn");
        Assert.Equal("5", Play.Text(Make + "PFtips/NumberText"));
        Play.Do("click " + Make + "PFtips/AddBtn", "click " + Make + "PFtips/ProductionBtn");
        // Production takes two of the three wood, leaving one, and 5 power: 100 - 5 = 95.
        Assert.Equal(1, Tools.PropNum(101));
        Assert.Equal(95, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal("生产中", Play.Text(Make + "PFtips/ProductionBtn/Text"));
        // Leaving and using the workshop again reopens the running job, now shown with its product
        // and count.
        Play.Do("click " + Make + "BackBtn", Play.Tool);
        Assert.Equal("生产中", Play.Text(Make + "PFtips/ProductionBtn/Text"));
        Assert.Equal("木板 × 1", Play.Text(Make + "PFtips/NameText"));
        // Starting again while a job runs is refused and takes no more wood.
        Assert.Contains("\"正在生产中\"", Play.Do("click " + Make + "PFtips/ProductionBtn", "show"));
        Assert.Equal(1, Tools.PropNum(101));
        Play.Do("wait 5");
        // At 5 s the bar is about half full; precision 1 compares to one decimal place.
        Assert.Equal(0.5f, Host.At(Make + "PFtips/JD").GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
        Play.Do("wait 5.1");
        // After 10.1 s the job is done: the button reads collect and isManufacture is 2.
        // Collecting gives item 107 and sets isManufacture back to 0.
        Assert.Equal("收取", Play.Text(Make + "PFtips/ProductionBtn/Text"));
        Assert.Equal(2, slot.PlayerArchitecture.Find(a => a.ID == 9501).isManufacture);
        Play.Do("click " + Make + "PFtips/ProductionBtn");
        Assert.Equal(1, Tools.PropNum(107));
        Assert.Equal(0, slot.PlayerArchitecture.Find(a => a.ID == 9501).isManufacture);
    }

    [Fact]
    public void AFarmGrowsItsCropForHarvestIntoThePack()
    {
        Data slot = Play.GameWith(9502);
        // Six of item 105 are granted, and planting takes one, leaving 5.
        Grant(105, 6);
        Play.Walk(0.5f);
        Assert.Equal(8, Play.Opt);
        Play.Do(Play.Tool, "click " + Farm + "PFtips/SelectBtn", "click " + Farm + List + "0/MakeItem");
        Assert.Equal("小麦", Play.Text(Farm + "PFtips/NameText"));
        Play.Do("click " + Farm + "PFtips/ProductionBtn");
        Assert.Equal(5, Tools.PropNum(105));
        Assert.False(Host.At("Canvas/FarmPanel").activeSelf);
        BotanyInteraction crop = GameObject.Find("麦子").GetComponent<BotanyInteraction>();
        // The new crop starts at CountFrequency 1.
        Assert.Equal(1, crop.CountFrequency);
        // After 20.1 s PlantKind is set and the action becomes 2. Harvesting then gives three of
        // item 106.
        Play.Do("wait 20.1");
        Assert.True(crop.PlantKind);
        Assert.Equal(2, Play.Opt);
        Play.Do(Play.Tool, "wait 1");
        Assert.Equal(3, Tools.PropNum(106));

        // The plot is free at once; a crop still growing is there again after a restart.
        Assert.Equal(8, Play.Opt);
        Play.Do(Play.Tool, "click " + Farm + "PFtips/SelectBtn", "click " + Farm + List + "0/MakeItem", "click " + Farm + "PFtips/ProductionBtn");
        Assert.Equal(1, slot.PlayerArchitecture.Find(a => a.ID == 9502).isManufacture);
        Play.Continue();
        // After Continue the crop is found under the farm object, keeps count 1, and reaches 2
        // after another 20 s.
        crop = Host.At("农田/农田/麦子").GetComponent<BotanyInteraction>();
        Assert.Equal(1, crop.CountFrequency);
        Play.Do("wait 20");
        Assert.Equal(2, crop.CountFrequency);
    }

    [Fact]
    public void RepairListsWhatWearsAndSaysWhatItNeeds()
    {
        Data slot = Play.GameWith(9503);
        Play.Walk(0.5f);
        Play.Do(Play.Tool);
        // Pressing repair with nothing selected is refused.
        Assert.Contains("\"请先选择工具或武器\"", Play.Do("click Canvas/RepairPanel/Bg/RepairBtn", "show"));
        Play.Do("click Canvas/RepairPanel/Bg/SelectBtn");
        // Five items that wear are listed.
        Assert.Equal(5, Host.At("Canvas/RepairPanel/Bg/" + List.TrimEnd('/')).transform.childCount);
        Play.Do("click Canvas/RepairPanel/Bg/" + List + "0");
        // The first item is at full durability, 100/100, so no repair is needed.
        Assert.Equal("100/100", Play.Text("Canvas/RepairPanel/Bg/NowDp"));
        Assert.Equal("无需修理", Play.Text("Canvas/RepairPanel/Bg/Tips"));
        // With no gold, pressing repair changes the tips to say what repair needs.
        slot.AcctonArchive[0].Gold = 0;
        Play.Do("click Canvas/RepairPanel/Bg/RepairBtn");
        Assert.Equal("需要足够的体力与宝石", Play.Text("Canvas/RepairPanel/Bg/Tips"));
    }
}
