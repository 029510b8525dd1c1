/*
 * Saves the hall in three POSTs made in order, each sent only when the one before had no error:
 * the layout as JSON, then one frame id per picture spot, then one artwork id per spot. SaveData
 * takes the shared DataClass and starts the coroutine; ModelData builds the layout from the Model
 * children and the two furniture holders. Whichever request went last decides the outcome: success
 * clears the four change flags and calls SaveOk, anything else calls SaveFailure with the error
 * and the response text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 保存展馆数据：把当前的贴图、家具、相框与作品发送到服务器
/// </summary>
public class DataSave : MonoBehaviour
{
    private DataClass _dataClass;

    public void SaveData(string str)
    {
        _dataClass = DataClass.Initialize();
        StartCoroutine(saveData());
    }

    /// <summary>
    /// Sends the layout, then the frame of every spot, then the artwork of every spot; the first
    /// refusal is passed to the native side as SaveFailure.
    /// </summary>
    IEnumerator saveData()
    {
        InitInterface initInterface = GameObject.Find("Initialize").GetComponent<InitInterface>();
        // The expo id is appended to the frame and artwork URLs; the layout is posted under the
        // record's own "id".
        string expoId = _dataClass.BasisData["expoId"].ToString();
        _dataClass.ModelJson = ToolFile.JsonSerialize(ModelData());
        WWWForm form = new WWWForm();
        form.AddField("infoid", _dataClass.BasisData["id"].ToString());
        form.AddField("json", _dataClass.ModelJson);
        WWW www = new WWW(UrlPath.UpdateJsonUrl, form);
        yield return www;
        if (www.error == null)
        {
            List<string> frameIds = new List<string>();
            List<string> artworkIds = new List<string>();
            // One entry per child of TextureObj; spots beyond the end of PicList count as empty.
            for (int i = 0; i < _dataClass.TextureObj.childCount; i++)
            {
                string artwork = i < _dataClass.PicList.Count ? _dataClass.PicList[i] : null;
                // Any id containing "null" marks an empty spot.
                bool empty = artwork == null || artwork.IndexOf("null") != -1;
                // 空位沿用默认相框
                object frame = null;
                if (!empty)
                {
                    _dataClass.TemporaryPhotoFrameData.TryGetValue(artwork, out frame);
                }
                // With three spots, PicList ["a","null_1"] and a frame "f2" stored for "a",
                // frameIds is "f2,P,P" and artworkIds is "a,,", where P is PhotoList[0].
                frameIds.Add(frame == null || frame.ToString() == string.Empty ? _dataClass.PhotoList[0] : frame.ToString());
                artworkIds.Add(empty ? string.Empty : artwork);
            }
            form = new WWWForm();
            form.AddField("frameIds", string.Join(",", frameIds.ToArray()));
            www = new WWW(UrlPath.UpdatePhotoFrameUrl + expoId, form);
            yield return www;
            if (www.error == null)
            {
                form = new WWWForm();
                form.AddField("artworkIds", string.Join(",", artworkIds.ToArray()));
                www = new WWW(UrlPath.UpdateArtworkUrl + expoId, form);
                yield return www;
            }
        }
        // www is the last request made, so an error at any step skips the later ones and lands
        // here.
        if (www.error == null)
        {
            _dataClass.IsChangeFW = false;
            _dataClass.IsChangeFurn = false;
            _dataClass.IsChangePhoto = false;
            _dataClass.IsChangePicture = false;
            initInterface.abstractClass.SaveOk(string.Empty);
        }
        else
        {
            initInterface.abstractClass.SaveFailure(www.error + " " + www.text);
        }
    }

    /// <summary>
    /// The layout in the shape readExpomodelPosition returns: the texture name of every part, and
    /// every piece of furniture with its position and rotation.
    /// </summary>
    Dictionary<string, object> ModelData()
    {
        Dictionary<string, object> expoPosition = new Dictionary<string, object>();
        // FigurePos is skipped; every other child maps each of its parts to a dictionary holding
        // _MainTex only when that part has a testSaveName with a non-empty name.
        foreach (Transform child in _dataClass.Model.transform)
        {
            if (child.name.Equals("FigurePos"))
            {
                continue;
            }
            Dictionary<string, object> parts = new Dictionary<string, object>();
            foreach (Transform part in child)
            {
                Dictionary<string, object> item = new Dictionary<string, object>();
                testSaveName saveName = part.GetComponent<testSaveName>();
                if (saveName != null && saveName.name != string.Empty)
                {
                    item["_MainTex"] = saveName.name;
                }
                parts[part.name] = item;
            }
            expoPosition[child.name] = parts;
        }
        List<object> furniture = new List<object>();
        // Both holders must exist in the scene, since Find's result is used directly; "(Clone)" is
        // dropped from each name.
        foreach (string holder in new string[] { "Furniture", "TemporaryFurniture" })
        {
            foreach (Transform item in GameObject.Find(holder).transform)
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["name"] = item.name.Replace("(Clone)", string.Empty);
                // Position and rotation are written as "x,y,z" strings.
                data["position"] = item.position.x + "," + item.position.y + "," + item.position.z;
                data["rotation"] = item.eulerAngles.x + "," + item.eulerAngles.y + "," + item.eulerAngles.z;
                furniture.Add(data);
            }
        }
        Dictionary<string, object> model = new Dictionary<string, object>();
        model["expoPosition"] = expoPosition;
        // With no furniture an empty string takes the place of the list.
        model["furniturePosition"] = furniture.Count > 0 ? (object)furniture : string.Empty;
        return model;
    }
}
