/*
 * Puts a chosen frame on paintings: either the one selected while the picture menu is open, or all
 * of them. ChangePhotoFrame splits a message such as "a|b|video" into bundle name, frame key and
 * painting type, and caches the frame bundles when the key is missing. Each painting is then
 * rebuilt rather than edited: loadHuaBan makes a fresh prefab with the same texture and pose,
 * raises photoFrameData with the frame key, and the old object is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VRStandardAssets.Utils;
public class PhotoFrameEvent : MonoBehaviour
{
    private DataClass _dataClass;
    private string[] data;
    private Vector3 picScale;
    private GameObject g;


    List<object> picListData = new List<object>();
    public void ChangePhotoFrame(string name)
    {
        data = name.Split('|');
        if (_dataClass == null) {
            _dataClass = DataClass.Initialize();
        }
        _dataClass.IsChangePhoto = true;
        // The cache is checked by the key (data[1]), while the download is addressed by the bundle
        // name (data[0]). A message needs at least two parts, and three when a single painting is
        // being changed.
        if (!_dataClass.PhotoFrame.ContainsKey(data[1])) {
            StartCoroutine(loadPhotoFrame(data[0]));
        }
        else {
            ChangeAllPhotoFrame(data[1]);
        }
    }
    private IEnumerator loadPhotoFrame(string name)
    {
        // This download keeps its own choice, since a choice made while it runs replaces the field.
        string[] data = this.data;
        WWW www = new WWW(UrlPath.PhotoFrameUrl + "/" + name + "/" + name + ".assetbundle");
        yield return www;
        _dataClass.PhotoFrame[data[1]] = www.assetBundle.mainAsset;
        // Unload(false) drops the bundle's data but keeps the loaded mainAsset that was just
        // cached.
        www.assetBundle.Unload(false);

        // The _Angle bundle from the same folder is cached under the key plus "_Angle" before any
        // painting is rebuilt.
        www = new WWW(UrlPath.PhotoFrameUrl + "/" + name + "/" + name + "_Angle.assetbundle");
        yield return www;
        _dataClass.PhotoFrame[data[1] + "_Angle"] = www.assetBundle.mainAsset;
        www.assetBundle.Unload(false);
        // ChangeAllPhotoFrame reads the field, so it gets this download's choice back.
        this.data = data;
        ChangeAllPhotoFrame(data[1]);
    }

    private void ChangeAllPhotoFrame(string name)
    {
        GameObject Canvas = GameObject.Find("Canvas");
        Debug.Log(Canvas.GetComponent<ButtonEvent>().PicMenu.activeSelf);
        //判断是单张替换 还是加载
        if (Canvas.GetComponent<ButtonEvent>().PicMenu.activeSelf) {
            // Records the chosen frame per artwork id; PictureEvent reads this back when that
            // painting is rebuilt later.
            _dataClass.TemporaryPhotoFrameData[_dataClass.PresentHuaBan.name] = data[1];
            // Kept here, since loadHuaBan raises PicMenuClose, which clears PresentHuaBan.
            GameObject presentHuaBan = _dataClass.PresentHuaBan;
            loadHuaBan(presentHuaBan.transform, _dataClass.PictureData[presentHuaBan.name], name, presentHuaBan.name, data[2]);
            // The old painting goes once the new one has copied its pose.
            Destroy(presentHuaBan);
            _dataClass.PresentHuaBan = null;
        }
        else
        {
            loadHuaban(GameObject.Find("TemporaryPicture").transform, name);
        }
    }
    private void loadHuaban(Transform temporaryParent, string name)
    {
        GameObject picture = GameObject.Find("Picture");
        GameObject temporaryPictureFather = GameObject.Find("TemporaryPicture");
        if (picture.transform.childCount > 0)
        {
            int dexStatus = 0;
            // Reparenting takes effect at once, so index 0 is always the next remaining child. The
            // loop ends when Picture is empty and every painting sits under TemporaryPicture.
            while (dexStatus == 0)
            {
                if (picture.transform.childCount > 0)
                {
                    picture.transform.GetChild(dexStatus).transform.parent = temporaryPictureFather.transform;
                }
                else
                {
                    dexStatus = 1;
                }
            }
        }
        if (temporaryPictureFather.transform.childCount > 0)
        {
            
            // Each child carries its own artwork id (its name) and type (a video painting has a
            // player); the lists' indexes stop matching the children once a spot is empty or a
            // picture was replaced.
            for (int i = 0; i < temporaryPictureFather.transform.childCount; i++)
            {
                string artworkid = temporaryPictureFather.transform.GetChild(i).name;
                string type = temporaryPictureFather.transform.GetChild(i).GetChild(0).GetComponent<MediaPlayerCtrl>() != null ? "video" : "img";
                Debug.Log(i < _dataClass.PicList.Count && artworkid.IndexOf("null") < 0);
                // A child is rebuilt only when its position is within PicList's length and its
                // name is not an empty-slot marker. Otherwise a null entry is appended to PicList,
                // and the child is simply destroyed below.
                if (i < _dataClass.PicList.Count && artworkid.IndexOf("null") < 0)
                {
                    loadHuaBan(temporaryPictureFather.transform.GetChild(i), _dataClass.PictureData[artworkid], name, artworkid, type);
                    _dataClass.TemporaryPhotoFrameData[artworkid] = data[1];
                    
                }
                else
                {
                    
                    _dataClass.PicList.Add(null);
                }
            }
        }
        //删除临时父物体下的所有子物体
        if (temporaryPictureFather.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so the new paintings, already under
            // Picture, are untouched and the old ones vanish together.
            for (int i = temporaryPictureFather.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(temporaryPictureFather.transform.GetChild(i).gameObject);
            }
        }


        Debug.Log("替换画作成功！");
    }

    /// <summary>
    /// Builds a painting under Picture from the video or image prefab, named after the artwork. The
    /// texture's longer side becomes 1.3 and the other side is scaled to match, e.g. 2000x1000
    /// gives (1, 1.3, 0.65) and 1000x2000 gives (1, 0.65, 1.3). LoadPhotoFrame.Father is
    /// overwritten for each painting built, before photoFrameData is raised.
    /// </summary>
    private void loadHuaBan(Transform child, Texture texture, string frameId, string artworkid,string type)
    {
        //判断生成的是视频画还是图片画
        if (type.Equals("video"))
        {
            g = Instantiate(Resources.Load("videohuaban", typeof(GameObject))) as GameObject;
            // A video painting keeps the video file of the painting it replaces, read from the old
            // object's first child.
            g.transform.GetChild (0).GetComponent<MediaPlayerCtrl>().m_strFileName =  child.transform.GetChild(0).GetComponent<MediaPlayerCtrl>().m_strFileName;
        }
        else
        {
            g = Instantiate(Resources.Load("huaban", typeof(GameObject))) as GameObject;
        }
        g.name = artworkid;
        g.transform.GetChild(0).GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
        g.AddComponent<CloserView>();
        g.transform.parent = GameObject.Find("Picture").transform;
        LoadPhotoFrame.Father = g.transform.GetChild(0).gameObject;
        InitInterface init = GameObject.Find("Initialize").GetComponent<InitInterface>();
        if (texture.width >= texture.height)
        {
            picScale = new Vector3(1f, 1.3f, (texture.height * (1300f / texture.width) / 1000));
        }
        else
        {
            picScale = new Vector3(1f, (texture.width * (1300f / texture.height) / 1000), 1.3f);
        }
        g.transform.GetChild(0).transform.localScale = picScale;
        init.eventHandler.EventTable["photoFrameData"](frameId);

        g.transform.eulerAngles = child.transform.eulerAngles;
        g.transform.position = child.transform.position;
        init.eventHandler.EventTable["PicMenuClose"]("测试");
    }
}
