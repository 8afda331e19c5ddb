using UnityEngine;

/// <summary>
/// The page of another player's profile and fellows (page 301; UIProtocol registers its Creator).
/// </summary>
public class UIViewPlayerPage : UIBasePage
{
    /// <summary>One fellow of the viewed player, as UIUtility.FillFellowSkin shows it.</summary>
    public struct stPlayerFellowInfo
    {
        public int fellowId;
        public int quality;
        public int star;
        public int level;
    }

    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIViewPlayerPage>();
        page.PageID = 301;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/player:ViewPlayerUIPage" };
        return page;
    }
}
