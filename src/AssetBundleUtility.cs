/// <summary>
/// The bundle path of the shared page prefabs ("ui/commprefab:PageName").
/// </summary>
public static class AssetBundleUtility
{
    public const string commPrefab = "ui/commprefab";
}
