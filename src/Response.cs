/// <summary>
/// Values read under this name (UIDungeonChoosePage.cs), numbered in declaration order.
/// </summary>
public enum Response
{
    OPERATION_OVER_LIMITED = 0,
}
