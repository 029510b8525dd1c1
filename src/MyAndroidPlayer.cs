using UnityEngine;

/// <summary>
/// Calls the method of the same name on the Android activity that hosts the player.
/// </summary>
public class MyAndroidPlayer
{
    public static void SendMessage(string method, string data)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(method, data);
    }
}
