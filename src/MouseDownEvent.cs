/*
 * Selects this object for furniture editing when it is clicked while DataClass.isEditorFurniture
 * is set. The previous selection loses its FurnitureControl and SelectObject and is tweened back
 * to white, and this object gets both components.
 */
using UnityEngine;

public class MouseDownEvent : MonoBehaviour {
    private DataClass _dataClass;
	// Use this for initialization
	void Start () {
        _dataClass = DataClass.Initialize();


    }
	void OnMouseDown(){
		Debug.Log ("dfasd"); 
		if(_dataClass.isEditorFurniture)
		{
			if (_dataClass.PresentObject != null)
			{
				Debug.Log(_dataClass.PresentObject.name);
				_dataClass.PresentObject.GetComponent<FurnitureControl>().DestroyScript();
				_dataClass.PresentObject.GetComponent<SelectObject>().DestroyScript();
				iTween.ColorTo(_dataClass.PresentObject, Color.white, 0.2f);
			}
			_dataClass.PresentObject = gameObject;
			_dataClass.PresentObject.AddComponent<FurnitureControl>();
			_dataClass.PresentObject.AddComponent<SelectObject>();
		}
    }

	void OnMouseUp(){
		// The flag is set only on release. If it is off, a press selects nothing and its release
		// turns editing on, so a second click selects.
		_dataClass.isEditorFurniture = true;
	}
}
