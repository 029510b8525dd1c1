/*
 * After MyStart, every three seconds builds a comma-separated status string for the first of
 * FirstPlayer, ManPlayer or WomanPlayer found and uploads it. The sent string is kept in Info and
 * the server's reply in other, which OtherPlayer parses. Nothing runs until MyStart is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class PlayerInfo : MonoBehaviour {
	public static string Info;
	public static string other;
	private GameObject player;
	public void MyStart(){
		InvokeRepeating("SenM",3f,3f);
	}
	public void SenM () {
		UserData UD = UserData.Initialize();
		// player keeps its previous value when none of the three objects exists. On the first call
		// it would then be null and the transform reads would throw.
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
		// The numbers are written with the invariant culture, as the other devices read them.
		info += player.transform.position.x.ToString(CultureInfo.InvariantCulture);
		// y is sent 0.05 lower than the player's actual position.
		info += "," + (player.transform.position.y-0.05f).ToString(CultureInfo.InvariantCulture);
		info += "," + player.transform.position.z.ToString(CultureInfo.InvariantCulture)
			 + "," + player.transform.eulerAngles.x.ToString(CultureInfo.InvariantCulture)
			 + "," + player.transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture) 
			 + "," + player.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) 
			 + "," + UD.Sex;
		// The stored number minus one becomes the value OtherPlayer passes to ChangeClose. With no
		// stored number, GetInt gives 0 and this sends -1.
		info += "," +(PlayerPrefs.GetInt("number")-1);
		info += ",ok";
		info += "," + UD.UserName;

		info += ",end";
		Debug.Log(info);
		// The position string is escaped for the query, so a name with spaces, '&' or '+' arrives
		// as typed.
		StartCoroutine(UploadJson (UrlPath.UpdateUrl + UD.UserId+"&expoId="+UD.ExpoId+"&type=1&position="+WWW.EscapeURL(info)));
		// Info is set when the upload starts, before any reply arrives.
		Info = info;
		
	}
	IEnumerator UploadJson(string url){
		WWW www = new WWW(url);
		yield return www;
		// other holds whichever reply finished last.
		other = www.text;
		Debug.Log(www.text);
	}
}
