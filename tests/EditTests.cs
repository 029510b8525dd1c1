using System.Text.RegularExpressions;
using Xunit;

/// <summary>Jobs 5 to 10: pictures, frames, walls and floors, furniture, save, music and video.</summary>
public class EditTests
{
    static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

    [Fact]
    public void PicturesSwapAreReplacedAddedAndDeleted()
    {
        string o = Hall.Run("Initialize showButton; tap A1; Initialize OnChangePicture A2|0|img; Canvas PicMenuClose x; show A2; show A1; "
            + "tap A1; Initialize OnChangePicture A5|1|img; wait 0.5; show A5; show Picture; Canvas Editor; stick right 1 0; wait 11.9; stick right 0 0; "
            + "tap null3; Initialize AddPicture A6|img; wait 0.5; show A6; show NullHuaBan; tap A4; Initialize OnDelPicture; show NullHuaBan; Initialize DelNullHuaban x; show NullHuaBan");
        Assert.DoesNotContain("error:", o);
        Assert.Contains("A2 pos=(0.00, 1.76, 9.40)", o);
        Assert.Contains("A1 pos=(-5.00, 1.76, 9.40)", o);
        Assert.Contains("A5 pos=(-5.00, 1.76, 9.40)", o);
        Assert.Contains("children: A2, A3, A4, A5", Hall.Shown(o, "Picture"));
        Assert.Contains("A6 pos=(-5.00, 1.76, -9.40)", o);
        Assert.EndsWith("children: ", Hall.Shown(Hall.After(o, "show NullHuaBan"), "NullHuaBan"));
        Assert.EndsWith("children: A4", Hall.Shown(Hall.After(o, "Initialize OnDelPicture"), "NullHuaBan"));
        Assert.EndsWith("children: ", Hall.Shown(Hall.After(o, "Initialize DelNullHuaban"), "NullHuaBan"));
    }

    [Fact]
    public void FrameOfOnePictureThenOfAllWithAnEmptySpot()
    {
        string o = Hall.Run("Initialize showButton; tap A1; Initialize ChangePhotoFrame F02|12|img; wait 0.5; scene; Initialize ChangePhotoFrame F01|11|img; wait 0.5; show Picture; scene");
        Assert.DoesNotContain("error:", o);
        string one = Hall.After(o, "scene");
        Assert.Equal(12, Count(one.Substring(0, one.IndexOf("TemporaryPicture")), "F02_Angle(Clone)"));
        Assert.Equal(1, Count(one.Substring(0, one.IndexOf("TemporaryPicture")), "  A1 pos="));
        Assert.Contains("children: A2, A3, A4, A1", Hall.Shown(Hall.After(o, "show Picture"), "Picture"));
        string all = Hall.After(o, "show Picture");
        Assert.Equal(16, Count(all.Substring(0, all.IndexOf("TemporaryPicture pos")), "F01_Angle(Clone)"));
        Assert.Equal(0, Count(all, "F02_Angle(Clone)"));
    }

    [Fact]
    public void WallAndFloorChangeByNameAndComeFromTheCacheTheSecondTime()
    {
        string o = Hall.Run("Initialize loadWall W02; Initialize loadFloor FL01; Initialize loadWall W01; Initialize loadWall W02; show Wall02; show floor02");
        Assert.Equal(1, Count(o, "/files/wall/W02.jpg"));
        Assert.Contains("[Renderer(W02), BoxCollider, testSaveName]", Hall.Shown(o, "Wall02"));
        Assert.Contains("[Renderer(FL01), BoxCollider, testSaveName]", Hall.Shown(o, "floor02"));
    }

    [Fact]
    public void FurnitureIsAddedSelectedTurnedMovedPannedAndDeleted()
    {
        string o = Hall.Run("Initialize showButton; Canvas OnFurniture chair; wait 1; show Main Camera; show chair(Clone); drag 622 418 400 418; show chair(Clone); "
            + "tap table; wait 0.5; show table; show chair(Clone); tap Wall01; wait 0.5; show table; drag 640 200 700 200; show Main Camera; "
            + "tap table; tap table; Canvas OnDeleteFurniture x; wait 0.5; show Furniture; Canvas NoFurniture x; wait 1; show Main Camera");
        Assert.Contains("Main Camera pos=(0.00, 8.00, 0.00) [Camera, PMapMove] active=True rot=(90.00, 0.00, 0.00)", o);
        string added = Hall.Shown(o, "chair(Clone)");
        Assert.Contains("RGBA(0.00, 1.00, 0.00, 0.60)), SelectObject, FurnitureControl", added);
        string moved = Hall.Shown(Hall.After(o, "drag 622"), "chair(Clone)");
        Assert.DoesNotContain(added.Substring(0, 40), moved);
        Assert.DoesNotContain("rot=(0.00, 0.00, 0.00)", moved);
        Assert.Contains("RGBA(0.00, 1.00, 0.00, 0.60)), MouseDownEvent, BoxCollider, FurnitureControl, SelectObject]", Hall.Shown(o, "table"));
        Assert.Contains("[Renderer(no texture), BoxCollider, MouseDownEvent]", Hall.Shown(Hall.After(o, "tap table"), "chair(Clone)"));
        Assert.Contains("[Renderer(no texture), MouseDownEvent, BoxCollider]", Hall.Shown(Hall.After(o, "tap Wall01"), "table"));
        Assert.Contains("Main Camera pos=(-1.00, 8.00, 0.00)", o);
        Assert.EndsWith("children: chair", Hall.Shown(o, "Furniture"));
        Assert.Contains("Main Camera pos=(0.00, 1.76, 0.00) [Camera, PMapMove] active=True rot=(0.00, 0.00, 0.00)", o);
    }

    [Fact]
    public void SavingSendsWhatTheHallShowsAndEnteringAgainShowsIt()
    {
        using var server = new ExpoServer();
        string o = Hall.Run("Initialize showButton; Initialize IsSaveData x; Initialize loadWall W02; Canvas OnFurniture table; wait 0.5; Canvas NoFurniture x; "
            + "Initialize ChangePhotoFrame F02|12|img; wait 1; tap A1; Initialize OnChangePicture A6|1|img; wait 0.5; Initialize IsSaveData x; Canvas Savedata x; wait 0.5; Initialize IsSaveData x",
            "--server " + server.BaseUrl);
        Assert.DoesNotContain("error:", o);
        Assert.Contains("android: IsSaveData(false)", Hall.After(o, "Initialize IsSaveData"));
        Assert.Contains("android: IsSaveData(true)", Hall.After(o, "wait 0.5; Initialize IsSaveData".Split(';')[0]));
        Assert.Contains("android: SaveOk()", o);
        Assert.Contains("android: IsSaveData(false)", Hall.After(o, "Canvas Savedata"));
        string again = Hall.Run("scene", "--server " + server.BaseUrl);
        Assert.Contains("Wall02 pos=(0.00, 2.50, -10.00) [Renderer(W02)", again);
        Assert.Equal(2, Count(again, "  table pos="));
        Assert.Contains("  A6 pos=(0.00, 1.76, 9.40)", again);
        Assert.DoesNotContain("  A1 pos=", again);
        Assert.Equal(0, Count(again, "F01_Angle(Clone)"));
    }

    [Fact]
    public void ARefusedSaveIsReportedAndTheChangesStay()
    {
        var server = new ExpoServer();
        string o = Hall.Run("Initialize showButton; Initialize loadWall W02", "--server " + server.BaseUrl + " --platform IOS",
            (server.Dispose, "Canvas Savedata x; wait 0.5; Initialize IsSaveData x"));
        Assert.Contains("ios: _SaveFailure(", o);
        Assert.Contains("ios: _IsSaveData(true)", o);
    }

    [Fact]
    public void WithNothingChangedIosLeavesForTheEmptySceneAndTheWebPageDecides()
    {
        string ios = Hall.Run("Initialize IsSaveData x; wait 0.5; show Initialize", "--platform IOS");
        Assert.Contains("false +    unity3D", ios);
        Assert.Contains("show: no Initialize", ios);
        string web = Hall.Run("Initialize IsSaveData x", "--platform Web");
        Assert.Contains("page: IsSaveData(x)", web);
    }

    [Fact]
    public void MusicPausesAndPlaysAndAVideoPlaysUntilTappedAgain()
    {
        string o = Hall.Run("Initialize showButton; Initialize PauseMusic x; show Audio Source; Initialize PlayMusic x; tap A3; show Audio Source; show Cover; wait 1; tap A3; show Audio Source; show Cover");
        Assert.Contains("AudioSource(paused back)", Hall.Shown(o, "Audio Source"));
        Assert.Contains("AudioSource(paused back)", Hall.Shown(Hall.After(o, "tap A3"), "Audio Source"));
        Assert.Contains("SpriteRenderer(hidden)", Hall.Shown(o, "Cover"));
        Assert.Contains("AudioSource(playing back)", Hall.Shown(Hall.After(o, "wait 1"), "Audio Source"));
        Assert.Contains("SpriteRenderer(shown)", Hall.Shown(Hall.After(o, "wait 1"), "Cover"));
    }
}
