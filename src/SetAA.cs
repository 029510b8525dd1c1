/*
 * Applies and cycles the anti-aliasing sample count saved in PlayerPrefs under aa and shows its
 * label in this object's Text. Awake restores the saved value, and AA steps through 2, 4, 8 and
 * back to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetAA : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// GetInt returns 0 for a missing key, so on first run the current quality setting is
		// saved. If that setting is 0, the key keeps reading as missing.
		if(PlayerPrefs.GetInt("aa") == 0){
			PlayerPrefs.SetInt("aa",QualitySettings.antiAliasing);
		}
		QualitySettings.antiAliasing = PlayerPrefs.GetInt("aa");
		// Only 2, 4 and 8 set a label; any other count leaves both the Text and aastring
		// unchanged.
		if(QualitySettings.antiAliasing == 4){
			PlayerPrefs.SetString("aastring","中");
			GetComponent<Text>().text = PlayerPrefs.GetString("aastring");
		}
		else if(QualitySettings.antiAliasing == 8){
			PlayerPrefs.SetString("aastring","高");
			GetComponent<Text>().text = PlayerPrefs.GetString("aastring");
		}
		else if(QualitySettings.antiAliasing == 2){
			PlayerPrefs.SetString("aastring","低");
			GetComponent<Text>().text = PlayerPrefs.GetString("aastring");
		}

	}
	
	public void AA(){
		
		// A count outside 2, 4 and 8, such as 0, makes AA do nothing.
		if(QualitySettings.antiAliasing == 2){
			QualitySettings.antiAliasing = 4;
			PlayerPrefs.SetInt("aa",4);
			PlayerPrefs.SetString("aastring","中");
			GetComponent<Text>().text = PlayerPrefs.GetString("aastring");
		}
		else if(QualitySettings.antiAliasing == 4){
			QualitySettings.antiAliasing = 8;
			PlayerPrefs.SetInt("aa",8);
			PlayerPrefs.SetString("aastring","高");
			GetComponent<Text>().text = PlayerPrefs.GetString("aastring");
		}
		else if(QualitySettings.antiAliasing == 8){
			QualitySettings.antiAliasing = 2;
			PlayerPrefs.SetInt("aa",2);
			PlayerPrefs.SetString("aastring","低");
			GetComponent<Text>().text = PlayerPrefs.GetString("aastring");
		}
	}

}
