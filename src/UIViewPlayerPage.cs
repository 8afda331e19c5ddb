using UnityEngine.UI;

/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PAGE_ID_VIEW_PLAYER; its content is built by its own prefab.
/// Opened with "playerData", the server's answer to get_active_team_common_info (UIPublicChatPage.OnViewPlayerResponse).
/// </summary>
public class UIViewPlayerPage : UIBasePage
{
    // One fellow of the viewed player, as UIUtility.FillFellowSkin shows it.
    public struct stPlayerFellowInfo
    {
        public int fellowId;
        public int quality;
        public int star;
        public int level;
    }

    JSONObject mPlayerData;

    public static UIBasePage Creator()
    {
        UIViewPlayerPage page = UIManager.Instance.gameObject.AddComponent<UIViewPlayerPage>();
        page.PageID = UIPageIDs.PAGE_ID_VIEW_PLAYER;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/pages:ViewPlayerUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mPlayerData = OpenPara != null && OpenPara.HasField("playerData") ? OpenPara["playerData"] : null;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("ViewPlayerUIPage/BtnClose"), OnClickClose);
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
