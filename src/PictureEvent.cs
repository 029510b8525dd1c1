/*
 * Keeps the painting slots in step with the scene. DataClass.PicList holds one entry per slot,
 * indexed like the children of TextureObj: either an artwork id, or "null" plus the index for an
 * empty slot. PictureData, TemporaryPhotoFrameData and PicAuthorization are keyed by artwork id.
 * The public methods show placeholders for empty slots, swap or replace the selected painting
 * (PresentHuaBan), and fill or empty a slot. New artwork is fetched through a metadata request
 * whose "url" field names the image. Paintings with artwork are built by loadHuaBan, which places
 * each one at the slot's pose and destroys objects that share the slot's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VRStandardAssets.Utils;

public class PictureEvent : MonoBehaviour
{
    private DataClass _dataClass;
    private string[] data;
    private Vector3 picScale;

    private GameObject g;

    public void ShowNullPicture(string str = "")
    {
        if (_dataClass == null) {
            _dataClass = DataClass.Initialize();
        }
        
        // Placeholders are built only when NullHuaBan is empty, so calling this again adds no
        // duplicates. Each PicList entry must be non-null here, since IndexOf is called on it.
        if (GameObject.Find("NullHuaBan").transform.childCount == 0)
        {
                for (int i = 0; i < _dataClass.PicList.Count; i++)
                {
                Debug.Log(ToolFile.JsonSerialize(_dataClass.PicList));
                    if (_dataClass.PicList[i].IndexOf("null") != -1)
                    {
                        // The placeholder stands at TextureObj child i and takes the entry's name,
                        // e.g. "null3".
                        loadNullHuaBan(_dataClass.TextureObj.GetChild(i), 1f, 1f, GameObject.Find("NullHuaBan").transform, _dataClass.PicList[i]);
                    }
                }
            
        }
        _dataClass.IsEditor = false;

        //显示画框按钮
        InitInterface init = GameObject.Find("Initialize").GetComponent<InitInterface>();
        init.eventHandler.EventTable["OpenButton"]("Btn");
    }



    //替换画作
    public void OnChangePicture(string newArtworkId)
    {
        // The message parts are: data[0], the new artwork id; data[1], its authorization value
        // (stored by loadArtwork); data[2], the painting type.
        data = newArtworkId.Split('|');
        if (_dataClass == null)
        {
            _dataClass = DataClass.Initialize();
        }
        _dataClass.IsChangePicture = true;
        // An artwork already shown in another slot is swapped with the selected one instead of
        // being downloaded again.
        if (_dataClass.PicList.Contains(data[0]))
        {
            GameObject oldArtworkGame = GameObject.Find(data[0]);
            int exchangeDex = _dataClass.PicList.IndexOf(_dataClass.PresentHuaBan.name);
            string TemporaryString = _dataClass.TemporaryPhotoFrameData[_dataClass.PresentHuaBan.name].ToString();
            // Swaps the two ids. For example, with PicList [A, B], A selected and B requested:
            // exchangeDex is 0, B's index 1 takes A, then index 0 takes B, giving [B, A].
            _dataClass.PicList[_dataClass.PicList.IndexOf(data[0])] = _dataClass.PresentHuaBan.name;
            _dataClass.PicList[exchangeDex] = data[0];            
            _dataClass.TemporaryPhotoFrameData[_dataClass.PresentHuaBan.name] = TemporaryString;
            // The key was just written, so this branch runs: the two objects exchange position and
            // rotation, and each keeps its own frame and texture.
            if (_dataClass.TemporaryPhotoFrameData.ContainsKey(_dataClass.PresentHuaBan.name))
            {
                Debug.Log(data[0]);
                Debug.Log(_dataClass.PictureData[_dataClass.PresentHuaBan.name]);
                Debug.Log(oldArtworkGame.transform);
                Vector3 v3PresentHuaBanPos = _dataClass.PresentHuaBan.transform.position;
                Vector3 v3PresentHuaBanAngle = _dataClass.PresentHuaBan.transform.eulerAngles;
                _dataClass.PresentHuaBan.transform.position = oldArtworkGame.transform.position;
                _dataClass.PresentHuaBan.transform.eulerAngles = oldArtworkGame.transform.eulerAngles;
                oldArtworkGame.transform.position = v3PresentHuaBanPos;
                oldArtworkGame.transform.eulerAngles = v3PresentHuaBanAngle;
            }
            else
            {
                loadHuaBan(_dataClass.PresentHuaBan.transform, _dataClass.PictureData[data[0]], _dataClass.TemporaryPhotoFrameData[_dataClass.PresentHuaBan.name].ToString(), data[0],data[2]);
                Debug.Log(ToolFile.JsonSerialize(_dataClass.PicList));
            }
        }
        else
        {
            // A new artwork replaces the selected painting once it has downloaded; the selected
            // painting's name is passed as the old id.
            StartCoroutine(loadArtwork(_dataClass.PresentHuaBan.name, newArtworkId));
        }
    }

    /// <summary>
    /// Re-enables the placeholder standing where g stands and puts its name back into PicList. The
    /// index comes from the name after "null", e.g. "null3" restores entry 3.
    /// </summary>
    private void ShowNullHuaBan(GameObject g)
    {
        GameObject nullHuaBanFather = GameObject.Find("NullHuaBan");
        if (nullHuaBanFather.transform.childCount > 0)
        {
            for (int i = 0; i < nullHuaBanFather.transform.childCount; i++)
            {
                if (nullHuaBanFather.transform.GetChild(i).transform.position == g.transform.position)
                {
                    GameObject child = nullHuaBanFather.transform.GetChild(i).gameObject;
                    _dataClass.PicList[int.Parse(child.name.Substring(4))] = child.name;
                    child.SetActive(true);
                }
            }
        }
    }

    private IEnumerator loadArtwork(string oldArtworkId, string newArtworkId)
    {
        data = newArtworkId.Split('|');
        Debug.Log(ToolFile.JsonSerialize(_dataClass.PicList));
        Debug.Log(UrlPath.PictureUrl + data[0]);
        WWW www = new WWW(UrlPath.PictureUrl + data[0]);
        yield return www;
        // The first reply is JSON whose "url" field gives the image address; this second request
        // fetches the texture itself.
        www = new WWW(ToolFile.JsonDeserializeDics(www.text)["url"].ToString());
        yield return www;
        // The first entry holding the selected name takes the new id; the loop below catches any
        // other entries with that name.
        _dataClass.PicList[_dataClass.PicList.IndexOf(_dataClass.PresentHuaBan.name)] = data[0];
        _dataClass.PictureData[data[0]] = www.texture;
        _dataClass.PicAuthorization[data[0]] = data[1];
        for (int i = 0; i < _dataClass.PicList.Count; i++)
        {
            if (_dataClass.PicList[i] == _dataClass.PresentHuaBan.name)
            {
                _dataClass.PicList[i] = data[0];
            }
        }
        // The new artwork inherits the selected painting's frame, and the same frame id is also
        // written to PhotoFrame under the new artwork id.
        _dataClass.TemporaryPhotoFrameData[data[0]] = _dataClass.TemporaryPhotoFrameData[_dataClass.PresentHuaBan.name];
        _dataClass.PhotoFrame[data[0]] = _dataClass.TemporaryPhotoFrameData[_dataClass.PresentHuaBan.name];
        // oldArtworkId was read before the downloads began, when it matched PresentHuaBan's name.
        loadHuaBan(_dataClass.PresentHuaBan.transform, _dataClass.PictureData[data[0]],_dataClass.TemporaryPhotoFrameData[oldArtworkId].ToString(), data[0],data[2] );
        Resources.UnloadAsset(www.assetBundle);
    }

    /********************
     * 添加画作
     */
    public void AddPicture(string artworkId)
    {   
        StartCoroutine(loadArtwork(artworkId));
    }

    private IEnumerator loadArtwork(string artworkId)
    {
        if (_dataClass == null)
        {
            _dataClass = DataClass.Initialize();
        }
        _dataClass.IsChangePicture = true;
        // Here the message has two parts: data[0] is the artwork id and data[1] is the painting
        // type.
        data = artworkId.Split('|');
        WWW www = new WWW(UrlPath.PictureUrl + data[0]);
        yield return www;

        WWW www1 = new WWW(ToolFile.JsonDeserializeDics(www.text)["url"].ToString());
        yield return www1;
        _dataClass.PictureData[data[0]] = www1.texture;
        // Kept here, since loadHuaBan raises PicMenuClose, which clears PresentHuaBan.
        GameObject presentHuaBan = _dataClass.PresentHuaBan;
        // The slot is found by position: the TextureObj child standing where the selected
        // placeholder stands gives the PicList index.
        for (int i = 0; i < _dataClass.TextureObj.childCount; i++)
        {
            if (_dataClass.TextureObj.GetChild(i).transform.position == presentHuaBan.transform.position)
            {
                // The empty spot's own entry takes the new artwork, in the frame its placeholder
                // shows (PhotoList[0]); the add message carries no authorization.
                _dataClass.PicList[i] = data[0];
                _dataClass.TemporaryPhotoFrameData[data[0]] = _dataClass.PhotoList[0];
                _dataClass.PicAuthorization[data[0]] = "0";
                loadHuaBan(presentHuaBan.transform, _dataClass.PictureData[data[0]], _dataClass.PhotoList[0], data[0],data[1]);
                presentHuaBan.GetComponent<Renderer>().material.SetTexture("_MainTex", www.texture);
                // The placeholder is renamed to the artworkid given in the metadata and moved
                // under the object named GameObject.
                presentHuaBan.name = ToolFile.JsonDeserializeDics(www.text)["artworkid"].ToString();
                presentHuaBan.transform.parent = GameObject.Find("GameObject").transform;
            }
        }
    }

    /*********************
     * 删除画框
     */
    public void OnDelPicture()
    {
        if (_dataClass == null)
        {
            _dataClass = DataClass.Initialize();
        }
        _dataClass.IsChangePicture = true;
        Debug.Log(_dataClass.PicList.IndexOf(_dataClass.PresentHuaBan.name));
        // The slot is marked empty as PictureLoad marks one ("null" + index) rather than removed,
        // so the other slots keep their indexes.
        int index = _dataClass.PicList.IndexOf(_dataClass.PresentHuaBan.name);
        _dataClass.PicList[index] = "null" + index;
        // The painting keeps its artwork id as its name but loses its texture and moves under
        // NullHuaBan. GameObject.Find returns the first active object with that name.
        GameObject.Find(_dataClass.PresentHuaBan.name).GetComponent<Renderer>().material.SetTexture("_MainTex", null);
        GameObject.Find(_dataClass.PresentHuaBan.name).transform.parent = GameObject.Find("NullHuaBan").transform;
    }

    /*****************
     * 删除空画框
     */
    public void DelNullHuaban(string str)
    {
        // Destroys every placeholder; the argument is not read. Destroy is deferred to the end of
        // the frame, so the loop still visits each child.
        GameObject g = GameObject.Find("NullHuaBan");
        foreach (Transform child in g.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Builds an empty-slot placeholder from the image prefab under father, at child's position,
    /// named after the slot entry. It is turned 90 degrees less about y than child. It gets the
    /// default frame: photoFrameData receives the cached frame object's name and PhotoList[0],
    /// joined by "|".
    /// </summary>
    private void loadNullHuaBan(Transform child, float height, float width, Transform father, string name)
    {
        g = Instantiate(Resources.Load("huaban", typeof(GameObject))) as GameObject;
        g.AddComponent<CloserView>();
        g.name = name;
        g.transform.parent = father.transform;
        g.transform.position = child.transform.position;
        g.AddComponent<BoxCollider>();
        g.AddComponent<CloserView>();
        LoadPhotoFrame.Father = g.transform.GetChild(0).gameObject;
        InitInterface init = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // PhotoFrame must hold a GameObject under PhotoList[0]; any other value makes the cast
        // null, and reading its name then throws.
        init.eventHandler.EventTable["photoFrameData"]((_dataClass.PhotoFrame[_dataClass.PhotoList[0]] as GameObject).name + "|" + _dataClass.PhotoList[0]);
        g.transform.localScale = Vector3.one;
        g.transform.eulerAngles = new Vector3(child.transform.eulerAngles.x, child.transform.eulerAngles.y-90, child.transform.eulerAngles.z);
    }

    /// <summary>
    /// Builds an artwork painting under Picture. It is parked at (10, 10, 10) while photoFrameData
    /// runs, and Waitw then copies child's rotation and position onto it. Scale works as in
    /// PhotoFrameEvent: the longer texture side becomes 1.3, e.g. 800x1600 gives (1, 0.65, 1.3).
    /// </summary>
    private void loadHuaBan(Transform child, Texture texture, string frameId, string artworkid,string type)
    {
       
        Debug.Log(artworkid + "        artworkidartworkidartworkidartworkid");
        GameObject picture = GameObject.Find("Picture");

        //判断生成的是视频画还是图片画
        if (type.Equals("video"))
        {
            g = Instantiate(Resources.Load("videohuaban", typeof(GameObject))) as GameObject;
            g.transform.position = new Vector3(10, 10, 10);
        }
        else {
            g = Instantiate(Resources.Load("huaban", typeof(GameObject))) as GameObject;
            g.transform.position = new Vector3(10, 10, 10);
        }
       


        g.name = artworkid;
        g.transform.GetChild(0).GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
        g.AddComponent<BoxCollider>();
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
        LoadPhotoFrame.Father = g.transform.GetChild(0).gameObject;
        init.eventHandler.EventTable["photoFrameData"](frameId);
        Waitw(g, child);
        init.eventHandler.EventTable["PicMenuClose"]("测试");
        //删除黑画框
        if (picture.transform.childCount > 0)
        {
            for (int i = 0; i < picture.transform.childCount; i++)
            {
                if (picture.transform.GetChild(i).name == child.name)
                {
                    GameObject nullFather = picture.transform.GetChild(i).gameObject;
                    Destroy(nullFather);
                }
            }
        }
        GameObject nullHuaBanFather = GameObject.Find("NullHuaBan");
        if (nullHuaBanFather.transform.childCount > 0)
        {
            for (int i = 0; i < nullHuaBanFather.transform.childCount; i++)
            {
                if (nullHuaBanFather.transform.GetChild(i).name == child.name)
                {
                    GameObject nullFather = nullHuaBanFather.transform.GetChild(i).gameObject;
                    Destroy(nullFather);
                }
            }
        }
    }

    private void Waitw(GameObject go, Transform childg)
    {
        go.transform.eulerAngles = new Vector3(childg.transform.eulerAngles.x, childg.transform.eulerAngles.y, childg.transform.eulerAngles.z);
        go.transform.position = childg.transform.position;
    }
}
