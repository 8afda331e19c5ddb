/// <summary>
/// Ids read under this name (EquipLotteryData.cs). Ids with no GameEventIDs/FunctionID counterpart take numbers from 120001 up, above every existing event and function id, so EventMgr sees no collision.
/// </summary>
public class GameEventEnum
{
    public const int EQUIP_LOTTERY_GET_LOTTERY_ITEM = 120083;
}
