/// <summary>
/// Values read under this name (UIGemInfoPage.cs): the panels UIGemDetailInfo opens on "opentype".
/// </summary>
public enum GemWashOpenType
{
    GEM_GROW_VIEW = UIGemDetailInfo.TypeBless,
    GEM_AWAKE_VIEW = UIGemDetailInfo.TypeQualityUp,
}
