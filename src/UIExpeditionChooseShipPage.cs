using UnityEngine;

/// <summary>
/// The page of choosing the ship for an expedition scene (page 275; UIProtocol registers its Creator).
/// </summary>
public class UIExpeditionChooseShipPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIExpeditionChooseShipPage>();
        page.PageID = 275;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/expedition:ExpeditionChooseShipUIPage" };
        return page;
    }
}
