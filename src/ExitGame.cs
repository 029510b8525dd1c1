using UnityEngine;

/// <summary>
/// Leaves the hall: tells the native side to finish.
/// </summary>
public class ExitGame : MonoBehaviour
{
    public void Exit()
    {
        GameObject.Find("Initialize").GetComponent<InitInterface>().abstractClass.Finish(string.Empty);
    }
}
