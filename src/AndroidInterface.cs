/*
 * Android implementation of the bridge. Each override logs its own name and hands its argument to
 * MyAndroidPlayer.SendMessage under a method name equal to the override's name, so the native side
 * receives one string per call. IsSaveData is the one method with logic of its own: it answers
 * from the DataClass change flags rather than from its argument, and it sets two editing flags
 * around the reply.
 */
using UnityEngine;

public class AndroidInterface : AbstractClass {

	public override void OpenUserList(string show) {
		
		Debug.Log("OpenUserList");
		MyAndroidPlayer.SendMessage("OpenUserList", show);
	}


	public override void OpenChatRoom(string show) {

		Debug.Log("OpenChatRoom");
		MyAndroidPlayer.SendMessage("OpenChatRoom", show);
	}

    public override void ThumbUp(string num = "1")
    {

        Debug.Log("ThumbUp");
        MyAndroidPlayer.SendMessage("ThumbUp", num);
    }

    public override void OpenShare(string show)
    {

        Debug.Log("OpenShare");
        MyAndroidPlayer.SendMessage("OpenShare", show);
    }

    public override void OpenButton(string show){

		Debug.Log("OpenButton");
		MyAndroidPlayer.SendMessage("OpenButton",show);

	}

    public override void Finish(string data)
    {
        Debug.Log("Finish");
        MyAndroidPlayer.SendMessage("Finish", data);
    }

    public override void GetUserData(string data)
    {
        Debug.Log("GetUserData");
        MyAndroidPlayer.SendMessage("GetUserData",data);
    }

    public override void OpenPhotoFrameList(string data)
    {

        Debug.Log("OpenPhotoFrameList");
        MyAndroidPlayer.SendMessage("OpenPhotoFrameList", data);
    }

    public override void OpenPictureList(string data)
    {


        Debug.Log("OpenPictureList");
        MyAndroidPlayer.SendMessage("OpenPictureList", data);


    }

    public override void OpenMessage(string show) {

        Debug.Log("OpenMessage");
        MyAndroidPlayer.SendMessage("OpenMessage", show);
    }

    /// <summary>
    /// IsMenuOpen is set before the reply and IsEditor after it, both on the instance that
    /// DataClass.Initialize returns.
    /// </summary>
    public override void IsSaveData(string show)
    {
        DataClass dataclass = DataClass.Initialize();

        dataclass.IsMenuOpen = true;

        // Sends "true" if any of the four change flags is set (for example only IsChangePhoto) and
        // "false" only when all four are clear. The show argument plays no part in the reply.
        if(dataclass.IsChangeFW|| dataclass.IsChangeFurn || dataclass.IsChangePhoto || dataclass.IsChangePicture)
        {
            Debug.Log("true");
            MyAndroidPlayer.SendMessage("IsSaveData","true");
        }else
        {
            Debug.Log("false");
            MyAndroidPlayer.SendMessage("IsSaveData", "false");
        }
        dataclass.IsEditor = true;
    }

    public override void OpenArtInfo(string show)
    {
        Debug.Log("OpenArtInfo");
        MyAndroidPlayer.SendMessage("OpenArtInfo", show);
    }

    public override void OpenMall(string artworkid)
    {
        Debug.Log("OpenMall");
        MyAndroidPlayer.SendMessage("OpenMall",artworkid);
    }

    public override void GoToExpo(string name)
    {
        Debug.Log("GoToExpo");
        MyAndroidPlayer.SendMessage("GoToExpo", name);
    }

    public override void SaveOk(string str)
    {
        Debug.Log("SaveOk");
        MyAndroidPlayer.SendMessage("SaveOk",str);   
    }

    public override void SaveFailure(string str)
    {
        Debug.Log("SaveFailure");
        MyAndroidPlayer.SendMessage("SaveFailure", str);
    }
}
