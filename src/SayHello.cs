/*
 * Lets the player pick another user to greet by tapping them while the greeting prompt is shown. A
 * hit on an OtherPlayer collider records that user's id in iD and starts HelloAnimation. It also
 * blocks new picks for 6 seconds, or until the target is more than 10 units from the Player.
 */
using UnityEngine;

public class SayHello : MonoBehaviour {

    public static bool isGreeting;

    public static long iD;

    private GameObject tar;

    private float t = 4.0f;

	// Use this for initialization
	void Start () {
        isGreeting = false;
	}
	
	// Update is called once per frame
	void Update () {

        t -= Time.deltaTime;

        if(t <= 0)
        {
            isGreeting = false;

        }
        if(UIHello.myTime < 10 && Input.GetMouseButtonUp(0)&&!isGreeting)
        {
            RaycastHit hit;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if(Physics.Raycast(ray,out hit) && hit.collider.tag == "OtherPlayer")
            {
                isGreeting = true;
                t = 6.0f;

                iD = hit.collider.gameObject.GetComponent<OtherUser>().userID;

                tar = hit.collider.gameObject;
                GetComponent<HelloAnimation>().He();
            }
        }


		if( tar != null && Vector3.Distance(tar.transform.position , GameObject.FindGameObjectWithTag("Player").transform.position) > 10){
        
			isGreeting = false;

		}
	}
}
