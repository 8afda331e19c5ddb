/// <summary>
/// Ids read under this name (UISeaBattleActivity.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEventClass
{
    public class ClassEvent
    {
        public const int REFRESH_SHIP_ACTIVITY = 120079;
        public const int REFRESH_SEABATTLE_ACTIVITY_TASKNUMBER = 120080;
    }
}
