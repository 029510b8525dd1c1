using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 加载 游戏视线贴图json
/// </summary>
public class LoadJsonData : MonoBehaviour {
    private DataClass _dataClass;

    private EventHandler eventHandler = EventHandler.Instance();

    public void LoadJson(string url)
    {
        _dataClass = DataClass.Initialize();
        StartCoroutine(loadJson(url));
    }

    /// <summary>
    /// 加载 视线json数据
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private IEnumerator loadJson(string url)
    {
        Debug.Log("加载json  3"+url);

        //申明一个WWW指向json数据所在的位置
        WWW www = new WWW(url);

        //先让协程等下WWW返回数据，否则执行到下面数据为初始化的状态
        yield return www;
        if (www.error == null)
        {
            Debug.Log(www.text);
            InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
            // TextureBaseData must be stored before the event, because later steps read it.
            _dataClass.TextureBaseData = www.text;
            initInterface.eventHandler.EventTable["loadModelTexture"](UrlPath.TextureUrl);
        }
        else
        {
            Debug.Log(www.error);
        }
        ToolFile.GarbageCollection();
    }
}
