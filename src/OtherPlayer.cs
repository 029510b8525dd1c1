/*
 * Reads the last server reply stored in PlayerInfo.other and spawns or moves an avatar for each
 * listed user. Each position is a comma-separated string in the layout PlayerInfo.SenM writes: x,
 * y, z, three angles, sex, a number for ChangeClose, ok, the user name and end. A user not yet in
 * the scene, on the same line and expo, gets a Man or Woman prefab named by the serialized userId.
 * A user already in the scene is handed to OPlayerMove.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class OtherPlayer : MonoBehaviour {

	private Vector3 tPosition;
	private Vector3 tRotation;
	
	private Dictionary<string,object> others = new Dictionary<string, object>();
	private string PersonPosition = string.Empty;
	private List<object> o = new List<object>();
	void Start () {
		// With int arguments Random.Range excludes the maximum, so Range(1,2) returns 1 and Ha
		// runs every second after a 4 second delay.
		InvokeRepeating("Ha",4f,Random.Range(1,2));
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Ha(){
		UserData UD = UserData.Initialize();
		// Ha makes no request of its own; it reads the reply of PlayerInfo's most recent upload.
		others=ToolFile.JsonDeserializeDics(PlayerInfo.other);
		o = ToolFile.JsonDeserializeList(ToolFile.JsonSerialize(others["object"]));
		// size is the number of listed users plus one.
		PeopleOnLine.size = o.Count+1;
		for(int i=0;i<o.Count;i++){
			Debug.Log(ToolFile.JsonSerialize(o[i]));
			Dictionary<string,object> dic=ToolFile.JsonDeserializeDics(ToolFile.JsonSerialize(o[i]));
			Debug.Log(MiniJSON.Json.Serialize(o[i]));
			PersonPosition = dic["position"].ToString();
			Debug.Log(PersonPosition);
			// Entries whose position has no comma are skipped.
			if(PersonPosition.IndexOf(",")!=-1){
				Debug.Log("SHOUDAO");
				// Splitting on commas means a name containing a comma shifts every later field. The
				// numbers are read with the invariant culture, whatever the device's.
				tPosition = new Vector3(float.Parse(PersonPosition.Split(',')[0], CultureInfo.InvariantCulture),float.Parse(PersonPosition.Split(',')[1], CultureInfo.InvariantCulture),float.Parse(PersonPosition.Split(',')[2], CultureInfo.InvariantCulture));
				// Only the y angle, field 4, is applied, and the angles in fields 3 and 5 are
				// ignored.
				tRotation = new Vector3(0,float.Parse(PersonPosition.Split(',')[4], CultureInfo.InvariantCulture),0);
				// A new avatar is made only when no object has this name, linenumber equals
				// PavTest.myLine and expoId equals MineInfo.myExpoID on the Message object. Both
				// checks compare serialized text.
				if(GameObject.Find(ToolFile.JsonSerialize(dic["userId"])) == null&&ToolFile.JsonSerialize(dic["linenumber"]) == PavTest.myLine
				   &&ToolFile.JsonSerialize(dic["expoId"]) == ToolFile.JsonSerialize(GameObject.Find("Message").GetComponent<MineInfo>().myExpoID)){
					Debug.Log(PersonPosition.Split(',')[7]);
					GameObject person;
					// Field 6 is the sex: m or empty spawns Man, and anything else spawns Woman.
					if(PersonPosition.Split(',')[6] =="m"||PersonPosition.Split(',')[6] ==string.Empty){
						person=Instantiate(Resources.Load("Man"),tPosition,transform.rotation) as GameObject;
						// Field 7 goes to ChangeClose unless it reads ok\" and must parse as an
						// int. Example: SenM with a stored number of 3 sends 2.
						if(PersonPosition.Split(',')[7] != "ok\""){
							person.transform.GetChild(1).GetComponent<OManClose>().ChangeClose(int.Parse(PersonPosition.Split(',')[7]));
						}
					}
					else{
						person=Instantiate(Resources.Load("Woman"),tPosition,transform.rotation) as GameObject;
						if(PersonPosition.Split(',')[7] != "ok\""){
							person.transform.GetChild(1).GetComponent<OWomanClose>().ChangeClose(int.Parse(PersonPosition.Split(',')[7]));
						}
					}
					Debug.Log(PersonPosition.Split(',')[6]);
					// The serialized userId becomes the name, which later polls and GetHello use
					// to find this avatar.
					person.name = ToolFile.JsonSerialize(dic["userId"]);
					person.transform.eulerAngles = tRotation;
					person.transform.position = tPosition;
					person.GetComponent<OtherUser>().userID = long.Parse(ToolFile.JsonSerialize(dic["userId"]));

					// With SenM's layout, a name without commas gives 11 fields with the name at
					// index 9. Shorter strings leave OtherUser's name unset here.
					if(PersonPosition.Split(',').Length>=10){
						Debug.Log(PersonPosition);
						if(PersonPosition.Split(',')[9].Contains("\\u")){
							person.GetComponent<OtherUser>().name = ToolFile.UnicodeToString(PersonPosition.Split(',')[9]);
						}
						else{
							person.GetComponent<OtherUser>().name = PersonPosition.Split(',')[9];
						}
							
					}
					
				}
				else if(GameObject.Find(ToolFile.JsonSerialize(dic["userId"])) != null&&ToolFile.JsonSerialize(dic["expoId"]) == ToolFile.JsonSerialize(GameObject.Find("Message").GetComponent<MineInfo>().myExpoID)){
					// A known avatar in the same expo is updated whatever its line number, and des
					// is called on every such update.
					GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).GetComponent<OPlayerMove>().des();
					// Beyond 20 units the avatar goes through Moving, between 0.5 and 20 through
					// PlayerMove, and within 0.5 it stays put. Example: 30 units away uses Moving
					// and 3 uses PlayerMove.
					if(Vector3.Distance(GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).transform.position,tPosition)>20){
						GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).GetComponent<OPlayerMove>().target = tPosition;
						GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).GetComponent<OPlayerMove>().Moving();
					}
					else if(Vector3.Distance(GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).transform.position,tPosition)>0.5){
						GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).GetComponent<OPlayerMove>().target = tPosition;
						GameObject.Find(ToolFile.JsonSerialize(dic["userId"])).GetComponent<OPlayerMove>().PlayerMove();
					}
					
				}
			}
			
		}
	}
}
