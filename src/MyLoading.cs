using UnityEngine;

/// <summary>
/// The turning loading indicator, shown until the hall is entered.
/// </summary>
public class MyLoading : MonoBehaviour
{
	void Update ()
	{
		transform.Rotate(Vector3.forward, -180f * Time.deltaTime);
	}
}
