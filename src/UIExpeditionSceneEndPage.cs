using UnityEngine;

/// <summary>
/// The page of an expedition scene's end (page 276; UIProtocol registers its Creator).
/// </summary>
public class UIExpeditionSceneEndPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIExpeditionSceneEndPage>();
        page.PageID = 276;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/expedition:ExpeditionSceneEndUIPage" };
        return page;
    }
}
