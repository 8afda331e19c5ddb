/// <summary>
/// Values read under this name (UIPublicFellowInfoPage.cs), numbered in declaration order.
/// </summary>
public class ItemDefine
{
    public enum ItemType
    {
        Fellow = 0,
    }
}
