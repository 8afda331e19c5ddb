/// <summary>
/// Values read under this name (UITreasureShipGame.cs), numbered in declaration order.
/// </summary>
public class VirtualItemType
{
    public const int VIRTUAL_ITEM = 0;
}
