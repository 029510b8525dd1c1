using Xunit;

public class EnterHallTest
{
    [Fact]
    public void EntersTheHallWithEverythingLoaded()
    {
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
        Assert.DoesNotContain("null3", scene);
    }
}
