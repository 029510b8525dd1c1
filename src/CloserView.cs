/*
 * Handles a click on this object when it falls outside four screen rectangles kept in DataClass.
 * It makes this object the DataClass's PresentHuaBan and, if IsMenuOpen is set, clears it and
 * calls PicMenuOpen on the Canvas's ButtonEvent. On a left press it also tweens the object named
 * Capsule to the pose of a child named pos.
 */
using UnityEngine;

public class CloserView : MonoBehaviour {
	private DataClass _dataClass;
	private bool IsContains = true;

	void OnMouseDown(){
		_dataClass = DataClass.Initialize();
		Debug.Log(_dataClass.IsMenuOpen);
		// Input.mousePosition counts y from the bottom, so y is flipped to count from the top
		// before the rectangles are tested. Example: screen height 800, mouse y 100 gives 700.
		Vector2 mousePosition = new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);
		// rects needs at least four entries, and a click inside any of them does nothing.
		if(_dataClass.rects[0].Contains(mousePosition)||_dataClass.rects[1].Contains(mousePosition)||_dataClass.rects[2].Contains(mousePosition)
		   ||_dataClass.rects[3].Contains(mousePosition)){
			IsContains = false;
		}
		else{
			IsContains = true;
		}
		if(IsContains){
			_dataClass.PresentHuaBan = gameObject;
			Debug.Log(_dataClass.PresentHuaBan.name);
			if(_dataClass.IsMenuOpen){
				_dataClass.IsMenuOpen=false;
				GameObject.Find("Canvas").GetComponent<ButtonEvent>().PicMenuOpen();
			}

			if(Input.GetMouseButtonDown(0)){
			foreach (Transform child in gameObject.transform){
				if (child.gameObject.name.Equals("pos"))
				{
					GameObject Capsule = GameObject.Find("Capsule");
					// Both tweens last one second, so the capsule reaches the child's position and
					// angles together.
					iTween.MoveTo(Capsule,child.position,1);
					iTween.RotateTo(Capsule,child.eulerAngles,1);
				}
			}
		
		}
		}

	}
}
