/// <summary>
/// Values read under this name (BattleLead.cs), numbered in declaration order.
/// </summary>
public class SkillBaseType
{
    public const int ADVANCE = 0;
    public const int ULTIMATE = 1;
}
