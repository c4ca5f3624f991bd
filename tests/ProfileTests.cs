/*
 * Checks the profile panel, renaming, the companion gift dialogue, and the message, update and
 * notice panels. Panels are opened through the HUD's head button and the message panel. Results
 * are read from the slot returned by Play.GameWith, from Host, and from the save file.
 */
using UnityEngine;
using Xunit;

/// <summary>The character's profile, renaming, companions and the message panels.</summary>
public class ProfileTests
{
    private const string Profile = "Canvas/AccoutDesPanel/Bg/";

    /// <summary>
    /// Opens the message panel, then the character profile from it.
    /// </summary>
    private static void OpenProfile()
    {
        Play.Do("click Canvas/MainPanel/Top/HeadBtn", "click Canvas/MessagePanel/Bg/PlayerAccoutBtn");
    }

    [Fact]
    public void TheProfileShowsTheCharacterItsCompanionsAndChangesTheFace()
    {
        Data slot = Play.GameWith();
        OpenProfile();
        Assert.Equal("旅人", Play.Text(Profile + "NameText"));
        Assert.Equal("1", Play.Text(Profile + "LvText"));
        Assert.Equal("新人", Play.Text(Profile + "ChText"));
        // Two companions are listed and the first is shown. Selecting entry 1 moves both the
        // highlight and the details to it.
        Assert.Equal(2, Host.At(Profile + "Scroll View/Viewport/Content").transform.childCount);
        Assert.Equal("阿禾", Play.Text(Profile + "Friend/Fname"));
        Assert.Equal("关系：相识", Play.Text(Profile + "Friend/Fguan"));
        Play.Do("click " + Profile + "Scroll View/Viewport/Content/1");
        Assert.Equal("老陈", Play.Text(Profile + "Friend/Fname"));
        Assert.True(Host.At(Profile + "Scroll View/Viewport/Content/1/Image").activeSelf);
        Assert.False(Host.At(Profile + "Scroll View/Viewport/Content/0/Image").activeSelf);

        Play.Do("click " + Profile + "IconBtn");
        // The icon button moves to face 2, and the HUD face sprite follows.
        Assert.Equal(2, slot.Face);
        Assert.Equal("Face2", Host.At("Canvas/MainPanel/Top/Face").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Contains("\"宠物暂不能在此更换\"", Play.Do("click " + Profile + "Pet", "show"));
        Play.Do("click " + Profile + "BackBtn");
        Assert.False(Host.At("Canvas/AccoutDesPanel").activeSelf);
        OpenProfile();
        // Reopening rebuilds the list without adding entries, so it still has two.
        Assert.Equal(2, Host.At(Profile + "Scroll View/Viewport/Content").transform.childCount);
    }

    [Fact]
    public void RenamingRefusesAnEmptyNameAndCostsGold()
    {
        Data slot = Play.GameWith();
        OpenProfile();
        Play.Do("click " + Profile + "RenameBtn");
        Assert.Contains("\"名字不能为空\"", Play.Do("click Canvas/RenamePanel/Bg/ConfirmBtn", "show"));
        Play.Do("type Canvas/RenamePanel/Bg/NameInputField 阿明", "click Canvas/RenamePanel/Bg/ConfirmBtn");
        Assert.Equal("阿明", slot.DaName);
        // A rename stores the name, costs all the gold, updates the profile and is saved to
        // Accout.txt. A second rename is refused because no gold is left.
        Assert.Equal(0, slot.AcctonArchive[0].Gold);
        Assert.Equal("阿明", Play.Text(Profile + "NameText"));
        Assert.Contains("阿明", System.IO.File.ReadAllText(System.IO.Path.Combine(Play.Folder, "Accout.txt")));
        Play.Do("click " + Profile + "RenameBtn", "type Canvas/RenamePanel/Bg/NameInputField 阿亮");
        Assert.Contains("\"余额不足\"", Play.Do("click Canvas/RenamePanel/Bg/ConfirmBtn", "show"));
    }

    [Fact]
    public void ACompanionsQuestionIsAnsweredWithAGiftForFriendship()
    {
        Data slot = Play.GameWith(9101);
        Play.Walk(0.5f);
        // Walking brings companion 9101 in range and sets option 15. Pressing the action button
        // opens its dialogue.
        Assert.Equal(15, Play.Opt);
        Play.Do(Play.Tool);
        const string Panel = "Canvas/FavorabilityPanel/Bg/";
        Assert.Equal("今天天气真好", Play.Text(Panel + "PlotText"));
        Assert.Equal("0 / 20", Play.Text(Panel + "PresentEXP"));
        Assert.Equal("送你一个苹果", Play.Text(Panel + "OptionObject/1/Text"));
        Assert.Contains("\"材料不足\"", Play.Do("click " + Panel + "OptionObject/1", "show"));
        // Adding item 103 straight into grid 1 meets the option's need. Answering raises the
        // friendship level and Mw to 2, uses up the item and closes the panel.
        slot.AcctonProp.Add(new AcctonProp { Id = 103, Num = 1, Quantity = 1 });
        Play.Do("click " + Panel + "OptionObject/1");
        Assert.Equal(2, slot.Frienddata[0].Lv);
        Assert.Equal(2, slot.AcctonArchive[0].Mw);
        Assert.Equal(0, Tools.PropNum(103));
        Assert.Contains("\"谢谢你的苹果\"", Host.Show());
        Assert.False(Host.At("Canvas/FavorabilityPanel").activeSelf);
    }

    [Fact]
    public void TheMessageUpdateAndNoticePanelsOpenAndAct()
    {
        Play.Start();
        // The update panel is open from the start, and the notice panel appears once the login
        // panel is reached.
        Assert.True(Host.At("Canvas/UpdatePanel").activeSelf);
        Play.Do("click Canvas/UpdatePanel/Bg/TuanBtn");
        Assert.False(Host.At("Canvas/UpdatePanel/Bg/Image").activeSelf);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Assert.False(Host.At("Canvas/UpdatePanel").activeSelf);
        Play.ToLogin();
        Assert.True(Host.At("Canvas/NoticePanel").activeSelf);

        Play.Do("click Canvas/RegisterPanel/Bg/EnterBtn", "click Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content/0", "click Canvas/ArchivePanel/Bg/StarGameBtn", "wait 3");
        Play.Do("click Canvas/MainPanel/Top/HeadBtn", "click Canvas/MessagePanel/Bg/HomelandBtn");
        Assert.True(Host.At("Canvas/ParticularsPanel").activeSelf);
        // Each back button closes its own panel, so both the particulars and message panels end
        // hidden.
        Play.Do("click Canvas/ParticularsPanel/Bg/BackBtn", "click Canvas/MessagePanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/ParticularsPanel").activeSelf);
        Assert.False(Host.At("Canvas/MessagePanel").activeSelf);
    }
}
