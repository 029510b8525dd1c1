/*
 * Starts the scripts: Start picks the bridge for the platform, records the platform name, fills
 * the screen areas, registers the named events, and only then asks the native side for the
 * visitor. Each handler looks its component up when the event is raised, either on this object, on
 * the canvas's ButtonEvent, or by forwarding to the bridge, so a component only has to exist by
 * then. UserInfo receives the answer, fills UserData and DataClass.IsMy, and starts the Pavilion's
 * data load or, in any other scene, the street's online parts.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The start of the scripts: picks the platform bridge, registers every event the scripts raise,
/// and asks the native side for the visitor.
/// </summary>
public class InitInterface : MonoBehaviour
{
    public EventHandler eventHandler;
    public AbstractClass abstractClass;

    void Start()
    {
        eventHandler = EventHandler.Instance();
        // Any platform other than Android or iPhone, including WebGL and the editor, uses the Web
        // bridge.
        string factory = "Web";
        if (Application.platform == RuntimePlatform.Android)
        {
            factory = "Android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            factory = "IOS";
        }
        abstractClass = InterfaceFactory.InterfaceInstance(factory);
        DataClass dataClass = DataClass.Initialize();
        // Stored as "android", "ios" or "web".
        dataClass.Terrace = factory.ToLower();
        // 摇杆、顶部菜单与侧边菜单所占的屏幕区域（左上角为原点）
        dataClass.rects = new List<Rect>();
        // On a 1280×720 screen the four areas are (0,420,300,300), (980,420,300,300),
        // (0,0,1280,100) and (1130,100,150,320).
        dataClass.rects.Add(new Rect(0, Screen.height - 300, 300, 300));
        dataClass.rects.Add(new Rect(Screen.width - 300, Screen.height - 300, 300, 300));
        dataClass.rects.Add(new Rect(0, 0, Screen.width, 100));
        dataClass.rects.Add(new Rect(Screen.width - 150, 100, 150, Screen.height - 400));

        // The payload object is passed on as its ToString.
        eventHandler.addEventHandler("loadModel", o => GetComponent<ModelLoad>().loadModel(o.ToString()));
        eventHandler.addEventHandler("loadJson", o => GetComponent<LoadJsonData>().LoadJson(o.ToString()));
        eventHandler.addEventHandler("loadModelTexture", o => GetComponent<TextureLoad>().LoadModelTexture(o.ToString()));
        eventHandler.addEventHandler("LoadFurniture", o => GetComponent<LoadExistingFurniture>().LoadFurniture(o.ToString()));
        eventHandler.addEventHandler("loadPicture", o => GetComponent<PictureLoad>().loadPicture(o.ToString()));
        eventHandler.addEventHandler("photoFrameData", o => GetComponent<LoadPhotoFrame>().PhotoFrameData(o.ToString()));
        eventHandler.addEventHandler("loadMusic", o => GetComponent<LoadMusic>().loadMusic(o.ToString()));
        eventHandler.addEventHandler("furnitureLoad", o => GetComponent<FurnitureEvent>().FurnitureLoad(o.ToString()));
        eventHandler.addEventHandler("showNullPicture", o => GetComponent<PictureEvent>().ShowNullPicture(o.ToString()));
        eventHandler.addEventHandler("OnChangePicture", o => GetComponent<PictureEvent>().OnChangePicture(o.ToString()));
        eventHandler.addEventHandler("loadFloor", o => GetComponent<ChangeFloorEvent>().loadFloor(o.ToString()));
        eventHandler.addEventHandler("ChangePhotoFrame", o => GetComponent<PhotoFrameEvent>().ChangePhotoFrame(o.ToString()));
        // These two find the canvas anew each time the event is raised.
        eventHandler.addEventHandler("PicMenuClose", o => GameObject.Find("Canvas").GetComponent<ButtonEvent>().PicMenuClose(o.ToString()));
        eventHandler.addEventHandler("Savedata", o => GameObject.Find("Canvas").GetComponent<ButtonEvent>().Savedata(o.ToString()));
        eventHandler.addEventHandler("DataSave", o => GetComponent<DataSave>().SaveData(o.ToString()));
        // From here on the events are passed straight to the bridge of the current platform.
        eventHandler.addEventHandler("OpenUserList", o => abstractClass.OpenUserList(o.ToString()));
        eventHandler.addEventHandler("OpenChatRoom", o => abstractClass.OpenChatRoom(o.ToString()));
        eventHandler.addEventHandler("ThumbUp", o => abstractClass.ThumbUp(o.ToString()));
        eventHandler.addEventHandler("OpenArtInfo", o => abstractClass.OpenArtInfo(o.ToString()));
        eventHandler.addEventHandler("OpenMall", o => abstractClass.OpenMall(o.ToString()));
        eventHandler.addEventHandler("OpenPhotoFrameList", o => abstractClass.OpenPhotoFrameList(o.ToString()));
        eventHandler.addEventHandler("OpenPictureList", o => abstractClass.OpenPictureList(o.ToString()));
        eventHandler.addEventHandler("OpenMessage", o => abstractClass.OpenMessage(o.ToString()));
        eventHandler.addEventHandler("OpenButton", o => abstractClass.OpenButton(o.ToString()));

        // Sent last, so every handler and the bridge are ready before the answer can arrive.
        abstractClass.GetUserData(string.Empty);
    }

    /// <summary>
    /// The native side's answer to GetUserData: "userId|expoId|sex|userName|isMy".
    /// </summary>
    public void UserInfo(string data)
    {
        // Needs at least five fields; a shorter string throws at the first missing index, and
        // extra fields are ignored.
        string[] info = data.Split('|');
        UserData userData = UserData.Initialize();
        userData.UserId = info[0];
        userData.ExpoId = info[1];
        userData.Sex = info[2];
        userData.UserName = info[3];
        // Only the exact lowercase "true" sets IsMy.
        DataClass.Initialize().IsMy = info[4].Equals("true");
        // The Pavilion passes the raw flag to ButtonEvent and loads the expo's basic data; every
        // other scene records the expo id and starts the online behaviours.
        if (Application.loadedLevelName.Equals("Pavilion"))
        {
            GameObject.Find("Canvas").GetComponent<ButtonEvent>().IsMy(info[4]);
            GetComponent<LoadBasisData>().BasisDataLoad(userData.ExpoId);
        }
        else
        {
            GameObject.Find("Message").GetComponent<MineInfo>().myExpoID = userData.ExpoId;
            GameObject.Find("OnLine").GetComponent<PavTest>().Ha();
            GameObject.Find("OnLine").GetComponent<PlayerInfo>().MyStart();
        }
    }

    //原生端询问是否需要保存
    public void IsSaveData(string show)
    {
        // The native side's question is passed to the bridge unchanged.
        abstractClass.IsSaveData(show);
    }
}
