/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_VIEW_PLAYER; its content is built by its own prefab.
/// </summary>
public class UIViewPlayerPage : UIBasePage
{
    // One fellow of the viewed player, as UIUtility.FillFellowSkin shows it.
    public struct stPlayerFellowInfo
    {
        public int fellowId;
        public int quality;
        public int star;
        public int level;
    }

    public static UIBasePage Creator()
    {
        UIViewPlayerPage page = UIManager.Instance.gameObject.AddComponent<UIViewPlayerPage>();
        page.PageID = UIPageIDs.PAGE_ID_VIEW_PLAYER;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:ViewPlayerUIPage" };
        return page;
    }
}
