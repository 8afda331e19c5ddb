/// <summary>
/// Values read under this name (UIDailyActivityPage.cs), numbered in declaration order.
/// </summary>
public class LuaConstants
{
    public const int STATE_ALLIANCEWORLDMAP = 0;
    public const int STATE_MAINCITY = 1;
    public const int STATE_WORLDMAP = 2;
}
