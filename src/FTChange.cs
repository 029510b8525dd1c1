/*
 * Swaps between the first-person player and a man or woman third-person avatar, moving the newly
 * shown one to where the hidden one stood. The first active object, checked in the order first,
 * man, woman, decides the branch; if none is active, nothing changes. The right stick is turned
 * off for the avatars and back on for first person.
 */
using UnityEngine;

public class FTChange : MonoBehaviour
{
	public GameObject firstPlayer;
	public GameObject manPlayer;
	public GameObject womanPlayer;
	public EasyJoystick rightJoystick;
	
	public void ChangePlayer ()
	{
		UserData data = UserData.Initialize ();

		//切换第一视角人物
		if (firstPlayer.activeSelf) {
			// Sex "m" or an empty string picks the man; any other value, null included, picks the
			// woman. Only yaw is carried over, so the avatar stands upright.
			if(data.Sex == "m" || data.Sex == string.Empty){
				manPlayer.transform.position = firstPlayer.transform.position;
				manPlayer.transform.eulerAngles = new Vector3 (0f, firstPlayer.transform.eulerAngles.y, 0f);
				manPlayer.transform.GetChild (0).localEulerAngles = Vector3.zero;

				firstPlayer.SetActive (false);
				manPlayer.SetActive (true);
				rightJoystick.enable = false;
			}else{
				womanPlayer.transform.position = firstPlayer.transform.position;
				womanPlayer.transform.eulerAngles = new Vector3 (0f, firstPlayer.transform.eulerAngles.y, 0f);
				womanPlayer.transform.GetChild (0).localEulerAngles = Vector3.zero;
				
				firstPlayer.SetActive (false);
				womanPlayer.SetActive (true);
				rightJoystick.enable = false;
			}
		} else if (manPlayer.activeSelf) {
			firstPlayer.transform.position = manPlayer.transform.position;
			firstPlayer.transform.eulerAngles = manPlayer.transform.eulerAngles;
			firstPlayer.transform.GetChild (0).localEulerAngles = Vector3.zero;
			
			firstPlayer.SetActive (true);
			manPlayer.SetActive (false);
			rightJoystick.enable = true;
		} else if (womanPlayer.activeSelf) {
			firstPlayer.transform.position = womanPlayer.transform.position;
			firstPlayer.transform.eulerAngles = womanPlayer.transform.eulerAngles;
			firstPlayer.transform.GetChild (0).localEulerAngles = Vector3.zero;
			
			firstPlayer.SetActive (true);
			womanPlayer.SetActive (false);
			rightJoystick.enable = true;
		}
	}
}
