/// <summary>
/// EGT_PERSON is 0, EGT_GUILD is 1 and EGT_HONOUR is 2, in declaration order.
/// </summary>
public enum EGuildTaskType
{
    EGT_PERSON = 0,
    EGT_GUILD = 1,
    EGT_HONOUR = 2
}
