/// <summary>
/// Two fellow skill kinds: EFST_ZHUDONG is 0 and EFST_NULI is 1.
/// </summary>
public enum EFellowSkillType
{
    EFST_ZHUDONG = 0,
    EFST_NULI = 1
}
