/*
 * Keeps the program's shared runtime state in one instance, created on first use. It holds caches
 * of downloaded audio, textures and furniture prefabs, raw JSON and server data, the currently
 * selected objects and mode flags. Every script reaches it through Initialize, so all of them read
 * and write the same dictionaries and fields. This class only adds to its dictionaries and never
 * removes from them.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class DataClass {



    /// <summary>
    /// 所有的音乐
    /// </summary>
    public Dictionary<string, AudioClip> AudioData = new Dictionary<string, AudioClip>();

    /// <summary>
    ///相框Dic
    /// </summary>
    public Dictionary<string, object> PhotoFrame = new Dictionary<string, object>();

    /// <summary>
    /// 家具Dic
    /// </summary>
    public Dictionary<string, object> Furniture = new Dictionary<string, object>();

    /// <summary>
    /// 基本数据信息存储
    /// </summary>
    public Dictionary<string, object> BasisData = new Dictionary<string, object>();

    /// <summary>
    /// 展馆数据
    /// </summary>
    public Dictionary<string, object> BuildData = new Dictionary<string, object>();

    /// <summary>
    /// 动态加载的图片
    /// </summary>
    public Dictionary<string, Texture> PictureData = new Dictionary<string, Texture>();

    /// <summary>
    /// 临时属性
    /// </summary>
    public Dictionary<string, object> TemporaryPhotoFrameData = new Dictionary<string, object>();

    /// <summary>
    /// 贴图Dic
    /// </summary>
    public Dictionary<string, Texture> TextureDic = new Dictionary<string, Texture>();
    /// <summary>
    /// 墙纸
    /// </summary>
    public Dictionary<string, Texture> WallDic = new Dictionary<string, Texture>();

    /// <summary>
    /// 地板
    /// </summary>
    public Dictionary<string, Texture> FloorDic = new Dictionary<string, Texture>();

    /// <summary>
    /// 模式（游戏模式 /编辑家具 切换
    /// </summary>
    public bool isFurniture = true;

    public List<string> PicList = new List<string>();

    public List<string> PhotoList = new List<string>();

    public List<string> PicStateList = new List<string>();

    /// <summary>
    /// Maps a painting object's name to "1" when derivatives are allowed. ButtonEvent.PicMenuOpen
    /// reads it.
    /// </summary>
    public Dictionary<string, string> PicAuthorization = new Dictionary<string, string>();

    /// <summary>
    /// Raw JSON stored by LoadJsonData. LoadExistingFurniture reads its furniturePosition entry.
    /// </summary>
    public string TextureBaseData;

    /// <summary>
    /// Prefix for three BasisData keys. For example, if Terrace is "ab", the model URL is read from
    /// the key "aburl".
    /// </summary>
    public string Terrace;

    public GameObject Model;

    /// <summary>
    /// The furniture being edited. It is set to null when editing ends or the piece is deleted.
    /// </summary>
    public GameObject PresentObject;

    /// <summary>
    /// The selected painting object; its name keys PicAuthorization and is sent with the art info
    /// and mall events.
    /// </summary>
    public GameObject PresentHuaBan;

    public GameObject PresentVideoHuaBan;

    public Transform TextureObj;

    public bool IsChangeTexture;

    public bool IsMy = true;

    public string PavilionID;

    public bool isEditorFurniture;

    public List<Rect> rects  = new List<Rect>();
    

    public string FurnitureJson = string.Empty;
    public string ModelJson = string.Empty;


    /// <summary>
    /// 私有静态实例
    /// </summary>
    private static DataClass _dataClass;
    //单例模式
    public static DataClass Initialize()
    {
        // The instance is created on the first call, and later calls return the same one.
        if (_dataClass == null)
        {
            _dataClass = new DataClass();
        }
        return _dataClass;
    }
    

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a duplicate key. LoadExistingFurniture checks
    /// ContainsKey before adding.
    /// </summary>
    public void AddFurniture(string key, object value)
    {
        Furniture.Add(key, value);
    }

    /// <summary>
    /// Also throws ArgumentException if the key is already present.
    /// </summary>
    public void AddPhotoFrame(string key, object value)
    {
        PhotoFrame.Add(key, value);
    }


}
