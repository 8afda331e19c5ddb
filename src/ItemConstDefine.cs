/// <summary>
/// Values read under this name (SkillInfo.cs), numbered in declaration order.
/// </summary>
public class ItemConstDefine
{
    public enum skill_type
    {
        active_skill1 = 0,
        fellow_leastskill = 1,
    }
}
