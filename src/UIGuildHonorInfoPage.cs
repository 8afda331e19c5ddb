/*
 * Lists every honour tier of the local player's guild membership as a horizontal row, with each
 * tier's icon, first weekly reward and the player's progress toward it, then scrolls to the
 * current tier. InitOpenParam caches the guild, the current honour data and the tier dictionary.
 * InitializePage uses them to hide the row template and build the rows, and SetPos, started from
 * FillContent, reads them to place the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;


class UIGuildHonorInfoPage : UIBasePage
{
    GameObject mRoot;
    ScrollRect mScroll;
    GameObject mHonorParent;
    /// <summary>
    /// Hidden template row, cloned for each tier that has no child named "Item" plus its key yet.
    /// </summary>
    GameObject mHonorOrigeItem;
    GuildItem mCurGuild;
    GuildMemberHonourData mCurrentHonorData;
    Dictionary<int, GuildMemberHonourData> mHonorDic;

    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.UIRoot.AddComponent<UIGuildHonorInfoPage>();
        ui.PageID = UIPageIDs.PAGE_ID_GUILD_HONOR_INFO;
        ui.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui.PageAnimOutType = PageAnimType.PullUpRight;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.IsLoadFromResource = false;
        ui.IsShow3DBackground = false;
        ui.StrAssetBundle = new string[] {"ui/guild:HonorViewUIPage"};
        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mCurGuild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
        mCurrentHonorData = mCurGuild.CurrentMember.CurrentHonourData;
        mHonorDic = mCurGuild.CurrentMember.HonourDic;
    }

    public override void InitializePage ()
    {
        base.InitializePage();

        mRoot = FindElementGo("HonorViewUIPage");
        mScroll = FindElement<ScrollRect>(mRoot, "ImgFrame/Mask");
        mHonorParent = FindElementGo(mRoot, "ImgFrame/Mask/List");
        mHonorOrigeItem = FindElementGo(mRoot, "ImgFrame/Mask/Group");
        DisActiveGo(mHonorOrigeItem);
        var close = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(close, OnClickClose);

        FillAllHonor();
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mRoot = null;
        mScroll = null;
        mHonorParent = null;
        mHonorOrigeItem = null;
        mCurGuild = null;
        mCurrentHonorData = null;
        mHonorDic = null;

        base.Dispose();
    }

    public override void FillContent ()
    {
        base.FillContent();
        Show();
        StartCoroutine(SetPos());
    }

    IEnumerator SetPos()
    {
        // Waits 0.1 s, then maps the current level onto the 0..1 horizontal range with an offset
        // of two; for example level 5 with 10 tiers gives (5 - 2) / (10 - 2) = 0.375.
        yield return new WaitForSeconds(0.1f);
        int pos = mCurrentHonorData.Level;
        mScroll.horizontalNormalizedPosition = 1.0f * (pos - 2) / (mHonorDic.Count - 2);
    }

    void FillAllHonor()
    {
        foreach(var kv in mHonorDic)
        {
            GuildMemberHonourData honor = kv.Value;
            // An existing row for this key is reused, so filling again updates rows instead of
            // adding duplicates.
            GameObject goHonor = FindElementGo(mHonorParent, "Item" + kv.Key);
            if (goHonor == null)
            {
                goHonor = Instantiate(mHonorOrigeItem) as GameObject;
                goHonor.name = "Item" + kv.Key;
                goHonor.transform.SetParent(mHonorParent.transform);
                // SetParent keeps the world transform by default, which can change the clone's
                // local scale; copying the template's scale undoes that.
                goHonor.transform.localScale = mHonorOrigeItem.transform.localScale;
            }

            var level = FindElement<Image>(goHonor, "Level");
            UIUtility.FillGuildHonourNameIcon(level, honor.Icon);

            var goBtnReward = FindElementGo(goHonor, "BtnReward");
            var btnPic = FindElement<Image>(goBtnReward, "ImgIcon");
            var imgBorder = FindElement<Image>(goBtnReward, "ImgFrame");
            var rewardList = honor.WeeklyRewards;
            // Only the first weekly reward is shown, and a tier with none hides the reward button.
            if (rewardList.Length > 0)
            {
                var reward = rewardList[0];
                // The icon image acts as the button: if it has no Button, one is added and
                // raycastTarget is enabled so it receives clicks; if it already has one, old
                // listeners are removed so repeated fills do not stack handlers.
                var btn = btnPic.GetComponent<Button>();
                if (btn == null)
                {
                    if (btnPic != null)
                    {
                        btnPic.raycastTarget = true;
                        btn = btnPic.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }

                AddButtonEventListener(btn, (b) => OnCilckShowItemInfo(b, reward.ID));

                var item = VirtualItem.Creator(reward.ID);
                UIUtility.FillIcon(item, btnPic);
                UIUtility.FillFrame(item, imgBorder);
                ActiveGo(goBtnReward);
            }
            else
            {
                DisActiveGo(goBtnReward);
            }

            var danroot = FindElementGo(goHonor, "GrpDown/GrpMax");
            var normal = FindElementGo(goHonor, "GrpDown/GrpNo");

            // Below the tier's MinHonor, the progress group shows the threshold and a slider at
            // Honour / MinHonor, with the 1.0f keeping the division in floating point; for example
            // 300 of 500 gives 0.6 and the label "300/500". At or above MinHonor, the max group is
            // shown instead.
            if (mCurGuild.CurrentMember.Honour < honor.MinHonor)
            {
                var amount = FindElement<Text>(normal, "Amount");
                FillText(amount, honor.MinHonor);
                var slider = FindElement<Slider>(normal, "SliderFellowStone");
                slider.value = 1.0f * mCurGuild.CurrentMember.Honour / honor.MinHonor;
                amount = FindElement<Text>(normal, "SliderFellowStone/LblAmount");
                FillText(amount, mCurGuild.CurrentMember.Honour + "/" + honor.MinHonor);
                ActiveGo(normal);
                DisActiveGo(danroot);
            }
            else
            {
                DisActiveGo(normal);
                ActiveGo(danroot);
            }

            ActiveGo(goHonor);
        }
    }

    private void OnClickClose()
    {
        Close(null);
    }
}
