/*
 * Toggles the static gender between 0 and 1 and shows a two-second notice on the second child. It
 * also writes the choice to UserData.Sex for the next avatar switch.
 */
using UnityEngine;

public class ThirdPlayerInfo : MonoBehaviour
{
	public static int gender;
		
	public void GetGender(){
		if(gender == 1){
			gender = 0;
			ShowGenderNotice(0);
		}else if(gender == 0){
			gender = 1;
			ShowGenderNotice(1);
		}
	}

	void ShowGenderNotice(int x){
		if(transform.GetChild(1).gameObject.activeSelf){
			transform.GetChild(1).gameObject.SetActive(false);
		}
		
		if(x == 1){
			transform.GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "更换性别成功，下次切换为男性";
		}else if(x == 0){
			transform.GetChild(1).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "更换性别成功，下次切换为女性";
		}
		
		// The announced gender is the one the next avatar switch reads.
		UserData.Initialize().Sex = x == 1 ? "m" : "f";
		// Restarts the timer that SixTest reads to hide the notice after 2 seconds.
		SixTest.x = 0f;			
		transform.GetChild(1).gameObject.SetActive(true);
	}
}
