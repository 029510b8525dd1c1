using UnityEngine;

/// <summary>
/// The outfits of a visitor's avatar, one child each; -1, the unset outfit, keeps the default.
/// </summary>
public class OManClose : MonoBehaviour
{
	public void ChangeClose (int index)
	{
		if (index < 0 || index >= transform.childCount) {
			return;
		}
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(i == index);
		}
	}
}
