/// <summary>
/// Values read under this name (BadgeCombineUIPage.cs), numbered in declaration order.
/// </summary>
public enum MoneyTypeEnum
{
    Gold = 0,
}
