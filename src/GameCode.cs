/// <summary>
/// Values read under this name (UIVipAscensionPage.cs, UIXiaoWoPage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public class GameCode
{
    public const int OK = 0;
}
