/// <summary>
/// Values read under this name (UISnatchPage.cs, UITreasureViewPart.cs), numbered in declaration order; the success code is 0, as the server answers 0 for success.
/// </summary>
public enum SERVER_ERROR
{
    NONE_ERROR_TYPE = 0,
}
