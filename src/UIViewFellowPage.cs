/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_VIEW_FELLOW; its content is built by its own prefab.
/// </summary>
public class UIViewFellowPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIViewFellowPage page = UIManager.Instance.gameObject.AddComponent<UIViewFellowPage>();
        page.PageID = UIPageIDs.PAGE_ID_VIEW_FELLOW;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:ViewFellowUIPage" };
        return page;
    }
}
