/*
 * Edits the DataClass's PresentObject while the left button is held. Update turns that object
 * about its vertical axis by the horizontal travel since the last frame, and times each press in
 * mTime, which grows only while isEditorFurniture is set. On release, a short tap on any collider
 * other than this object drops the selection. OnMouseDrag casts its own ray and slides this object
 * over colliders named floor or Floor. MouseDownEvent adds this component and removes it through
 * DestroyScript.
 */
using UnityEngine;

public class FurnitureControl : MonoBehaviour {
    private Vector2 start, move;
    private float t;
    private float m=0,mTime;
    private DataClass _dataClass;
	private Ray ray;
	private Vector3 rayPos;
    // Use this for initialization
    void Start () {
      _dataClass=DataClass.Initialize();
    }
	    
	// Update is called once per frame
    public void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            start=Input.mousePosition;
        }
        if(Input.GetMouseButton(0))
        {
            if (_dataClass.isEditorFurniture)
            {
                mTime += Time.deltaTime;
            }
            move=Input.mousePosition;
            t += Time.deltaTime;
            m += Time.deltaTime;
            GameObject go= _dataClass.PresentObject;
            // The turn is 0.2 degrees per pixel, and moving left turns positive: start.x 300 and
            // move.x 250 add (300-250)*0.2 = 10 degrees to y.
            go.transform.eulerAngles = new Vector3(go.transform.eulerAngles.x, go.transform.eulerAngles.y + (start.x - move.x) * 0.2f, go.transform.eulerAngles.z);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // A press held less than 0.3 seconds counts as a tap; only a tap whose ray hits a
            // collider other than this object deselects.
            if (mTime < 0.3f&&_dataClass.isEditorFurniture) {
                Ray mRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit mRaycastHit;
                if (Physics.Raycast(mRay, out mRaycastHit)) {
                    if (mRaycastHit.collider.gameObject != gameObject)
                    {


                        Debug.Log("afasfasfasgasgsdasfasfasgsafsgsfs");
                        // These steps run before PresentObject is set to null, as each one reads
                        // it to reach the selected object.
                        _dataClass.PresentObject.GetComponent<SelectObject>().DestroyScript();
                        _dataClass.PresentObject.GetComponent<FurnitureControl>().DestroyScript();
                        iTween.ColorTo(_dataClass.PresentObject, Color.white, 0.2f);
                        _dataClass.PresentObject = null;
                        _dataClass.isEditorFurniture = false;
                        mTime = 0;
                    }
                }
            }
            else if(_dataClass.isEditorFurniture)
            {
                mTime = 0;
            }
            start = move;
            m = 0;
            // Every release ends the press, a tap on the selection itself or on nothing included.
            mTime = 0;
        }
		// The drag origin is reset every frame, so each frame turns by its own travel only, whatever
		// the frame rate.
		if(Input.GetMouseButton(0))
        {
            start = Input.mousePosition;
            t = 0;
        }
        


    }

	void OnMouseDrag(){
		Debug.Log (23);
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit)){
			Debug.DrawLine(ray.origin,hit.point);
			GameObject go = hit.collider.gameObject;
			// Only x and z follow the hit point, so the object keeps its height while sliding over
			// the floor.
			if(go.name.Contains("floor")||go.name.Contains("Floor")){
				transform.position = new Vector3(hit.point.x,transform.position.y,hit.point.z);
			}
		}
	}

	void OnMouseUp(){
	}

    public void DestroyScript()
    {
        // Destroy(this) removes only this component and leaves the GameObject in place.
        Destroy(this);
    }
}
