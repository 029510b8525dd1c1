/*
 * Returns a new bridge for "Android", "IOS" or "Web" (exact case). Any other name returns the last
 * bridge made, or null if none exists, because the static field keeps it.
 */
using UnityEngine;

public class InterfaceFactory : MonoBehaviour
{

	private static AbstractClass abstractClass = null;

	public static AbstractClass InterfaceInstance (string factory)
	{
		if (factory.Equals ("Android")) {
			abstractClass = new AndroidInterface ();
		}

		if (factory.Equals ("IOS")) {
			abstractClass = new IOSInterface ();
		}

		if (factory.Equals ("Web")) {
			Debug.Log (factory);
			abstractClass = new WebInterface ();
		}

		return abstractClass;
	}

}
