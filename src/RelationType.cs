/// <summary>
/// Values read under this name (UINewShopPage.cs). A is the lowest relation marker code: the shop
/// floors a relation's class + 2 at it, landing on the markers 3 and 4.
/// </summary>
public class RelationType
{
    public const int A = 3;
}
