using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Sends the local player's pose every three seconds and stores the reply for OtherPlayer to read.
/// </summary>
public class PlayerInfo : MonoBehaviour {
	public static string Info;
	public static string other;
	private GameObject player;
	public void MyStart(){
		InvokeRepeating("SenM",3f,3f);
	}
	public void SenM () {
		UserData UD = UserData.Initialize();
		// The first of these three names found in the scene is used as the player.
		if(GameObject.Find("FirstPlayer")!=null){
			player = GameObject.Find("FirstPlayer");
		}
		else if(GameObject.Find("ManPlayer")!=null){
			player = GameObject.Find("ManPlayer");
		}
		else if(GameObject.Find("WomanPlayer")!=null){
			player = GameObject.Find("WomanPlayer");
		}
		string info = string.Empty;
		info += player.transform.position.x;
		// Y is lowered by 0.05 before sending.
		info += "," + (player.transform.position.y-0.05f);
		info += "," + player.transform.position.z
			 + "," + player.transform.eulerAngles.x
			 + "," + player.transform.eulerAngles.y 
			 + "," + player.transform.eulerAngles.z 
			 + "," + UD.Sex;
		// Sends the stored outfit number minus one, so a stored 1 goes out as 0.
		info += "," +(PlayerPrefs.GetInt("number")-1);
		info += ",ok";
		info += "," + UD.UserName;

		info += ",end";
		Debug.Log(info);
		// The position string goes into the query unescaped, so the name is sent as typed.
		StartCoroutine(UploadJson (UrlPath.UpdateUrl + UD.UserId+"&expoId="+UD.ExpoId+"&type=1&position="+info));
		Info = info;
		
	}
	IEnumerator UploadJson(string url){
		WWW www = new WWW(url);
		yield return www;
		// Overwritten on every reply; readers only see the latest snapshot.
		other = www.text;
		Debug.Log(www.text);
	}
}
