using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PavTest : MonoBehaviour {

	public static string myLine;

	Dictionary<string,object> others=new Dictionary<string, object>();

	Dictionary<string,object> ha=new Dictionary<string, object>();

	/// <summary>
	/// Fetches this user's hall position and keeps the "linenumber" field in the static myLine.
	/// </summary>
	public void Ha(){
		UserData usrdata = UserData.Initialize ();

		StartCoroutine (Six (UrlPath.LoinUrl+usrdata.UserId+"&expoId="+usrdata.ExpoId+"&type=2"));
	}
	IEnumerator Six(string url){

		WWW www=new WWW(url);
		yield return www;
		string dicString=www.text;
		others=ToolFile.JsonDeserializeDics(dicString);



		// Throws if the response lacks "userposition" or "linenumber".
		ha = ToolFile.JsonDeserializeDics (ToolFile.JsonSerialize (others ["userposition"]));


		myLine = ToolFile.JsonSerialize (ha ["linenumber"]);

	}

}
