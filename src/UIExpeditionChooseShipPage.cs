/*
 * Creator adds the page as a component on UIManager's object and points it at the prefab named in
 * StrAssetBundle. InitializePage wires the close button to Close, and FillContent shows the page
 * after the base fill.
 */
using UnityEngine.UI;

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
        // The name after the colon is also the first segment of the close button path in
        // InitializePage, so renaming one means renaming the other.
        page.StrAssetBundle = new string[] { "ui/explore:ExpeditionChooseShipUIPage" };
        return page;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("ExpeditionChooseShipUIPage/BtnClose"), OnClickClose);
    }

    void OnClickClose()
    {
        Close();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }
}
