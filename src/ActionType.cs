/// <summary>
/// A single action type, PAY_TYPE_ONLY, explicitly numbered zero.
/// </summary>
public enum ActionType
{
    PAY_TYPE_ONLY = 0
}
