using UnityEngine;

public class ChangeFloorEvent : MonoBehaviour
{ 
    DataClass _dataClass;

    string name = string.Empty;

    /// <summary>
    /// Flags a floor change, then uses a cached texture or downloads by name.
    /// </summary>
    public void loadFloor(string name)
    {
        this.name = name;
        if (_dataClass == null)
        {
            _dataClass = DataClass.Initialize();
        }
        _dataClass.IsChangeFW = true;
        //判断地板改变的时候 当前的地板是否已经有加载过得地板 如果有则切换纹理 如果没有则网络加载
        if (_dataClass.FloorDic.ContainsKey(this.name))
        {
            ChangeFloorTexture(_dataClass.FloorDic[this.name]);
        }
        else
        {
            StartCoroutine(LoadFloor(this.name));
        }
    }

    System.Collections.IEnumerator LoadFloor(string name)
    {
        Debug.Log(UrlPath.FloorUrl + "/" + name + ".jpg");
        WWW www = new WWW(UrlPath.FloorUrl + "/" + name + ".jpg");
        yield return www;
        // A failed download is neither cached nor shown, so a later call tries again.
        if (www.error != null) yield break;
        _dataClass.FloorDic[name] = www.texture;
        // The tiles record the name of the texture this download brings.
        this.name = name;
        ChangeFloorTexture(www.texture);
    }

    /// <summary>
    /// Every child of "Floor" must carry testSaveName, or this throws on the first that lacks it.
    /// </summary>
    public void ChangeFloorTexture(Texture texture)
    {
        GameObject floor = GameObject.Find("Floor");
        foreach (Transform child in floor.transform)
        {
            child.GetComponent<testSaveName>().name = name;
            // Uses .material, so each tile gets its own copy instead of changing the shared
            // material.
            child.GetComponent<Renderer>().material.SetTexture("_MainTex", texture);
        }
    }
}
