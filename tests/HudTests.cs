/*
 * Exercises the sleep panel, the guide diary and the settings panel with the same Play.Do
 * commands. Results are read from the save slot, from the HUD texts under Canvas/MainPanel and
 * from Accout.txt. The sleep tests pass 9301 to GameWith, set PlayerPower, walk for half a second
 * and then press Operation/Tool. The first test shows that this walk changes Play.Opt from 0 to
 * 12, which is what makes the Tool button open the sleep panel.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The main HUD and the panels it opens itself: settings, sleep and hints.</summary>
public class HudTests
{
    private const string Hud = "Canvas/MainPanel/";

    [Fact]
    public void SleepingRaisesPowerToTheMaximumSavingEachGain()
    {
        Data slot = Play.GameWith(9301);
        slot.AcctonArchive[0].PlayerPower = 95;
        Assert.Equal(0, Play.Opt);
        Play.Walk(0.5f);
        Assert.Equal(12, Play.Opt);
        // Power reads 95 before sleeping, 97 after one second, 100 after 2.1 s more and still 100
        // after 2 s more, so each gain is capped at the maximum of 100.
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn", "wait 1");
        Assert.Equal(97, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal("97/100", Play.Text(Hud + "Top/Ep"));
        // While the player sleeps, the Operation buttons are hidden.
        Assert.False(Host.At(Hud + "Operation").activeSelf);
        Play.Do("wait 2.1");
        Assert.Equal(100, slot.AcctonArchive[0].PlayerPower);
        Play.Do("wait 2");
        Assert.Equal(100, slot.AcctonArchive[0].PlayerPower);
        // Gains are saved as they happen, so the file already holds the final 100.
        Assert.Contains("\"PlayerPower\":100", File.ReadAllText(Path.Combine(Play.Folder, "Accout.txt")));

        // Sleeping at full power is refused with a message, closes the panel and brings back the
        // Operation buttons. The message is gone 3.1 s later.
        Assert.Contains("\"体力已满\"", Play.Do("click Canvas/SleepPanel/SleepBtn", "show"));
        Assert.False(Host.At("Canvas/SleepPanel").activeSelf);
        Assert.True(Host.At(Hud + "Operation").activeSelf);
        Assert.DoesNotContain("\"体力已满\"", Play.Do("wait 3.1", "show"));
    }

    [Fact]
    public void SleepingAgainStopsAndBackCloses()
    {
        Data slot = Play.GameWith(9301);
        slot.AcctonArchive[0].PlayerPower = 50;
        Play.Walk(0.5f);
        // A second SleepBtn click during sleep stops it: the panel closes and power then stays
        // unchanged over 2 s.
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn", "wait 1.1", "click Canvas/SleepPanel/SleepBtn");
        Assert.False(Host.At("Canvas/SleepPanel").activeSelf);
        int power = slot.AcctonArchive[0].PlayerPower;
        Play.Do("wait 2");
        Assert.Equal(power, slot.AcctonArchive[0].PlayerPower);

        // Clicking Load right after starting a sleep must not change power.
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn", "click Canvas/SleepPanel/Load");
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
        // The guide step needs two sleeps, and each sleep that is started counts one: 0/2 before,
        // 1/2 after the first.
        Assert.Equal("0/2", Play.Text(Hud + "Diary/Par"));
        Play.Walk(0.5f);
        Play.Do("click " + Hud + "Operation/Tool", "click Canvas/SleepPanel/SleepBtn");
        Assert.Equal("1/2", Play.Text(Hud + "Diary/Par"));
        // Stopping and starting again gives the second sleep. That finishes the step, raises
        // GuideId to 2 and, after 1.1 s, shows the next step's title.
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
        // The two slider points fix the light mapping at 0.2 → 0 and 0.9 → 1.6. The 0 is also
        // stored in the slot, and the music value is saved to the file.
        Assert.Equal(0f, UiManager._Instance.Directionallight.GetComponent<Light>().intensity);
        Assert.Equal(0f, slot.AcctonArchive[0].Light);
        Assert.Equal(0.8f, AudioManager.Instance.MusicVolume);
        Assert.Contains("\"Music\":0.8", File.ReadAllText(Path.Combine(Play.Folder, "Accout.txt")));
        Play.Do("slide Canvas/SetPanel/Bg/LightSlider 0.9");
        Assert.Equal(1.6f, UiManager._Instance.Directionallight.GetComponent<Light>().intensity);

        // ResetBtn closes the settings panel. After 3 s the active scene is Main, MapId is 7004
        // and the main HUD is shown.
        Play.Do("click Canvas/SetPanel/Bg/ResetBtn");
        Assert.False(Host.At("Canvas/SetPanel").activeSelf);
        Play.Do("wait 3");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal(7004, UiManager._Instance.playerdata.MapId);
        Assert.True(Host.At("Canvas/MainPanel").activeSelf);
    }
}
