using UnityEngine;

public class FirstPMove : MonoBehaviour
{
	public GameObject camera;
	public EasyJoystick leftJoystick;
	public EasyJoystick rightJoystick;
	private CharacterController character;
	// Use this for initialization
	void Start ()
	{
		character = GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Directions come from the body's current yaw each frame, so moves follow turning.
		Vector3 forward = transform.TransformDirection (Vector3.forward);
		Vector3 right = transform.TransformDirection (Vector3.right);

			
			// A 0.1 dead zone per axis ignores thumb drift. The axis sign sets the direction.
			// SimpleMove takes a speed per second, so the factor uses the fixed 0.02 s step, not the
			// frame time: 3 units a second at full push, whatever the frame rate.
			if (leftJoystick.JoystickTouch.y > 0.1f) {
				character.SimpleMove (forward * Time.fixedDeltaTime * 150f * leftJoystick.JoystickTouch.y);
			}
			
			if (leftJoystick.JoystickTouch.y < -0.1f) {
				character.SimpleMove (forward * Time.fixedDeltaTime * 150f * leftJoystick.JoystickTouch.y);
			}
			
			if (leftJoystick.JoystickTouch.x > 0.1f) {
				character.SimpleMove (right * Time.fixedDeltaTime * 150f * leftJoystick.JoystickTouch.x);
			}
			
			if (leftJoystick.JoystickTouch.x < -0.1f) {
				character.SimpleMove (right * Time.fixedDeltaTime * 150f * leftJoystick.JoystickTouch.x);
			}
			
			// localRotation.x is a quaternion component, not degrees. 0.45 is about 53 degrees of
			// pitch, since asin(0.45) is about 26.7 degrees, doubled.
			if (camera.transform.localRotation.x >= -0.45f) {
				if (rightJoystick.JoystickTouch.y > 0.1f) {
					camera.transform.Rotate (Vector3.left, rightJoystick.JoystickTouch.y * 3f);
				}
			}

			if (camera.transform.localRotation.x <= 0.45f) {
				if (rightJoystick.JoystickTouch.y < -0.1f) {
					camera.transform.Rotate (Vector3.left, rightJoystick.JoystickTouch.y * 3f);
				}
			}
			
			// Yaw turns the whole body while pitch turns only the camera.
			if (rightJoystick.JoystickTouch.x > 0.1f) {
				transform.eulerAngles += new Vector3 (0f, rightJoystick.JoystickTouch.x * 3f, 0f);

			}
			
			if (rightJoystick.JoystickTouch.x < -0.1f) {
				transform.eulerAngles += new Vector3 (0f, rightJoystick.JoystickTouch.x * 3f, 0f);

			}
	
	}
}
