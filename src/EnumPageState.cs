/// <summary>
/// Page state enum; PAGE_ON, zero, is its only member.
/// </summary>
public enum EnumPageState
{
    PAGE_ON = 0
}
