/// <summary>
/// Resource packages, named as the other pages load them.
/// </summary>
public class ResPathInfo
{
    public const string RES_BIGEQUIPS = "res/bigequips";
}
