/// <summary>
/// The "openPart" UIInventoryPage.cs passes to 216 (UIGemListPage), which reads it as its mCurrentType.
/// </summary>
public enum GemPart
{
    TYPE_GEM_MELT = UIGemListPage.OPEN_RESOLVE,
}
