using UnityEngine;

/// <summary>
/// Current visitor and hall, in one lazily created instance. _userData is public, so it can be
/// replaced directly.
/// </summary>
public class UserData {

    private long userId;
    private string expoId;
    private string sex;
    private bool isSelf;
    private string userName;
    private string type;
    public static UserData _userData;

    public static UserData Initialize()
    {
        if (_userData == null)
        {
            _userData = new UserData();
        }
        return _userData;
    }

    public long UserId { get { return userId; } set { userId = value; } }
    public string ExpoId { get { return expoId; } set { expoId = value; } }
    public string Sex { get { return sex; } set { sex = value; } }
    public bool IsSelf { get { return isSelf; } set { isSelf = value; } }
    public string UserName { get { return userName; } set { userName = value; } }
    public string Type { get { return type; } set { type = value; } }
    
}
