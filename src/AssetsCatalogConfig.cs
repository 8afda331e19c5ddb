/// <summary>
/// Asset bundle paths and page asset names that pages read by name.
/// </summary>
public static class AssetsCatalogConfig
{
    public const string UI_FELLOW = "ui/fellow";
    public const string FELLOW_FRESH_UI_PAGE = "FellowFreshUIPage";
}
