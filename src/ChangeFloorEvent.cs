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
        // Add throws if the same name finishes loading twice before it is cached.
        _dataClass.FloorDic.Add(name, www.texture);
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
