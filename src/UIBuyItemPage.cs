/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_BUY_ITEM; its content is built by its own prefab.
/// </summary>
public class UIBuyItemPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIBuyItemPage page = UIManager.Instance.gameObject.AddComponent<UIBuyItemPage>();
        page.PageID = UIPageIDs.PAGE_ID_BUY_ITEM;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:BuyItemUIPage" };
        return page;
    }
}
