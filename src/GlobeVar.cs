/// <summary>
/// Values read under this name (UIVIPRechargePage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public class GlobeVar
{
    public enum UI_BUTTON_RESULT
    {
        OK = 0,
    }
}
