using UnityEngine;

/// <summary>
/// A marker on the street: tapping it makes the player walk there by itself.
/// </summary>
public class TargetPosition : MonoBehaviour
{
	public static bool isFinding;
	public static Vector3 target;

	void OnMouseDown ()
	{
		target = transform.position;
		isFinding = true;
	}
}
