using UnityEngine;

public class TPCamera : MonoBehaviour
{
	public Transform target;
	public Transform Point;
	public GameObject myCamera;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 backward = transform.TransformDirection (-Vector3.forward);
		
		//定义射线碰撞类
		RaycastHit hitInfo;
		
		//定义射线  （起始位置，方向）
		Ray ray = new Ray (Point.position, backward);
		
		//发射射线  （射线，碰撞的对象）
		if (Physics.Raycast (ray, out hitInfo)) {
			Debug.DrawLine (ray.origin, hitInfo.point, Color.red);			

			// Hits on OtherPlayer colliders, or no hit at all, leave the camera where it was.
			if(hitInfo.collider.tag != "MyPoint" && hitInfo.collider.tag != "OtherPlayer"){
				myCamera.transform.position = hitInfo.point;
			}else if(hitInfo.collider.tag == "MyPoint"){
				myCamera.transform.position = hitInfo.point;
			}
		}
	}
}
