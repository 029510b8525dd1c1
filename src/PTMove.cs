/*
 * Moves a third-person avatar from the left joystick. Stick y drives the Animator's speed
 * parameter and forward motion, and stick x turns the body.
 */
using UnityEngine;

public class PTMove : MonoBehaviour {

	private float speed;

	public  EasyJoystick leftJoystick;

	private CharacterController character;

	private Animator animator;

	// Use this for initialization
	void Start () {
		character = GetComponent<CharacterController>();
		animator = GetComponent<Animator>();
	}
	
	void FixedUpdate () {

		if (PlayerPrefs.GetInt ("fps") == 30) {
			speed = 30;
		} else if (PlayerPrefs.GetInt ("fps") == 60) {
			speed = 55;
		} else if (PlayerPrefs.GetInt ("fps") == 120) {
			speed = 60;
		}
		

		animator.SetFloat("speed",leftJoystick.JoystickTouch.y);

		Vector3 forward = transform.TransformDirection(Vector3.forward);
	

		if (leftJoystick.JoystickTouch.y > 0.1f){
			character.SimpleMove(forward * Time.deltaTime * leftJoystick.JoystickTouch.y*100f);
		}

		// Turning has no dead zone and adds stick x in degrees per step, for example 0.5° at x =
		// 0.5. A backward stick only feeds the animator.
		if (leftJoystick.JoystickTouch.x > 0.0f){
			transform.eulerAngles += new Vector3 (0, leftJoystick.JoystickTouch.x, 0);
		}
		if (leftJoystick.JoystickTouch.x < -0.0f) {

			transform.eulerAngles += new Vector3 (0, leftJoystick.JoystickTouch.x, 0);
		}
	}
}
