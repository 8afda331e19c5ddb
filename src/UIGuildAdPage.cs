/*
 * Shows a guild ad page from the "ui/union:GuildAd" bundle. Its only control, the OK button,
 * closes the page.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIGuildAdPage : UIBasePage {

    public UIGuildAdPage()
    {

    }

    public static UIBasePage Creator()
    {
        UIGuildAdPage page = UIManager.Instance.UIRoot.AddComponent<UIGuildAdPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_AD;
        page.PageAnimInType = 1;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/union:GuildAd" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        if (IsDisposed) return;

        base.Dispose();
    }

    /// <summary>
    /// Only shows the page; no content is filled.
    /// </summary>
    public override void FillContent()
    {
        Show();
    }

    public override void InitializePage()
    {
        Button btnClose = FindElement<Button>("GuildAd/BtnOK");
        AddButtonEventListener(btnClose, OnClickClose);
    }

    /// <summary>
    /// Uses the listener form that passes the clicked Button; the argument is ignored.
    /// </summary>
    void OnClickClose(Button btn)
    {
        Close();
    }
}
