/// <summary>
/// Values read under this name (UIItemPathFindPage.cs), numbered in declaration order.
/// </summary>
public enum ShopUnLockType
{
    Nomal = 0,
    Shengwang = 1,
    Guild = 2,
}
