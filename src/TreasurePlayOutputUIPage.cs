using UnityEngine;

/// <summary>
/// The page of what a treasure play has brought in (page 233; UIProtocol registers its Creator).
/// </summary>
public class TreasurePlayOutputUIPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<TreasurePlayOutputUIPage>();
        page.PageID = 233;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/treasure:TreasurePlayOutputUIPage" };
        return page;
    }
}
