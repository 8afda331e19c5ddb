/// <summary>
/// Values read under this name (SignInMgr.cs), numbered in declaration order.
/// </summary>
public class SignInBoxState
{
    public const int Received = 0;
}
