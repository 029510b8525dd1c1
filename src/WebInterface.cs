/*
 * Sends each AbstractClass call from a player running in a web page to the page's JavaScript
 * through Application.ExternalCall. The call names a function the same as the method and passes
 * the string as its one argument. ExternalCall only reaches JavaScript when the player runs in a
 * browser, and no override reads a reply. IsSaveData alone also changes DataClass state.
 */
using UnityEngine;

public class WebInterface : AbstractClass
{
	private ReceiveMessage receiveMessage = new ReceiveMessage();

	//OC调用用户列表
	public override void OpenUserList (string show)
	{
		Application.ExternalCall ("OpenUserList",show);
	}

	//OC调用聊天室
	public override void OpenChatRoom (string show)
	{
		Application.ExternalCall ("OpenChatRoom",show);
	}

	//OC调用点赞
	public override void ThumbUp (string num = "1")
	{
		// Called through an AbstractClass reference, the num default comes from the base
		// declaration, not this one.
		Application.ExternalCall ("ThumbUp",num);
	}

	//OC调用分享
	public override void OpenShare (string show)
	{
		Application.ExternalCall ("OpenShare",show);
	}


	//向OC传递是否需要显示退出按钮
	public override void OpenButton (string Show)
	{
		Application.ExternalCall ("OpenButton",Show);
	}

	//向OC传送退出
	public override void Finish (string data)
	{
		Application.ExternalCall ("Finish",data);
	}

	//获取用户id
	public override void GetUserData (string data)
	{
		Application.ExternalCall ("GetUserData",data);
	}

	//向OC传递获取相框的信息
	public override void OpenPhotoFrameList (string data)
	{
		Application.ExternalCall ("OpenPhotoFrameList",data);
	}

	//向OC传递获取图片墙的信息
	public override void OpenPictureList (string data)
	{
		Application.ExternalCall ("OpenPictureList",data);
	}

	//是否弹出消息列表
	public override void OpenMessage (string show)
	{
		Application.ExternalCall ("OpenMessage",show);
	}

	//OC是否需要保存数据
	public override void IsSaveData (string show)
	{
		// Unlike the iOS version, show is forwarded unchanged, so the page decides about saving;
		// the menu and editing flags are set back as the other bridges do.
		DataClass data = DataClass.Initialize ();
		data.IsMenuOpen = true;
		Application.ExternalCall ("IsSaveData",show);
		data.IsEditor = true;
	}

	public override void OpenArtInfo (string show)
	{
		Application.ExternalCall ("OpenArtInfo",show);
	}

	public override void OpenMall (string artworkid)
	{
		Application.ExternalCall ("OpenMall",artworkid);
	}

	public override void GoToExpo (string name)
	{
		Application.ExternalCall ("GoToExpo",name);
	}

	public override void SaveOk (string str)
	{
		Application.ExternalCall ("SaveOk",str);
	}

	public override void SaveFailure (string str)
	{
		Application.ExternalCall ("SaveFailure",str);
	}
}
