/// <summary>
/// Messages from the hosting web page arrive through UnitySendMessage; WebInterface keeps one of
/// these beside its outgoing calls.
/// </summary>
public class ReceiveMessage
{
}
