/*
 * Starts the example once with default data and once against a prepared ExpoServer on a German
 * locale. It checks that the hall loads fully, the native side is asked for user data, and a piece
 * or frame without files is left out without an error.
 */
using System;
using Xunit;

public class EnterHallTest
{
    [Fact]
    public void EntersTheHallWithEverythingLoaded()
    {
        // The first commands check the controls on entry, and the scene dump lists everything
        // loaded.
        string o = Hall.Run("show StartButton; Initialize showButton; show LeftJoystick; show Loading; scene");
        Assert.Contains("android: GetUserData()", o);
        Assert.DoesNotContain("error:", o);
        Assert.Contains("[Button(interactable)]", Hall.Shown(o, "StartButton"));
        Assert.Contains("active=True", Hall.Shown(o, "LeftJoystick"));
        Assert.Contains("active=False", Hall.Shown(o, "Loading"));
        string scene = Hall.After(o, "scene");
        foreach (string part in new[] { "Wall01 pos=(0.00, 2.50, 10.00) [Renderer(W01)", "floor02 pos=(5.00, -0.10, 0.00) [Renderer(FL02)",
                     "chair pos=(-3.00, 0.50, 3.00)", "table pos=(3.00, 0.40, 3.00)", "Surface pos=(-5.00, 1.76, 9.40) [Renderer(A2)]",
                     "MediaPlayerCtrl(NOT_READY", "AudioSource(playing back)" })
            Assert.Contains(part, scene);
        // The empty spot null3 is not part of the scene dump on entry.
        Assert.DoesNotContain("null3", scene);
    }

    [Fact]
    public void AMissingPieceOrFrameIsLeftOutAndPositionsReadRightOnADeviceWithDecimalCommas()
    {
        using var server = new ExpoServer();
        // The layout's second piece and A2's frame 13 have no files on the server.
        string layout = Hall.Call(server, "readExpomodelPosition?infoid=2001").Replace("table", "sofa");
        Hall.Call(server, "updateExpoModelPosition", "infoid=2001&json=" + Uri.EscapeDataString(layout));
        Hall.Call(server, "updateExpoFrameIds?expoId=1001", "frameIds=11,13,12,11,12");
        // The de_DE.UTF-8 locale makes the device's decimal separator a comma, while the posted
        // positions use dots.
        string o = Hall.Run("show chair; show Picture; show Audio Source", "--server " + server.BaseUrl, "de_DE.UTF-8");
        Assert.DoesNotContain("error:", o);
        // The chair still reads as (-3.00, 0.50, 3.00), as in the default run.
        Assert.Contains("chair pos=(-3.00, 0.50, 3.00)", o);
        // All four pictures are kept even though A2's frame 13 has no files.
        Assert.Contains("children: A1, A2, A3, A4", Hall.Shown(o, "Picture"));
        Assert.Contains("AudioSource(playing back)", Hall.Shown(o, "Audio Source"));
    }
}
