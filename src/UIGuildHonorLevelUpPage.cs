/*
 * Shows the local player's guild honour promotion as the same portrait twice, once with the
 * previous tier's icon and once with the current tier's icon. InitOpenParam caches the current
 * member and the tier dictionary that FillHonorLevelPage, called from InitializePage, reads.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

class UIGuildHonorLevelUpPage : UIBasePage
{
    GameObject mRoot;

    GuildItem mCurGuild;
    GuildMemberData mCurrentMember;
    Dictionary<int, GuildMemberHonourData> mHonorDic;

    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.UIRoot.AddComponent<UIGuildHonorLevelUpPage>();
        ui.PageID = UIPageIDs.PAGE_ID_GUILD_HONOR_LEVEL_UP;
        ui.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui.PageAnimOutType = PageAnimType.PullUpRight;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.IsLoadFromResource = false;
        ui.IsShow3DBackground = false;
        ui.StrAssetBundle = new string[] {"ui/guild:HonorUp"};
        return ui;
    }
		
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        mCurrentMember = mCurGuild.CurrentMember;
        mHonorDic = mCurGuild.CurrentMember.HonourDic;

    }

    public override void InitializePage ()
    {
        base.InitializePage();
        mRoot = FindElementGo("HonorUp");
        var close = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(close, OnClickClose);

        FillHonorLevelPage();
    }

    /// <summary>
    /// Returns early when already disposed, so references are cleared and base.Dispose runs only
    /// once.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mRoot = null;
        mCurGuild = null;
        mCurrentMember = null;
        mHonorDic = null;

        base.Dispose();
    }

    public override void FillContent ()
    {
        base.FillContent();
        Show();    
    }

    void FillHonorLevelPage()
    {
        GameObject goCurrentHonorPages = FindElementGo(mRoot, "ImgFrame/Before");
        var PlayerImage = FindElement<Image>(goCurrentHonorPages, "Image");
        UIUtility.FillPortrait(mCurrentMember.IconId, PlayerImage);
        var imgCurrentHonorIcon = FindElement<Image>(goCurrentHonorPages, "Image/Level");
        GuildMemberHonourData data = null;
        // The previous tier is looked up under the current level minus one. When that key is
        // absent, for example at level 1 with no entry for 0, the whole "Before" panel is hidden
        // and only "After" remains.
        mHonorDic.TryGetValue(mCurrentMember.CurrentHonourData.Level - 1, out data);
        if (data != null)
        {
            UIUtility.FillGuildHonourNameIcon(imgCurrentHonorIcon, data.Icon);
        }
        else
        {
            DisActiveGo(goCurrentHonorPages);
        }

        GameObject goNextHonorPages = FindElementGo(mRoot, "ImgFrame/After");
        PlayerImage = FindElement<Image>(goNextHonorPages, "Image");
        UIUtility.FillPortrait(mCurrentMember.IconId, PlayerImage);
        var imgNextHonorIcon = FindElement<Image>(goNextHonorPages, "Image/Level");
        // The "After" panel is always filled, and it takes its icon from the member's current
        // honour data rather than from the dictionary.
        UIUtility.FillGuildHonourNameIcon(imgNextHonorIcon, mCurrentMember.CurrentHonourData.Icon);
    }

    private void OnClickClose()
    {
        Close(null);
    }

}
