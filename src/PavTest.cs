/*
 * Requests the user's login position for the current expo. From the reply's userposition object it
 * takes the linenumber value, re-serializes it with ToolFile.JsonSerialize and stores it in the
 * static myLine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PavTest : MonoBehaviour {

	public static string myLine;

	Dictionary<string,object> others=new Dictionary<string, object>();

	Dictionary<string,object> userPosition=new Dictionary<string, object>();

	public void Ha(){
		UserData usrdata = UserData.Initialize ();

		StartCoroutine (LoginPosition (UrlPath.LoginUrl+usrdata.UserId+"&expoId="+usrdata.ExpoId+"&type=2"));
	}
	IEnumerator LoginPosition(string url){

		WWW www=new WWW(url);
		yield return www;
		others=ToolFile.JsonDeserializeDics(www.text);



		userPosition = ToolFile.JsonDeserializeDics (ToolFile.JsonSerialize (others ["userposition"]));


		myLine = ToolFile.JsonSerialize (userPosition ["linenumber"]);

	}

}
