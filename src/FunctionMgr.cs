/// <summary>
/// Ids read under this name (HeroPlayerActor.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class FunctionMgr
{
    public const int ID_BOOK_STORE = 120002;
}
