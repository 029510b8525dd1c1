using UnityEngine;

/// <summary>
/// The interface language: "en" on an English system, otherwise "zh".
/// </summary>
public class Internationalization
{
	public static string inter {
		get { return Application.systemLanguage == SystemLanguage.English ? "en" : "zh"; }
	}
}
