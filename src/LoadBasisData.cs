/*
 * Downloads the basic expo data for an expo id and stores it in DataClass.BasisData. It copies the
 * URLs from that data into UrlPath and then starts loading the model. BasisDataLoad records the id
 * as PavilionID and runs loadData as a coroutine. On success, loadData fires loadModel with the
 * model URL and the data's id joined by "|". On error it only logs, and loadModel does not fire.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 加载基础数据
/// </summary>
public class LoadBasisData : MonoBehaviour
{
    private DataClass _dataClass;
    
    public void BasisDataLoad(string expoId)
    {
        _dataClass = DataClass.Initialize();
        _dataClass.PavilionID = expoId;
        StartCoroutine(loadData(UrlPath.BasisUrl+expoId));
    }

    /// <summary>
    /// 协程 加载 基础数据
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public IEnumerator loadData(string url)
    {
        Debug.Log("加载基础数据 1"+url);
        //申明一个WWW指向json数据所在的位置
        WWW www = new WWW(url);

        //先让协程等下WWW返回数据，否则执行到下面数据为初始化的状态
        yield return www;

        if (www.error == null)
        {
            Debug.Log(www.text);
            _dataClass.BasisData = ToolFile.JsonDeserializeDics(www.text);
            // Terrace must be set before this runs, because three keys are built from it. A
            // missing key throws KeyNotFoundException and ends the coroutine before loadModel
            // fires.
            UrlPath.ModelUrl = _dataClass.BasisData[_dataClass.Terrace+"url"].ToString();
            UrlPath.FloorUrl = _dataClass.BasisData["floorurl"].ToString();
            UrlPath.WallUrl = _dataClass.BasisData["wallpaperurl"].ToString();
            UrlPath.TextureUrl = _dataClass.BasisData["url"].ToString();
            UrlPath.MusicUrl = _dataClass.BasisData["backMusicUrl"].ToString();
            UrlPath.PhotoFrameUrl = _dataClass.BasisData[_dataClass.Terrace + "PhotoFrameUrl"].ToString();
            Debug.Log(UrlPath.PhotoFrameUrl);
            UrlPath.FurnitureUrl = _dataClass.BasisData[_dataClass.Terrace + "FurnitureUrl"].ToString();
            ToolFile.GarbageCollection();
            InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
            // Example: a model URL "u" and id 7 send "u|7".
            initInterface.eventHandler.EventTable["loadModel"](_dataClass.BasisData[_dataClass.Terrace + "url"].ToString() + "|" + _dataClass.BasisData["id"].ToString());
        }
        else
        {
            Debug.Log("加载基础数据出错");
        }
        ToolFile.GarbageCollection();
    }
}
