using UnityEngine;

/// <summary>
/// Hides its object after time seconds; setting t to 0 restarts the countdown.
/// </summary>
public class DesMassage : MonoBehaviour {
	public float t ;
	public float time;
	// Use this for initialization
	void Start () {
		t = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(t>=time){
		gameObject.SetActive(false);
		}
		else{
		t += Time.deltaTime;
		}
	}
	/// <summary>
	/// Makes the next Update hide the object.
	/// </summary>
	public void Down(){
		t = time;
	}
}
