/*
 * Covers the science, study, talent and task panels. Each test calls Play.GameWith, sometimes with
 * an id, and reaches the panel in one of two ways: by walking half a second and using the
 * Play.Tool command, or by clicking a HUD button. It then checks the panel texts together with the
 * slot's AcctonBook, AcctonArchive, Talentdata and PlayrTask entries. Item stacks are added
 * straight into the slot to make costs payable.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Science, study, talents and tasks.</summary>
public class LearningTests
{
    private const string Books = "Canvas/SciencePanel/Bg/Scroll View/Viewport/Content/";

    [Fact]
    public void ScienceListsTheBooksByProgressAndUnlocksOneWithinReach()
    {
        Data slot = Play.GameWith(9701);
        Play.Walk(0.5f);
        Assert.Equal(5, Play.Opt);
        Play.Do(Play.Tool);
        // TrimEnd('/') turns the shared prefix into the list's own path so that its children can
        // be counted.
        Assert.Equal(3, Host.At(Books.TrimEnd('/')).transform.childCount);
        // The first book's icon is white, the second book is marked as ready to study, and the
        // third is locked behind level 3 with the ImageGray material.
        Assert.Equal(Color.white, Host.At(Books + "0/Icon").GetComponent<Image>().color);
        Assert.Equal("可以学习", Play.Text(Books + "1/Image/Text"));
        Assert.Equal("3级解锁", Play.Text(Books + "2/Image/Text"));
        Assert.Equal("ImageGray", Host.At(Books + "2/Icon").GetComponent<Image>().material.name);

        // Clicking the locked third book leaves book 9503 at state 1 and only shows its details.
        Play.Do("click " + Books + "2");
        Assert.Equal(1, slot.AcctonBook.Find(b => b.Id == 9503).state);
        Assert.Equal("铁匠铺", Play.Text("Canvas/SciencePanel/Bg/Des/Name"));
        // Clicking the second book sets book 9501 to state 2 and Cn to 2. The cost line lists each
        // material as held/needed, here 0/10 and 0/5.
        Play.Do("click " + Books + "1");
        Assert.Equal(2, slot.AcctonBook.Find(b => b.Id == 9501).state);
        Assert.Equal(2, slot.AcctonArchive[0].Cn);
        Assert.Equal("木材 0/10  石头 0/5  ", Play.Text("Canvas/SciencePanel/Bg/Des/Cost"));
        Assert.True(Host.At(Books + "1/IconB").activeSelf);

        // PropBtn switches the list to book 6001 first and hides the third row. BuildBtn switches
        // back, and the second icon then has no gray material.
        Play.Do("click Canvas/SciencePanel/Bg/PropBtn");
        Assert.Equal(6001, Host.At(Books + "0").GetComponent<SciencePanelItem>().BookId);
        Assert.False(Host.At(Books + "2").activeSelf);
        Play.Do("click Canvas/SciencePanel/Bg/BuildBtn");
        Assert.Null(Host.At(Books + "1/Icon").GetComponent<Image>().material);
    }

    [Fact]
    public void StudyTakesItsCostsAndRaisesTheTalent()
    {
        Data slot = Play.GameWith(9702);
        Play.Walk(0.5f);
        Play.Do(Play.Tool);
        Assert.Equal("种植入门", Play.Text("Canvas/StudyPanel/Bg/Title"));
        // With no item 101 held, studying is refused with the shortage message.
        Assert.Contains("\"材料不足\"", Play.Do("click Canvas/StudyPanel/Bg/StudyBtn", "show"));
        slot.AcctonProp.Add(new AcctonProp { Id = 101, Num = 1, Quantity = 5 });
        Play.Do("click Canvas/StudyPanel/Bg/StudyBtn");
        // One study with five of item 101 leaves power 95, gold 90, Cn 1 and talent Exp 10.
        Assert.Equal(new[] { 95, 90, 1, 10 }, new[] { slot.AcctonArchive[0].PlayerPower, slot.AcctonArchive[0].Gold, slot.AcctonArchive[0].Cn, slot.Talentdata[0].Exp });
        // A second study raises the talent to level 2, and the panel moves on to the next course's
        // title.
        Play.Do("click Canvas/StudyPanel/Bg/StudyBtn");
        Assert.Equal(2, slot.Talentdata[0].Lv);
        Assert.Equal("种植进阶", Play.Text("Canvas/StudyPanel/Bg/Title"));
        Play.Do("click Canvas/StudyPanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/StudyPanel").activeSelf);
    }

    [Fact]
    public void TalentsAreListedByGroupAndShownWhenPicked()
    {
        Play.GameWith();
        Play.Do("click Canvas/MainPanel/Operation/TalentBtn");
        const string Groups = "Canvas/TalentPanel/Bg/Scroll View/Viewport/Content/";
        // Each talent group is its own scroll list named Talent01, Talent02 and so on, and each
        // list has its entries numbered from 0.
        Assert.Equal("Lv1", Play.Text(Groups + "Talent01/Viewport/Content/0/Lv"));
        Assert.Equal("采集", Play.Text(Groups + "Talent02/Viewport/Content/0/Name"));
        Play.Do("click " + Groups + "Talent02/Viewport/Content/0");
        Assert.Equal("采集", Play.Text("Canvas/TalentPanel/Bg/Explain/Name"));
        Play.Do("click Canvas/TalentPanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/TalentPanel").activeSelf);
    }

    [Fact]
    public void ATaskIsTakenAndHandedInOnceItsCountIsDone()
    {
        Data slot = Play.GameWith(9801);
        Play.Walk(0.5f);
        Assert.Equal(3, Play.Opt);
        Play.Do(Play.Tool);
        Assert.Equal("帮我收两次麦子吧", Play.Text("Canvas/TaskPanel/Bg/ShowTips"));
        // OBtn first accepts the task, setting its State to 1 with progress 0/2. Pressing it again
        // before the count is reached is refused.
        Play.Do("click Canvas/TaskPanel/Bg/OBtn");
        Assert.Equal(1, slot.PlayrTask[0].State);
        Assert.Equal("收割麦子 0/2", Play.Text("Canvas/TaskPanel/Bg/PropTips"));
        Assert.Contains("\"任务尚未完成\"", Play.Do("click Canvas/TaskPanel/Bg/OBtn", "show"));
        // Number is set to the goal of 2 and Exp to 580, so handing in completes the task. The
        // reward raises LV to 4 with MaxExp 1000, raises gold to 150 and gives two of item 103.
        slot.PlayrTask[0].Number = 2;
        slot.AcctonArchive[0].Exp = 580;
        Play.Do("click Canvas/TaskPanel/Bg/OBtn");
        Assert.Equal(3, slot.PlayrTask[0].State);
        Assert.Equal(4, slot.AcctonArchive[0].LV);
        Assert.Equal(1000, slot.AcctonArchive[0].MaxExp);
        Assert.Equal(150, slot.AcctonArchive[0].Gold);
        Assert.Equal(2, Tools.PropNum(103));
        Assert.Equal("暂时没有任务", Play.Text("Canvas/TaskPanel/Bg/ShowTips"));
    }
}
