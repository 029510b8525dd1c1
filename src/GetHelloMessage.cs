using UnityEngine;

/// <summary>
/// Its methods do nothing, so attaching it has no effect.
/// </summary>
public class GetHelloMessage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
