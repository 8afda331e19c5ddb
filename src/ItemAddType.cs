/// <summary>
/// Values read under this name (UIBuyDicePage.cs), numbered in declaration order.
/// </summary>
public class ItemAddType
{
    public const int PlayAnima = 0;
}
