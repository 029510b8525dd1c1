/*
 * Plays a second visitor, user 1002, with plain GET calls to a fresh ExpoServer, while Hall.Run
 * drives the example as user 1. Steps let the visitor move, greet, answer or log out only once the
 * example's earlier commands are done. The tests check what the example shows of that visitor,
 * what it sends back, and which bridge prints each native call. The last test fills the street
 * with visitors of two expos and drives walking, auto-walking and the map.
 */
using System.Net.Http;
using Xunit;

/// <summary>Jobs 11 to 16: other visitors, greetings, the chat room, leaving, the three bridges, the street.</summary>
public class VisitorTests
{
    /// <summary>
    /// One client is shared by all the calls in these tests.
    /// </summary>
    static readonly HttpClient client = new HttpClient();

    /// <summary>The second visitor, played with plain calls to the server stand-in.</summary>
    static string Bob(ExpoServer server, string call) => client.GetStringAsync(server.BaseUrl + "/d/expomodel/" + call).Result;

    /// <summary>
    /// Builds a position update for 1002 in expo 1001. For At("2,0,5") the query ends in
    /// position=2,0,5,0,90,0,f,1,ok, then the escaped name, then ,end. The 0,90,0 reappears as the
    /// visitor's rotation (0.00, 90.00, 0.00), and %5C sends each name escape with a literal
    /// backslash.
    /// </summary>
    static string At(string position) => "updateExpoUserPosition?userId=1002&expoId=1001&type=2&position=" + position + ",0,90,0,f,1,ok,%5Cu5f20%5Cu4e09,end";

    [Fact]
    public void AnotherVisitorAppearsWalksJumpsAndDisappears()
    {
        using var server = new ExpoServer();
        Bob(server, At("2,0,5"));
        // Each step moves the visitor once the commands before it are done, then waits for the
        // example to catch up.
        string o = Hall.Run("wait 4; show 1002; show Close", "--server " + server.BaseUrl,
            (() => Bob(server, At("6,0,5")), "wait 3.2; show 1002; wait 1; show 1002"),
            (() => Bob(server, At("30,0,5")), "wait 3.2; show 1002"),
            (() => Bob(server, "logoutExpoUserPosition?userId=1002&expoId=1001&type=2"), "wait 14; show 1002"));
        // The visitor first appears at the posted position with the posted rotation.
        Assert.Contains("1002 pos=(2.00, 0.00, 5.00) [BoxCollider, OtherUser, OPlayerMove] active=True rot=(0.00, 90.00, 0.00)", o);
        Assert.Contains("[OWomanClose] active=True rot=(0.00, 90.00, 0.00) scale=(1.00, 1.00, 1.00) children: Close0 (hidden), Close1, Close2 (hidden)", o);
        // A short move from x 2 to 6 is walked, so 3.2 seconds in it stands between them at 3.30.
        Assert.Contains("1002 pos=(3.30, 0.00, 5.00)", o);
        Assert.Contains("1002 pos=(6.00, 0.00, 5.00)", o);
        // The move to x 30 ends at the new position.
        Assert.Contains("1002 pos=(30.00, 0.00, 5.00)", o);
        // After the logout and 14 seconds, show finds no object named 1002.
        Assert.Contains("show: no 1002", o);
    }

    [Theory]
    [InlineData("zh", "张三刚刚向您打招呼")]
    [InlineData("en", "张三just greeted you!")]
    public void GreetingsAreSentAnsweredReceivedAndAccepted(string language, string message)
    {
        using var server = new ExpoServer();
        Bob(server, At("2,0,5"));
        // The steps check that Bob got our greeting, let Bob greet us, and check that we answered.
        // Then we greet again and Bob answers. Last, Bob moves twice to test which way he faces.
        string o = Hall.Run("Initialize showButton; wait 4; Hello HelloA; show HelloPrompt; tap 1002; show CountdownText; show LeftJoystick", "--server " + server.BaseUrl + " --language " + language,
            (() => Assert.Contains("\"senduserId\":1,\"type\":1", Bob(server, "receiveExpoUserAction?receiveuserId=1002")), "wait 6; show NoAnswer; wait 4"),
            (() => Bob(server, "sendExpoUserAction?senduserId=1002&receiveuserId=1&type=1"), "wait 1.5; show HelloMessageText; HelloMen Hello; show FirstPlayer"),
            (() => Assert.Contains("\"senduserId\":1,\"type\":2", Bob(server, "receiveExpoUserAction?receiveuserId=1002")), "wait 4; Hello HelloA; tap 1002"),
            (() => Bob(server, "sendExpoUserAction?senduserId=1002&receiveuserId=1&type=2"), "wait 1.5; show Answered; show Countdown"),
            (() => Bob(server, At("2,0,9")), "wait 3.2; show 1002"),
            (() => Bob(server, At("6,0,9")), "wait 4.5; show 1002"));
        Assert.Contains("active=True", Hall.Shown(o, "HelloPrompt"));
        // The waiting countdown starts at 5.
        Assert.Contains("Text(\"正在等待对方回应 ： 5\")", Hall.Shown(o, "CountdownText"));
        // The left joystick is turned off while waiting for an answer.
        Assert.Contains("EasyJoystick(off", Hall.Shown(o, "LeftJoystick"));
        Assert.Contains("active=True", Hall.Shown(o, "NoAnswer"));
        // The greeting text follows the language passed with --language.
        Assert.Contains("Text(\"" + message + "\")", Hall.Shown(o, "HelloMessageText"));
        // Accepting turns our player toward Bob.
        Assert.Contains("rot=(0.00, 21.80, 0.00)", Hall.Shown(o, "FirstPlayer"));
        Assert.Contains("active=True", Hall.Shown(o, "Answered"));
        Assert.Contains("active=False", Hall.Shown(o, "Countdown"));
        // After the accepted greeting the first walk keeps facing us, the next turns to its way.
        Assert.Contains("1002 pos=(2.00, 0.00, 9.00) [BoxCollider, OtherUser, OPlayerMove] active=True rot=(0.00, 201.80, 0.00)", o);
        Assert.Contains("1002 pos=(6.00, 0.00, 9.00) [BoxCollider, OtherUser, OPlayerMove] active=True rot=(0.00, 90.00, 0.00)", o);
    }

    [Fact]
    public void ADeclineIsSentAndTheSenderSeesIt()
    {
        using var server = new ExpoServer();
        Bob(server, At("2,0,5"));
        // Bob greets us and we decline, then we greet Bob after 5 seconds.
        string o = Hall.Run("Initialize showButton; wait 4", "--server " + server.BaseUrl,
            (() => Bob(server, "sendExpoUserAction?senduserId=1002&receiveuserId=1&type=1"), "wait 1.5; HelloMen HelloNone; wait 5; Hello HelloA; tap 1002"),
            (() => Assert.Contains("{\"senduserId\":1,\"type\":3},{\"senduserId\":1,\"type\":1}", Bob(server, "receiveExpoUserAction?receiveuserId=1002")), ""),
            (() => Bob(server, "sendExpoUserAction?senduserId=1002&receiveuserId=1&type=3"), "wait 1.5; show NoAnswer; show Countdown"));
        // Bob's decline shows NoAnswer and stops the countdown.
        Assert.Contains("active=True", Hall.Shown(o, "NoAnswer"));
        Assert.Contains("active=False", Hall.Shown(o, "Countdown"));
    }

    [Fact]
    public void OnTheStreetAcceptingFromTheAvatarSwitchesBackAndFaces()
    {
        using var server = new ExpoServer();
        // Bob is placed on the street with the plain name "Bob".
        Bob(server, "updateExpoUserPosition?userId=1002&expoId=1001&type=2&position=2,0,-15,0,90,0,m,2,ok,Bob,end");
        // Our name holds an ampersand and a space, and it is quoted so it stays one argument.
        string o = Hall.Run("Canvas ReturnJiejing; wait 6", "--server " + server.BaseUrl + " --user \"1|1001|m|Al&ice Lee|true\"",
            (() =>
            {
                // Our name reaches the others as typed.
                Assert.Contains(",ok,Al\\u0026ice Lee,end", Bob(server, "updateExpoUserPosition?userId=1002&expoId=1001&type=2&position=2,0,-15,0,90,0,m,2,ok,Bob,end"));
                // Bob greets us while we walk as the avatar.
                Bob(server, "sendExpoUserAction?senduserId=1002&receiveuserId=1&type=1");
            }, "wait 1.5; show HelloMessageText; button3 ChangePlayer; HelloMen Hello; show FirstPlayer"));
        // Bob's greeting uses his plain name.
        Assert.Contains("Text(\"Bob刚刚向您打招呼\")", Hall.Shown(o, "HelloMessageText"));
        // Accepting switches us back to first person at (0.00, 0.00, -20.00), turned toward Bob.
        Assert.Contains("FirstPlayer pos=(0.00, 0.00, -20.00) [CharacterController, NavMeshAgent, FPlayerMove] active=True rot=(0.00, 21.80, 0.00)", o);
        // Our acceptance reaches Bob as type 2.
        Assert.Contains("{\"senduserId\":1,\"type\":2}", Bob(server, "receiveExpoUserAction?receiveuserId=1002"));
    }

    [Fact]
    public void TheChatRoomOfTheStreetGoesToTheNativeSide()
    {
        string o = Hall.Run("Canvas ReturnJiejing; wait 1; Canvas OpenChatRoom");
        // On the street the chat room id ends in -1, while in the hall it ends in -2.
        Assert.Contains("android: OpenChatRoom({\"chatroomId\":\"room-1001-1\",\"expoId\":\"1001\"})", o);
    }

    [Fact]
    public void LeavingLogsOutThenFinishesAndReturnsToTheStreet()
    {
        using var server = new ExpoServer();
        // iOS is chosen so the bridge calls can be told apart by their "ios: _" prefix.
        string o = Hall.Run("wait 4", "--server " + server.BaseUrl + " --platform IOS",
            (() => Assert.Contains("\"userId\":1,", Bob(server, At("2,0,5"))), "Canvas Finish"),
            (() => Assert.Equal("{\"object\":[]}", Bob(server, At("2,0,5"))), "Canvas FinishExit; Return ExitClick; Canvas ReturnJiejing; wait 1; show Message"));
        // The cut from the first Finish must hold a _Finish call.
        Assert.Contains("ios: _Finish()\n", Hall.After(o, "Canvas Finish"));
        // FinishExit also ends in a _Finish call.
        Assert.Contains("ios: _Finish()\n", Hall.After(o, "Canvas FinishExit"));
        Assert.Contains("ios: _Return()", o);
        Assert.Contains("[MineInfo] active=True", Hall.Shown(o, "Message"));
    }

    [Theory]
    [InlineData("Android", "android: ", "android: IsSaveData(false)")]
    [InlineData("IOS", "ios: _", "show: no Initialize")]
    [InlineData("Web", "page: ", "page: IsSaveData(true)")]
    public void EveryCallReachesTheBridgeOfThePlatform(string platform, string prefix, string saveAnswer)
    {
        // One script makes every native call once. Savedata is followed by Editor and FinishExit
        // before the page or app answers IsSaveData.
        string o = Hall.Run("Initialize showButton; tap A1; Canvas OpenArtInfo; Canvas OpenMall; Canvas ThumbUp; Canvas PicMenuClose x; Canvas OpenUserList; Canvas OpenMessage; "
            + "Canvas OpenPhotoFrameList; Canvas OpenPictureList; Canvas OpenChatRoom; Canvas Savedata x; wait 0.5; Canvas Editor; Canvas FinishExit; Initialize IsSaveData true; wait 0.5; show Initialize",
            "--platform " + platform);
        foreach (string call in new[] { "GetUserData()", "OpenArtInfo(A1)", "OpenMall(A1)", "ThumbUp(1)", "OpenUserList(测试)", "OpenMessage(测试)", "OpenPhotoFrameList(测试)",
                     "OpenPictureList(测试)", "OpenChatRoom({\"chatroomId\":\"room-1001-2\",\"expoId\":\"1001\"})", "SaveOk()", "OpenButton(Btn)", "Finish()" })
            Assert.Contains(prefix + call, o);
        // What follows the IsSaveData command differs for each platform, as the inline data gives
        // it.
        Assert.Contains(saveAnswer, Hall.After(o, "Initialize IsSaveData"));
    }

    [Fact]
    public void TheStreetShowsVisitorsSwitchesWalksAutoWalksAndMovesTheMap()
    {
        using var server = new ExpoServer();
        // Visitor 3000 comes after 20 others of the expo, so on line 2, and is listed before Bob.
        for (int i = 2001; i <= 2020; i++) Bob(server, "updateExpoUserPosition?userId=" + i + "&expoId=1001&type=2&position=9,0,-15,0,90,0,m,2,ok,X,end");
        Bob(server, "updateExpoUserPosition?userId=3000&expoId=1001&type=2&position=9,0,-15,0,90,0,m,2,ok,Far,end");
        // The same twenty are posted again with expo 999.
        for (int i = 2001; i <= 2020; i++) Bob(server, "updateExpoUserPosition?userId=" + i + "&expoId=999&type=2&position=9,0,-15,0,90,0,m,2,ok,X,end");
        Bob(server, "updateExpoUserPosition?userId=1002&expoId=1001&type=2&position=2,0,-15,0,90,0,m,2,ok,Bob,end");
        // Eve, 1003, belongs to expo 999.
        Bob(server, "updateExpoUserPosition?userId=1003&expoId=999&type=2&position=3,0,-15,0,90,0,m,2,ok,Eve,end");
        string o = Hall.Run("Canvas ReturnJiejing; wait 5; show 1002; show 1003; show 3000; show PeopleOnLine; stick left 0 1; wait 1; stick left 0 0; show FirstPlayer; "
            + "tap TargetPosition; wait 2; stick right 0.5 0; stick right 0 0; show FirstPlayer; wait 1; show FirstPlayer; tap TargetPosition; wait 8; show FirstPlayer; "
            + "pinch 200; show MapCamera; pinch -200; show MapCamera; drag 600 300 700 300; show MapCamera; "
            + "button3 ChangePlayer; stick left 0 1; wait 1; stick left 0 0; show ManPlayer; button3 ChangePlayer; show FirstPlayer", "--server " + server.BaseUrl);
        Assert.Contains("1002 pos=(2.00, 0.00, -15.00) [BoxCollider, OtherUser, OPlayerMove]", o);
        // Neither 1003 nor 3000 is shown on the street.
        Assert.Contains("show: no 1003", o);
        Assert.Contains("show: no 3000", o);
        Assert.DoesNotContain("error:", o);
        // The online count reads 3.
        Assert.Contains("Text(\"3\")", Hall.Shown(o, "PeopleOnLine"));
        // A full push walks 2 units a second (33 frames here).
        Assert.Contains("FirstPlayer pos=(0.00, 0.00, -17.80)", o);
        // A turn of the right stick stops the auto-walk, so the position is the same before and
        // after the extra second.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(o, "FirstPlayer pos=\\(0.00, 0.18, -11.30\\)").Count);
        // The second tap on TargetPosition auto-walks for 8 seconds, to z -1.81.
        Assert.Contains("FirstPlayer pos=(0.00, 0.45, -1.81)", o);
        // pinch 200 puts the map camera at z -8.36, and pinch -200 moves it back to -15.35.
        Assert.Contains("MapCamera pos=(0.00, 0.45, -8.36)", o);
        Assert.Contains("MapCamera pos=(0.00, 0.45, -15.35)", o);
        // The drag from x 600 to 700, 100 pixels to the right, moves the map camera x from 0.00 to
        // -3.33.
        Assert.Contains("MapCamera pos=(-3.33, 0.45, -15.35)", o);
        // The avatar walks one second from the first-person spot, and switching back keeps that
        // position.
        Assert.Contains("ManPlayer pos=(0.06, 0.45, 0.39) [CharacterController, Animator(speed=0, move=False), NavMeshAgent, TPlayrtMove] active=True", o);
        Assert.Contains("FirstPlayer pos=(0.06, 0.45, 0.39) [CharacterController, NavMeshAgent, FPlayerMove] active=True", o);
    }
}
