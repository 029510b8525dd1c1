/*
 * Central table of server addresses, kept as public static fields without readonly, so any code
 * can read or reassign them. Most JSON endpoints end in an open query parameter, so a caller
 * appends an exhibition, artwork or user id directly, and the greeting pair is split into a
 * sender-keyed and a receiver-keyed endpoint. The position update endpoint has no query, and the
 * building address is a path prefix ending in a slash.
 */
using UnityEngine;

/// <summary>
/// Has no instance state; every member is a static string shared by the whole program, so assigning
/// one changes it for every later request built from it.
/// </summary>
public class UrlPath{
    #region  file url
    /// <summary>
    /// The file URL fields start as empty strings rather than null, so concatenating with one
    /// before it is assigned yields only the appended text.
    /// </summary>
    public static string ModelUrl = string.Empty;
    public static string TextureUrl = string.Empty;
    public static string FurnitureUrl = string.Empty;
    public static string PhotoFrameUrl = string.Empty;
    public static string FloorUrl = string.Empty;
    public static string WallUrl = string.Empty;
    public static string LightUrl = string.Empty;
    public static string MusicUrl = string.Empty;
    #endregion

    #region Json URL
    /// <summary>
    /// 数据格式
    /// </summary>
    public static string BasisUrl = "http://logic.exhibit-host.example/d/expomodel/readExpomodel?expoId=";
    /// <summary>
    /// 式样文件Json
    /// </summary>
    public static string JsonUrl = "http://logic.exhibit-host.example/d/expomodel/readExpomodelPosition?infoid=";
    /// <summary>
    /// 更新json格式
    /// </summary>
    public static string UpdateJsonUrl = "http://logic.exhibit-host.example/d/expomodel/updateExpoModelPosition";
    /// <summary>
    /// 更新photoJsonurl
    /// </summary>
    public static string UpdatePhotoFrameUrl = "http://logic.exhibit-host.example/d/expomodel/updateExpoFrameIds?expoId=";
    /// <summary>
    /// 更新艺术品
    /// </summary>
    public static string UpdateArtworkUrl = "http://logic.exhibit-host.example/d/expomodel/updateExpoArtworkIds?expoId=";
    /// <summary>
    /// 展览图片
    /// </summary>
    public static string PaintingUrl = "http://logic.exhibit-host.example/d/expomodel/readExpoArrays?expoId=";
    /// <summary>
    /// 相框图片
    /// </summary>
    public static string PictureUrl = "http://logic.exhibit-host.example/d/expomodel/readArtworkBase64?artworkId=";
    /// <summary>
    /// 聊天室id获取url
    /// </summary>
    public static string ChatRoomsUrl = "http://logic.exhibit-host.example/d/expomodel/readExpoChatroomsid?expoId=";
    /// <summary>
    /// 登录坐标
    /// </summary>
    public static string LoginUrl = "http://logic.exhibit-host.example/d/expomodel/loginExpoUserPosition?userId=";
    /// <summary>
    /// 更新坐标
    /// </summary>
    public static string UpdateUrl = "http://logic.exhibit-host.example/d/expomodel/updateExpoUserPosition?userId=";
    /// <summary>
    /// 退出
    /// </summary>
    public static string ExitBrock = "http://logic.exhibit-host.example/d/expomodel/logoutExpoUserPosition?userId=";
    /// <summary>
    /// 打招呼
    /// </summary>
    public static string SetHello = "http://logic.exhibit-host.example/d/expomodel/sendExpoUserAction?senduserId=";
    /// <summary>
    /// 得到消息
    /// </summary>
    public static string GetHello = "http://logic.exhibit-host.example/d/expomodel/receiveExpoUserAction?receiveuserId=";
    #endregion
    /// <summary>
    /// 获取地址
    /// </summary>
    public static string GetBuilding = "http://static.exhibit-host.example/model/block/";
}
