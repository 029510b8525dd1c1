/*
 * Turns the server's list of other users into characters in the scene. Ha reads the reply that
 * PPlayerInfo stored in its static other field and parses each entry's userId and comma-separated
 * position string. It spawns a man or woman prefab named after the userId when no object of that
 * name exists, and otherwise steers the existing object toward the new position.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class POtherMove : MonoBehaviour {

    private Vector3 tPosition;

    private Vector3 tRotation;

    private Dictionary<string, object> others = new Dictionary<string, object>();

    private string PersonPosition = string.Empty;

    private List<object> o = new List<object>();

	void Update () {
		
	    }

	public void Ha(){

		others = ToolFile.JsonDeserializeDics (PPlayerInfo.other);
		
    
			// If the reply has no "object" key, o keeps the list from the previous call, and that
			// list is processed again.
			if (others.ContainsKey ("object"))
				o = ToolFile.JsonDeserializeList (ToolFile.JsonSerialize (others ["object"]));



			for (int i = 0; i < o.Count; i++) {



				Dictionary<string,object> a = ToolFile.JsonDeserializeDics (ToolFile.JsonSerialize (o [i]));

				PersonPosition = a ["position"].ToString ();


			Debug.Log (PersonPosition);


				// The fields follow the layout PPlayerInfo writes: 0–2 are the position, 4 the
				// yaw, 6 the sex, 7 the number passed to ChangeClose and 9 the name. A string with
				// no comma is skipped.
				if (PersonPosition.IndexOf (",") != -1) {
					// The numbers are read with the invariant culture, whatever the device's.
					tPosition = new Vector3 (float.Parse (PersonPosition.Split (',') [0], CultureInfo.InvariantCulture), float.Parse (PersonPosition.Split (',') [1], CultureInfo.InvariantCulture), float.Parse (PersonPosition.Split (',') [2], CultureInfo.InvariantCulture));
					tRotation = new Vector3 (0, float.Parse (PersonPosition.Split (',') [4], CultureInfo.InvariantCulture), 0);

					if (GameObject.Find (ToolFile.JsonSerialize (a ["userId"])) == null) {


				
						GameObject other;

						if (PersonPosition.Split (',') [6] == "m" || PersonPosition.Split (',') [6] == string.Empty) {

						Debug.Log (PersonPosition.Split (',') [7]);
						other =
							Instantiate (Resources.Load ("PMan"), tPosition, transform.rotation) as GameObject;
						// Unless field 7 equals ok followed by a quote, it is parsed with
						// int.Parse and passed to ChangeClose on child 1's component.
						if (PersonPosition.Split (',') [7] != "ok\"") {

							other.transform.GetChild (1).GetComponent<OManClose> ().ChangeClose (int.Parse (PersonPosition.Split (',') [7]));

						}
					} else {
						other =
							Instantiate (Resources.Load ("PWoman"), tPosition, transform.rotation) as GameObject;
						if (PersonPosition.Split (',') [7] != "ok\"") {

							other.transform.GetChild (1).GetComponent<OWomanClose> ().ChangeClose (int.Parse (PersonPosition.Split (',') [7]));

						}

					}

					other.name = ToolFile.JsonSerialize (a ["userId"]);

					other.transform.eulerAngles = tRotation;
					other.transform.position = tPosition;
					other.GetComponent<OtherUser> ().userID = long.Parse (ToolFile.JsonSerialize (a ["userId"]));



						if (PersonPosition.Split (',').Length >= 10) {
						if (PersonPosition.Split (',') [9].Contains ("\\u")) {
							other.GetComponent<OtherUser> ().name = ToolFile.UnicodeToString (PersonPosition.Split (',') [9]);
						} else {
							other.GetComponent<OtherUser> ().name = PersonPosition.Split (',') [9];
						}

					}

				} else {

					GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).GetComponent<OPlayerMove> ().des ();



					// Beyond 20 from the new position the character goes through Moving, and
					// between 0.5 and 20 through PlayerMove; within 0.5 only des has run. A
					// distance of 5, for example, selects PlayerMove.
					if (Vector3.Distance (GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).transform.position, tPosition) > 20) {
						GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).GetComponent<OPlayerMove> ().target = tPosition;
						GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).GetComponent<OPlayerMove> ().Moving ();
					} else if (Vector3.Distance (GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).transform.position, tPosition) > 0.5f) {

						GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).GetComponent<OPlayerMove> ().target = tPosition;
						GameObject.Find (ToolFile.JsonSerialize (a ["userId"])).GetComponent<OPlayerMove> ().PlayerMove ();
					}

					}


			}
		}

	}
}
