/*
 * Counts t down while showing the remaining time as (int)t + 1, so t = 2.3 shows 3. At zero it
 * re-enables both joysticks, then shows tishi if GetHello.isOK is false or clears isOK otherwise.
 * Finally it deactivates itself.
 */
using UnityEngine;

public class daojishi : MonoBehaviour {

    public GameObject left; //左摇杆
    public GameObject right;//右摇杆

    public GameObject tishi;


    public float t;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text = "正在等待对方回应 ： "+((int)t+1).ToString();

        if(t!=0)
            t -= Time.deltaTime;

        if(t <= 0)
        {
            right.GetComponent<EasyJoystick>().enable = true;
            left.GetComponent<EasyJoystick>().enable = true;

            if (!GetHello.isOK)
            {
                tishi.SetActive(true);

                tishi.GetComponent<DesMassage>().t = 0;
            }
            else
                GetHello.isOK = false;


            Debug.Log("shima");

            gameObject.SetActive(false);

        }
	}
}
