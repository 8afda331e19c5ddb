/// <summary>
/// Ids read under this name (FightTeamPrefab.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameConstants
{
    public class EventType
    {
        public const int RequestEnemyActor = GameEventIDs.EID_MAGICCLASH_GET_RANKDETAIL;
    }
}
