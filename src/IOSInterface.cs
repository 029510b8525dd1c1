/*
 * Carries each AbstractClass call from the Unity player to native iOS code. Every override logs
 * its name and passes its string to an extern function with a matching name.
 * DllImport("__Internal") resolves these functions against code linked into the app binary itself.
 * IsSaveData is the one override that does more than forward.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOSInterface : AbstractClass {

	//OC调用用户列表
	[DllImport ("__Internal")]  
	private static extern void _OpenUserList(string show);  
	
	//OC调用聊天室
	[DllImport ("__Internal")]  
	private static extern void _OpenChatRoom(string  show);

	//OC调用点赞
	[DllImport ("__Internal")]  
	private static extern void _ThumbUp(string num);

	//OC调用分享
	[DllImport ("__Internal")]  
	private static extern void _OpenShare(string  show);

	//向OC传递是否需要显示退出按钮
	[DllImport ("__Internal")]  
	private static extern void _OpenButton(string Show);
	
	//向OC传送退出
	[DllImport ("__Internal")]  
	private static extern void _Finish(string  Exit);
	
	//向OC传送用户账号
	[DllImport ("__Internal")]  
	private static extern void _GetUserData(string  Data);
	
	//向OC传递获取相框的信息
	[DllImport ("__Internal")]  
	private static extern void _OpenPhotoFrameList(string  Data);
	
	//向OC传递获取图片墙的信息
	[DllImport ("__Internal")]  
	private static extern void _OpenPictureList(string  Data);
	
	//向OC传递是否弹出消息列表
	[DllImport ("__Internal")]  
	private static extern void _OpenMessage(string  show);

	//OC是否需要保存数据
	[DllImport ("__Internal")]  
	private static extern void _IsSaveData(string show);

	//向OC传递作品简介信息
	[DllImport ("__Internal")]  
	private static extern void _OpenArtInfo(string Show);

	//向OC传递艺术品商城位置
	[DllImport ("__Internal")]  
	private static extern void _OpenMall(string artWorkid);

	//向OC传递展馆指引信息
	[DllImport ("__Internal")]  
	private static extern void _GoToExpo(string name);

	//向OC传递保存成功信息
	[DllImport ("__Internal")]  
	private static extern void _SaveOk(string name);

	//向OC传递保存失败信息
	[DllImport ("__Internal")]  
	private static extern void _SaveFailure(string name);

	//OC调用用户列表
	public override void OpenUserList (string show)
	{
		Debug.Log ("OpenUserList +    unity3D");
		// The string crosses to the native side as a C string under default marshaling.
		_OpenUserList (show);
	}

	//OC调用聊天室
	public override void OpenChatRoom (string show)
	{
		Debug.Log ("OpenChatRoom +    unity3D");
		_OpenChatRoom (show);
	}

	//OC调用点赞
	public override void ThumbUp (string num = "1")
	{
		Debug.Log ("ThumbUp +    unity3D");
		// When a caller goes through an AbstractClass reference, C# takes the default for num from
		// that static type's declaration, not from this override.
		_ThumbUp (num);
	}

	//OC调用分享
	public override void OpenShare (string show)
	{
		Debug.Log ("OpenShare +    unity3D");
		_OpenShare (show);
	}

	//向OC传递是否需要显示退出按钮
	public override void OpenButton (string Show)
	{
		Debug.Log ("OpenButton +    unity3D");
		_OpenButton (Show);
	}

	//向OC传送退出
	public override void Finish (string data)
	{
		Debug.Log ("Finish +    unity3D");
		_Finish (data);
	}

	//向OC传送用户账号
	public override void GetUserData (string data)
	{
		Debug.Log ("GetUserData +    unity3D");
		_GetUserData (data);
	}

	//向OC传递获取相框的信息
	public override void OpenPhotoFrameList (string data)
	{
		Debug.Log ("OpenPhotoFrameList +    unity3D");
		_OpenPhotoFrameList (data);
	}

	//向OC传递获取图片墙的信息
	public override void OpenPictureList (string data)
	{
		Debug.Log ("OpenPictureList +    unity3D");
		_OpenPictureList (data);
	}

	//向OC传递是否弹出消息列表
	public override void OpenMessage (string show)
	{
		Debug.Log ("OpenMessage +    unity3D");
		_OpenMessage (show);
	}
	
	//OC是否需要保存数据
	public override void IsSaveData (string show)
	{
		Debug.Log ("IsSaveData +    unity3D");

		DataClass data = DataClass.Initialize ();
		// This is set before the check, so the menu is marked open whichever branch follows.
		data.IsMenuOpen = true;

		// The show argument is not used: the decision comes only from the four change flags. With
		// any flag set, "true" is sent so the native side can run the save. With none set, there
		// is nothing to save and the NullScenes scene is loaded.
		if(data.IsChangeFW || data.IsChangeFurn || data.IsChangePhoto || data.IsChangePicture){
			Debug.Log ("true +    unity3D");
			_IsSaveData ("true");
		}else{
			Debug.Log ("false +    unity3D");
			Application.LoadLevel ("NullScenes");
		}

		// Application.LoadLevel takes effect at the end of the frame, so this line still runs and
		// resets IsEditor on both branches.
		data.IsEditor = true;
	}

	public override void OpenArtInfo (string show)
	{
		Debug.Log ("OpenArtInfo +    unity3D");
		_OpenArtInfo (show);
	}

	public override void OpenMall (string artworkid)
	{
		Debug.Log ("OpenMall +    unity3D");
		_OpenMall (artworkid);
	}

	public override void GoToExpo (string name)
	{
		Debug.Log ("GoToExpo +    unity3D");
		_GoToExpo (name);
	}

	//向OC传递保存成功信息
	public override void SaveOk (string str)
	{
		Debug.Log ("SaveOk +    unity3D");
		_SaveOk (str);
	}

	//向OC传递保存失败信息
	public override void SaveFailure (string str)
	{
		Debug.Log ("SaveFailure +    unity3D");
		_SaveFailure (str);
	}
}
