/*
 * Runs the greeting with another user. If needed, it first switches the local player out of
 * third-person view. It then turns the local player and GetHello.men to face each other, flags
 * that character through OPlayerMove.isH, and reports the greeting to the server. Hello1 does the
 * facing without a request and leaves isHello false, Hello also sets isHello true, and HelloNone
 * only sends a type=3 request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelloMen : MonoBehaviour {

	public bool isHello;

    public GameObject button3;

	// Use this for initialization
	void Start () {

		isHello = false;

	}
	
	public void Hello1 () {

		Debug.Log ("1");
		if (!isHello) {

			Debug.Log ("2");

			// Find returns null for a missing or inactive object, and Unity's bool conversion
			// turns that into false. This branch therefore runs when the first-person rig is
			// inactive. ChangePlayer switches back to it through Perspective's PFTChange if that
			// object is found, otherwise through button3's FTChange.
			if(GameObject.Find("FirstPlayer")==false){
			if (GameObject.Find("Perspective")) {


				GameObject.Find("Perspective").GetComponent<PFTChange> ().ChangePlayer ();
				
			}else {

		        button3.GetComponent<FTChange>().ChangePlayer();
			}
		    }
			// Each LookAt target keeps the turning object's own y, so both characters rotate only
			// about the vertical axis.
			GameObject.FindGameObjectWithTag ("Player").transform.LookAt (new Vector3 (GetHello.men.transform.position.x, GameObject.FindGameObjectWithTag ("Player").transform.position.y, GetHello.men.transform.position.z));
			GetHello.men.transform.LookAt(new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x
                ,GetHello.men.transform.position.y,GameObject.FindGameObjectWithTag("Player").transform.position.z));

			GetHello.men.GetComponent<OPlayerMove> ().isH = true;

			isHello = false;

			Debug.Log(GetHello.men.name);
			Debug.Log ("go");

		}
	}

    public void Hello()
    {
        if (!isHello)
        {
            if (GameObject.Find("FirstPlayer") == false)
            {
                if (GameObject.Find("Perspective"))
                {
                    

                    GameObject.Find("Perspective").GetComponent<PFTChange>().ChangePlayer();
                    
                }
                else
                {
                    button3.GetComponent<FTChange>().ChangePlayer();
                }
            }
            GameObject.FindGameObjectWithTag("Player").transform.LookAt(new Vector3(GetHello.men.transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y, GetHello.men.transform.position.z));
            GetHello.men.transform.LookAt(new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x
                , GetHello.men.transform.position.y, GameObject.FindGameObjectWithTag("Player").transform.position.z));



            GetHello.men.GetComponent<OPlayerMove>().isH = true;
            isHello=true;

}

        UserData _usrdata = UserData.Initialize();



        // This request sits outside the isHello check, so every call sends it with type=2, even
        // when the facing step was skipped.
        StartCoroutine (SendOK (UrlPath.SetHello+_usrdata.UserId+"&receiveuserId="+GetHello.otherID+"&type=2"));

	}


	public void HelloNone(){

        UserData _usrdata = UserData.Initialize();


        StartCoroutine (SendOK (UrlPath.SetHello+_usrdata.UserId+"&receiveuserId="+GetHello.otherID+"&type=3"));

	}

	IEnumerator SendOK(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		Debug.Log(www.text);
	}
	IEnumerator SendNo(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		Debug.Log(www.text);
	}
}
