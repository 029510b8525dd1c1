using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows how many visitors are online, the local one included.
/// </summary>
public class PeopleOnLine : MonoBehaviour
{
	public static int size;

	void Update ()
	{
		GetComponent<Text>().text = size.ToString();
	}
}
