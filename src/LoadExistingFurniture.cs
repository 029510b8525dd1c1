/*
 * Recreates the furniture saved with a pavilion, then triggers picture loading. LoadFurniture
 * reads the furniturePosition entry of DataClass.TextureBaseData. If that entry is an empty
 * string, loadPicture fires at once; otherwise the entries go into listData and loadFurniture
 * runs. A name not yet in DataClass.Furniture is downloaded as an asset bundle, placed and cached,
 * while a cached name is instantiated through Furniture. Placed pieces get MouseDownEvent and
 * BoxCollider components and go under the Furniture object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class LoadExistingFurniture : MonoBehaviour {
    private DataClass _dataClass;
    private InitInterface initInterface;

    /// <summary>
    /// Filled by LoadFurniture and walked by loadFurniture; each call replaces it.
    /// </summary>
    List<object> listData = new List<object>();

    /// <summary>
    /// 加载现有家具
    /// </summary>
    /// <param name="url"></param>
    public void LoadFurniture(string url)
    {
        initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        Debug.Log("fdsfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdf");
        _dataClass = DataClass.Initialize();
        Debug.Log(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(_dataClass.TextureBaseData)["furniturePosition"]));
        // An empty string value serializes to two quote characters, so a pavilion with no saved
        // furniture skips the download loop.
        if (!ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(_dataClass.TextureBaseData)["furniturePosition"]).Equals("\"\""))
        {
            // Round-trips through JSON to turn the entry into a list of objects.
            listData = ToolFile.JsonDeserializeList(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(_dataClass.TextureBaseData)["furniturePosition"]));
            StartCoroutine(loadFurniture(url));
        }
        else
        {
            initInterface.eventHandler.EventTable["loadPicture"](string.Empty);
        }
    }

    /// <summary>
    /// 添加家具
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    private IEnumerator loadFurniture(string url)
    {
        Debug.Log("fdsfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdfsdf");
        for (int i = 0; i < listData.Count; ++i)
        {
            // Each entry is serialized and parsed again so its name, position and rotation can be
            // read as dictionary values.
            if (!_dataClass.Furniture.ContainsKey(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString()))
            {
                Debug.Log(UrlPath.FurnitureUrl + "/" + ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString() + ".assetbundle");
                // Example: FurnitureUrl "base" and name "chair" give "base/chair.assetbundle".
                WWW www = new WWW(UrlPath.FurnitureUrl + "/" + ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString() + ".assetbundle");

                yield return www;
                Debug.Log(www.error);
                // A piece whose download fails is left out, and the other pieces and the pictures
                // still load.
                if (www.error != null) continue;
                GameObject g = Instantiate(www.assetBundle.mainAsset) as GameObject;
                g.AddComponent<MouseDownEvent>();
				g.AddComponent<BoxCollider>();
                g.transform.parent = GameObject.Find("Furniture").transform;
                g.name = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString();
                // Position and rotation are "x,y,z" strings, e.g. "1.5,0,-3", read with the
                // invariant culture whatever the device's.
                string[] pos = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["position"].ToString().Split(',');
                g.transform.position = new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
                string[] rot = ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["rotation"].ToString().Split(',');
                g.transform.eulerAngles = new Vector3(float.Parse(rot[0], CultureInfo.InvariantCulture), float.Parse(rot[1], CultureInfo.InvariantCulture), float.Parse(rot[2], CultureInfo.InvariantCulture));
                // Caching the main asset under the name makes later entries with the same name use
                // Furniture instead of downloading.
                _dataClass.AddFurniture(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString(), www.assetBundle.mainAsset);
                Debug.Log(www.assetBundle.mainAsset.name);
                // The bundle is freed and its main asset, cached above, is kept.
                www.assetBundle.Unload(false);
            }
            else
            {
                Debug.Log(ToolFile.JsonSerialize(listData[i]));
                Debug.Log(_dataClass.Furniture[ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString()]);
                Furniture(_dataClass.Furniture[ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(listData[i]))["name"].ToString()] as GameObject, ToolFile.JsonSerialize(listData[i]));
            }
        }
        ToolFile.GarbageCollection();
        // Fires after the loop even if some downloads failed.
        initInterface.eventHandler.EventTable["loadPicture"](string.Empty);
    }


    /// <summary>
    /// Instantiates a cached prefab and applies the name, position and rotation from one entry's
    /// JSON, the same way the download path does.
    /// </summary>
    public void Furniture(GameObject g,string json)
    {
        GameObject p = Instantiate(g) as GameObject;
        p.AddComponent<MouseDownEvent>();
        p.AddComponent<BoxCollider>();
        p.transform.parent = GameObject.Find("Furniture").transform;
        p.name = ToolFile.JsonDeserializeDics(json)["name"].ToString();
        string[] pos = ToolFile.JsonDeserializeDics(json)["position"].ToString().Split(',');
        p.transform.position = new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
        string[] rot = ToolFile.JsonDeserializeDics(json)["rotation"].ToString().Split(',');
        p.transform.eulerAngles = new Vector3(float.Parse(rot[0], CultureInfo.InvariantCulture), float.Parse(rot[1], CultureInfo.InvariantCulture), float.Parse(rot[2], CultureInfo.InvariantCulture));
    }
}
