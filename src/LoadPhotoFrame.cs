/*
 * Builds a four-sided frame around a painting from two prefabs, a side piece and a corner piece.
 * PhotoFrameData parses a "folder|key" string. It then either reads the pair from the
 * DataClass.PhotoFrame cache or starts loadPhotoFrame, which downloads both bundles, caches them
 * under the key and under the key plus "_Angle", and then goes on the same way. LoadData fetches
 * the pair, and initPhotoFrame copies them onto the static Father, which callers set beforehand.
 * After a download, Father is read when the pieces are built.
 */
using UnityEngine;
using System.Collections;

public class LoadPhotoFrame : MonoBehaviour
{
    /// <summary>
    /// The painting surface the sides attach to: its local scale gives their lengths and its
    /// renderer bounds give their places.
    /// </summary>
    public static GameObject Father;
    static GameObject PhotoFrame;
    static GameObject jiao;
    private DataClass _dataClass;
    /// <summary>
    /// data[0] names the bundle folder and file, and data[1] the cache key; loadPhotoFrame reads
    /// data[1] once its downloads finish.
    /// </summary>
    string[] data = new string[2];

    //切割其他脚本传过来的参数
    public void PhotoFrameData(string name)
    {
        // For "oak|7", data[0] is "oak" and data[1] is "7". For "oak", data[1] stays null until
        // the uncached branch sets it. For "oak|", the key is an empty, non-null string.
        data = new string[2];
        Debug.Log(name);
        data[0] = name.Split('|')[0];
        Debug.Log(name.Split('|').ToString());
        if (name.Split('|').Length > 1)
        {
            data[1] = name.Split('|')[1];
        }
        _dataClass = DataClass.Initialize();
        // With a key, the cache is checked under the key but the download uses the folder name, so
        // one bundle folder can serve several keys.
        if (data[1] != null)
        {
            if (_dataClass.PhotoFrame.ContainsKey(data[1]))
            {
                LoadData(data[1]);
            }
            else
            {
                StartCoroutine(loadPhotoFrame(data[0]));
            }
        }
        else
        {
            if (_dataClass.PhotoFrame.ContainsKey(name))
            {
                LoadData(name);
            }
            else
            {
                Debug.Log(name);
                Debug.Log(_dataClass.PhotoFrame.ContainsKey(name));
                // The name is the key the download is cached under.
                data[1] = name;
                StartCoroutine(loadPhotoFrame(name));
            }
        }    
    }
    //加载画框
    IEnumerator loadPhotoFrame(string name)
    {
        Debug.Log(UrlPath.PhotoFrameUrl+ "/" + name + "/" + name + ".assetbundle");
        WWW www = new WWW(UrlPath.PhotoFrameUrl + "/" + name + "/" + name + ".assetbundle");
        yield return www;
        // A failed download leaves the painting without a frame.
        if (www.error != null) yield break;
        if (data[1] != null)
        {
            _dataClass.AddPhotoFrame(data[1],www.assetBundle.mainAsset);
        }
        else
        {
            _dataClass.AddPhotoFrame(name, www.assetBundle.mainAsset);
        }
        // Unload(false) frees the bundle but keeps its loaded main asset, so the cached prefab can
        // still be copied.
        www.assetBundle.Unload(false);
        www = new WWW(UrlPath.PhotoFrameUrl + "/" + name + "/" + name + "_Angle.assetbundle");
        yield return www;
        if (www.error != null) yield break;
        if (data[1] != null)
        {
            _dataClass.AddPhotoFrame(data[1] +"_Angle", www.assetBundle.mainAsset);
        }
        else
        {
            _dataClass.AddPhotoFrame(name + "_Angle", www.assetBundle.mainAsset);
        }
        www.assetBundle.Unload(false);
        // data[1] is the frame id, or the name when none was given.
        LoadData(data[1]);
        ToolFile.GarbageCollection();
    }

    void LoadData(string name)
    {
        // Both keys must be cached or the lookup throws; the as-casts give null for cached objects
        // that are not GameObjects.
        PhotoFrame = _dataClass.PhotoFrame[name] as GameObject;
        jiao = _dataClass.PhotoFrame[name + "_Angle"] as GameObject;
        initPhotoFrame(PhotoFrame, jiao);
    }


    void initPhotoFrame(GameObject frame,GameObject angle)
    {
        AddUpBox(Father, frame, angle);
        AddDownBox(Father, frame, angle);
        AddLeftBox(Father, frame, angle);
        AddRightBox(Father, frame, angle);
    }


    /// <summary>
    /// 添加上方画框
    /// </summary>
    public static void AddUpBox(GameObject father, GameObject photoFrame, GameObject angle)
    {
        // Each Add method copies the side prefab and stretches its y scale to one father edge,
        // with the texture scale set to match so the pattern repeats: an edge of 1.3 tiles the
        // texture 1.3 times.
        photoFrame = Instantiate(photoFrame) as GameObject;
        photoFrame.transform.localScale = new Vector3(1, father.transform.localScale.y, 1);
        photoFrame.transform.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(photoFrame.transform.localScale.y, 1));
        photoFrame.name = "up";
        angle = Instantiate(angle) as GameObject;
        // The corner copy has no parent yet, so this moves it in world space, pushing its z by
        // half the extra length (0.15 for a side of 1.3) to reach the side's end. Its second
        // child's texture is offset by the side length so the pattern runs on.
        angle.transform.localPosition = new Vector3(angle.transform.position.x, angle.transform.position.y, angle.transform.position.z + (photoFrame.transform.localScale.y - 1) / 2);
        angle.transform.GetChild(1).GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(photoFrame.transform.localScale.y, 0));
        // Parenting before the side is turned and moved makes the corner follow it; setting parent
        // keeps the corner's world position.
        angle.transform.parent = photoFrame.transform;
        // The top side takes the father's Euler angles with 180 taken from x. It sits at the
        // father's centre plus the world half-height of its bounds, then is parented with that
        // pose kept.
        photoFrame.transform.eulerAngles = new Vector3(father.transform.eulerAngles.x - 180, father.transform.eulerAngles.y, father.transform.eulerAngles.z);
        photoFrame.transform.position = new Vector3(father.transform.position.x, father.transform.position.y + father.transform.GetComponent<Renderer>().bounds.extents.y, father.transform.position.z);
        photoFrame.transform.parent = father.transform;
    }


    /// <summary>
    /// 添加下方画框
    /// </summary>
    public static void AddDownBox(GameObject father, GameObject photoFrame, GameObject angle)
    {
        photoFrame = Instantiate(photoFrame) as GameObject;
        photoFrame.transform.localScale = new Vector3(1, father.transform.localScale.y, 1);
        photoFrame.transform.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(photoFrame.transform.localScale.y, 1));
        photoFrame.name = "Down";
        angle = Instantiate(angle) as GameObject;
        angle.transform.localPosition = new Vector3(angle.transform.position.x, angle.transform.position.y, angle.transform.position.z + (photoFrame.transform.localScale.y - 1) / 2);
        angle.transform.GetChild(1).GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(photoFrame.transform.localScale.y, 0));
        angle.transform.parent = photoFrame.transform;
        // The bottom side sits half the bounds height below the centre, with the father's rotation
        // unchanged.
        photoFrame.transform.position = new Vector3(father.transform.position.x, father.transform.position.y - father.transform.GetComponent<Renderer>().bounds.extents.y, father.transform.position.z);
        photoFrame.transform.eulerAngles = father.transform.eulerAngles;
        photoFrame.transform.parent = father.transform;
    }




    /// <summary>
    /// 添加左方画框
    /// </summary>
    public static void AddLeftBox(GameObject father, GameObject photoFrame, GameObject angle)
    {
        photoFrame = Instantiate(photoFrame) as GameObject;
        // Left and right sides take their length from the father's z scale instead of y.
        photoFrame.transform.localScale = new Vector3(1, father.transform.localScale.z, 1);
        photoFrame.transform.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(photoFrame.transform.localScale.y, 1));
        photoFrame.name = "Left";
        angle = Instantiate(angle) as GameObject;
        angle.transform.localPosition = new Vector3(angle.transform.position.x, angle.transform.position.y, angle.transform.position.z + (photoFrame.transform.localScale.y - 1) / 2);
        angle.transform.GetChild(1).GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(photoFrame.transform.localScale.y, 0));
        angle.transform.parent = photoFrame.transform;
        // This side sits half the bounds depth toward negative z, with 270 taken from the father's
        // x angle.
        photoFrame.transform.position = new Vector3(father.transform.position.x, father.transform.position.y, father.transform.position.z - father.transform.GetComponent<Renderer>().bounds.extents.z);
        photoFrame.transform.eulerAngles = new Vector3(father.transform.eulerAngles.x - 270, father.transform.eulerAngles.y, father.transform.eulerAngles.z);
        photoFrame.transform.parent = father.transform;
    }


    /// <summary>
    /// 添加右方画框
    /// </summary>
    public static void AddRightBox(GameObject father, GameObject photoFrame, GameObject angle)
    {
        photoFrame = Instantiate(photoFrame) as GameObject;
        photoFrame.transform.localScale = new Vector3(1, father.transform.localScale.z, 1);
        photoFrame.transform.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(photoFrame.transform.localScale.y, 1));
        photoFrame.name = "Right";
        angle = Instantiate(angle) as GameObject;
        angle.transform.localPosition = new Vector3(angle.transform.position.x, angle.transform.position.y, angle.transform.position.z + (photoFrame.transform.localScale.y - 1) / 2);
        angle.transform.GetChild(1).GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(photoFrame.transform.localScale.y, 0));
        angle.transform.parent = photoFrame.transform;
        photoFrame.transform.position = new Vector3(father.transform.position.x, father.transform.position.y, father.transform.position.z + father.transform.GetComponent<Renderer>().bounds.extents.z);
        // This side sits half the bounds depth toward positive z; its x angle is set to -180
        // outright, with the father's y and z.
        photoFrame.transform.eulerAngles = new Vector3(-180, father.transform.eulerAngles.y, father.transform.eulerAngles.z);
        photoFrame.transform.parent = father.transform;
    }
}
