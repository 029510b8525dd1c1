/*
 * ExitClick calls the native _Return function, linked into the player build through "__Internal",
 * passing an empty string.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using VRStandardAssets.Utils;
public class ReturnEvent : MonoBehaviour
{

    [DllImport("__Internal")]
    private static extern void _Return(string Exit);
    public static void ExitClick() {
        Debug.Log("返回");
        _Return(string.Empty);


    }

}
