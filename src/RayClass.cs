/*
 * Moves this object, typically the camera, from touch input. With two fingers it eases the
 * distance behind target between 5 and 15 units. With one finger it pans by the finger's movement.
 */
using UnityEngine;

public class RayClass : MonoBehaviour
{
	public GameObject cube;
	public Transform target;
	
	private Vector2 lastPos1;
	private Vector2 lastPos2;
	private float curSpeed;
	public float zoomDistance = 15f;

	void Update()
	{
		if (Input.touchCount > 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				Vector2 tempPos1 = Input.GetTouch(0).position;
				Vector2 tempPos2 = Input.GetTouch(1).position;

				// lastPos1 and lastPos2 start at zero and are stored only on moved frames, so the
				// first pinch compares against the origin or the end of an earlier gesture.
				if (IsEnlarge(lastPos1, lastPos2, tempPos1, tempPos2))
				{
					if (zoomDistance >= 5)
					{
						// Spreading the fingers eases toward 5 and closing them eases toward 15.
						// curSpeed carries the SmoothDamp velocity across frames over a 0.6 second
						// smoothing time.
						zoomDistance = Mathf.SmoothDamp(zoomDistance, 5, ref curSpeed, 0.6f);
					}
				}
				else
				{
					if (zoomDistance <= 15)
					{
						zoomDistance = Mathf.SmoothDamp(zoomDistance, 15, ref curSpeed, 0.6f);
					}
				}
				zoomDistance = Mathf.Clamp(zoomDistance, 5, 15);


				lastPos1 = tempPos1;
				lastPos2 = tempPos2;
			}

			// With two touches this runs every frame, even without movement. It places the object
			// zoomDistance back along world forward from target and overrides any one-finger pan.
			Vector3 endPos = target.position - Vector3.forward * zoomDistance;
			transform.position = endPos;
		}

		if (Input.touchCount == 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector2 v2 = Input.GetTouch(0).deltaPosition;
				// The pan moves opposite the finger, scaled by frame time: 100 pixels at 0.02
				// seconds moves 2 units.
				transform.Translate(-v2.x*Time.deltaTime, -v2.y *Time.deltaTime, 0);
			}
		}

	}

	private bool IsEnlarge(Vector2 lastV1, Vector2 lastV2, Vector2 curV1, Vector2 curV2)
	{
		float l1 = Vector2.Distance(lastV1, lastV2);
		float l2 = Vector2.Distance(curV1, curV2);
		return l1 < l2;
	}
}
