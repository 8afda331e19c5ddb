using UnityEngine;

/// <summary>
/// The page of buying a number of one shop item (page 235; UIProtocol registers its Creator).
/// </summary>
public class UIBuyItemPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIBuyItemPage>();
        page.PageID = 235;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/shop:BuyItemUIPage" };
        return page;
    }
}
