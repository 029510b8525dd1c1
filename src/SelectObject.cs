using UnityEngine;

/// <summary>
/// Marks the furniture it sits on as selected; deselecting turns it back to white.
/// </summary>
public class SelectObject : MonoBehaviour
{
	void Start ()
	{
		iTween.ColorTo(gameObject, new Color(0, 1, 0, 0.6f), 0.2f);
	}

	public void DestroyScript ()
	{
		Destroy(this);
	}
}
