using UnityEngine.UI;

/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_BUY_ITEM; its content is built by its own prefab.
/// </summary>
public class UIBuyItemPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIBuyItemPage page = (UIBuyItemPage)UIManager.Instance.UIRoot.AddComponent(typeof(UIBuyItemPage));
        page.PageID = UIPageIDs.PAGE_ID_BUY_ITEM;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:BuyItemUIPage" };
        return page;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("BuyItemUIPage/BtnClose"), OnClickClose);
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
