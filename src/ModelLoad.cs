/*
 * Puts a hall model into the scene from a "modelUrl|jsonUrl" string, reusing a prefab cached in
 * DataClass.BuildData or downloading its asset bundle. It keeps the copy in _dataClass.Model and
 * then fires the "loadJson" event with the config address.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ModelLoad : MonoBehaviour
{
    public GameObject code;
    static ModelLoad _modelLoad;
    TextureLoad textureLoad;
    public DataClass _dataClass;
    InitInterface initInterface;

    public void loadModel(string data)
    {
        Debug.Log(data);
        _dataClass = DataClass.Initialize();
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // For "a/b/Hall,2|cfg" the cache key is "Hall", the last path part before any comma; a
        // string with no '|' makes Substring throw.
        string modelUrl = data.Substring(0, data.IndexOf('|'));
        string jsonUrl = data.Substring(data.IndexOf('|') + 1);
        //判断场馆中的建筑物数组中是否含有该model
        string[] urlParts = modelUrl.Split('/');
        string buildName = urlParts[urlParts.Length - 1].Split(',')[0];
        if (_dataClass.BuildData.ContainsKey(buildName))
        {
            readModel(_dataClass.BuildData[buildName] as GameObject, jsonUrl);
        }
        else
        {
            StartCoroutine(OnInstanceModel(modelUrl, jsonUrl, buildName));
        }
    }

    IEnumerator OnInstanceModel(string url, string jsonUrl, string name)
    {
        Debug.Log(1);
        WWW www = new WWW(url);
        yield return www;
        // On a failed download nothing is cached and "loadJson" is not fired.
        if (www.error == null)
        {
            Debug.Log(url);
            _dataClass.Model = Instantiate(www.assetBundle.mainAsset) as GameObject;
            //存储场馆到DataClass中
            _dataClass.BuildData.Add(name, www.assetBundle.mainAsset);
            initInterface.eventHandler.EventTable["loadJson"](UrlPath.JsonUrl + jsonUrl);
            // Unload(false) keeps the main asset alive for the cache.
            www.assetBundle.Unload(false);
        }
        else
        {
            Debug.Log("wwwError =" + www.error);
        }
        ToolFile.GarbageCollection();
    }

    void readModel(GameObject build, string jsonUrl)
    {
        Debug.Log(23);
        Debug.Log("获取以加载的数据" + build.name);
        _dataClass.Model = Instantiate(build) as GameObject;
        initInterface.eventHandler.EventTable["loadJson"](UrlPath.JsonUrl + jsonUrl);
    }
}
