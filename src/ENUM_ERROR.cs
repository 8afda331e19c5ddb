/// <summary>
/// Only NONE, with value 0, matching default(ENUM_ERROR).
/// </summary>
public enum ENUM_ERROR
{
    NONE = 0
}
