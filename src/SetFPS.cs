/*
 * Restores the frame-rate cap saved in PlayerPrefs under fps, using 120 by default. FPS cycles the
 * cap through 120, 30 and 60 and shows the value in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetFPS : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// A missing key reads as 0, which marks the first run.
		if(PlayerPrefs.GetInt("fps") == 0){
			Application.targetFrameRate = 120;
			PlayerPrefs.SetInt("fps",120);
			GetComponent<Text>().text = "120";
		}
		else{
			Application.targetFrameRate = PlayerPrefs.GetInt("fps");
			GetComponent<Text>().text = PlayerPrefs.GetInt("fps").ToString();
		}
	}

	public void FPS(){
		
		// If the saved cap is anything other than 30, 60 or 120, FPS does nothing.
		if(Application.targetFrameRate == 120){
			Application.targetFrameRate = 30;
			PlayerPrefs.SetInt("fps",30);
			GetComponent<Text>().text = "30";
		}
		else if(Application.targetFrameRate == 30){
			Application.targetFrameRate = 60;
			PlayerPrefs.SetInt("fps",60);
			GetComponent<Text>().text = "60";
		}
		else if(Application.targetFrameRate == 60){
			Application.targetFrameRate = 120;
			PlayerPrefs.SetInt("fps",120);
			GetComponent<Text>().text = "120";
		}
	}
}
