using UnityEngine;

/// <summary>
/// The page of another player's fellow, read-only (page 302; UIProtocol registers its Creator).
/// </summary>
public class UIViewFellowPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIViewFellowPage>();
        page.PageID = 302;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/fellow:ViewFellowUIPage" };
        return page;
    }
}
