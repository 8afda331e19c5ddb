/// <summary>
/// Joins an asset bundle path and the asset inside it, as in "ui/fellow:FellowInfoUIPage".
/// </summary>
public static class AbPathMgr
{
    public const string UNITY_SEPARATOR = ":";
}
