/*
 * Pans this object against a one-finger drag while nothing is being edited and the selected model
 * is not furniture. Movement along an axis stops once the model's screen position would leave the
 * screen on that axis.
 */
using UnityEngine;

public class PMapMove : MonoBehaviour {

	//最后点击的屏幕坐标
	private Vector2 start;

	//现在点击的屏幕坐标
	private Vector2 move;

	/// <summary>
	/// Time since start was last sampled. While the finger is down it is reset every 0.03 s, so the
	/// drag delta covers only the latest motion.
	/// </summary>
	private float t;

	//手指是否离开屏幕
	private float m;

	//目前选中的模型
	private DataClass _dataClass;

	//模型屏幕坐标
	private Vector3 modelPosition;

	// Use this for initialization
	void Start () {
		_dataClass = DataClass.Initialize ();	
	}
	
	// Update is called once per frame
	void Update () {
		//当没有进入编辑状态的时候且模型对象不为空

		if (!_dataClass.isEditorFurniture && _dataClass.Model != null) {
			if(!_dataClass.isFurniture){
			modelPosition = Camera.main.WorldToScreenPoint (_dataClass.Model.transform.position);

			//手指点击屏幕

			if (Input.GetMouseButtonDown (0)) {
				//获取屏幕坐标
				start = Input.mousePosition;
			}

			if (Input.GetMouseButton (0)) {

				//获取现在的屏幕坐标

				move = Input.mousePosition;

				//计时器
				t += Time.deltaTime;
				m += Time.deltaTime;
			}

			if (Input.GetMouseButtonUp (0)) {
				//最后现在的屏幕点击坐标
				start = move;
				m = 0;
			}

			if (modelPosition.x < Screen.width && move.x > start.x) {
				// Example: a 40 px move to the right with deltaTime 0.016 translates the object 40
				// × 0.016 × 0.5 = 0.32 to the left. Release sets start to move, so the delta drops
				// to zero.
				transform.Translate (-Vector3.right * Time.deltaTime * (move.x - start.x) *0.5f);
			}
			if (modelPosition.x > 0 && move.x < start.x) {
				transform.Translate (-Vector3.right * Time.deltaTime * (move.x - start.x)*0.5f);
			}
			if (modelPosition.y < Screen.height && move.y > start.y) {
				transform.Translate (-Vector3.up * Time.deltaTime * (move.y - start.y)*0.5f);
			}
			if (modelPosition.y > 0 && move.y < start.y) {
				transform.Translate (-Vector3.up * Time.deltaTime * (move.y - start.y)*0.5f);
			}

			if (Input.GetMouseButton (0) && t >= 0.03f) {

				start = Input.mousePosition;
				t = 0;

			}
		}
	}
}
}
