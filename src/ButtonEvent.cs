/*
 * Handles the scene's UI buttons and named UI events. Most methods find the InitInterface on the
 * "Initialize" object and call an entry of its eventHandler.EventTable by string key, passing one
 * string. State is shared through the DataClass singleton. Its isFurniture and isEditorFurniture
 * flags switch between walking and furniture editing: OnFurniture enters editing and NoFurniture
 * leaves it. Opening a menu or list hides both joysticks through ActiveFalse, and closing restores
 * them through ActiveTrue. Network requests in Finish and OpenChatRoom run as WWW coroutines.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using UnityEngine.UI;

public class ButtonEvent : MonoBehaviour {

    public GameObject Canvas;
    public GameObject LeftJoystick;
    public GameObject RightJoystick;
    public GameObject Menu;
    public GameObject Menu1;
    public UnityEngine.UI.Button Derivatives;
    public UnityEngine.UI.Button Derivatives1;
    public GameObject PicMenu;
    public GameObject PicMenu1;
    public UnityEngine.UI.Button DelPic;
    public GameObject Capsule;
    /// <summary>
    /// Stores the camera pose captured when editing starts, so NoFurniture can tween back to it. It
    /// is a scene Transform, so writing to it moves that object.
    /// </summary>
    public Transform oldCameraPos;
    public Slider slider;
    public GameObject camera;
    /// <summary>
    /// Overwritten in OnFurniture with the FigurePos object, which the editing camera is placed
    /// above.
    /// </summary>
    public GameObject go;
    /// <summary>
    /// Shown only while furniture editing is active.
    /// </summary>
    public GameObject delete;

    private Vector3 rot;

    private DataClass _dataClass;
    private InitInterface initInterface;

    /// <summary>
    /// Enters editing only when isFurniture is true, then flips that flag to false. A second call
    /// does nothing until NoFurniture flips it back. The name argument goes to the furnitureLoad
    /// event.
    /// </summary>
    public void OnFurniture(string name)
    {
        // Switches to first-person view first if no FirstPlayer object is in the scene.
        if (!GameObject.Find("FirstPlayer"))
        {
            GameObject.Find("Perspective").GetComponent<PFTChange>().ChangePlayer();
        }

        _dataClass = DataClass.Initialize();

        if (_dataClass.isFurniture)
        {
            _dataClass.isEditorFurniture = true;
            initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
            initInterface.eventHandler.EventTable["furnitureLoad"](name);
            _dataClass.isFurniture = !_dataClass.isFurniture;
            go = GameObject.Find("FigurePos");
            // The current pose is saved before the tweens start, so NoFurniture can return the
            // camera to where it was.
            oldCameraPos.position = camera.transform.position;
            oldCameraPos.eulerAngles = camera.transform.eulerAngles;
            // Example: FigurePos at (2, 0, 5) with rotation (0, 30, 0) gives a target of (2, 8, 5)
            // with rotation (90, 30, 0), so the camera looks straight down.
            Vector3 pos = new Vector3(go.transform.position.x, go.transform.position.y + 8, go.transform.position.z);
            Vector3 rot = new Vector3(go.transform.eulerAngles.x + 90, go.transform.eulerAngles.y, go.transform.eulerAngles.z);
            // Both tweens last 0.5 seconds and run together.
            iTween.MoveTo(camera, pos, 0.5f);
            iTween.RotateTo(camera, rot, 0.5f);
            ActiveFalse();
            delete.SetActive(true);
        }
    }


    /// <summary>
    /// Destroys the selected furniture and clears the reference, so NoFurniture skips its cleanup
    /// of that piece.
    /// </summary>
    public void OnDeleteFurniture(string name)
    {
        _dataClass = DataClass.Initialize();
        Destroy(_dataClass.PresentObject);
        _dataClass.PresentObject = null;
    }


    public void NoFurniture(string name)
    {
        // Acts only after OnFurniture has run, when isFurniture is false and isEditorFurniture is
        // true; otherwise nothing happens.
        if (!_dataClass.isFurniture && _dataClass.isEditorFurniture)
        {
            ActiveTrue();
            iTween.MoveTo(camera, oldCameraPos.position, 0.5f);
            iTween.RotateTo(camera, oldCameraPos.eulerAngles, 0.5f);

            _dataClass = DataClass.Initialize();
            _dataClass.isEditorFurniture = false;

            // A piece that is still selected has its editing scripts removed through their
            // DestroyScript methods and its colour tweened back to white over 0.2 s before the
            // reference is dropped.
            if (_dataClass.PresentObject != null)
            {
                _dataClass.PresentObject.GetComponent<FurnitureControl>().DestroyScript();
                _dataClass.PresentObject.GetComponent<SelectObject>().DestroyScript();
                iTween.ColorTo(_dataClass.PresentObject, Color.white, 0.2f);
                _dataClass.PresentObject = null;
            }
            // Sets isFurniture back to true so OnFurniture can enter editing again.
            _dataClass.isFurniture = !_dataClass.isFurniture;
            delete.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the canvas and joysticks; the string argument is ignored.
    /// </summary>
    public void ShowMenu(string str)
    {
        Canvas.SetActive(true);
        ActiveTrue();
    }

    public void Editor()
    {
        // Fires two events in order: showNullPicture with an empty string, then OpenButton with a
        // fixed placeholder text.
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["showNullPicture"](string.Empty);
        initInterface.eventHandler.EventTable["OpenButton"]("测试！");
    }


    public void Finish()
    {
        UserData userData = UserData.Initialize();
        // The exit request carries the user id, the expo id, type 2 and PPlayerInfo.Info as query
        // values.
        StartCoroutine(ExitBrock(UrlPath.ExitBrock + userData.UserId + "&expoId=" + userData.ExpoId + "&type=2&position=" + PPlayerInfo.Info));
    }

    IEnumerator ExitBrock(string url)
    {
        WWW www = new WWW(url);

        yield return www;

        ExitGame exitGame = GameObject.Find("Mobile").GetComponent<ExitGame>();
	exitGame.Exit();
    }

    public void OpenUserList()
    {
        // The canvas and joysticks are hidden only when no Message object exists; the OpenUserList
        // event fires either way.
        if (!GameObject.Find("Message"))
        {
            Canvas.SetActive(false);
            ActiveFalse();
        }
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["OpenUserList"]("测试");
    }

    public void OpenPhotoFrameList()
    {
        ActiveFalse();
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["OpenPhotoFrameList"]("测试");
    }

    public void OpenPictureList()
    {
        ActiveFalse();
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["OpenPictureList"]("测试");
    }

    /// <summary>
    /// Moves the Capsule to the pose of the second child of PresentHuaBan over 0.5 s. PresentHuaBan
    /// must be set and have at least two children, or GetChild throws.
    /// </summary>
    public void ToWatch()
    {
        if (!GameObject.Find("FirstPlayer"))
        {
            GameObject.Find("Perspective").GetComponent<PFTChange>().ChangePlayer();
        }

        _dataClass = DataClass.Initialize();
        iTween.MoveTo(Capsule, _dataClass.PresentHuaBan.transform.GetChild(1).transform.position, 0.5f);
        iTween.RotateTo(Capsule, _dataClass.PresentHuaBan.transform.GetChild(1).transform.eulerAngles, 0.5f);
        // Started after the tweens so the follow-up rotation begins once they end.
        StartCoroutine(MyMoveTo());
    }

    /// <summary>
    /// Waits the same 0.5 s the ToWatch tweens take, then turns the Capsule's first child to the
    /// Capsule's final rotation over 0.1 s.
    /// </summary>
    IEnumerator MyMoveTo()
    {
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(Capsule.transform.GetChild(0).gameObject, Capsule.transform.eulerAngles, 0.1f);
    }

    /// <summary>
    /// Does nothing unless IsEditor is true. It opens PicMenu when IsMy is set and PicMenu1
    /// otherwise, and in both cases clears IsMenuOpen.
    /// </summary>
    public void PicMenuOpen()
    {
        _dataClass = DataClass.Initialize();
        if (_dataClass.IsEditor)
        {
            ActiveFalse();
            if (_dataClass.IsMy)
            {
                Debug.Log(123);
                _dataClass.IsMenuOpen = false;
                PicMenu.SetActive(true);
                PicMenu1.SetActive(false);
                Debug.Log(123);
                // The derivatives button is enabled only when PicAuthorization maps the current
                // painting's name to "1". A name with no entry throws KeyNotFoundException.
                if (_dataClass.PicAuthorization[_dataClass.PresentHuaBan.name].Equals("1"))
                {
                    Derivatives.interactable = true;
                }
                else
                {
                    Derivatives.interactable = false;
                }

                // TemporaryPhotoFrameData appears to hold two entries per frame, so Count / 2 <= 3
                // means three or fewer frames; e.g. 6 entries give 3 and deleting is disabled, and
                // more frames turn it back on.
                if (_dataClass.TemporaryPhotoFrameData.Count / 2 <= 3)
                {
                    DelPic.interactable = false;
                }
                else
                {
                    DelPic.interactable = true;
                }
            }
            else
            {
                _dataClass.IsMenuOpen = false;
                PicMenu.SetActive(false);
                PicMenu1.SetActive(true);
                if (_dataClass.PicAuthorization[_dataClass.PresentHuaBan.name].Equals("1"))
                {
                    Derivatives1.interactable = true;
                }
                else
                {
                    Derivatives1.interactable = false;

                }
            }
        }
    }

    /// <summary>
    /// Reverses PicMenuOpen: it clears the current painting, shows the joysticks, sets IsMenuOpen
    /// and hides both picture menus.
    /// </summary>
    public void PicMenuClose(string str)
    {
        _dataClass = DataClass.Initialize();
        _dataClass.PresentHuaBan = null;
        ActiveTrue();
        _dataClass.IsMenuOpen = true;
        PicMenu.SetActive(false);
        PicMenu1.SetActive(false);
    }

    public void Savedata(string str)
    {
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["DataSave"]("true");
    }

    public void OpenMessage()
    {
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["OpenMessage"]("测试");
    }

    public void OpenChatRoom()
    {
        print("312424");
        UserData userData = UserData.Initialize();
        // The chat room lookup runs in getChatRoomId.
        StartCoroutine(getChatRoomId(userData.ExpoId));

    }

    //获取房间ID

    IEnumerator getChatRoomId(string expoId)
    {
        UserData _userData = UserData.Initialize();
        Debug.Log(UrlPath.ChatRoomsUrl + _userData.ExpoId);
        // Type is 2 in the Pavilion scene. In any other scene ExpoId is replaced by the Message
        // object's MineInfo.myExpoID and Type becomes 1. Both values stay in the shared UserData
        // afterwards.
        _userData.Type = "2";
        if (!Application.loadedLevelName.Equals("Pavilion"))
        {
            _userData.ExpoId = GameObject.Find("Message").GetComponent<MineInfo>().myExpoID;
            _userData.Type = "1";
        }
        WWW www = new WWW(UrlPath.ChatRoomsUrl + _userData.ExpoId + "&type=" + _userData.Type);

        yield return www;
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();

        // The response is parsed as a dictionary, and its "object" entry is serialized back to
        // JSON and passed to the OpenChatRoom event.
        initInterface.eventHandler.EventTable["OpenChatRoom"](ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(www.text)["object"]));
    }

    /// <summary>
    /// Hides both joysticks; called whenever a menu or list takes over the screen.
    /// </summary>
    private void ActiveFalse()
    {
        LeftJoystick.SetActive(false);
        RightJoystick.SetActive(false);
    }

    private void ActiveTrue()
    {
        LeftJoystick.SetActive(true);
        RightJoystick.SetActive(true);
    }

    public void ThumbUp()
    {
        _dataClass = DataClass.Initialize();
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["ThumbUp"]("1");
    }

    public void OpenArtInfo()
    {
        _dataClass = DataClass.Initialize();
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["OpenArtInfo"](_dataClass.PresentHuaBan.name);
    }


    public void OpenMall()
    {
        _dataClass = DataClass.Initialize();
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["OpenMall"](_dataClass.PresentHuaBan.name);
    }

    /// <summary>
    /// Hides Menu1 when IsMy is set and Menu otherwise; the argument is ignored.
    /// </summary>
    public void IsMy(string IsMy)
    {
        _dataClass = DataClass.Initialize();
        if (_dataClass.IsMy)
        {
            Menu1.SetActive(false);
        }
        else
        {
            Menu.SetActive(false);
        }
    }

    public void FinishExit()
    {
        ExitGame exitGame = GameObject.Find("Mobile").GetComponent<ExitGame>();
	exitGame.Exit();
    }

    /// <summary>
    /// This method and the ones after it fire events with fixed pipe-separated payloads.
    /// </summary>
    public void PictureTest1()
    {
        this.initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        this.initInterface.eventHandler.EventTable["OnChangePicture"]("9c4db2fe-926b-42c9-90fc-4f727454c0bd|0|img");
    }

    public void PictureTest5()
    {
        this.initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        this.initInterface.eventHandler.EventTable["OnChangePicture"]("788ade67-f28c-4b16-9d39-398441dddaf8|0|img");
    }

    public void PictureTest3()
    {
        this.initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // Random.Range with int arguments excludes the upper bound, so the appended digit is 1, 2
        // or 3.
        this.initInterface.eventHandler.EventTable["loadFloor"]("OS_01_floor0"+UnityEngine.Random.Range(1,4));
    }

    public void PhotoFreameTest1()
    {
        this.initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        this.initInterface.eventHandler.EventTable["Savedata"]("F_zs_01|95");
    }

    public void PhotoFreameTest()
    {
        this.initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        this.initInterface.eventHandler.EventTable["ChangePhotoFrame"]("F_os_02|95|img");
    }

    public void PhotoFreameTest4()
    {
        this.initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        this.initInterface.eventHandler.EventTable["ChangePhotoFrame"]("F_zs_01|94|img");
    }

    public void ReturnJiejing()
    {
        // Loads the Block_798 scene by name.
        Application.LoadLevel("Block_798");
    }

    /// <summary>
    /// Unity calls this when a mouse press that began on this object's collider is released; it
    /// only logs.
    /// </summary>
    void OnMouseUp()
    {
        Debug.Log(12312121);
    }
}
