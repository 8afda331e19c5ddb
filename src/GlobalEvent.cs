/// <summary>
/// Ids read under this name (UITreasureShipGame.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GlobalEvent
{
    public const int DICE_SHOW_ANIMATION_COMPLETED = 120164;
}
