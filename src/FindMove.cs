using UnityEngine;

public class FindMove : MonoBehaviour {

	public GameObject camera;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// On release of the primary mouse button, logs the name of the first collider under the
		// pointer.
		if (Input.GetMouseButtonUp (0)) {
			Ray ray = camera.GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit)) {
				print(hit.collider.gameObject.name);				
			}
		}
	}

}
