/// <summary>
/// One training state, EGT_CAN_SIGNUP, with value 0, the enum default.
/// </summary>
public enum EGuildFellowTrainingState
{
    EGT_CAN_SIGNUP = 0
}
