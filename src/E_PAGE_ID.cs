/// <summary>
/// Holds the SucaiPause page id as a plain integer constant.
/// </summary>
public class E_PAGE_ID
{
    public const int SucaiPause = 7320001;
}
