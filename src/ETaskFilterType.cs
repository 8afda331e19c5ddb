/// <summary>
/// ETD_ALL is the only filter, with value 0, the same as the default.
/// </summary>
public enum ETaskFilterType
{
    ETD_ALL = 0
}
