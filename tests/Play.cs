using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start command does, in a save folder of its own, and drives it through
/// the host's commands.
/// </summary>
public static class Play
{
    /// <summary>What the game printed: Debug.Log and the exceptions the engine logged.</summary>
    public static StringWriter Log;

    /// <summary>The HUD's action button pressed.</summary>
    public const string Tool = "click Canvas/MainPanel/Operation/Tool";

    /// <summary>What the action button does now.</summary>
    public static int Opt { get { return UiManager._Instance.MainPanelManager.MainPanelctrl.Opt; } }

    /// <summary>The save folder of the game started last.</summary>
    public static string Folder;

    public static string Start(string saveFolder = null)
    {
        saveFolder = saveFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saveFolder);
        Folder = saveFolder;
        Log = new StringWriter();
        Console.SetOut(Log);
        Engine.Reset();
        Program.Scene();
        Engine.Frame();
        return saveFolder;
    }

    /// <summary>Runs the commands; returns what the last one printed.</summary>
    public static string Do(params string[] commands)
    {
        string last = "";
        foreach (string c in commands)
        {
            last = Host.Execute(c);
            Assert.True(!last.StartsWith("no object") && !last.StartsWith("not shown"), c + ": " + last);
            Assert.True(!Log.ToString().Contains("Exception: "), c + "\n" + Log);
        }
        return last;
    }

    /// <summary>From the start to the login panel.</summary>
    public static void ToLogin()
    {
        Do("click Canvas/SelectServerPanel/Bg/SelectBtn",
           "click Canvas/SelectPanel/Bg/Scroll View/Viewport/Content/0",
           "click Canvas/SelectServerPanel/Bg/EnterIntoBtn",
           "wait 3");
    }

    /// <summary>From the start to the save slots of the device's account.</summary>
    public static void ToSlots()
    {
        ToLogin();
        Do("click Canvas/RegisterPanel/Bg/EnterBtn");
    }

    /// <summary>From the start into a new game in the first slot, or on with the game saved there.</summary>
    public static void NewGame()
    {
        ToSlots();
        Do("click Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content/0", "click Canvas/ArchivePanel/Bg/StarGameBtn", "wait 3");
    }

    /// <summary>Starts the game saved last again and goes on in its first slot.</summary>
    public static void Continue()
    {
        Start(Folder);
        NewGame();
    }

    /// <summary>
    /// Into a new game on its home map (家园, as founded) holding the given saved objects (worldnpc
    /// ids) beside the player, 3 apart toward the screen's right: the camera looks along yaw 225, so
    /// that is -x, +z.
    /// </summary>
    public static Data GameWith(params int[] npcIds)
    {
        Start();
        NewGame();
        Data slot = UiManager._Instance.playerdata;
        slot.MapId = slot.AcctonMapId = 7004;
        for (int i = 0; i < npcIds.Length; i++)
        {
            slot.AcctonCurretMap.Add(new MapProp { MapId = slot.AcctonMapId, NpcId = npcIds[i], PositionX = 36 - 2.1213f * (i + 1), PositionY = 2, PositionZ = 38 + 2.1213f * (i + 1) });
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Continue();
        return UiManager._Instance.playerdata;
    }

    /// <summary>Walks the player to the right for the given seconds.</summary>
    public static void Walk(float seconds)
    {
        Do("click Canvas/MainPanel/Operation/Joystick/Right", "wait " + seconds, "click Canvas/MainPanel/Operation/Joystick/Stop");
    }

    public static string Text(string path)
    {
        return Host.At(path).GetComponent<UnityEngine.UI.Text>().text;
    }
}
