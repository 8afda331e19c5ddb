/// <summary>
/// LV_21 is 0 and LV_31 is 1, so the values are indices, not levels.
/// </summary>
public enum ESkillUnLockLimit
{
    LV_21 = 0,
    LV_31 = 1
}
