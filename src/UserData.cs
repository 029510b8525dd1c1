/*
 * Shared user and expo state, reached through the single instance that Initialize creates on first
 * use. ButtonEvent reads ExpoId for its requests and sets ExpoId and Type before the chat room
 * lookup.
 */
using UnityEngine;

public partial class UserData {

    private string expoId;
    private bool isSelf;
    private string userName;
    private string type;
    /// <summary>
    /// The field is public, so code can replace the instance directly without going through
    /// Initialize.
    /// </summary>
    public static UserData _userData;

    public static UserData Initialize()
    {
        if (_userData == null)
        {
            _userData = new UserData();
        }
        return _userData;
    }

    public string ExpoId { get { return expoId; } set { expoId = value; } }
    public bool IsSelf { get { return isSelf; } set { isSelf = value; } }
    public string UserName { get { return userName; } set { userName = value; } }
    public string Type { get { return type; } set { type = value; } }
    
}
