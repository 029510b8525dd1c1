/*
 * Toggles one camera between a first-person and a third-person player by reparenting it. The
 * player that becomes active is moved to the other's x, z and rotation.
 */
using UnityEngine;

public class OCameraChange : MonoBehaviour
{
	public GameObject camera;
	public GameObject firstPlayer;
	public GameObject thirdPlayer;
	public GameObject rightJoy;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	public void ChangePlayer ()
	{
		if (firstPlayer.activeSelf) {
			
			// The third-person body is placed at height 0, with the camera 1.5 up and 3 behind it.
			// First person goes back to height 0.8, with the camera at its origin.
			thirdPlayer.transform.position = new Vector3 (firstPlayer.transform.position.x, 0f, firstPlayer.transform.position.z);
			thirdPlayer.transform.eulerAngles = firstPlayer.transform.eulerAngles;
			
			camera.transform.parent = thirdPlayer.transform;
			camera.transform.localEulerAngles = Vector3.zero;
			camera.transform.localPosition = new Vector3 (0f, 1.5f, -3f);

			rightJoy.SetActive (false);
			thirdPlayer.SetActive (true);	
			firstPlayer.SetActive (false);
		} else if (thirdPlayer.activeSelf) {
			
			firstPlayer.transform.position = new Vector3 (thirdPlayer.transform.position.x, 0.8f, thirdPlayer.transform.position.z);
			firstPlayer.transform.eulerAngles = thirdPlayer.transform.eulerAngles;
			
			camera.transform.parent = firstPlayer.transform;
			camera.transform.localEulerAngles = Vector3.zero;
			camera.transform.localPosition = Vector3.zero;

			rightJoy.SetActive (true);
			firstPlayer.SetActive (true);	
			thirdPlayer.SetActive (false);
		}
	}
}
