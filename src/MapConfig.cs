using UnityEngine;

public class MapConfig : MonoBehaviour {

	private GameObject player;
	public float myHight = 31f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The lookup runs every frame, following whichever avatar carries the Player tag.
		player = GameObject.FindGameObjectWithTag("Player");
		if(player != null){
			transform.position = new Vector3(player.transform.position.x,player.transform.position.y + myHight, player.transform.position.z);
		}
	}
}
