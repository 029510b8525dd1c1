// Stand-in for the EasyTouch joystick (not on these machines): the host sets the deflection; a
// disabled or hidden joystick reads zero.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;

    /// <summary>Set by the host: the deflection the finger holds, each axis -1 to 1.</summary>
    public Vector2 deflection;

    public Vector2 JoystickTouch => enable && gameObject.activeInHierarchy ? deflection : Vector2.zero;

    public override string ToString() => "EasyJoystick(" + (enable ? "on" : "off") + " " + deflection + ")";
}
