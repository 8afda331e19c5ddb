/// <summary>
/// Values read under this name (UIGMPage.cs), numbered in declaration order.
/// </summary>
public enum ProtoItem
{
    BagBadge = 0,
}
