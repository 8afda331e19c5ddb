/// <summary>
/// Values read under this name (UISeaBattleOpenChestPage.cs), numbered in declaration order.
/// </summary>
public enum TranType
{
    TRAN_COMMON_PVE = 0,
}
