/*
 * Puts one texture, chosen by name, on every child of the scene object called Wall. The texture
 * comes from DataClass.WallDic when it is already there; otherwise a coroutine downloads name.jpg
 * from UrlPath.WallUrl, caches it under the same name and then applies it. The name is kept in a
 * field because ChangeWallTexture writes it onto each wall piece's testSaveName component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using VRStandardAssets.Utils;
public class ChangeWallEvent : MonoBehaviour
{
    private DataClass _dataClass;
    private string name;
    public void loadWall(string name)
    {
        // Stored before the cache lookup, so the cached path also stamps the right name on the
        // walls.
        this.name = name;
        if (_dataClass == null) { 
            _dataClass = DataClass.Initialize(); 
        }
        _dataClass.IsChangeFW = true;
        if (_dataClass.WallDic.ContainsKey(this.name)) {
            ChangeWallTexture(_dataClass.WallDic[this.name]);
        }
        else {
            StartCoroutine(LoadWall(this.name));
        }
    }

    private IEnumerator LoadWall(string name)
    {
        Debug.Log(UrlPath.WallUrl + "/" + name + ".jpg");
        WWW www = new WWW(UrlPath.WallUrl + "/" + name + ".jpg");
        yield return www;
        // A failed download is neither cached nor shown, so a later call tries again.
        if (www.error != null) yield break;
        _dataClass.WallDic[name] = www.texture;
        // The walls record the name of the texture this download brings.
        this.name = name;
        ChangeWallTexture(www.texture);
    }

    public void ChangeWallTexture(UnityEngine.Texture texture)
    {
        GameObject g = GameObject.Find("Wall");
        foreach(Transform child in g.transform) {
            child.GetComponent<testSaveName>().name = name;
            child.GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
        }
    }
}
