/// <summary>
/// Values read under this name (RelicFightMgr.cs), numbered in declaration order.
/// </summary>
public class SwitchKeys
{
    public const int F_DEVILS_DELTA = 0;
}
