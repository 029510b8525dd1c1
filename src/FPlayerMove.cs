/*
 * Drives a first-person player from two on-screen sticks each frame. The left stick walks it
 * through its CharacterController, and the right stick yaws the body and pitches the camera child.
 * A pending walk to TargetPosition.target is handed to a NavMeshAgent, and touching either stick
 * cancels that walk.
 */
using UnityEngine;

public class FPlayerMove : MonoBehaviour
{
	private float speed;
	//使用简单封装小棍
	public EasyJoystick leftJoystick;
	public EasyJoystick rightJoystick;
	public GameObject myCamera;
	//需要角色控制器对象  比如人物的控制器
	private CharacterController character;
	// Use this for initialization
	void Start ()
	{
		//给角色控制器赋值
		character = GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(PlayerPrefs.GetInt("fps") == 30){
			speed = 30f;
		}else if(PlayerPrefs.GetInt("fps") == 60){
			speed = 55f;
		}else if(PlayerPrefs.GetInt("fps") == 120){
			speed = 60f;
		}

		//为角色添加一个前向
		Vector3 forward = transform.TransformDirection (Vector3.forward);
		//为角色添加一个右向
		Vector3 right = transform.TransformDirection (Vector3.right);
		//当你的摇杆的y轴大于0.1的时候，就代表你按的是摇杆的上半部分
		//所以把角色朝前进方向，乘以摇杆的大小（摇杆y轴偏移的大小），这样就可以实现，你按的越用力，人走的越快
		if (leftJoystick.JoystickTouch.y > 0.1f) {
			// The factor is 100 × the fixed 0.02 s step × y, as in PFMove: SimpleMove takes a speed
			// per second, so a full push walks 2 units a second whatever the frame rate.
			character.SimpleMove (forward * Time.fixedDeltaTime * leftJoystick.JoystickTouch.y * 50f * 2f);
		}

		// A negative y keeps its sign in the product, so the same expression walks backward.
		if (leftJoystick.JoystickTouch.y < -0.1f) {
			character.SimpleMove (forward * Time.fixedDeltaTime * leftJoystick.JoystickTouch.y * 50f * 2f);
		}

		if (leftJoystick.JoystickTouch.x > 0.1f) {
			character.SimpleMove (right * Time.fixedDeltaTime * leftJoystick.JoystickTouch.x * 50f * 2f);
		}
		
		if (leftJoystick.JoystickTouch.x < -0.1f) {
			character.SimpleMove (right * Time.fixedDeltaTime * leftJoystick.JoystickTouch.x * 50f * 2f);
		}
		//Rotate是以摄像机为轴心点的转动
		if (myCamera.transform.localRotation.x >= -0.45f) {
			// The guards read the quaternion's x, not an angle: for a turn about x alone, 0.45 is
			// about 53 degrees, since x = sin(angle/2). Pushing up turns about left, which drives
			// x negative, so -0.45 bounds upward pitch and 0.45 bounds downward pitch. The check
			// comes before each step, so the last step can pass the bound slightly.
			if (rightJoystick.JoystickTouch.y > 0.1f) {
				myCamera.transform.Rotate (Vector3.left, rightJoystick.JoystickTouch.y * 1f);
			}
		}

		if (myCamera.transform.localRotation.x <= 0.45f) {
			if (rightJoystick.JoystickTouch.y < -0.1f) {
				myCamera.transform.Rotate (Vector3.left, rightJoystick.JoystickTouch.y * 1f);
			}
		}

		// Yaw turns the whole body by x degrees per frame, so the camera child turns with it.
		if (rightJoystick.JoystickTouch.x > 0.1f) {
			transform.eulerAngles += new Vector3 (0f, rightJoystick.JoystickTouch.x * 1f, 0f);
			
		}
		
		if (rightJoystick.JoystickTouch.x < -0.1f) {
			transform.eulerAngles += new Vector3 (0f, rightJoystick.JoystickTouch.x * 1f, 0f);
			
		}

		// While a walk is pending, the camera pitch is zeroed and the agent is re-enabled and
		// given the target every frame.
		if (TargetPosition.isFinding) {
				myCamera.transform.localEulerAngles = Vector3.zero;
				GetComponent<NavMeshAgent> ().enabled = true;
				GetComponent<NavMeshAgent> ().SetDestination (TargetPosition.target);
				GetComponent<NavMeshAgent> ().speed = 3f;

				//判断 和目标点的距离
				if (Vector3.Distance (transform.position, TargetPosition.target) < 2f) {
						// Arriving within 2 units clears the flag, so the next frame takes the
						// else branch and disables the agent.
						TargetPosition.isFinding = false;
				}
		} else {
				GetComponent<NavMeshAgent> ().enabled = false;
		}

		// Any exact nonzero stick value, even one inside the 0.1 dead zone, cancels the walk.
		if (leftJoystick.JoystickTouch.x != 0f || leftJoystick.JoystickTouch.y != 0f || rightJoystick.JoystickTouch.x != 0f || rightJoystick.JoystickTouch.y != 0f) {
			TargetPosition.isFinding = false;
		}
	}
}
