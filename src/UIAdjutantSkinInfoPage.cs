/// <summary>
/// The adjutant skin page (UIConfig.UIAdjutantSkinInfoPage, 120294) is run by the Lua side; C#
/// openers pass it how it was opened as the "opentype" field.
/// </summary>
public static class UIAdjutantSkinInfoPage
{
    public enum OpenType
    {
        Normal = 0,
        Master = 1,
    }
}
