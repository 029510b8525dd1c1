/*
 * Polls the server for greetings sent to the local user and acts on the newest entry in the
 * reply's object list. The sender is found as the scene object named by the serialized senduserId,
 * which matches how OtherPlayer names each remote avatar, and that object's OtherUser supplies a
 * name and id. Type 1 shows a greeting text, type 2 updates the HelloMen objects, sets the static
 * men and isOK and shows huiying, and type 3 shows tishi. The English and Chinese branches repeat
 * the same steps, and the text stored in last keeps one greeting from showing on every poll.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GetHello : MonoBehaviour {
	public string last = string.Empty;
	public GameObject hellomen;
	private Dictionary<string,object> others = new Dictionary<string, object>();
	private List<object> o = new List<object>();
	public GameObject myText;
	/// <summary>
	/// Static, and set from the newest type 1 entry, so it can be read without an instance.
	/// </summary>
	public static long otherID;
	public static bool isOK = false;
	public GameObject jieshou;
	public static GameObject men;
	private float t;
	public GameObject dong;
	public GameObject tishi;
	public GameObject huiying;
	// Use this for initialization
	void Start () {
		// GetH first runs after 5 seconds and then every second. Each run starts its own request,
		// so replies can overlap.
		InvokeRepeating("GetH",5f,1f);
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing last every five seconds lets a greeting the server still reports show again;
		// within those five seconds a repeat is suppressed.
		t += Time.deltaTime;
		if(t>=5f){
			last = string.Empty;
			t = 0;
		}
	}
	void GetH(){
		UserData UD = UserData.Initialize();
		StartCoroutine(receiveHello(UrlPath.GetHello+UD.UserId));
	}
	
	IEnumerator receiveHello(string url){
		UserData UD = UserData.Initialize();
		WWW www = new WWW(url);
		yield return www;
		// A failed poll is left for the next one.
		if (www.error != null) yield break;
		Debug.Log(www.text);
		// The reply must be a JSON object whose object key holds a list. If the key is missing,
		// the dictionary indexer throws and this poll ends.
		others = ToolFile.JsonDeserializeDics(www.text); 
		o = ToolFile.JsonDeserializeList(ToolFile.JsonSerialize(others["object"]));
		// Only the last entry, o[o.Count-1], is read, and earlier entries in the same reply are
		// skipped.
		if(o.Count>0){
			if(Internationalization.inter=="en"){
				// Find uses the same serialized userId that OtherPlayer gives each avatar. If no
				// object has that name, Find returns null and the GetComponent call throws.
				if(last != GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().name+"just greeted you!"){
					if(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["type"])=="1"){
						myText.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().name+"just greeted you!";
						otherID = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().userID;
						last = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().name+"just greeted you!";
						// Resetting t restarts the DesMassage timer, which hides the text once t
						// reaches time.
						myText.GetComponent<DesMassage>().t = 0;
						men = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"]));
						myText.SetActive(true);
					}
					if(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["type"])=="2"){
						men = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"]));
						hellomen.GetComponent<HelloMen>().isHello = false;
						jieshou.GetComponent<HelloMen>().Hello1();
						dong.GetComponent<daojishi>().t = -1;
						// isOK and men are static and stay set after this call; this class never
						// sets isOK back to false.
						isOK = true;
						huiying.SetActive(true);
						huiying.GetComponent<DesMassage>().t = 0;
					}
					// Type 3 only shows tishi, restarts its timer and sets dong's t to -1. It
					// leaves last, men and otherID unchanged.
					if(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["type"])=="3"){
						tishi.SetActive(true);
						tishi.GetComponent<DesMassage>().t = 0;
						dong.GetComponent<daojishi>().t = -1;
					}
				}
			}
			else{
				// Same handling for the Chinese interface.
				if(last != GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().name+"刚刚向您打招呼"){
					if(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["type"])=="1"){
						myText.SetActive(true);
						string OtherName = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().name;
						otherID = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().userID;
						myText.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponent<Text>().text = OtherName
							+"刚刚向您打招呼";
						// last holds the full message text, so a different sender or a switch of
						// language lets the next greeting through.
						last = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"])).GetComponent<OtherUser>().name+"刚刚向您打招呼";
						myText.GetComponent<DesMassage>().t = 0;
						men = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"]));
					}
					if(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["type"])=="2"){
						men = GameObject.Find(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["senduserId"]));
						hellomen.GetComponent<HelloMen>().isHello = false;
						jieshou.GetComponent<HelloMen>().Hello1();
						dong.GetComponent<daojishi>().t = -1;
						huiying.SetActive(true);
						huiying.GetComponent<DesMassage>().t = 0;
						isOK = true;
					}
					if(ToolFile.JsonSerialize(ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[o.Count-1]))["type"])=="3"){
						tishi.SetActive(true);
						tishi.GetComponent<DesMassage>().t = 0;
						dong.GetComponent<daojishi>().t = -1;
					}
				}
			}
		}
	}
}
