using UnityEngine;

public class TPlayrtMove : MonoBehaviour
{
	private float speed;
	public EasyJoystick leftJoystick;
	
	private CharacterController character;

	//声明动画控制器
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
		if(PlayerPrefs.GetInt("fps") == 30){
			speed = 30f;
		}else if(PlayerPrefs.GetInt("fps") == 60){
			speed = 55f;
		}else if(PlayerPrefs.GetInt("fps") == 120){
			speed = 60f;
		}


			//将横向的轴向上部分传给动画系统，这样才可以通过推动摇杆来播放奔跑动画，假如人物的前进方向为 y，后退为 -y
			animator.SetFloat("speed", leftJoystick.JoystickTouch.y);
			
		//为角色添加一个前向
		Vector3 forward = transform.TransformDirection (Vector3.forward);
		
		if (leftJoystick.JoystickTouch.y > 0.1f) {
			// The factor is 100 × the fixed 0.02 s step × y, as in PTMove: SimpleMove takes a speed
			// per second, so a full push walks 2 units a second whatever the frame rate.
			character.SimpleMove (forward * Time.fixedDeltaTime * leftJoystick.JoystickTouch.y * 50f * 2f);
		}

		// Sideways stick turns the body by x degrees per frame, with no dead zone.
		if (leftJoystick.JoystickTouch.x > 0f) {
			transform.eulerAngles += new Vector3 (0f, leftJoystick.JoystickTouch.x, 0);
		}
		
		if (leftJoystick.JoystickTouch.x < -0f) {
			transform.eulerAngles += new Vector3 (0f, leftJoystick.JoystickTouch.x, 0);
		}

		// While auto-walking, the move flag plays the walk animation. Within 2 units of the target
		// the walk ends.
		if (TargetPosition.isFinding) {
						
						GetComponent<NavMeshAgent> ().enabled = true;
						GetComponent<NavMeshAgent> ().SetDestination (TargetPosition.target);
						GetComponent<NavMeshAgent> ().speed = 3f;
			
						animator.SetBool ("move", true);
						//判断 和目标点的距离
						if (Vector3.Distance (transform.position, TargetPosition.target) < 2f) {
								TargetPosition.isFinding = false;
						}
				} else {
						GetComponent<NavMeshAgent> ().enabled = false;
						animator.SetBool ("move", false);
				}
		// Any left-stick input cancels auto-walk, after the agent has already received this
		// frame's destination.
		if (leftJoystick.JoystickTouch.x != 0f || leftJoystick.JoystickTouch.y != 0f) {
			TargetPosition.isFinding = false;
		}
	}
}
