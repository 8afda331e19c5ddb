/*
 * Shows the guild battle result screen loaded from its asset bundle. Every lifecycle override only
 * calls the base class, so this page adds no data of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGuildBattleResultPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        // Adds the page to the UI root with a scale-in animation, auto disposal and top-most
        // display.
        UIGuildBattleResultPage page = UIManager.Instance.UIRoot.AddComponent<UIGuildBattleResultPage>();
        page.PageID = UIPageIDs.PAGE_GUILD_BATTLE_RESULT;
        page.PageAnimInType = (int)UIAnimPageType.UIAnim_SCALE;
        page.PageAnimOutType = (int)UIAnimPageType.UIAnim_None;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/guild:GuildFightResultUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();
    }

    public override void FillContent()
    {
        base.FillContent();
    }

    public override void Dispose()
    {
        // The guard keeps a second Dispose call from reaching the base class again.
        if (IsDisposed)
        {
            return;
        }

        base.Dispose();
    }
}
