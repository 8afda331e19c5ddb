/// <summary>
/// Only NONE, with value 0, which default(EError) also yields.
/// </summary>
public enum EError
{
    NONE = 0
}
