/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_SHIP; its content is built by its own prefab.
/// </summary>
public class UIExpeditionChooseShipPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIExpeditionChooseShipPage page = UIManager.Instance.gameObject.AddComponent<UIExpeditionChooseShipPage>();
        page.PageID = UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_SHIP;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/explore:ExpeditionChooseShipUIPage" };
        return page;
    }
}
