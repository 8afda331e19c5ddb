/// <summary>
/// Values read under this name (UIGemInfoPage.cs), numbered in declaration order.
/// </summary>
public enum GemWashOpenType
{
    GEM_GROW_VIEW = 0,
    GEM_AWAKE_VIEW = 1,
}
