using UnityEngine;
using VRStandardAssets.Utils;
/// <summary>
/// Rotates the current furniture about Y as the left mouse button is dragged sideways.
/// </summary>
public class FurnitureRotatingEvent : MonoBehaviour
{
    private float OldMouseX;
    private DataClass _dataClass;
    public static bool IsRotating = true;
    void Start()
    {
        _dataClass = DataClass.Initialize();
    }

    // Update is called once per frame
    public void Update()
    {

        if (IsRotating)
        {
            if (Input.GetMouseButtonDown(0))
            {
                OldMouseX = Input.mousePosition.x;
            }
            if (Input.GetMouseButton(0))
            {
                if (OldMouseX != Input.mousePosition.x)
                {
                    GameObject g = _dataClass.PresentObject;
                    // Y turns by the horizontal mouse travel since the last frame; dragging 10
                    // pixels right turns it by -10 degrees.
                    g.transform.eulerAngles = new Vector3(g.transform.eulerAngles.x, g.transform.eulerAngles.y + (OldMouseX - Input.mousePosition.x), g.transform.eulerAngles.z);
                }
                // Taken at the press and while the button is held, so only travel within one press
                // turns.
                OldMouseX = Input.mousePosition.x;
            }
        }
    }
}
