/// <summary>
/// Values read under this name (UITreasureShipGame.cs), numbered in declaration order.
/// </summary>
public class VirtualItemSpecialID
{
    public const int ITEM_DICE = 0;
}
