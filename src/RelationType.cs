/// <summary>
/// Values read under this name (UINewShopPage.cs), numbered in declaration order.
/// </summary>
public class RelationType
{
    public class A
    {
        public const int The = 0;
    }
}
