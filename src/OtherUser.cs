using UnityEngine;

/// <summary>
/// Holds the server identity of a spawned remote visitor. POtherMove fills it in when it spawns
/// one.
/// </summary>
public class OtherUser : MonoBehaviour {

	public long userID;
	public string name;
	public string sex = string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
