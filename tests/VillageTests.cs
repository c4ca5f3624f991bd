/*
 * Exercises the village services from a running game. Play.GameWith starts a game, given an object
 * id where one is needed. Play.Walk and Play.Do(Play.Tool) reach and use that object, and Play.Opt
 * reports the action the action button currently holds. Panel text is read with Play.Text, and
 * prompts are found in the text that Play.Do returns after show. Gold results are traced from the
 * 100 a new character holds.
 */
using UnityEngine;
using Xunit;

/// <summary>Mail, praying, the pedlar and the inn.</summary>
public class VillageTests
{
    /// <summary>
    /// Prefix of the mailbox rows, addressed by child index.
    /// </summary>
    private const string Letters = "Canvas/MailBoxPanel/Bg/Scroll View/Viewport/Content/";

    [Fact]
    public void LettersArriveByLevelAndAreAnsweredAndSaved()
    {
        // Two letters are expected on the first opening of the box.
        Data slot = Play.GameWith(9801);
        Play.Do("click Canvas/MainPanel/Operation/MailBtn");
        Assert.Equal(2, slot.maildata.Count);
        Assert.Equal("未读", Play.Text(Letters + "0/State"));
        Play.Do("click " + Letters + "0");
        Assert.Equal("老陈来信：田里的麦子熟了，帮我收一次吧。", Play.Text("Canvas/MailPanel/Bg/MailText"));
        // A letter's state goes 1 when it is read, 2 when it is accepted, and 3 when it is
        // refused.
        Assert.Equal(1, slot.maildata[0].state);
        Play.Do("click Canvas/MailPanel/Bg/ON");
        Assert.Equal(2, slot.maildata[0].state);
        // Accepting the letter sets task 2 to state 1. Until that task is done, deleting the
        // letter is refused.
        Assert.Equal(1, slot.PlayrTask.Find(t => t.Id == 2).State);
        Assert.Equal("已接受任务", Play.Text("Canvas/MailPanel/Bg/Text"));
        Assert.Contains("\"任务尚未完成\"", Play.Do("click Canvas/MailPanel/Bg/Del", "show"));
        // The wheat harvested, as BotanyInteraction counts it; handed in to the village head.
        slot.PlayrTask.Find(t => t.Id == 2).Number = 1;
        Play.Do("click Canvas/MailPanel/Bg/BackBtn", "click Canvas/MailBoxPanel/Bg/BackBtn");
        Play.Walk(0.5f);
        // Using the action after the short walk hands the task in through the task panel.
        Play.Do(Play.Tool);
        // The count reads 1/1 because Number was set to 1 above.
        Assert.Equal("老陈的委托 1/1", Play.Text("Canvas/TaskPanel/Bg/PropTips"));
        Play.Do("click Canvas/TaskPanel/Bg/OBtn", "click Canvas/TaskPanel/Bg/BackBtn");
        // Handing in sets state 3 and pays 20 gold: 100 + 20 = 120.
        Assert.Equal(3, slot.PlayrTask.Find(t => t.Id == 2).State);
        Assert.Equal(120, slot.AcctonArchive[0].Gold);
        // Only now can the accepted letter be deleted: one letter is left, the letter panel closes
        // and one row remains.
        Play.Do("click Canvas/MainPanel/Operation/MailBtn", "click " + Letters + "0", "click Canvas/MailPanel/Bg/Del");
        Assert.Single(slot.maildata);
        Assert.False(Host.At("Canvas/MailPanel").activeSelf);
        Assert.Equal(1, Host.At(Letters.TrimEnd('/')).transform.childCount);
        // Reopening the box must not bring the deleted letter back.
        Play.Do("click Canvas/MailBoxPanel/Bg/BackBtn", "click Canvas/MainPanel/Operation/MailBtn");
        Assert.Single(slot.maildata);

        Play.Do("click " + Letters + "0", "click Canvas/MailPanel/Bg/OFF");
        Assert.Equal(3, slot.maildata[0].state);
        // The refusal is saved to the account file at once, before any restart.
        Assert.Contains("\"state\":3", System.IO.File.ReadAllText(System.IO.Path.Combine(Play.Folder, "Accout.txt")));
        Play.Do("click Canvas/MailPanel/Bg/Del");
        Assert.Equal(0, Host.At(Letters.TrimEnd('/')).transform.childCount);
        // A deleted refusal is not delivered again: neither on the box's next opening nor after a
        // restart.
        Play.Do("click Canvas/MailBoxPanel/Bg/BackBtn", "click Canvas/MainPanel/Operation/MailBtn");
        Assert.Equal(0, Host.At(Letters.TrimEnd('/')).transform.childCount);
        // Play.Continue is expected to start again from the saved account, so the last check
        // covers the file as well as memory.
        Play.Continue();
        Play.Do("click Canvas/MainPanel/Operation/MailBtn");
        Assert.Equal(0, Host.At(Letters.TrimEnd('/')).transform.childCount);
    }

    [Fact]
    public void PrayingPaysTheOfferingsAndRaisesTheLevelCap()
    {
        Data slot = Play.GameWith(9901);
        Play.Walk(0.5f);
        Assert.Equal(14, Play.Opt);
        Play.Do(Play.Tool);
        Assert.Equal("土地公", Play.Text("Canvas/PrayPanel/Bg/Name"));
        Assert.Equal("金币", Play.Text("Canvas/PrayPanel/Bg/Tips"));
        // The first prayer raises the cap to 10.
        Play.Do("click Canvas/PrayPanel/Bg/PrayBtn");
        Assert.Equal(10, slot.AcctonArchive[0].MaxLV);

        // At level 10 with 150 gold the panel allows praying, but without item 101 the prayer is
        // refused.
        slot.AcctonArchive[0].LV = 10;
        slot.AcctonArchive[0].Gold = 150;
        Play.Do(Play.Tool);
        Assert.Equal("可以祈祷", Play.Text("Canvas/PrayPanel/Bg/Tips"));
        Assert.Contains("\"材料不足，无法生产\"", Play.Do("click Canvas/PrayPanel/Bg/PrayBtn", "show"));
        // Three of item 101 are added, and the prayer then uses all of them plus 100 gold: 150 -
        // 100 = 50, with the cap raised to 20.
        slot.AcctonProp.Add(new AcctonProp { Id = 101, Num = 1, Quantity = 3 });
        Play.Do(Play.Tool, "click Canvas/PrayPanel/Bg/PrayBtn");
        Assert.Equal(20, slot.AcctonArchive[0].MaxLV);
        Assert.Equal(50, slot.AcctonArchive[0].Gold);
        Assert.Equal(0, Tools.PropNum(101));
    }

    [Fact]
    public void ThePedlarSellsItsGoodsOnceForGold()
    {
        Data slot = Play.GameWith(9802);
        Play.Walk(0.5f);
        Assert.Equal(10, Play.Opt);
        Play.Do(Play.Tool);
        const string Goods = "Canvas/PedlarPanel/Bg/Scroll View/Viewport/Content/";
        Assert.Equal("苹果", Play.Text(Goods + "0/Name"));
        Assert.Equal("20金币", Play.Text(Goods + "0/Price"));
        // Buying the first good costs 20 of the starting 100 gold, leaving 80, and gives two of
        // item 103.
        Play.Do("click " + Goods + "0/Button");
        Assert.Equal(80, slot.AcctonArchive[0].Gold);
        Assert.Equal(2, Tools.PropNum(103));
        Assert.Equal("已购买", Play.Text(Goods + "0/Button/Text"));
        // A second click on a good already bought buys nothing, and the count stays at 2.
        Play.Do("click " + Goods + "0/Button");
        Assert.Equal(2, Tools.PropNum(103));
        // With only 10 gold the second good is refused and item 104 is not granted.
        slot.AcctonArchive[0].Gold = 10;
        Assert.Contains("\"余额不足\"", Play.Do("click " + Goods + "1/Button", "show"));
        Assert.Equal(0, Tools.PropNum(104));
    }

    [Fact]
    public void AGuestSitsOrdersIsServedPaysAndLeaves()
    {
        Data slot = Play.GameWith();
        slot.completed[0].Npcid = 9204;
        // Two of item 103 are stocked so the guest's order can be served.
        slot.AcctonProp.Add(new AcctonProp { Id = 103, Num = 1, Quantity = 2 });
        // A guest is spawned at 45, 2, 33, and after the waits it must be seated at that same
        // point.
        Tools.GenerateTWO(0, 9202, new Vector3(45, 2, 33), 0, 0, 0, null, null, null, 0);
        Play.Do("wait 5", "wait 9");
        GameObject guest = GameObject.Find("客人");
        Assert.Equal(new Vector3(45, 2, 33), guest.transform.position);
        // The seat in state 3 holds the order. The guest's dish must be 1 and its shopid must be
        // 1.
        ShopInn seat = slot.shopinn.Find(s => s.State == 3);
        Assert.Equal(1, seat.OrderDishes);
        Assert.Equal(1, guest.GetComponent<ShopNpcMove>().shopid);

        // Standing the player one unit from the guest sets action 18.
        UiManager._Instance.player.transform.position = new Vector3(45, 2, 34);
        Play.Do("wait 0.1");
        Assert.Equal(18, Play.Opt);
        Play.Do(Play.Tool);
        Assert.Equal("苹果 × 1", Play.Text("Canvas/NpcRequirePanel/Bg/Number"));
        Play.Do("click Canvas/NpcRequirePanel/Bg/ServingBtn");
        // Serving takes one 103, leaving 1, and pays 15 gold: 100 + 15 = 115.
        Assert.Equal(115, slot.AcctonArchive[0].Gold);
        Assert.Equal(1, Tools.PropNum(103));
        // Just over 3 s later the seat is free again (state 0). After 6 more seconds the guest has
        // been destroyed, which Unity's == null reports as true.
        Play.Do("wait 3.1");
        Assert.Equal(0, seat.State);
        Play.Do("wait 6");
        Assert.True(guest == null);
    }
}
