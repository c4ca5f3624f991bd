/*
 * Drives building through command strings passed to Play.Do: "click path", "wait seconds", "drag
 * path x,y,z" and "show", which returns the text checked for messages. Each test first calls
 * Play.GameWith, sometimes with an extra id, to get the save slot. It then grants items straight
 * into that slot and asserts on three things: what the UI shows, UiManager's object being placed
 * or selected, and what was written to the slot and to Accout.txt under Play.Folder. The two path
 * prefixes are joined with child names, so renaming a panel affects every test here.
 */
using UnityEngine;
using Xunit;

/// <summary>Building from the build menu, placing, selecting and rebuilding ruins.</summary>
public class BuildTests
{
    private const string Menu = "Canvas/BuildPanel/Bg/";
    private const string Body = "Canvas/BuildPanel/Body/";

    /// <summary>
    /// Adds a stack of the item with the given quantity. Num is one past the current list length,
    /// so with two stacks already held the new stack gets Num 3.
    /// </summary>
    private static void Grant(Data slot, int id, int count)
    {
        slot.AcctonProp.Add(new AcctonProp { Id = id, Num = slot.AcctonProp.Count + 1, Quantity = count });
    }

    [Fact]
    public void TheMenuListsEachCategoryAndRefusesWhatCannotBePaid()
    {
        Data slot = Play.GameWith();
        Play.Do("click Canvas/MainPanel/Operation/BuildBtn");
        Assert.Equal(4, Host.At(Menu + "Type").transform.childCount);
        Assert.Equal("储物箱", Play.Text(Menu + "Scroll View/Viewport/Content/0/Text"));
        Play.Do("click " + Menu + "Type/1", "wait 0.1");
        Assert.Equal("工坊", Play.Text(Menu + "Scroll View/Viewport/Content/0/Text"));
        Assert.Equal("铁匠铺", Play.Text(Menu + "Scroll View/Viewport/Content/1/Text"));
        // No materials have been granted yet, so clicking the first workshop entry must only
        // produce the shortage message and start no placement, as the null check that follows
        // confirms.
        Assert.Contains("\"材料不足，无法生产\"", Play.Do("click " + Menu + "Scroll View/Viewport/Content/0", "show"));
        Assert.Null(UiManager._Instance.AtPresentObj);
        // Ten of item 101 and five of item 102 are then enough for the same entry, which starts a
        // placement at (36, 2, 43) and shows the body panel's confirm button.
        Grant(slot, 101, 10);
        Grant(slot, 102, 5);
        Play.Do("click " + Menu + "Scroll View/Viewport/Content/0");
        Assert.Equal(new Vector3(36, 2, 43), UiManager._Instance.AtPresentObj.transform.position);
        Assert.True(Host.At(Body + "BodyBtn1").activeInHierarchy);
    }

    [Fact]
    public void PlacingIsPaidRecordedTurnedAndCounted()
    {
        Data slot = Play.GameWith();
        // GuideId is set to 2 so that placing can be shown to move it to 3.
        slot.AcctonArchive[0].GuideId = 2;
        Grant(slot, 101, 6);
        Play.Do("click Canvas/MainPanel/Operation/BuildBtn", "click " + Menu + "Scroll View/Viewport/Content/0", "click " + Body + "BodyBtn1");
        // Six of item 101 were granted and one is left, so placing the crate costs five.
        Assert.Equal(1, Tools.PropNum(101));
        Architecture box = slot.PlayerArchitecture.Find(a => a.ID == 9401);
        Assert.Equal(new Vector3(36, 2, 43), new Vector3(box.x, box.y, box.z));
        Assert.Equal(3, slot.AcctonArchive[0].GuideId);
        // The placement is written to Accout.txt at once, so the file must already hold the
        // crate's id 9401.
        Assert.Contains("\"ID\":9401", System.IO.File.ReadAllText(System.IO.Path.Combine(Play.Folder, "Accout.txt")));
        Assert.False(Host.At("Canvas/BuildPanel/Body").activeSelf);

        // The child object is held before removal so that Object's equality with null can later
        // prove it was destroyed.
        GameObject house = GameObject.Find("储物箱").transform.GetChild(0).gameObject;
        Play.Do("click 储物箱/储物箱", "click " + Body + "BodyBtn3");
        // BodyBtn3 turns the selected crate, and its stored Roty must equal 90 to one decimal
        // place.
        Assert.Equal(90, box.Roty, 1);
        Play.Do("click " + Body + "BodyBtn4");
        Assert.True(Host.At(Body + "BodyBtn4/CountDownBtn").activeSelf);
        // BodyBtn2 removes the crate from the slot's building list and destroys its scene object.
        Play.Do("click " + Body + "BodyBtn2");
        Assert.Empty(slot.PlayerArchitecture);
        Assert.True(house == null);
    }

    [Fact]
    public void ABlockedPlaceIsRefusedAndASelectedBuildingMovesAndSaves()
    {
        Data slot = Play.GameWith(9002);
        Grant(slot, 101, 6);
        Play.Do("click Canvas/MainPanel/Operation/BuildBtn", "click " + Menu + "Scroll View/Viewport/Content/0");
        Transform root = UiManager._Instance.AtPresentObj.transform.parent;
        // At (33.88, 2, 40.12) the place is blocked, so after the short wait BodyBtn1 must refuse
        // with the message and record nothing.
        root.position = new Vector3(33.88f, 2, 40.12f);
        Assert.Contains("\"该位置不能放置\"", Play.Do("wait 0.1", "click " + Body + "BodyBtn1", "show"));
        Assert.Empty(slot.PlayerArchitecture);
        root.position = new Vector3(36, 2, 45);
        Play.Do("wait 0.1", "click " + Body + "BodyBtn1");
        Assert.Single(slot.PlayerArchitecture);

        // Clicking the placed crate selects it, shows the remove button and turns on the size
        // marker's renderer.
        Play.Do("click 储物箱/储物箱");
        Assert.Equal(root.GetChild(0).gameObject, UiManager._Instance.OptForObject);
        Assert.True(Host.At(Body + "BodyBtn2").activeSelf);
        Assert.True(root.Find("BuildingSize").GetComponent<MeshRenderer>().enabled);
        // The mouse over the crate's place at the box's depth: the box moves there in whole steps
        // and is refused, going back.
        Play.Do("drag 储物箱/储物箱 33.88,5.47,40.12", "wait 0.1");
        Assert.Equal(new Vector3(34, 2, 41), root.position);
        Play.Do("click " + Body + "BodyBtn1");
        // The refused move sends the crate back to its last saved place, (36, 2, 45).
        Assert.Equal(new Vector3(36, 2, 45), root.position);
        Play.Do("drag 储物箱/储物箱 30,2,45", "wait 0.1", "click " + Body + "BodyBtn1");
        // Dragging to (30, 2, 45) and confirming saves (31, 2, 45) into the slot.
        Assert.Equal(new Vector3(31, 2, 45), new Vector3(slot.PlayerArchitecture[0].x, slot.PlayerArchitecture[0].y, slot.PlayerArchitecture[0].z));
        // BackBtn during an unconfirmed drag must keep the saved place and hide the size marker
        // again.
        Play.Do("click 储物箱/储物箱", "drag 储物箱/储物箱 33,2,47", "wait 0.1", "click " + Menu + "BackBtn");
        Assert.Equal(new Vector3(31, 2, 45), root.position);
        Assert.False(root.Find("BuildingSize").GetComponent<MeshRenderer>().enabled);
        Play.Do("click 储物箱/储物箱");
        Assert.True(root.GetChild(0).GetComponent<ObjectControlManager>().isTarget);
        Assert.Equal(root.GetChild(0).gameObject, UiManager._Instance.OptForObject);

        // After Play.Continue the crate is found at (31, 2, 45), so the move was persisted and not
        // only applied to the object.
        Play.Continue();
        Assert.Equal(new Vector3(31, 2, 45), GameObject.Find("储物箱").transform.position);
    }

    [Fact]
    public void ARuinIsRebuiltWithItsMaterialsAndStaysRebuilt()
    {
        Data slot = Play.GameWith();
        // With the player moved to (40, 2, 39), a short wait must set Play.Opt to 13, and the
        // Play.Tool command then opens the rebuild panel for the ruin.
        UiManager._Instance.player.transform.position = new Vector3(40, 2, 39);
        Play.Do("wait 0.1");
        Assert.Equal(13, Play.Opt);
        Play.Do(Play.Tool);
        Assert.Equal("破旧的柜台", Play.Text("Canvas/ReBuildPanel/Bg/BuildName"));
        Assert.Equal("木材 × 5", Play.Text("Canvas/ReBuildPanel/Bg/Container/ReBuildItem(Clone)/Name"));
        Assert.Contains("\"材料不足，无法生产\"", Play.Do("click Canvas/ReBuildPanel/Bg/ReBuild", "show"));
        // Five of item 101 match the listed cost of five, so after reopening the panel the rebuild
        // uses them all and leaves zero.
        Grant(slot, 101, 5);
        Play.Do("click Canvas/ReBuildPanel/Bg/BackBtn", Play.Tool, "click Canvas/ReBuildPanel/Bg/ReBuild");
        Assert.Equal(0, Tools.PropNum(101));
        // The rebuild records 9204 in completed, sets Mw to 3 and sets the state of AcctonBack
        // entry 4001 to 2. It places the counter at (40, 2, 40) and makes it the player's movement
        // target.
        Assert.Equal(9204, slot.completed[0].Npcid);
        Assert.Equal(3, slot.AcctonArchive[0].Mw);
        Assert.Equal(2, slot.AcctonBack.Find(b => b.Id == 4001).State);
        Assert.Equal(new Vector3(40, 2, 40), GameObject.Find("客栈柜台").transform.position);
        Assert.Equal(GameObject.Find("客栈柜台"), UiManager._Instance.player.GetComponent<PlayerMoveAi>().go);

        Play.Continue();
        Assert.Equal(new Vector3(40, 2, 40), GameObject.Find("客栈柜台").transform.position);
    }
}
