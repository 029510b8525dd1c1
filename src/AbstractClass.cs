using UnityEngine;

/// <summary>
/// Platform bridge to native screens. Method names must match the Android-side methods that
/// AndroidInterface forwards to.
///
/// Each outgoing message to the native app or host page goes through one of these methods. Every
/// method takes a single string, so native calls and page calls share one shape.
/// </summary>
public
abstract class AbstractClass
{

    //OC调用用户列表
    public abstract void OpenUserList(string show);

    //OC调用聊天室
    public abstract void OpenChatRoom(string show);

    //OC调用点赞
    /// <summary>
    /// Implementations should keep the "1" default, since the caller's declared type decides which
    /// default is used.
    /// </summary>
    public abstract void ThumbUp(string num = "1");

    //OC调用分享
    public abstract void OpenShare(string show);

    //向OC传递是否需要显示退出按钮
    public abstract void OpenButton(string Show);

    //向OC传送退出
    public abstract void Finish(string data);

    //向OC传送用户账号
    public abstract void GetUserData(string data);

    //向OC传递获取相框的信息
    public abstract void OpenPhotoFrameList(string data);

    //向OC传递获取图片墙的信息
    public abstract void OpenPictureList(string data);

    //向OC传递是否弹出消息列表
    public abstract void OpenMessage(string show);

    //OC是否需要保存数据
    public abstract void IsSaveData(string show);

    //向OC传递作品简介信息
    public abstract void OpenArtInfo(string show);

    //向OC传递艺术品商城位置
    public abstract void OpenMall(string artworkid);

    //向OC传递去往展馆信息
    public abstract void GoToExpo(string name);

    //向OC传递保存成功信息
    public abstract void SaveOk(string str);

    //向OC传递保存失败信息
    public abstract void SaveFailure(string str);

}
