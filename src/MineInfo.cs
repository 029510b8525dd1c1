using UnityEngine;

/// <summary>
/// The street's own expo, whose visitors and chat room the street shows.
/// </summary>
public class MineInfo : MonoBehaviour
{
	public string myExpoID;
}
