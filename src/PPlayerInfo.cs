/*
 * Reports the local player's pose to the server every 3 seconds, starting 3 seconds after MyStart,
 * and passes the server's reply on to POtherMove. Info keeps the last string sent and other keeps
 * the last reply. other must be set before Ha runs, because Ha reads it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class PPlayerInfo : MonoBehaviour {

	public static string Info;

	public static string other;

    private UserData userData;

	private GameObject player;

	public void MyStart(){
		
	InvokeRepeating("SenM",3,3);

	}

	void SenM(){
		

        UserData _usrdata = UserData.Initialize();

		// Find sees only active objects, so this picks whichever of the three bodies is active. If
		// none is, player keeps its previous value.
		if (GameObject.Find ("FirstPlayer") != null) {
			player = GameObject.Find ("FirstPlayer");
		} else if (GameObject.Find ("ManPlayer") != null) {
			player = GameObject.Find ("ManPlayer");
		} else if (GameObject.Find ("WomanPlayer") != null) {
			player = GameObject.Find ("WomanPlayer");
		}
		// The result reads x,y−0.05,z,pitch,yaw,roll,sex,number−1,ok,name,end. For example, with y
		// = 1 and number = 3 it gives 1.5,0.95,2,0,90,0,m,2,ok,name,end.
		string myPosition = string.Empty;
			
		// The numbers are written with the invariant culture, as the other devices read them.
		myPosition += player.transform.position.x.ToString(CultureInfo.InvariantCulture);
		myPosition += ","+(player.transform.position.y-0.05f).ToString(CultureInfo.InvariantCulture);
		myPosition += ","+player.transform.position.z.ToString(CultureInfo.InvariantCulture);
		myPosition += ","+player.transform.eulerAngles.x.ToString(CultureInfo.InvariantCulture);
		myPosition += ","+player.transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture);
		myPosition += ","+player.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture);
		myPosition += ","+_usrdata.Sex;

		myPosition += ","+(PlayerPrefs.GetInt ("number")-1);

		myPosition += ",ok";

		myPosition += ","+_usrdata.UserName;

			myPosition += ",end";
		// The position string is escaped for the query, so names with '&' or spaces arrive as
		// typed.
		StartCoroutine (UploadJson (UrlPath.UpdateUrl+_usrdata.UserId+"&expoId="+_usrdata.ExpoId+"&type=2"+"&position="+WWW.EscapeURL(myPosition)));

		Debug.Log (_usrdata.ExpoId);

        Info = myPosition;
    }

	IEnumerator UploadJson(string url){

		WWW www=new WWW(url);
		yield return www;
		other=www.text;
		GameObject.Find("OnLine").GetComponent<POtherMove>().Ha();

	}
}
