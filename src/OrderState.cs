/// <summary>
/// Values read under this name (UIWholeFamilyPage.cs), numbered in declaration order.
/// </summary>
public enum OrderState
{
    OrderExist = 0,
}
