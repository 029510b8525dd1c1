using UnityEngine;

public class ThirdPMove : MonoBehaviour
{
	public EasyJoystick leftJoystick;
	private CharacterController character;
	private Animator animator;
	// Use this for initialization
	void Start ()
	{
		character = GetComponent<CharacterController> ();
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Raw stick y drives the animation, so pulling back gives a negative speed.
		animator.SetFloat("speed", leftJoystick.JoystickTouch.y);
		//为角色添加一个前向
		Vector3 forward = transform.TransformDirection (Vector3.forward);


		if (leftJoystick.JoystickTouch.y > 0.1f) {
			// SimpleMove takes a speed per second, so the factor uses the fixed 0.02 s step, not the
			// frame time: 3 units a second at full push, whatever the frame rate.
			character.SimpleMove (forward * Time.fixedDeltaTime * 150f * leftJoystick.JoystickTouch.y);
		}
		
		// Sideways stick turns rather than strafes, by x degrees per frame, with no dead zone.
		if (leftJoystick.JoystickTouch.x > 0f) {
			transform.eulerAngles += new Vector3 (0f, leftJoystick.JoystickTouch.x, 0);
		}
		
		if (leftJoystick.JoystickTouch.x < -0f) {
			transform.eulerAngles += new Vector3 (0f, leftJoystick.JoystickTouch.x, 0);
		}
	
	}
}
