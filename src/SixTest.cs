using UnityEngine;

public class SixTest : MonoBehaviour
{
	public static float x;	
	// Use this for initialization
	void Start ()
	{
		// Start runs only once, so ThirdPlayerInfo resets x to restart the timer.
		x = 0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		x += Time.deltaTime;
		if(x >= 2f){
			gameObject.SetActive (false);
		}
	}
}
