// The host's scenes (the engine's scene files are not written): every object the scripts find by
// name and every behaviour of src/ that no script adds at run time, with its fields wired.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds by name every object the scripts look up, so the behaviours find their wiring as they
/// would in a loaded scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every object is made here: named, parented when a parent is given, and its components added
    /// in the listed order.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>
    /// Sets local position and yaw only; pitch and roll are reset to zero, so a caller needing
    /// pitch sets localEulerAngles after At, as MapCamera does.
    /// </summary>
    static GameObject At(this GameObject g, float x, float y, float z, float rotY = 0f)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        g.transform.localEulerAngles = new Vector3(0f, rotY, 0f);
        return g;
    }

    static GameObject Hidden(this GameObject g) { g.SetActive(false); return g; }

    static GameObject Tagged(this GameObject g, string tag) { g.tag = tag; return g; }

    /// <summary>
    /// Every camera made this way is tagged MainCamera and placed at a local offset from its
    /// parent.
    /// </summary>
    static GameObject Camera(string name, GameObject parent, float x, float y, float z) =>
        Obj(name, parent, typeof(Camera)).Tagged("MainCamera").At(x, y, z);

    /// <summary>A panel with a text child below a child, as the greeting and notice views hold them.</summary>
    static GameObject Notice(string name, GameObject parent, int textAt, params Type[] components)
    {
        // The panel starts hidden; textAt empty children come first, then a Box holding the Text,
        // so the Box is child textAt: for HelloMessage, Part0 then HelloMessageBox.
        GameObject g = Obj(name, parent, components).Hidden();
        for (int i = 0; i < textAt; i++) Obj(name + "Part" + i, g);
        Obj(name + "Text", Obj(name + "Box", g), typeof(Text));
        return g;
    }

    /// <summary>The hello prompt, the greeting sender with its countdown, the greeting poll and its answers.</summary>
    static void Greetings(GameObject canvas, GameObject left, GameObject right, GameObject button3)
    {
        // The prompt is a separate hidden object under the canvas, not a child of Hello.
        Obj("Hello", canvas, typeof(UIHello)).GetComponent<UIHello>().helloext = Obj("HelloPrompt", canvas).Hidden();
        // NoAnswer and Answered get time 3, HelloMessage gets 10.
        GameObject noAnswer = Notice("NoAnswer", canvas, 0, typeof(DesMassage));
        noAnswer.GetComponent<DesMassage>().time = 3f;
        GameObject countdown = Notice("Countdown", canvas, 0, typeof(daojishi));
        daojishi d = countdown.GetComponent<daojishi>();
        // The countdown holds both joystick objects and the NoAnswer notice.
        d.left = left; d.right = right; d.tishi = noAnswer;
        // SayHello, HelloAnimation and HiUI share one object; HelloAnimation also gets the
        // joysticks and the countdown.
        GameObject sayHello = Obj("SayHello", canvas, typeof(SayHello), typeof(HelloAnimation), typeof(HiUI));
        HelloAnimation h = sayHello.GetComponent<HelloAnimation>();
        h.left = left; h.right = right; h.dang = countdown;
        GameObject helloMen = Obj("HelloMen", canvas, typeof(HelloMen));
        // button3 is null in the Pavilion and the FTChange object in Block_798.
        helloMen.GetComponent<HelloMen>().button3 = button3;
        GameObject message = Notice("HelloMessage", canvas, 1, typeof(DesMassage));
        message.GetComponent<DesMassage>().time = 10f;
        GameObject answered = Notice("Answered", canvas, 0, typeof(DesMassage));
        answered.GetComponent<DesMassage>().time = 3f;
        GetHello g = Obj("GetHello", canvas, typeof(GetHello)).GetComponent<GetHello>();
        // hellomen and jieshou both point at the same HelloMen object.
        g.hellomen = helloMen; g.jieshou = helloMen; g.myText = message; g.dong = countdown; g.tishi = noAnswer; g.huiying = answered;
    }

    /// <summary>
    /// Avatars are tagged Player and start hidden with their NavMeshAgent disabled; move is
    /// expected to be PTMove or TPlayrtMove, since the else branch assumes TPlayrtMove.
    /// </summary>
    static GameObject Avatar(string name, EasyJoystick left, Type move)
    {
        GameObject g = Obj(name, null, typeof(CharacterController), typeof(Animator), typeof(NavMeshAgent), move).Tagged("Player").Hidden();
        g.GetComponent<NavMeshAgent>().enabled = false;
        if (move == typeof(PTMove)) g.GetComponent<PTMove>().leftJoystick = left;
        else g.GetComponent<TPlayrtMove>().leftJoystick = left;
        return g;
    }

    public static void Pavilion()
    {
        // InitInterface's handlers call GetComponent on their own object, so every loader and
        // event behaviour they name sits on Initialize.
        GameObject init = Obj("Initialize", null, typeof(InitInterface), typeof(LoadBasisData), typeof(ModelLoad), typeof(LoadJsonData),
            typeof(TextureLoad), typeof(LoadExistingFurniture), typeof(PictureLoad), typeof(LoadPhotoFrame), typeof(LoadMusic),
            typeof(PictureEvent), typeof(PhotoFrameEvent), typeof(FurnitureEvent), typeof(ChangeWallEvent), typeof(ChangeFloorEvent), typeof(DataSave));
        Obj("Mobile", null, typeof(ExitGame));
        Obj("Return", null, typeof(ReturnEvent));
        init.GetComponent<LoadMusic>().audio = Obj("Audio Source", null, typeof(AudioSource)).GetComponent<AudioSource>();
        // Empty holders found by name; DataSave reads Furniture and TemporaryFurniture when it
        // lists furniture.
        foreach (string holder in new[] { "Picture", "TemporaryPicture", "NullHuaBan", "TemporaryFurniture", "Furniture", "GameObject" })
            Obj(holder, null);

        // The canvas carries ButtonEvent because InitInterface's PicMenuClose and Savedata
        // handlers find it through GameObject.Find("Canvas").
        GameObject canvas = Obj("Canvas", null, typeof(ButtonEvent));
        GameObject panel = Obj("Panel", canvas);
        // In the hall the joysticks start hidden; TextureLoad receives both objects below.
        GameObject left = Obj("LeftJoystick", canvas, typeof(EasyJoystick)).Hidden();
        GameObject right = Obj("RightJoystick", canvas, typeof(EasyJoystick)).Hidden();
        EasyJoystick leftStick = left.GetComponent<EasyJoystick>(), rightStick = right.GetComponent<EasyJoystick>();

        GameObject first = Obj("FirstPlayer", null, typeof(CharacterController), typeof(PFMove)).Tagged("Player");
        GameObject capsule = Obj("Capsule", first);
        // The one main camera sits at eye height 1.76 under the capsule; both avatars' TPCamera,
        // PFTChange, ButtonEvent and FindMove all share it.
        GameObject camera = Camera("Main Camera", capsule, 0f, 1.76f, 0f);
        camera.AddComponent<PMapMove>();
        PFMove pfMove = first.GetComponent<PFMove>();
        pfMove.leftJoystick = leftStick; pfMove.rightJoystick = rightStick; pfMove.myCamera = camera;
        GameObject man = Avatar("ManPlayer", leftStick, typeof(PTMove)), woman = Avatar("WomanPlayer", leftStick, typeof(PTMove));
        foreach (GameObject avatar in new[] { man, woman })
        {
            avatar.AddComponent<TPCamera>();
            TPCamera tp = avatar.GetComponent<TPCamera>();
            // Each avatar's TPCamera follows itself through a Point 1.5 above its feet.
            tp.target = avatar.transform; tp.Point = Obj("Point", avatar).At(0f, 1.5f, 0f).transform; tp.myCamera = camera;
            // A 0.2-scaled box tagged MyPoint, 1.5 up and 3.2 behind the avatar.
            Obj("MyPoint", avatar, typeof(BoxCollider)).Tagged("MyPoint").At(0f, 1.5f, -3.2f).transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        }
        // PFTChange gets all three players, the right joystick and the shared camera.
        PFTChange change = Obj("Perspective", null, typeof(PFTChange)).GetComponent<PFTChange>();
        change.firstPlayer = first; change.manPlayer = man; change.womanPlayer = woman; change.rightJoystick = rightStick; change.myCamera = camera;
        // Thirty units up and pitched 90 degrees to look straight down; the pitch comes after At,
        // which zeroes it.
        Obj("MapCamera", null, typeof(Camera), typeof(MapConfig)).At(0f, 31f, 0f).transform.localEulerAngles = new Vector3(90f, 0f, 0f);
        Obj("OnLine", null, typeof(PavTest), typeof(PPlayerInfo), typeof(POtherMove));

        GameObject menu = Obj("Menu", panel), menu1 = Obj("Menu1", panel);
        Obj("FPS", panel, typeof(Text), typeof(SetFPS));
        Obj("AA", panel, typeof(Text), typeof(SetAA));
        GameObject gender = Obj("Gender", panel, typeof(ThirdPlayerInfo));
        Obj("GenderButton", gender);
        Obj("GenderText", Obj("GenderNotice", gender, typeof(SixTest)).Hidden(), typeof(Text));
        GameObject picMenu = Obj("PicMenu", canvas).Hidden(), picMenu1 = Obj("PicMenu1", canvas).Hidden();
        GameObject loading = Obj("Loading", canvas);
        Obj("LoadingIcon", loading, typeof(MyLoading));
        GameObject start = Obj("StartButton", canvas, typeof(Button));
        // The start button begins not interactable with a "locked" sprite; TextureLoad gets that
        // button and the locked and unlocked sprites.
        start.GetComponent<Button>().interactable = false;
        Obj("StartImage", start, typeof(Image)).GetComponent<Image>().sprite = new Sprite { name = "locked" };

        ButtonEvent b = canvas.GetComponent<ButtonEvent>();
        // Canvas here is the Panel under the canvas, not the canvas object itself.
        b.Canvas = panel; b.LeftJoystick = left; b.RightJoystick = right; b.Menu = menu; b.Menu1 = menu1;
        b.PicMenu = picMenu; b.PicMenu1 = picMenu1; b.Capsule = capsule; b.camera = camera;
        b.Derivatives = Obj("Derivatives", picMenu, typeof(Button)).GetComponent<Button>();
        b.DelPic = Obj("DelPic", picMenu, typeof(Button)).GetComponent<Button>();
        b.Derivatives1 = Obj("Derivatives1", picMenu1, typeof(Button)).GetComponent<Button>();
        // The delete control starts hidden and carries FurnitureRotatingEvent.
        b.delete = Obj("Delete", canvas, typeof(FurnitureRotatingEvent)).Hidden();
        // An empty transform at the origin, with no parent.
        b.oldCameraPos = Obj("OldCameraPos", null).transform;

        TextureLoad t = init.GetComponent<TextureLoad>();
        t.image1 = new Sprite { name = "locked" }; t.image2 = new Sprite { name = "unlocked" };
        t.mButtons = start; t.Loading = loading; t.leftJoystick = left; t.rightJoystick = right;

        // No button3 in the hall.
        Greetings(canvas, left, right, null);

        // The older rig beside the hall's own, on joysticks of its own.
        GameObject oldLeft = Obj("OldLeftJoystick", canvas, typeof(EasyJoystick)), oldRight = Obj("OldRightJoystick", canvas, typeof(EasyJoystick));
        // The older rig starts 0.8 up and active, with its camera as a plain child at zero offset.
        GameObject oldFirst = Obj("OldFirstPlayer", null, typeof(CharacterController), typeof(FirstPMove)).At(0f, 0.8f, 0f);
        GameObject oldCamera = Obj("OldCamera", oldFirst);
        FirstPMove fm = oldFirst.GetComponent<FirstPMove>();
        fm.camera = oldCamera; fm.leftJoystick = oldLeft.GetComponent<EasyJoystick>(); fm.rightJoystick = oldRight.GetComponent<EasyJoystick>();
        // The older third-person body starts hidden and reads only the older left joystick.
        GameObject oldThird = Obj("OldThirdPlayer", null, typeof(CharacterController), typeof(Animator), typeof(ThirdPMove)).Hidden();
        oldThird.GetComponent<ThirdPMove>().leftJoystick = oldLeft.GetComponent<EasyJoystick>();
        OCameraChange occ = Obj("OldRig", null, typeof(OCameraChange)).GetComponent<OCameraChange>();
        occ.camera = oldCamera; occ.firstPlayer = oldFirst; occ.thirdPlayer = oldThird; occ.rightJoy = oldRight;
        // FindMove gets the hall's main camera, not the older rig's.
        Obj("FindMove", null, typeof(FindMove)).GetComponent<FindMove>().camera = camera;
    }

    public static void Block798()
    {
        // Initialize carries only InitInterface here; UserInfo's branch for scenes other than the
        // Pavilion looks up Message and OnLine, both built below.
        Obj("Initialize", null, typeof(InitInterface));
        Obj("Mobile", null, typeof(ExitGame));
        Obj("Message", null, typeof(MineInfo));
        Obj("OnLine", null, typeof(PavTest), typeof(PlayerInfo), typeof(OtherPlayer));
        GameObject canvas = Obj("Canvas", null, typeof(ButtonEvent));
        GameObject panel = Obj("Panel", canvas);
        Obj("PeopleOnLine", panel, typeof(Text), typeof(PeopleOnLine));
        Obj("FPS", panel, typeof(Text), typeof(SetFPS));
        Obj("AA", panel, typeof(Text), typeof(SetAA));
        // On the street both joysticks are visible from the start.
        GameObject left = Obj("LeftJoystick", canvas, typeof(EasyJoystick)), right = Obj("RightJoystick", canvas, typeof(EasyJoystick));
        EasyJoystick leftStick = left.GetComponent<EasyJoystick>(), rightStick = right.GetComponent<EasyJoystick>();
        ButtonEvent b = canvas.GetComponent<ButtonEvent>();
        b.Canvas = panel; b.LeftJoystick = left; b.RightJoystick = right;

        // The street's first-person player starts 20 units back and active, its NavMeshAgent
        // disabled like the avatars'.
        GameObject first = Obj("FirstPlayer", null, typeof(CharacterController), typeof(NavMeshAgent), typeof(FPlayerMove)).Tagged("Player").At(0f, 0f, -20f);
        first.GetComponent<NavMeshAgent>().enabled = false;
        GameObject camera = Camera("Main Camera", first, 0f, 1.76f, 0f);
        FPlayerMove fm = first.GetComponent<FPlayerMove>();
        fm.leftJoystick = leftStick; fm.rightJoystick = rightStick; fm.myCamera = camera;
        GameObject man = Avatar("ManPlayer", leftStick, typeof(TPlayrtMove)), woman = Avatar("WomanPlayer", leftStick, typeof(TPlayrtMove));
        // Each street avatar has its own camera 1.5 up and 3 behind, also tagged MainCamera.
        Camera("ManCamera", man, 0f, 1.5f, -3f);
        Camera("WomanCamera", woman, 0f, 1.5f, -3f);
        // The FTChange object is named button3 and sits under the panel; Greetings passes it on as
        // HelloMen.button3.
        FTChange change = Obj("button3", panel, typeof(FTChange)).GetComponent<FTChange>();
        change.firstPlayer = first; change.manPlayer = man; change.womanPlayer = woman; change.rightJoystick = rightStick;

        // A box centred at y = -0.1 and 0.2 high puts its top at y = 0, the height FirstPlayer
        // starts at; it is 20 wide and 100 long.
        Obj("Street", null, typeof(BoxCollider)).At(0f, -0.1f, 0f).transform.localScale = new Vector3(20f, 0.2f, 100f);
        Obj("TargetPosition", null, typeof(BoxCollider), typeof(TargetPosition)).At(0f, 0.5f, 0f);
        // At (0,30,-35) with no rotation; RayClass gets the first-person player as its target.
        RayClass ray = Obj("MapCamera", null, typeof(Camera), typeof(RayClass)).At(0f, 30f, -35f).GetComponent<RayClass>();
        ray.target = first.transform;

        Greetings(canvas, left, right, change.gameObject);
    }

    /// <summary>
    /// Builds nothing, so a load of NullScenes leaves an empty scene and sends no UserInfo.
    /// </summary>
    public static void NullScenes() { }
}
