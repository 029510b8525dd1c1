using UnityEngine;

public class InterfaceFactory : MonoBehaviour
{

	private static AbstractClass abstraceClass = null;

	/// <summary>
	/// An unrecognised name keeps the previous instance. Before any match this returns null.
	/// </summary>
	public static AbstractClass InterfaceInstance (string factory)
	{
		if (factory.Equals ("Android")) {
			abstraceClass = new AndroidInterface ();
		}

		if (factory.Equals ("IOS")) {
			abstraceClass = new IOSInterface ();
		}

		if (factory.Equals ("Web")) {
			Debug.Log (factory);
			abstraceClass = new WebInterface ();
		}

		return abstraceClass;
	}

}
