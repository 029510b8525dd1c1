/*
 * Stores on a model piece the name of the texture it was given.
 */
using UnityEngine;

public class testSaveName : MonoBehaviour
{

    public string name = string.Empty;
}
