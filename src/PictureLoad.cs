/*
 * Fetches the artwork list for the current exhibition and hangs each artwork on a placement slot
 * of the hall model. loadPicture resets the per-load collections and requests the list, and
 * LoadPhotoFrameData downloads each frame not yet cached. loadHuaban then walks the children of
 * _dataClass.TextureObj, which TextureLoad sets, pairing slot i with list entry i. Each painting
 * is a prefab copy scaled to its image, handed to LoadPhotoFrame through the static Father and the
 * "photoFrameData" event, then moved onto its slot. When every slot is handled it fires
 * "loadMusic".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class PictureLoad : MonoBehaviour
{

    DataClass _dataClass;
    Vector3 picScale;
    GameObject paintingObj;
    /// <summary>
    /// picDicData is the parsed reply and picListData its "object" array, which both later
    /// coroutines read.
    /// </summary>
    Dictionary<string, object> picDicData = new Dictionary<string, object>();
    List<object> picListData = new List<object>();
    Dictionary<string, object> picData = new Dictionary<string, object>();
    /// <summary>
    /// Address of the most recent video artwork; loadHuaBan gives it to the video player it
    /// creates.
    /// </summary>
    string videoUrl = string.Empty;
    public void loadPicture(string url)
    {
        _dataClass = DataClass.Initialize();
        // Both are replaced on each load, so their entries follow the slot order of this load
        // alone.
        _dataClass.PicList = new List<string>();
        _dataClass.TemporaryPhotoFrameData = new Dictionary<string, object>();
        StartCoroutine(loadPicture());
    }
    IEnumerator loadPicture()
    {
        //2575&terrace=0  接口参数
        Debug.Log(UrlPath.PaintingUrl + _dataClass.BasisData["expoId"] + "&urltype=" + _dataClass.Terrace + "&locale=zh");
        WWW www = new WWW(UrlPath.PaintingUrl + _dataClass.BasisData["expoId"] + "&urltype=" + _dataClass.Terrace + "&locale=zh");
        yield return www;
        if (www.error == null)
        {
            Debug.Log(www.text);
            picDicData = ToolFile.JsonDeserializeDics(www.text);
            //获取当前场馆所配置的作品链接
            picListData = ToolFile.JsonDeserializeList(ToolFile.JsonSerialize(picDicData["object"]));
            StartCoroutine(LoadPhotoFrameData(picListData));
        }
        else
        {
            Debug.Log("加载图片集合出错！  " + www.error);
        }
    }

    IEnumerator LoadPhotoFrameData(List<object> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // An entry is fetched only when its frameid text is not "null" and the id is not
            // already in the PhotoFrame cache, so a frame id shared by several artworks is
            // downloaded once if that download succeeds.
            if (!ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["frameid"].ToString().Equals("null") && !_dataClass.PhotoFrame.ContainsKey(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["frameid"].ToString()))
            {
                Debug.Log(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["url"].ToString());
                WWW www = new WWW(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["url"].ToString());
                yield return www;
                // A frame that fails to download is not cached; its pictures and the others still
                // load.
                if (www.error != null) continue;
                _dataClass.PhotoList.Add(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["frameid"].ToString());
                //把画关联的画框存储到DataClass
                _dataClass.AddPhotoFrame(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["frameid"].ToString(), www.assetBundle.mainAsset);
                www.assetBundle.Unload(false);
                // The corner bundle comes from "urlAngle" and is cached under the frame id plus
                // "_Angle", the pair LoadPhotoFrame.LoadData looks up.
                www = new WWW(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["urlAngle"].ToString());
                yield return www;
                _dataClass.AddPhotoFrame(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(list[i]))["frameid"].ToString() + "_Angle", www.assetBundle.mainAsset);
                www.assetBundle.Unload(false);
            }
            ToolFile.GarbageCollection();
        }
        // Frames are cached first, so the frame events fired while placing paintings can find
        // them.
        StartCoroutine(loadHuaban(_dataClass.TextureObj));
    }


    IEnumerator loadHuaban(Transform texturePos)
    {
        string url = string.Empty;
        if (texturePos.childCount > 0)
        {
            for (int i = 0; i < texturePos.childCount; i++)
            {
                Debug.Log(picListData.Count);
                // A slot gets an artwork only if an entry exists at the same index and its
                // serialized text holds no "null" anywhere. With 5 slots and 3 entries, slots 3
                // and 4 get placeholders, and entries past the last slot are not used.
                if (i < picListData.Count && ToolFile.JsonSerialize(picListData[i]).IndexOf("null") == -1)
                {

                    Debug.Log(ToolFile.JsonSerialize(picListData[i]));
                    string json = ToolFile.JsonSerialize(picListData[i]);
                    Debug.Log(ToolFile.JsonDeserializeDics(json)["artworkid"].ToString());
                    Debug.Log(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["urlArtwork"].ToString());
                    url = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["urlArtwork"].ToString();
                    //判断artworkID是否为空
                    if (ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString().IndexOf("null") == -1)
                    {
                        if (!_dataClass.PictureData.ContainsKey(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString()))
                        {

                            // An id seen before in this list takes the cached branch below, so each id is added once.
                            _dataClass.PicAuthorization.Add(ToolFile.JsonDeserializeDics(json)["artworkid"].ToString(), ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(json)["artworkdesc"]))["authorization"].ToString());

                            //为数组添加对应的数据
                            _dataClass.PicList.Add(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString());
                            _dataClass.PicStateList.Add(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkType"].ToString());
                            if (ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkType"].ToString().Equals("video"))
                            {
                                videoUrl = url;
                                // For a video, the .jpg beside the .mp4 is loaded as the still:
                                // "a/clip.mp4" becomes "a/clip.jpg". An address without ".mp4"
                                // makes Substring throw.
                                url = url.Substring(0, url.IndexOf(".mp4")) + ".jpg";
                            }
                            Debug.Log(url);
                            WWW www = new WWW(url);
                            yield return www;
                            //存储数据到临时数组用于在 排序后 在批量赋值 
                            _dataClass.TemporaryPhotoFrameData.Add(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString(), ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["frameid"].ToString());
                            // PictureData keeps the texture by artwork id, so a later load takes
                            // the cached branch.
                            _dataClass.PictureData.Add(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString(), www.texture);

                            //传递数据
                            loadHuaBan(texturePos.GetChild(i), www.texture, ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["frameid"].ToString(), ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString(), ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkType"].ToString());

                            ToolFile.GarbageCollection();
                        }
                        //有当前网址缓存的作品
                        else
                        {
                            if (ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkType"].ToString().Equals("video"))
                            {
                                videoUrl = url;
                                url = url.Substring(0, url.IndexOf(".mp4")) + ".jpg";
                            }
                            // Cached artworks reuse the stored texture and skip the download; the
                            // freshly reset list and frame mapping still get their entries.
                            _dataClass.PicList.Add(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString());
                            _dataClass.TemporaryPhotoFrameData[ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString()] = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["frameid"].ToString();
                            loadHuaBan(texturePos.GetChild(i), _dataClass.PictureData[ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString()], ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["frameid"].ToString(), ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkid"].ToString(), ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(picListData[i]))["artworkType"].ToString());
                        }
                    }
                }
                else
                {
                    Debug.Log("null" + i);
                    // Empty slots still take a "null"+index entry in both collections, so PicList
                    // ends up with one entry per slot, in slot order.
                    _dataClass.PicList.Add("null" + i);
                    _dataClass.TemporaryPhotoFrameData.Add("null" + i, string.Empty);
                }

            }
        }
        Debug.Log(ToolFile.JsonSerializeDics(_dataClass.TemporaryPhotoFrameData));
        InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // This runs only after every slot and its download is handled, so music loading starts
        // after the paintings.
        initInterface.eventHandler.EventTable["loadMusic"](UrlPath.MusicUrl);
    }


    void loadHuaBan(Transform child, Texture texture, string frameId, string artworkid, string artworkType)
    {
        // Type "img" uses the "huaban" prefab; any other type uses "videohuaban" and gets the
        // current videoUrl.
        if (artworkType.Equals("img"))
        {
            paintingObj = Instantiate(Resources.Load("huaban", typeof(GameObject))) as GameObject;
        }
        else
        {
            paintingObj = Instantiate(Resources.Load("videohuaban", typeof(GameObject))) as GameObject;
            paintingObj.transform.GetChild(0).GetComponent<MediaPlayerCtrl>().m_strFileName = videoUrl;
        }
        paintingObj.name = artworkid;
        paintingObj.transform.GetChild(0).GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
        paintingObj.transform.parent = GameObject.Find("Picture").transform;
        if (texture.width >= texture.height)
        {
            // The longer image side becomes 1.3 and the other keeps the aspect ratio: 2000x1000
            // gives y 1.3 and z 0.65, while 1000x2000 gives y 0.65 and z 1.3.
            picScale = new Vector3(1, 1.3f, texture.height * (1300f / texture.width) / 1000f);
        }
        else
        {
            picScale = new Vector3(1, texture.width * (1300f / texture.height) / 1000f, 1.3f);
        }
        paintingObj.transform.GetChild(0).transform.localScale = picScale;
        // Father must be set before the event fires, since a cached frame is built during that
        // call. Frame pieces are placed from the father's world pose and parented to it, so they
        // follow the painting when it is turned and moved below.
        LoadPhotoFrame.Father = paintingObj.transform.GetChild(0).gameObject;
        InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        initInterface.eventHandler.EventTable["photoFrameData"](frameId);
        // The painting takes its slot's position and the slot's rotation with 90 taken from y.
        paintingObj.transform.eulerAngles = new Vector3(child.transform.eulerAngles.x, child.transform.eulerAngles.y - 90, child.transform.eulerAngles.z);
        paintingObj.transform.position = child.transform.position;
    }
}
