/*
 * Textures the hall model held in _dataClass.Model, then enables the start button.
 * LoadModelTexture reads the "expoPosition" settings, and setTexture walks the model's top-level
 * children in order. Wall and Floor pieces get their textures downloaded one at a time, and other
 * groups only get their texture names tagged. TexturePos is handed to PictureLoad through
 * _dataClass.TextureObj, and other childless parts move FirstPlayer to FigurePos. It then fires
 * "LoadFurniture" and marks the page ready; showButton hides the loading screen only after that.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class TextureLoad : MonoBehaviour
{
    public Sprite image1;
    public Sprite image2;
    public GameObject mButtons;
    public bool canShow;
    public GameObject play;
    /// <summary>
    /// Settings keyed by model child name, then by piece name; each piece entry may hold a
    /// "_MainTex" texture name.
    /// </summary>
    public Dictionary<string, object> jsonData = new Dictionary<string, object>();
    Dictionary<string, object> textureData = new Dictionary<string, object>();
    DataClass _dataClass;
    Texture txt;
    public GameObject Loading;
    public GameObject leftJoystick;
    public GameObject rightJoystick;

    static TextureLoad _textureLoad;

    public void LoadModelTexture(string url)
    {
        _dataClass = DataClass.Initialize();
        InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // TextureBaseData is JSON text whose "expoPosition" value is serialized again and parsed
        // into a dictionary.
        jsonData = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(_dataClass.TextureBaseData)["expoPosition"]));
        StartCoroutine(setTexture(url));
    }

    IEnumerator setTexture(string url)
    {
        Debug.Log("加载贴图  4");
        // Every top-level child except FigurePos needs an entry in jsonData, and each child of
        // Wall, Floor and the other groups needs an entry in its group, or the lookup throws.
        foreach (Transform child in _dataClass.Model.transform)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (child.name.Equals("FigurePos"))
            {

            }
            else
            {
                Debug.Log(child.name);
                Debug.Log(ToolFile.JsonSerialize(jsonData[child.name]));
                data = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(jsonData[child.name]));
                if (child.name.Equals("Wall"))
                {
                    for (int i = 0; i < child.childCount; i++)
                    {
                        Dictionary<string, object> ItemData = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(data[child.GetChild(i).name]));
                        //判断网络加载的贴图 如果没有加载成功则从资源中进行加载
                        if (ItemData.ContainsKey("_MainTex"))
                        {
                            // Each Wall and Floor piece gets a testSaveName, named after its
                            // texture or left empty; ChangeFloorEvent writes to one on every Floor
                            // piece.
                            child.GetChild(i).gameObject.AddComponent<testSaveName>().name = ItemData["_MainTex"].ToString();
                            Debug.Log(url + "/" + ItemData["_MainTex"] + ".jpg");
                            // The texture comes from the given url first and from WallUrl if that
                            // fails; if both fail, the piece keeps its current texture.
                            WWW www = new WWW(url + "/" + ItemData["_MainTex"] + ".jpg");
                            yield return www;
                            if (www.error == null)
                            {
                                // sharedMaterial changes the material asset itself, so every
                                // renderer sharing it shows the new texture.
                                child.GetChild(i).GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex", www.texture);
                            }
                            else
                            {
                                www = new WWW(UrlPath.WallUrl + "/" + ItemData["_MainTex"] + ".jpg");
                                yield return www;
                                if (www.error == null)
                                {
                                    child.GetChild(i).GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex", www.texture);
                                }
                            }
                            ToolFile.GarbageCollection();
                        }
                        else
                        {
                            child.GetChild(i).gameObject.AddComponent<testSaveName>();
                        }
                    }
                }
                else if (child.name.Equals("Floor"))
                {
                    for (int i = 0; i < child.childCount; i++)
                    {
                        Dictionary<string, object> ItemData = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(data[child.GetChild(i).name]));
                        //判断网络加载的贴图 如果没有加载成功则从资源中进行加载
                        if (ItemData.ContainsKey("_MainTex"))
                        {
                            child.GetChild(i).gameObject.AddComponent<testSaveName>().name = ItemData["_MainTex"].ToString();
                            Debug.Log(url + "/" + ItemData["_MainTex"] + ".jpg");
                            WWW www = new WWW(url + "/" + ItemData["_MainTex"] + ".jpg");
                            yield return www;
                            if (www.error == null)
                            {
                                child.GetChild(i).GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex", www.texture);
                            }
                            else
                            {
                                // Floor pieces fall back to FloorUrl, the same folder
                                // ChangeFloorEvent loads from.
                                www = new WWW(UrlPath.FloorUrl + "/" + ItemData["_MainTex"] + ".jpg");
                                yield return www;
                                if (www.error == null)
                                {
                                    child.GetChild(i).GetComponent<Renderer>().sharedMaterial.SetTexture("_MainTex", www.texture);
                                }
                            }
                            ToolFile.GarbageCollection();
                        }
                        else
                        {
                            child.GetChild(i).gameObject.AddComponent<testSaveName>();
                        }
                    }
                }
                else if (child.childCount > 0 && !child.name.Equals("TexturePos"))
                {
                    for (int i = 0; i < child.childCount; i++)
                    {
                        Dictionary<string, object> ItemData = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(data[child.GetChild(i).name]));
                        if (ItemData.ContainsKey("_MainTex"))
                        {
                            child.GetChild(i).gameObject.AddComponent<testSaveName>().name = ItemData["_MainTex"].ToString();
                        }
                    }
                }
                else if (child.name.Equals("TexturePos"))
                {
                    _dataClass = DataClass.Initialize();
                    // PictureLoad.loadHuaban reads this as its list of painting slots, so this
                    // must run before it.
                    _dataClass.TextureObj = child;
                }
                else if (GameObject.Find("FirstPlayer"))
                {
                    GameObject.Find("FirstPlayer").transform.position = GameObject.Find("FigurePos").transform.position;
                    GameObject.Find("FirstPlayer").transform.eulerAngles = GameObject.Find("FigurePos").transform.eulerAngles;
                }
            }
        }
        InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // Each download is awaited inside the loop, so all pieces are handled before this event
        // fires.
        initInterface.eventHandler.EventTable["LoadFurniture"](string.Empty);
        // canShow gates showButton, so the loading screen stays until this point.
        canShow = true;
        if (canShow)
        {
            mButtons.GetComponent<Button>().interactable = true;
            mButtons.transform.GetChild(0).GetComponent<Image>().sprite = image2;
        }
    }


    /// <summary>
    /// 控制页面的显示
    /// </summary>
    public void showButton()
    {
        // Until setTexture finishes, this does nothing.
        if (canShow)
        {
            Destroy(Loading.transform.GetChild(0).gameObject.GetComponent<MyLoading>());
            Loading.SetActive(false);
            leftJoystick.SetActive(true);
            rightJoystick.SetActive(true);
            ToolFile.GarbageCollection();
        }
    }
}
