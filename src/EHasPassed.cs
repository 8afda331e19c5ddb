/// <summary>
/// Only EHP_Complete, with value 0, which default(EHasPassed) also gives.
/// </summary>
public enum EHasPassed
{
    EHP_Complete = 0
}
