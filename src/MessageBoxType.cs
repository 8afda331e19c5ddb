/// <summary>
/// Values read under this name (UIEquipPubPage.cs, UIUnionSetPage.cs), numbered in declaration order.
/// </summary>
public enum MessageBoxType
{
    Left = 0,
    MB_OKCANCEL = 1,
}
