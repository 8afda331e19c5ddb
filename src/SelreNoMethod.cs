/// <summary>
/// Fixed string method names for login, reconnect and register operations.
/// </summary>
public sealed class SelreNoMethod
{
    public static readonly string LOGIN = "login";
    public static readonly string RECONNECTION = "reconnect";
	public static readonly string CREATECHARACTOR = "register";
}
