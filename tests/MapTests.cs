/*
 * Checks the world map, the teleport arrays, newly founded maps, the following camera and the day
 * cycle inside a running game. Most tests use Play.GameWith, which saves a new game on map 7004
 * with the given objects placed beside the player and restarts it. The tests then walk the player
 * toward an object, so that the action button's option changes and pressing it opens that object's
 * panel.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The world map, the teleport arrays, new maps, the camera and the day.</summary>
public class MapTests
{
    private const string Maps = "Canvas/FoundPanel/Bg/Scroll View/Viewport/Content";
    private const string Buttons = "Canvas/WMapPanel/Bg/Scroll View/Viewport/Content/";
    private const string Arrays = "Canvas/MatrixPanel/Bg/Scroll View/Viewport/Content/";

    /// <summary>Opens the found panel and starts the map at its index.</summary>
    private static void Found(int index)
    {
        // Starting a map from the found panel loads a scene, so three seconds pass before anything
        // is checked.
        Play.Do("click Canvas/MainPanel/Operation/FoundBtn", "click " + Maps + "/" + index, "click Canvas/FoundPanel/Bg/StarGameBtn", "wait 3");
    }

    [Fact]
    public void TheWorldMapMarksThePlayersMapAndSelectsAndClearsOne()
    {
        Play.GameWith();
        Found(0);
        Play.Do("click Canvas/MainPanel/Top/MapBtn");
        Assert.Equal("森林", Play.Text(Buttons + "Forest/Text"));
        Assert.True(Host.At(Buttons + "Main/Player").activeSelf);
        Assert.False(Host.At(Buttons + "Forest/Player").activeSelf);
        Play.Do("click " + Buttons + "Forest");
        Assert.Equal(Color.red, Host.At(Buttons + "Forest").GetComponent<Image>().color);
        Play.Do("click " + Buttons + "Wilds");
        // Selecting a button turns it red, and choosing another returns it to white. Clicking the
        // selected button again clears MapName and its colour.
        Assert.Equal(Color.white, Host.At(Buttons + "Forest").GetComponent<Image>().color);
        Play.Do("click " + Buttons + "Wilds");
        Assert.Null(UiManager._Instance.WMapPanelManager.WMapPanelctrl.MapName);
        Assert.Equal(Color.white, Host.At(Buttons + "Wilds").GetComponent<Image>().color);
        Play.Do("click Canvas/WMapPanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/WMapPanel").activeSelf);
    }

    [Fact]
    public void TheTeleportArrayMovesThePlayerForItsPowerOrSaysItIsShort()
    {
        // GameWith places the array at (36 − 2.1213, 2, 38 + 2.1213), about 3 units along −x, +z.
        // Half a second of walking right brings it in range and sets option 16.
        Data slot = Play.GameWith(9205);
        Play.Walk(0.5f);
        Assert.Equal(16, Play.Opt);
        Play.Do(Play.Tool);
        Assert.Equal(2, Host.At(Arrays.TrimEnd('/')).transform.childCount);
        Assert.Equal("森林", Play.Text(Arrays + "0/Name"));
        Assert.Equal("体力10", Play.Text(Arrays + "0/Text"));
        Assert.Equal("体力5", Play.Text(Arrays + "1/Text"));

        slot.AcctonArchive[0].PlayerPower = 8;
        // At power 8 the forest's cost of 10 is refused and the scene stays Main. The cost of 5 is
        // paid: 8 − 5 leaves 3, shown as 3/100.
        Assert.Contains("\"体力不足\"", Play.Do("click " + Arrays + "0", "show"));
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Play.Do(Play.Tool, "click " + Arrays + "1");
        Assert.Equal(new Vector3(60, 2, 60), UiManager._Instance.player.transform.position);
        Assert.Equal(3, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal("3/100", Play.Text("Canvas/MainPanel/Top/Ep"));
        Play.Walk(0.25f);
        // Walking after the teleport must move the player more than 0.9 from the arrival point.
        Assert.True(Vector3.Distance(new Vector3(60, 2, 60), UiManager._Instance.player.transform.position) > 0.9f);

        slot.AcctonArchive[0].PlayerPower = 100;
        // InitMatrixPanel rebuilds the list, so the restored power of 100 applies.
        UiManager._Instance.InitMatrixPanel();
        Play.Do("click " + Arrays + "0", "wait 3");
        Assert.Equal("Forest", SceneManager.GetActiveScene().name);
        slot = UiManager._Instance.playerdata;
        Assert.Equal(7005, slot.MapId);
        // The forest costs 10, so 100 becomes 90, and the player arrives at (40, 2, 37) in the
        // Forest scene.
        Assert.Equal(90, slot.AcctonArchive[0].PlayerPower);
        Assert.Equal(new Vector3(40, 2, 37), UiManager._Instance.player.transform.position);
        Assert.DoesNotContain("破旧的柜台", Play.Do("show"));
    }

    [Fact]
    public void NewMapsPlaceTheirObjectsOrMakeTheirTerrain()
    {
        Data slot = Play.GameWith(9301);
        Play.Do("click Canvas/MainPanel/Operation/FoundBtn");
        Assert.Equal(3, Host.At(Maps).transform.childCount);
        Play.Do("click Canvas/FoundPanel/Bg/CancelBtn");
        // Cancel removes the map entries, so reopening the panel does not stack them.
        Assert.Equal(0, Host.At(Maps).transform.childCount);

        Found(1);
        slot = UiManager._Instance.playerdata;
        // Founding map 1 makes 7005 the slot's map and places its array at (40, 2, 40). The save
        // file already holds an entry with NpcId 9206.
        Assert.Equal(7005, slot.AcctonMapId);
        Assert.Equal(new Vector3(40, 2, 40), GameObject.Find("森林传送阵").transform.position);
        Assert.Contains("\"NpcId\":9206", File.ReadAllText(Path.Combine(Play.Folder, "Accout.txt")));
        Assert.DoesNotContain("破旧的柜台", Play.Do("show"));
        // The forest's array → 家园, in the same scene: the home map is loaded
        UiManager._Instance.player.transform.position = new Vector3(40, 2, 39);
        // The player stands one unit from the array. The short wait lets the action button update
        // before it is pressed.
        Play.Do("wait 0.1", Play.Tool, "click " + Arrays + "0", "wait 3");
        string home = Play.Do("show");
        Assert.Contains("床 (", home);
        Assert.DoesNotContain("森林传送阵", home);
        Assert.Contains("\"AcctonMapId\":7004", File.ReadAllText(Path.Combine(Play.Folder, "Accout.txt")));

        // 荒野: 10 by 10 of 2 by 2 blocks, columns up to 3 high, from (20, 0, 20)
        Found(2);
        Vector3[] blocks = Enumerable.Range(0, UiManager._Instance.GameMap.transform.childCount).Select(i => UiManager._Instance.GameMap.transform.GetChild(i).position).ToArray();
        // Blocks are 2 by 2 over a 10 by 10 area, giving 5 × 5 = 25 distinct x–z columns. Each
        // lies within 20 to 30 and no higher than 3.
        Assert.Equal(25, blocks.Select(b => new Vector2(b.x, b.z)).Distinct().Count());
        Assert.All(blocks, b => Assert.True(b.x >= 20 && b.x < 30 && b.z >= 20 && b.z < 30 && b.y <= 3, b.ToString()));
        Assert.Equal(7006, UiManager._Instance.playerdata.AcctonMapId);

        Play.Do("click Canvas/MainPanel/Operation/FoundBtn", "click Canvas/FoundPanel/Bg/BackBtn");
        Assert.False(Host.At("Canvas/FoundPanel").activeSelf);
        Assert.True(Host.At("Canvas/ArchivePanel").activeSelf);
    }

    [Fact]
    public void TheCameraFollowsWithinTheMap()
    {
        Play.GameWith();
        Transform player = UiManager._Instance.player.transform;
        Transform camera = Camera.main.transform;
        Vector3 offset = camera.position - player.position;
        player.position = new Vector3(40, 2, 50);
        Play.Do("wait 0.02");
        Assert.Equal(player.position + offset, camera.position);
        player.position = new Vector3(90, 2, 5);
        Play.Do("wait 0.02");
        // At (90, 2, 5) the followed point is clamped to x 67.5 and z 15.5, so the camera stops at
        // the map's edge instead of following further.
        Assert.Equal(new Vector3(67.5f, 2, 15.5f) + offset, camera.position);
        Assert.Equal(new Vector3(69.5f, 32, 12.5f), GameObject.Find("Camera").transform.position);
    }

    [Fact]
    public void TheDayTurnsTheSunAndTheSky()
    {
        Play.GameWith();
        sunMove sun = GameObject.Find("Sun").GetComponent<sunMove>();
        sun.sky = 49;
        Play.Do("wait 2");
        // At sky 49 the light reaches about 0.5 after two seconds. At 57 it is off, with the
        // ambient red about 0.6, and at 90 a new day is announced.
        Assert.Equal(0.5f, sun.GetComponent<Light>().intensity, 1);
        sun.sky = 57;
        Play.Do("wait 0.02");
        Assert.Equal(0, sun.GetComponent<Light>().intensity);
        Assert.Equal(0.6f, RenderSettings.ambientSkyColor.r, 1);
        sun.sky = 90;
        Assert.Contains("\"新的一天开始了\"", Play.Do("wait 0.02", "show"));
    }

    [Fact]
    public void ALightSliderBelowFullDimsTheLightEveryTenSeconds()
    {
        Play.GameWith();
        Play.Do("click Canvas/MainPanel/Operation/SetBtn", "slide Canvas/SetPanel/Bg/LightSlider 0.9", "slide Canvas/SetPanel/Bg/LightSlider 0.5", "wait 10.1");
        // Moving the slider from 0.9 to 0.5 and waiting past ten seconds leaves the light at 1.4,
        // checked to three decimals.
        Assert.Equal(1.4f, UiManager._Instance.Directionallight.GetComponent<Light>().intensity, 3);
    }
}
