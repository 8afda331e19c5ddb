/// <summary>
/// Values read under this name (UIEquipInfoPage.cs), numbered in declaration order.
/// </summary>
public enum PageOpenType
{
    EPOT1 = 0,
}
