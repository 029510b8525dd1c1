using UnityEngine;

/// <summary>
/// Moves another visitor's avatar to the position the server reports. A visitor no longer reported
/// for time seconds disappears.
/// </summary>
public class OPlayerMove : MonoBehaviour
{
	public Vector3 target;
	//被打招呼时为true，走动时不再转身
	public bool isH;
	public float speed = 3f;
	public float time = 10f;
	private float t;
	private bool isMoving;

	void Update ()
	{
		t += Time.deltaTime;
		if (t >= time) {
			Destroy(gameObject);
			return;
		}
		if (isMoving) {
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			isMoving = transform.position != target;
		}
	}

	/// <summary>
	/// Restarts the countdown; called on every report of this visitor.
	/// </summary>
	public void des ()
	{
		t = 0;
	}

	//瞬移到目标点
	public void Moving ()
	{
		isMoving = false;
		transform.position = target;
	}

	//走到目标点
	public void PlayerMove ()
	{
		if (!isH) {
			transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
		}
		isH = false;
		isMoving = true;
	}
}
