/// <summary>
/// Values read under this name (RelationItem.cs, UITeamChoosePage.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public class GameConst
{
    public const int SUCCEED = 0;
    public const int CALLSERVER_WAITING = 1;
    public class ScreenType
    {
        public const int NEED_ADAPTER = 0;
    }
}
