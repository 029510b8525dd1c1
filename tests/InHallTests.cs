/*
 * Checks the in-hall controls by driving the example through Hall.Run: walking and looking with
 * the sticks, switching to the avatar, flying to a tapped painting and its owner or visitor menu,
 * the native calls on the web page, the FPS, AA and gender settings, and the older rig. Sticks
 * stay pushed through the following wait, so position and rotation values depend on those waits.
 */
using Xunit;

/// <summary>Jobs 2, 3, 4, 17 and 18: walking, the picture menu, the native actions, settings, the older rig.</summary>
public class InHallTests
{
    [Fact]
    public void WalksLooksAndSwitchesToTheAvatarAndBack()
    {
        // The left stick walks and the right stick turns for one second. Then the avatar walks one
        // second, and switching back leaves the camera under Capsule before A1 is tapped.
        string o = Hall.Run("Initialize showButton; stick left 0 1; stick right 1 0; wait 1; stick left 0 0; stick right 0 0; show FirstPlayer; "
            + "Perspective ChangePlayer; show Main Camera; stick left 0 1; wait 1; stick left 0 0; show ManPlayer; show MapCamera; Perspective ChangePlayer; show Capsule; "
            + "tap A1; wait 1; Canvas ToWatch; wait 1; show Main Camera");
        Assert.Contains("FirstPlayer pos=(0.51, 0.00, 3.95) [CharacterController, PFMove] active=True rot=(0.00, 18.00, 0.00)", o);
        Assert.Contains("Main Camera pos=(-0.44, 1.50, 1.03)", o);
        // The avatar's Animator speed is 0 once the stick is released.
        Assert.Contains("ManPlayer pos=(1.64, 0.00, 7.44) [CharacterController, Animator(speed=0), NavMeshAgent, PTMove, TPCamera] active=True", o);
        // The map camera follows the avatar at the same x and z, at height 31.
        Assert.Contains("MapCamera pos=(1.64, 31.00, 7.44)", o);
        // Back in first person the camera is under Capsule again, which the painting's tap flies.
        Assert.Contains("Capsule pos=(1.64, 0.00, 7.44) active=True rot=(0.00, 18.00, 0.00) scale=(1.00, 1.00, 1.00) children: Main Camera", o);
        // ToWatch leaves the camera at z 6.90, the spot the tap on A1 flew to.
        Assert.Contains("Main Camera pos=(0.00, 1.76, 6.90) [Camera, PMapMove] active=True rot=(0.00, 0.00, 0.00)", Hall.After(o, "Canvas ToWatch"));
        Assert.DoesNotContain("error:", o);
    }

    [Fact]
    public void TappingAPaintingFliesToItAndOpensTheOwnerMenu()
    {
        // The owner taps A1, checks the menu and the Capsule, closes the menu, and taps A2.
        string o = Hall.Run("Initialize showButton; tap A1; wait 1; show PicMenu; show Derivatives; show DelPic; show Capsule; Canvas ToWatch; Canvas PicMenuClose x; show PicMenu; tap A2; show Derivatives");
        Assert.Contains("active=True", Hall.Shown(o, "PicMenu"));
        Assert.Contains("Button(interactable)", Hall.Shown(o, "Derivatives"));
        // DelPic is off for A1, while Derivatives is usable.
        Assert.Contains("Button(off)", Hall.Shown(o, "DelPic"));
        Assert.Contains("Capsule pos=(0.00, 0.00, 6.90)", o);
        // PicMenuClose hides the owner menu again.
        Assert.Contains("active=False", Hall.Shown(Hall.After(o, "Canvas PicMenuClose"), "PicMenu"));
        // A2 has its Derivatives button turned off.
        Assert.Contains("Button(off)", Hall.Shown(Hall.After(o, "tap A2"), "Derivatives"));
    }

    [Fact]
    public void AVisitorGetsTheVisitorMenuAndTapsOnTheControlsAreIgnored()
    {
        // Looking down puts the painting under the top menu bar, where a tap is ignored.
        string o = Hall.Run("Initialize showButton; stick right 0 -1; wait 1.7; stick right 0 0; tap A2; show PicMenu1; "
            + "stick right 0 1; wait 1.7; stick right 0 0; tap A1; show PicMenu1; show Derivatives1", "--user 2|1001|f|Bob|false");
        // With the view turned down, tapping A2 opens no visitor menu.
        Assert.Contains("active=False", Hall.Shown(o, "PicMenu1"));
        // Looking back up, a tap on A1 opens the visitor menu.
        Assert.Contains("active=True", Hall.Shown(Hall.After(o, "tap A1"), "PicMenu1"));
        Assert.Contains("Button(interactable)", Hall.Shown(o, "Derivatives1"));
    }

    [Fact]
    public void ThePanelTheMenusAndTheEditButtonOnTheWebPage()
    {
        // On the web platform, native calls are printed with the "page: " prefix.
        string o = Hall.Run("Initialize showButton; Canvas OpenUserList; show Panel; Canvas ShowMenu x; Canvas Editor; show null3; Canvas IsMy true; show Menu1; "
            + "Initialize IsSaveData x; tap A1; show PicMenu", "--platform Web");
        // The edit button on the page carries a different text from the Android "Btn".
        Assert.Contains("page: OpenButton(测试！)", o);
        Assert.Contains("active=False", Hall.Shown(o, "Panel"));
        // In edit mode the empty spot null3 is at (-5.00, 1.76, -9.40).
        Assert.Contains("null3 pos=(-5.00, 1.76, -9.40)", o);
        // IsMy true hides Menu1.
        Assert.Contains("active=False", Hall.Shown(o, "Menu1"));
        // The page's IsSaveData leaves edit mode, so a painting opens its menu again.
        Assert.Contains("active=True", Hall.Shown(o, "PicMenu"));
    }

    [Fact]
    public void SettingsCycleAndLastAndTheAnnouncedGenderIsTheNextAvatar()
    {
        // GetGender is called twice before GenderText is read. GenderNotice is read 2.5 seconds
        // later, after it has closed.
        string o = Hall.Run("FPS FPS; AA AA; Gender GetGender; Gender GetGender; show GenderText; wait 2.5; show GenderNotice; "
            + "Perspective ChangePlayer; show WomanPlayer; Canvas ReturnJiejing; wait 1; show FPS; show AA");
        Assert.Contains("下次切换为女性", Hall.Shown(o, "GenderText"));
        Assert.Contains("active=False", Hall.Shown(o, "GenderNotice"));
        Assert.Contains("active=True", Hall.Shown(o, "WomanPlayer"));
        // The FPS and AA labels are checked after ReturnJiejing, so their choices persist across
        // the switch.
        Assert.Contains("Text(\"30\")", Hall.Shown(o, "FPS"));
        Assert.Contains("Text(\"中\")", Hall.Shown(o, "AA"));
    }

    [Fact]
    public void TheOlderRigMovesTurnsAndSwitches()
    {
        // The older rig walks and turns for half a second. Then it switches to the third-person
        // player, and A1 is tapped.
        string o = Hall.Run("stick left 0 1; stick right 1 0; wait 0.5; stick left 0 0; stick right 0 0; show OldFirstPlayer; OldRig ChangePlayer; show OldThirdPlayer; tap A1");
        // The first-person body keeps y 0.80, while the third-person one below is at 0.00 in the
        // same spot.
        Assert.Contains("OldFirstPlayer pos=(0.75, 0.80, 1.87) [CharacterController, FirstPMove] active=True rot=(0.00, 63.00, 0.00)", o);
        Assert.Contains("OldThirdPlayer pos=(0.75, 0.00, 1.87) [CharacterController, Animator(speed=0), ThirdPMove] active=True rot=(0.00, 63.00, 0.00) scale=(1.00, 1.00, 1.00) children: OldCamera", o);
        // Nothing is printed after the tap on A1, since the trimmed cut ends with the command's
        // own text.
        Assert.EndsWith("A1", Hall.After(o, "tap A1").Trim());
    }
}
