using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The main HUD and the panels it opens itself: settings, sleep and hints.</summary>
public class HudTests
{
    private const string Hud = "Canvas/MainPanel/";

    [Fact]
    public void TheHudShowsTheValuesAnewAfterTheyChange()
    {
        Play.Start();
        Play.NewGame();
        UiManager._Instance.playerdata.AcctonArchive[0].Gold += 50;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Assert.Equal("150", Play.Text(Hud + "Top/Gold"));
        Assert.Equal("Lv.1", Play.Text(Hud + "Top/Lv"));
    }

    [Fact]
    public void WalkingToTheBedLetsTheActionButtonOpenSleep()
    {
        Play.GameWith(9301);
        Assert.Equal(0, UiManager._Instance.MainPanelManager.MainPanelctrl.Opt);
        Play.Walk(0.5f);
        Assert.Equal(12, UiManager._Instance.MainPanelManager.MainPanelctrl.Opt);
        Play.Do("click " + Hud + "Operation/Tool");
        Assert.True(Host.At("Canvas/SleepPanel").activeSelf);
    }

    [Fact]
    public void SleepingRaisesPowerToTheMaximumSavingEachGain()
    {
        string folder = Play.Start();
        Data slot = Play.GameWith(9301);
        slot.AcctonArchive[0].PlayerPower = 95;
        Play.Walk(0.5f);
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn", "wait 1");
        Assert.Equal(97, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal("97/100", Play.Text(Hud + "Top/Ep"));
        Assert.False(Host.At(Hud + "Operation").activeSelf);
        Play.Do("wait 2.1");
        Assert.Equal(100, slot.AcctonArchive[0].PlayerPower);
        Play.Do("wait 2");
        Assert.Equal(100, slot.AcctonArchive[0].PlayerPower);
        Assert.Contains("\"PlayerPower\":100", File.ReadAllText(Path.Combine(Play.Folder, "Accout.txt")));

        Assert.Contains("\"体力已满\"", Play.Do("click Canvas/SleepPanel/SleepBtn", "show"));
        Assert.False(Host.At("Canvas/SleepPanel").activeSelf);
        Assert.True(Host.At(Hud + "Operation").activeSelf);
    }

    [Fact]
    public void SleepingAgainStopsAndBackCloses()
    {
        Data slot = Play.GameWith(9301);
        slot.AcctonArchive[0].PlayerPower = 50;
        Play.Walk(0.5f);
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn", "wait 1.1", "click Canvas/SleepPanel/SleepBtn");
        Assert.False(Host.At("Canvas/SleepPanel").activeSelf);
        int power = slot.AcctonArchive[0].PlayerPower;
        Play.Do("wait 2");
        Assert.Equal(power, slot.AcctonArchive[0].PlayerPower);

        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn", "click Canvas/SleepPanel/Load");
        Assert.Contains("无广告", Play.Log.ToString());
        Assert.Equal(power, slot.AcctonArchive[0].PlayerPower);
        Play.Do("click Canvas/SleepPanel/SleepBtn", "click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/SleepPanel").activeSelf);
    }

    [Fact]
    public void TheGuideStepAdvancesWhenItsSleepsAreDone()
    {
        Data slot = Play.GameWith(9301);
        slot.AcctonArchive[0].PlayerPower = 10;
        Assert.Equal("好好休息", Play.Text(Hud + "Diary/Title"));
        Assert.Equal("0/2", Play.Text(Hud + "Diary/Par"));
        Play.Walk(0.5f);
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn");
        Assert.Equal("1/2", Play.Text(Hud + "Diary/Par"));
        Play.Do("click Canvas/SleepPanel/SleepBtn", "click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn");
        Assert.Contains("\"日记完成，进入下一篇\"", Host.Show());
        Assert.Equal(2, slot.AcctonArchive[0].GuideId);
        Play.Do("wait 1.1");
        Assert.Equal("建一座房子", Play.Text(Hud + "Diary/Title"));
    }

    [Fact]
    public void SettingsChangeTheLightAndVolumesSaveThemAndGoHome()
    {
        Data slot = Play.GameWith();
        Play.Do("click " + Hud + "Operation/SetBtn", "slide Canvas/SetPanel/Bg/LightSlider 0.2", "slide Canvas/SetPanel/Bg/MusicSlider 0.8");
        Assert.Equal(0f, UiManager._Instance.Directionallight.GetComponent<Light>().intensity);
        Assert.Equal(0f, slot.AcctonArchive[0].Light);
        Assert.Equal(0.8f, AudioManager.Instance.MusicVolume);
        Assert.Contains("\"Music\":0.8", File.ReadAllText(Path.Combine(Play.Folder, "Accout.txt")));
        Play.Do("slide Canvas/SetPanel/Bg/LightSlider 0.9");
        Assert.Equal(1.6f, UiManager._Instance.Directionallight.GetComponent<Light>().intensity);

        Play.Do("click Canvas/SetPanel/Bg/ResetBtn");
        Assert.False(Host.At("Canvas/SetPanel").activeSelf);
        Play.Do("wait 3");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal(7004, UiManager._Instance.playerdata.MapId);
        Assert.True(Host.At("Canvas/MainPanel").activeSelf);
    }

    [Fact]
    public void HintsAppearAndGo()
    {
        Play.GameWith(9301);
        Tools.HinPanel("一");
        Tools.HinExpPanel("经验+5");
        Tools.HinGoldPanel("金币+3");
        Tools.HinSpeakPanel(UiManager._Instance.player, 565);
        UiManager._Instance.InitHintPanel();
        UiManager._Instance.HintPanelManager.HintPanelctrl.Hin("获得了：木材");
        string screen = Play.Do("show");
        foreach (string text in new[] { "\"一\"", "\"经验+5\"", "\"金币+3\"", "\"睡觉\"", "\"获得了：木材\"" })
        {
            Assert.Contains(text, screen);
        }
        screen = Play.Do("wait 3.1", "show");
        foreach (string text in new[] { "\"一\"", "\"经验+5\"", "\"金币+3\"", "\"睡觉\"" })
        {
            Assert.DoesNotContain(text, screen);
        }
        Assert.Contains("\"获得了：木材\"", screen);
    }
}
