/// <summary>
/// Values read under this name (InventoryData.cs): the range of the equipment crystal item ids, which EItemID
/// fixes (CrystalMinID 302 to CrystalMaxID 333).
/// </summary>
public class TableKey
{
    public const int EQUIPMENT_CRYSTAL_ID = (int)EItemID.CrystalMinID;
    public const int EQUIPMENT_CRYSTAL_MAX_ID = (int)EItemID.CrystalMaxID;
}
