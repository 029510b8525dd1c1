/*
 * Drives the example process through Hall.Run with scripted commands and checks what it prints for
 * the editing jobs: replacing, adding, swapping and deleting pictures, changing frames, walls,
 * floors and furniture, saving, and music or video. Some tests first prepare their own ExpoServer
 * and pass it with --server. Hall.After cuts the output from the first echo of a command on, and
 * Hall.Shown picks the first show line of an object. Both take the first match, so the order of
 * commands in a script decides which state each assertion sees.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Jobs 5 to 10: pictures, frames, walls and floors, furniture, save, music and video.</summary>
public class EditTests
{
    /// <summary>
    /// Counts non-overlapping literal matches. Regex.Escape keeps the parentheses in a name like
    /// "F02_Angle(Clone)" from being read as a group, so only the exact text is counted.
    /// </summary>
    static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

    [Fact]
    public void PicturesSwapAreReplacedAddedAndDeleted()
    {
        // The commands swap A1 and A2, then replace A1 by A5. They turn the view to the empty spot
        // null3 and add A6 there, then replace A6 by A1. Last they delete A4, add A6 again, and
        // delete it along with its spot.
        string o = Hall.Run("Initialize showButton; tap A1; Initialize OnChangePicture A2|0|img; Canvas PicMenuClose x; show A2; show A1; "
            + "tap A1; Initialize OnChangePicture A5|1|img; wait 0.5; show A5; show Picture; Canvas Editor; stick right 1 0; wait 11.9; stick right 0 0; "
            + "tap null3; Initialize AddPicture A6|img; wait 0.5; show A6; show NullHuaBan; Initialize IsSaveData x; tap A6; show Derivatives; Initialize OnChangePicture A1|1|img; wait 0.5; show A1; "
            + "tap A4; Initialize OnDelPicture; show NullHuaBan; Initialize AddPicture A6|img; wait 0.5; show A6; tap A6; Initialize OnDelPicture; Initialize DelNullHuaban x; show NullHuaBan; Canvas Editor; show NullHuaBan");
        // Any "error:" line fails the test, whichever command printed it.
        Assert.DoesNotContain("error:", o);
        // Contains searches the whole output, so these two lines match any show of A2 or A1, not
        // just the one right after the swap.
        Assert.Contains("A2 pos=(0.00, 1.76, 9.40)", o);
        Assert.Contains("A1 pos=(-5.00, 1.76, 9.40)", o);
        Assert.Contains("A5 pos=(-5.00, 1.76, 9.40)", o);
        // The first Picture line comes from the show after A5 replaced A1, so A1 is no longer
        // among the children.
        Assert.Contains("children: A2, A3, A4, A5", Hall.Shown(o, "Picture"));
        Assert.Contains("A6 pos=(-5.00, 1.76, -9.40)", o);
        // The first show NullHuaBan follows the first AddPicture, and its line ending in
        // "children: " shows the placeholder parent was empty then.
        Assert.EndsWith("children: ", Hall.Shown(Hall.After(o, "show NullHuaBan"), "NullHuaBan"));
        // An added picture has no derivatives and can be replaced, here by an artwork shown before.
        Assert.Contains("Button(off)", Hall.Shown(o, "Derivatives"));
        // Cutting at the first show A1 still keeps every later line, so this finds the A1 that
        // replaced A6 at A6's position.
        Assert.Contains("A1 pos=(-5.00, 1.76, -9.40)", Hall.After(o, "show A1"));
        // The first NullHuaBan line after the first deletion lists A4 as its only child.
        Assert.EndsWith("children: A4", Hall.Shown(Hall.After(o, "Initialize OnDelPicture"), "NullHuaBan"));
        // The A6 added the second time stands at x 5.00, not at the -5.00 of the first A6.
        Assert.Contains("A6 pos=(5.00, 1.76, -9.40)", Hall.After(o, "tap A4"));
        // Once DelNullHuaban has run, the placeholder parent is empty again.
        Assert.EndsWith("children: ", Hall.Shown(Hall.After(o, "Initialize DelNullHuaban"), "NullHuaBan"));
        // A deleted spot is an empty spot: the edit button shows its placeholder.
        string edit = Hall.After(Hall.After(o, "Initialize DelNullHuaban"), "Canvas Editor");
        // The edit button is reported through the Android bridge with the "Btn" argument.
        Assert.Contains("android: OpenButton(Btn)", edit);
        Assert.EndsWith("children: null4", Hall.Shown(edit, "NullHuaBan"));
    }

    [Fact]
    public void FrameOfOnePictureThenOfAllWithAnEmptySpotAndAnAddedPicture()
    {
        // A picture added to the empty spot gets the frame of its placeholder, not that of the first picture.
        string o = Hall.Run("Initialize showButton; tap A1; Initialize ChangePhotoFrame F02|12|img; wait 0.5; Canvas Editor; stick right 1 0; wait 11.9; stick right 0 0; "
            + "tap null3; Initialize AddPicture A6|img; wait 0.5; scene; Initialize ChangePhotoFrame F01|11|img; wait 0.5; show Picture; scene");
        // A failed frame download or load would print an "error:" line here.
        Assert.DoesNotContain("error:", o);
        // The first scene command comes after A1's frame changed to F02 and A6 was added, but
        // before F01 is applied to all.
        string one = Hall.After(o, "scene");
        // Each count stops at the first TemporaryPicture line, so only the scene lines before it
        // are counted. That slice holds 12 F02 clones, exactly one A1 line and 8 F01 clones.
        Assert.Equal(12, Count(one.Substring(0, one.IndexOf("TemporaryPicture")), "F02_Angle(Clone)"));
        Assert.Equal(1, Count(one.Substring(0, one.IndexOf("TemporaryPicture")), "  A1 pos="));
        Assert.Equal(8, Count(one.Substring(0, one.IndexOf("TemporaryPicture")), "F01_Angle(Clone)"));
        // The added A6 comes last, after A1, which kept its place when its frame changed.
        Assert.Contains("children: A2, A3, A4, A1, A6", Hall.Shown(Hall.After(o, "show Picture"), "Picture"));
        string all = Hall.After(o, "show Picture");
        // After F01 is set for all, the text from show Picture up to the first "TemporaryPicture
        // pos" holds 20 F01 clones. From show Picture on, no F02 clone is printed at all.
        Assert.Equal(20, Count(all.Substring(0, all.IndexOf("TemporaryPicture pos")), "F01_Angle(Clone)"));
        Assert.Equal(0, Count(all, "F02_Angle(Clone)"));
    }

    [Fact]
    public void AnArtworkShownTwiceKeepsBothSpotsWhenAllFramesChange()
    {
        // The using declaration disposes the server when the method ends, after the run has
        // finished.
        using var server = new ExpoServer();
        // The list is posted before Hall.Run starts the example, so the hall it loads shows A1 in
        // two spots.
        Hall.Call(server, "updateExpoArtworkIds?expoId=1001", "artworkIds=A1,A2,A3,A1,A4");
        string o = Hall.Run("Initialize showButton; Initialize ChangePhotoFrame F02|12|img; wait 0.5; show Picture; Canvas Editor", "--server " + server.BaseUrl);
        Assert.DoesNotContain("error:", o);
        // Both A1 children survive the change of all frames, in the posted order.
        Assert.Contains("children: A1, A2, A3, A1, A4", Hall.Shown(o, "Picture"));
    }

    [Fact]
    public void WallAndFloorChangeByNameAndComeFromTheCacheTheSecondTime()
    {
        // W02 is loaded twice with W01 in between, so the second W02 load can be checked against
        // the first.
        string o = Hall.Run("Initialize loadWall W02; Initialize loadFloor FL01; Initialize loadWall W01; Initialize loadWall W02; show Wall02; show floor02");
        // The W02 file path is printed only once, so the second load of W02 printed no request for
        // it.
        Assert.Equal(1, Count(o, "/files/wall/W02.jpg"));
        // Each wall or floor is shown after its last load, carrying the texture named in the
        // command.
        Assert.Contains("[Renderer(W02), BoxCollider, testSaveName]", Hall.Shown(o, "Wall02"));
        Assert.Contains("[Renderer(FL01), BoxCollider, testSaveName]", Hall.Shown(o, "floor02"));
    }

    [Fact]
    public void FurnitureIsAddedSelectedTurnedMovedPannedAndDeleted()
    {
        string o = Hall.Run("Initialize showButton; Canvas OnFurniture chair; wait 1; show Main Camera; show chair(Clone); drag 622 418 400 418; show chair(Clone); "
            + "tap table; wait 0.5; show table; show chair(Clone); drag 886 606 886 480; show table; tap Wall01; wait 0.5; show table; drag 640 200 700 200; show Main Camera; "
            + "tap table; tap table; Canvas OnDeleteFurniture x; wait 0.5; show Furniture; Canvas NoFurniture x; wait 1; show Main Camera");
        // After OnFurniture the camera is at height 8 with a rotation of 90 on x.
        Assert.Contains("Main Camera pos=(0.00, 8.00, 0.00) [Camera, PMapMove] active=True rot=(90.00, 0.00, 0.00)", o);
        string added = Hall.Shown(o, "chair(Clone)");
        // The new chair carries the green highlight and SelectObject, marking it as the selected
        // piece.
        Assert.Contains("RGBA(0.00, 1.00, 0.00, 0.60)), SelectObject, FurnitureControl", added);
        // Cut from the drag on, so this is the chair as it stands after the drag.
        string moved = Hall.Shown(Hall.After(o, "drag 622"), "chair(Clone)");
        // The start of the added chair's line, where its position is printed, is gone after the
        // drag, so the drag moved it.
        Assert.DoesNotContain(added.Substring(0, 40), moved);
        // Only the travel within the press turns it, at the two scripts' rates: 222 pixels give 222 + 44.4 degrees.
        Assert.Contains("rot=(0.00, 266.40, 0.00)", moved);
        // A tapped table gets the same highlight, and SelectObject is added after its own scripts.
        Assert.Contains("RGBA(0.00, 1.00, 0.00, 0.60)), MouseDownEvent, BoxCollider, FurnitureControl, SelectObject]", Hall.Shown(o, "table"));
        // Tapping the table takes the highlight and SelectObject off the chair but keeps its
        // rotation.
        Assert.Contains("[Renderer(no texture), BoxCollider, MouseDownEvent] active=True rot=(0.00, 266.40, 0.00)", Hall.Shown(Hall.After(o, "tap table"), "chair(Clone)"));
        // Dragging straight up on the table just selected moves it and does not turn it.
        Assert.Contains("table pos=(3.16, 0.40, 1.70) [Renderer(no texture RGBA(0.00, 1.00, 0.00, 0.60)), MouseDownEvent, BoxCollider, FurnitureControl, SelectObject] active=True rot=(0.00, 0.00, 0.00)", Hall.After(o, "drag 886"));
        // A tap on the wall deselects the table, leaving its plain components.
        Assert.Contains("[Renderer(no texture), MouseDownEvent, BoxCollider]", Hall.Shown(Hall.After(o, "tap Wall01"), "table"));
        // The drag from x 640 to 700, 60 pixels to the right, pans the camera from x 0.00 to
        // -1.00.
        Assert.Contains("Main Camera pos=(-1.00, 8.00, 0.00)", o);
        // After OnDeleteFurniture on the table, only the chair is left under Furniture.
        Assert.EndsWith("children: chair", Hall.Shown(o, "Furniture"));
        // NoFurniture puts the camera back at height 1.76, level, at the origin.
        Assert.Contains("Main Camera pos=(0.00, 1.76, 0.00) [Camera, PMapMove] active=True rot=(0.00, 0.00, 0.00)", o);
    }

    [Fact]
    public void PiecesAddedAgainAndAgainFindRoomAndLeaveNothingBehind()
    {
        // Hall 798 has no furniture, so the first piece is downloaded and the others come from the cache.
        string o = Hall.Run(string.Concat(Enumerable.Repeat("Canvas OnFurniture chair; wait 0.5; Canvas NoFurniture x; wait 0.5; ", 12)) + "show TemporaryFurniture; scene",
            "--user 1|798|m|Alice|true");
        // Any load or cache failure over the twelve rounds would print an "error:" line.
        Assert.DoesNotContain("error:", o);
        // Each of the twelve rounds leaves one chair clone under TemporaryFurniture.
        Assert.Equal(12, Count(Hall.Shown(o, "TemporaryFurniture"), "chair(Clone)"));
        // No "New Game Object" is printed anywhere in the output, including in the final scene
        // dump.
        Assert.DoesNotContain("New Game Object", o);
    }

    [Fact]
    public void SavingSendsWhatTheHallShowsAndEnteringAgainShowsIt()
    {
        // The server keeps what is saved, so the second run below reads it back.
        using var server = new ExpoServer();
        // Edits between the IsSaveData checks: a wall, a table, A1 replaced by A6, A6 swapped with
        // A4, and A5 added in the empty spot. The script then saves and asks once more.
        string o = Hall.Run("Initialize showButton; Initialize IsSaveData x; Initialize loadWall W02; Canvas OnFurniture table; wait 0.5; Canvas NoFurniture x; "
            + "tap A1; Initialize OnChangePicture A6|1|img; wait 0.5; tap A6; Initialize OnChangePicture A4|0|img; Canvas PicMenuClose x; "
            + "Canvas Editor; stick right 1 0; wait 11.9; stick right 0 0; tap null3; Initialize AddPicture A5|img; wait 0.5; Initialize IsSaveData x; Canvas Savedata x; wait 0.5; Initialize IsSaveData x",
            "--server " + server.BaseUrl);
        Assert.DoesNotContain("error:", o);
        // The first IsSaveData comes before any edit and reports nothing to save.
        Assert.Contains("android: IsSaveData(false)", Hall.After(o, "Initialize IsSaveData"));
        // Split(';')[0] leaves "wait 0.5", so the cut starts at the first wait 0.5, after the
        // table was added, and must hold an IsSaveData(true).
        Assert.Contains("android: IsSaveData(true)", Hall.After(o, "wait 0.5; Initialize IsSaveData".Split(';')[0]));
        // The save reports success through the Android bridge.
        Assert.Contains("android: SaveOk()", o);
        // After the save, the last check reports nothing left to save.
        Assert.Contains("android: IsSaveData(false)", Hall.After(o, "Canvas Savedata"));
        // A fresh run against the same server loads what was saved.
        string again = Hall.Run("scene", "--server " + server.BaseUrl);
        Assert.Contains("Wall02 pos=(0.00, 2.50, -10.00) [Renderer(W02)", again);
        // The saved hall now holds two tables, the one from the layout and the added one.
        Assert.Equal(2, Count(again, "  table pos="));
        // A6 took A1's frame (F01), the swap with A4 moved each with its own frame, and A5 was added in its placeholder's (F01).
        Assert.Contains("  A4 pos=(0.00, 1.76, 9.40)", again);
        Assert.Contains("  A6 pos=(5.00, 1.76, -9.40)", again);
        Assert.Contains("  A5 pos=(-5.00, 1.76, -9.40)", again);
        // A1 was replaced, so none of its lines remain.
        Assert.DoesNotContain("  A1 pos=", again);
        Assert.Equal(12, Count(again, "F01_Angle(Clone)"));
        Assert.Equal(8, Count(again, "F02_Angle(Clone)"));
    }

    [Fact]
    public void ARefusedSaveIsReportedAndTheChangesStay()
    {
        // No using here: the step's action disposes the server, so the save goes to a stopped
        // server.
        var server = new ExpoServer();
        // The step runs once the first commands are done. It stops the server and then sends the
        // save and the check.
        string o = Hall.Run("Initialize showButton; Initialize loadWall W02", "--server " + server.BaseUrl + " --platform IOS",
            (server.Dispose, "Canvas Savedata x; wait 0.5; Initialize IsSaveData x"));
        // The iOS bridge prints its calls with a leading underscore, and the failed save is
        // reported through it.
        Assert.Contains("ios: _SaveFailure(", o);
        // The edits stay unsaved, so IsSaveData still reports true.
        Assert.Contains("ios: _IsSaveData(true)", o);
    }

    [Fact]
    public void MusicPausesAndPlaysAndAVideoPlaysUntilTappedAgain()
    {
        // A3 is tapped twice to start and then stop its video. Then A1 is replaced by the video
        // A7, and A7 is played while A3 is stopped.
        string o = Hall.Run("Initialize showButton; Initialize PauseMusic x; show Audio Source; Initialize PlayMusic x; tap A3; show Audio Source; show Cover; wait 1; tap A3; show Audio Source; show Cover; "
            + "tap A3; tap A1; Initialize OnChangePicture A7|0|video; wait 0.5; tap A7; wait 1; show Audio Source");
        // The first Audio Source line follows PauseMusic.
        Assert.Contains("AudioSource(paused back)", Hall.Shown(o, "Audio Source"));
        // After PlayMusic, the tap on A3 starts its video and the music stays paused.
        Assert.Contains("AudioSource(paused back)", Hall.Shown(Hall.After(o, "tap A3"), "Audio Source"));
        // While the video plays, A3's cover is hidden.
        Assert.Contains("SpriteRenderer(hidden)", Hall.Shown(o, "Cover"));
        // The second tap on A3 stops the video, the music plays again and the cover shows.
        Assert.Contains("AudioSource(playing back)", Hall.Shown(Hall.After(o, "wait 1"), "Audio Source"));
        Assert.Contains("SpriteRenderer(shown)", Hall.Shown(Hall.After(o, "wait 1"), "Cover"));
        // The video that another's tap stopped leaves the music paused while that one plays.
        Assert.Contains("AudioSource(paused back)", Hall.Shown(Hall.After(o, "tap A7"), "Audio Source"));
    }
}
