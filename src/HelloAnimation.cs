/*
 * He sends a type 1 greeting from the local user to SayHello.iD. It then sets HiUI.myTime to 5,
 * shows dang with its daojishi t at 5 and turns off both joysticks.
 */
using UnityEngine;
using System.Collections;

public class HelloAnimation : MonoBehaviour {

	public GameObject left;
	public GameObject right;
	public GameObject dang;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void He(){
		UserData UD =UserData.Initialize();
		StartCoroutine(startHello(UrlPath.SetHello+UD.UserId+"&receiveuserId="+SayHello.iD+"&type=1"));
		HiUI.myTime = 5;
		guanbi();
	}
	IEnumerator startHello(string url){
		WWW www = new WWW(url);
		// The reply is only written to the log.
		yield return www;
		Debug.Log(www.text);
	}
	private void guanbi(){
		dang.SetActive(true);
		dang.GetComponent<daojishi>().t = 5;
		right.GetComponent<EasyJoystick>().enable = false;
		left.GetComponent<EasyJoystick>().enable = false;
	}
}
