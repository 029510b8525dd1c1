/*
 * Drives the first-person rig from two on-screen joysticks on each physics step. The left stick
 * moves the CharacterController along the body's local forward and right axes, and the right stick
 * pitches the camera and yaws the body.
 */
using UnityEngine;

public class PFMove : MonoBehaviour {

	private float speed;

	public  EasyJoystick leftJoystick;
	public  EasyJoystick rightJoystick;

	public GameObject myCamera;

	private CharacterController character;

	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
	}
	
	void FixedUpdate () {

		if (PlayerPrefs.GetInt ("fps") == 30) {
			speed = 30;
		} else if (PlayerPrefs.GetInt ("fps") == 60) {
			speed = 55;
		} else if (PlayerPrefs.GetInt ("fps") == 120) {
			speed = 60;
		}


		Vector3 forward = transform.TransformDirection(Vector3.forward);
		Vector3 left = transform.TransformDirection(Vector3.right);

		// Each axis has a 0.1 dead zone. With a 0.02 s step and y = 0.5, SimpleMove receives 0.02
		// × 0.5 × 100 = 1 along forward.
		if (leftJoystick.JoystickTouch.y > 0.1f){

			Debug.Log (Time.deltaTime);
			Debug.Log ("forward");

			character.SimpleMove(forward * Time.deltaTime * leftJoystick.JoystickTouch.y*100f);
		}
			
		if (leftJoystick.JoystickTouch.y < -0.1f){
			
			character.SimpleMove(forward * Time.deltaTime * leftJoystick.JoystickTouch.y*100f);
		
		}

		if (leftJoystick.JoystickTouch.x > 0.1f){
			character.SimpleMove(left * Time.deltaTime * leftJoystick.JoystickTouch.x*100f);
		}
		if (leftJoystick.JoystickTouch.x < -0.1f){
			character.SimpleMove(left * Time.deltaTime * leftJoystick.JoystickTouch.x*100f);
		}

		// localRotation.x is a quaternion component, not degrees; for a pure pitch, ±0.45 is about
		// ±53°. Upward input applies only while x is at or above -0.45, and downward input only
		// while it is at or below 0.45.
		if (myCamera.transform.localRotation.x >= -0.45f) {
			if (rightJoystick.JoystickTouch.y > 0.1f) {
				myCamera.transform.Rotate (Vector3.left, rightJoystick.JoystickTouch.y * 0.5f);
			}
		}
		if (myCamera.transform.localRotation.x <= 0.45f) {
			if (rightJoystick.JoystickTouch.y < -0.1f) {
				myCamera.transform.Rotate (Vector3.left, rightJoystick.JoystickTouch.y * 0.5f);
			}
		}
		if (rightJoystick.JoystickTouch.x > 0.1f) {
			transform.eulerAngles += new Vector3 (0, rightJoystick.JoystickTouch.x*0.5f, 0);
		}
		if (rightJoystick.JoystickTouch.x < -0.1f) {
			
			transform.eulerAngles += new Vector3 (0, rightJoystick.JoystickTouch.x*0.5f, 0);
		}
}
}
