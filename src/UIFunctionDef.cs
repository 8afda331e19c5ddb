/// <summary>
/// Ids read under this name (LotteryData.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class UIFunctionDef
{
    public const int FUNCTIONID_CONJURE = 120302;
}
