/*
 * A myTime of 10 means idle. HelloA sets it to 0, and helloext shows while the value counts back
 * up to 10, unless SayHello.isGreeting ends the window at once.
 */
using UnityEngine;

public class UIHello : MonoBehaviour {

    public static float myTime = 0.0f;

    public GameObject helloext;
	// Use this for initialization
	void Start () {
        myTime = 10;
    }
	
	// Update is called once per frame
	void Update () {

        if (myTime < 10)
        {
            if (!SayHello.isGreeting)
            {
                helloext.SetActive(true);
            }else
            {
                myTime = 10;
                helloext.SetActive(false);
            }

            myTime += Time.deltaTime;
                
        }else
        {
            helloext.SetActive(false);

            myTime = 10;
        }
	}



    public void HelloA()
    {
        myTime = 0;
    }


}
