using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VRStandardAssets.Utils;
public class FurnitureEvent : MonoBehaviour
{
	private DataClass _dataClass;
	public static GameObject g;
	private GameObject jiaju;

	/// <summary>
	/// Loads furniture by name, reusing a cached asset or downloading its asset bundle, then places
	/// a copy.
	/// </summary>
	public void FurnitureLoad(string name)
	{
		_dataClass = DataClass.Initialize();
		_dataClass.IsChangeFurn = true;
		_dataClass.isEditorFurniture = true;
		if (!_dataClass.Furniture.ContainsKey(name))
		{
			Debug.Log(1);
			StartCoroutine(LoadData(name));
		}
		else
		{
			Debug.Log(2);
			InstantiateFurniture(_dataClass.Furniture[name]);
		}
	}

	IEnumerator LoadData(string name)
	{

		Debug.Log(UrlPath.FurnitureUrl + "/" + name + ".assetbundle");
		WWW www = new WWW(UrlPath.FurnitureUrl + "/" + name + ".assetbundle");
		yield return www;
		if (www.error == null)
		{
			Debug.Log("加载家具成功！");
			// The main asset is cached before the bundle is unloaded, so later calls for this name
			// skip the download.
			_dataClass.AddFurniture(name, www.assetBundle.mainAsset);
			InstantiateFurniture(www.assetBundle.mainAsset);
			www.assetBundle.Unload(false);
		}
		else
		{
			Debug.Log("加载家具出错");
		}
		ToolFile.GarbageCollection();
	}
	void InstantiateFurniture(System.Object gameO)
	{
		// FigurePos is the position source that RandomPosition needs, for a prefab set up before too.
		GameObject go = GameObject.Find("FigurePos");
		jiaju = GameObject.Find("TemporaryFurniture");
		_dataClass.PresentObject = null;
		GameObject g = gameO as GameObject;
        // Components are added to the cached prefab itself, so this setup runs only once per
        // prefab.
        if (g.GetComponent<FurnitureControl>() == null)
        {
            g.transform.position = go.transform.position;
            Debug.Log("__________________");
            g.AddComponent<SelectObject>();
            g.AddComponent<FurnitureControl>();
            g.AddComponent<BoxCollider>();
            g.AddComponent<MouseDownEvent>();
        }
		g.transform.position = RandomPosition(g, go);
		// The scene gets a clone, and the clone becomes the object that rotation acts on.
		_dataClass.PresentObject = Instantiate(g) as GameObject;
		_dataClass.PresentObject.transform.parent = jiaju.transform;

	}

	/// <summary>
	/// Picks a point within 1 unit of the reference on x and z at height 0, trying again, up to ten
	/// times, while three or more colliders overlap a sphere as wide as the object.
	/// </summary>
	Vector3 RandomPosition(GameObject g, GameObject go, int tries = 0)
	{
		Vector3 v3 = go.transform.position;
		g.transform.position = new Vector3(UnityEngine.Random.Range((v3.x - 1.0f), (v3.x + 1.0f)), 0, UnityEngine.Random.Range((v3.z - 1.0f), (v3.z + 1.0f)));
		Collider[] colliders = Physics.OverlapSphere(g.transform.position, g.GetComponent<Renderer>().bounds.size.x);
		if (colliders.Length >= 3 && tries < 10)
		{
			// The result of the retry is not used; it moves g, and g's position is read on return.
			RandomPosition(g, go, tries + 1);
		}
		return g.transform.position;
	}
}
