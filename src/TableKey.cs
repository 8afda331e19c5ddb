/// <summary>
/// Values read under this name (InventoryData.cs), numbered in declaration order.
/// </summary>
public class TableKey
{
    public const int EQUIPMENT_CRYSTAL_ID = 0;
    public const int EQUIPMENT_CRYSTAL_MAX_ID = 1;
}
