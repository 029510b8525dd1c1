using UnityEngine;

/// <summary>
/// Counts myTime down from 5 toward zero, once per frame.
/// </summary>
public class HiUI : MonoBehaviour {

    public GameObject say;

    public static float myTime = 0.0f;
	// Use this for initialization
	void Start () {
        myTime = 5;
    }
	
	// Update is called once per frame
	void Update () {
		if(myTime > 0)
        {
            // It can end slightly below zero, because the last step subtracts a whole frame time.
            myTime -= Time.deltaTime;
        }
	}
}
