/*
 * Drives a two-tab guild hall page: an achievement tab with the guild's next-level conditions and
 * a daily reward, and an honor tab with the member ranking, the local member's weekly reward and a
 * countdown. InitOpenParam reads the starting tab and caches the guild, achievement and member
 * data. InitializePage wires the scroll lists, buttons and toggles, then sends a status request
 * for the starting tab behind a loading popup. OnFreshAchievement and OnFreshHonor close that
 * popup and fill their tab; later tab switches reuse the filled state through two flags. Update
 * runs the honor countdown only while mIsShowTime is set, and Dispose removes both event
 * listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 公会荣誉殿堂界面
/// </summary>
class UIGuildHonorHallPage : UIBasePage
{
    //==============================================================
    public const int TabHonor = 1;
    public const int TabAchievement = 2;
    //=============================================================
    GameObject mRoot;
    //
    GameObject mGrpAchievement;
    GameObject mGrpHonor;
    //
    LoopVerticalScrollRect mAchievementItemListScrollRect;
    LoopVerticalScrollRect mHonorItemListScrollRect;
    //
    GuildItem       mCurGuild;
    /// <summary>
    /// Stays 0 when the open parameters carry no "tabType", in which case no toggle starts on and
    /// the honor status request is sent.
    /// </summary>
    int             mTabType;      //tab类型
    //
    GuildAchievementData            mCurrentAchievementData;
    /// <summary>
    /// List the achievement scroll rect reads by cell index; it is re-read from the guild each time
    /// the achievement status refresh succeeds.
    /// </summary>
    List<GuildAchievementCondition> mNextAchievementConditions;
    //
    int                             mHonorRank;     //个人荣誉排名
    GuildMemberData                 mCurMember;

    /// <summary>
    /// Set once the matching refresh event reports success, so switching back to a tab fills it
    /// from cached data instead of sending another request.
    /// </summary>
    bool                            mIsGetAllianceDailyRewardStatus = false;
    bool                            mIsGetAllianceWeeklyRewardStatus = false;

    /// <summary>
    /// Target time for the weekly honor reward; only meaningful while mIsShowTime is true.
    /// </summary>
    DateTime                        mCanGetRewardTime;
    bool                            mIsShowTime = false;
    Text                            mShowTimeLbl;
    /// <summary>
    /// Starts at the 2 second threshold so the first Update after the countdown is enabled writes
    /// the label at once instead of waiting two seconds.
    /// </summary>
    float                           mUpdateSeconds = 2.0f;


    //=================================================================================
    public static UIBasePage Creator()
    {
        // The page is a component on the shared UI root, and its settings are read later by
        // UIManager when it opens the page.
        UIGuildHonorHallPage page = UIManager.Instance.UIRoot.AddComponent<UIGuildHonorHallPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_HONOR_HALL;

        page.PageAnimInType = PageAnimionType.PageOpenType_MoveIn;
        page.PageAnimOutType = PageAnimionType.PageCloseType_MoveOut;

        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsShow3DBackground = false;

        page.StrAssetBundle = new string[] {
            "ui/guild:HonorHallUIPage",
        };
        
        return page;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // The "n" field of the parameter is converted to an int tab id, e.g. 2 opens on the
        // achievement tab.
        if(OpenPara.HasField("tabType"))
        {
            mTabType = (int)(OpenPara["tabType"].n);
        }
        
        // Cached references into the local player's current guild; every fill method reads through
        // these, so the player must be in a guild before the page opens.
        mCurGuild                   = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;

        mCurrentAchievementData     = mCurGuild.CurrentAchievementInfo;
        mNextAchievementConditions  = mCurrentAchievementData.NextConditions;

        mCurMember                  = mCurGuild.CurrentMember;


        // Kept false from here until FillContent, so sound stays off while the toggles and lists
        // are being set up.
        CanPlaySound                = false;
    }
    public override void InitializePage()
    {
        base.InitializePage();

        // The two refresh events carry the server result code and trigger the tab fills; Dispose
        // removes them with the same handlers.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_ACHIEVEMENT_FRESH_STATUS,    OnFreshAchievement);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_HONOR_FRESH_STATUS,   OnFreshHonor);
        

        mRoot                   = FindElementGo("HonorHallUIPage");
        mGrpAchievement         = FindElementGo(mRoot, "ImgFrame/GrpGuild");
        mGrpHonor               = FindElementGo(mRoot, "ImgFrame/GrpMe");

        GameObject GrpTopMenu   = FindElementGo(mRoot, "TopMenu");
        InitAutoRefreshTopMenu(GrpTopMenu);
        
        mAchievementItemListScrollRect          = FindElement<LoopVerticalScrollRect>(mGrpAchievement, "GrpRank/Mask");
        mAchievementItemListScrollRect.CellCallback   = OnUpdateAchievementItemCellData;
        mHonorItemListScrollRect        = FindElement<LoopVerticalScrollRect>(mGrpHonor,  "GrpRank/Mask");
        mHonorItemListScrollRect.CellCallback   = OnUpdateMemberCellData;
    
        // The template cell under the honor mask is hidden so that only the cells the scroll rect
        // builds are visible.
        DisActiveGo(FindElementGo(mGrpHonor, "GrpRank/Mask/Item"));

        mShowTimeLbl                    = FindElement<Text>(mGrpHonor, "GrpLeft/Tips");
        //按钮初始化
        InitButton();

        GameObject GrpTap = FindElementGo(mRoot, "GrpTap");
        // Runs for i = 1 and 2; a missing "TabN" object is skipped.
        for (int i = TabHonor; i < TabAchievement + 1; i++)
        {
            GameObject tabGo = FindElementGo(GrpTap, "Tab" + i);
            if(tabGo != null)
            {
                Toggle togglr = tabGo.GetComponent<Toggle>();
                // Each toggle's state is set before its listener is attached, so this initial
                // setup never calls OnToggleChanged.
                if(mTabType == i)
                {
                    togglr.isOn = true;
                }
                else
                {
                    togglr.isOn = false;
                }
                // A fresh copy per pass is needed because the lambda would otherwise capture the
                // shared loop variable and see 3 after the loop ends.
                int curTabType = i;
                AddToggleEventListener(togglr, (IsOn) => {
                    OnToggleChanged(IsOn, curTabType);
                }
                );
            }
        }

        // Only the starting tab is requested here; the other tab sends its request the first time
        // it is selected. A return of 0 from a request call shows the loading popup, which the
        // refresh handlers close through mAnimActionId.
        switch (mTabType)
        {
            case TabAchievement:
                {
                    mCurrentAchievementData.RequestGetAchievementConditionStatus();
                 
                    int requestRet1 = mCurGuild.RequestAllianceDailyRewardStatus();
                    if (requestRet1 == 0)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
       
                    
                    break;
                }
            // Covers TabHonor and the unset value 0.
            default:
                {
                    int requestRet2 = mCurGuild.RequestAllianceWeeklyRewardStatus();
                    if (requestRet2 == 0)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }

                    break;
                }
        }


        //天荣誉排序
        mCurGuild.SortByHonor();
        //============================================================================
        //TabID
        GameObject TabID = FindElementGo(mRoot, "GrpTap/Tab" + TabAchievement);
        // Attaches the red point for each tab toggle's background, keyed by the tab id; the
        // refresh handlers attach it again after new status arrives.
        RedPointMgr.Instance.AddRedPoint(TabID, FindElement<RectTransform>(TabID, "Background"),
            ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB, TabAchievement);
        //
        TabID = FindElementGo(mRoot, "GrpTap/Tab" + TabHonor);
        RedPointMgr.Instance.AddRedPoint(TabID, FindElement<RectTransform>(TabID, "Background"),
            ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB, TabHonor);
    }
    //
    public override void Dispose()//while UIManager destroy
    {
        // Guards against a second Dispose running the teardown and base.Dispose again.
        if (IsDisposed)//make sure GameMgr not loads bundles or somethings else after reset.
        {
            return;
        }
        //==================================================================
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_ACHIEVEMENT_FRESH_STATUS, OnFreshAchievement);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_HONOR_FRESH_STATUS, OnFreshHonor);


        mRoot                           = null;
        mGrpAchievement                 = null;
        mGrpHonor                       = null;

        mAchievementItemListScrollRect  = null;
        mHonorItemListScrollRect        = null;

        mCurGuild                       = null;

        mCurrentAchievementData         = null;
        // Each slot of the conditions list is nulled before the list is cleared and dropped.
        if(mNextAchievementConditions!= null)
        {
            for (int i = 0; i < mNextAchievementConditions.Count;++i )
            {
                mNextAchievementConditions[i] = null;
            }
            mNextAchievementConditions.Clear();
            mNextAchievementConditions = null;
        }
        
        mCurMember                      = null;

        mShowTimeLbl                    = null;
        //
        base.Dispose();
    }
    //

    /// <summary>
    /// 关闭UI界面时由UIManager调用。
    /// </summary>
    /// <param name="parameter">parameter == null，忽略</param>
    /// <returns></returns>
    public override int Close(JSONObject parameter = null)
    {
        // The null checks cover a Close that runs before InitializePage has found the scroll
        // rects.
        if (mAchievementItemListScrollRect != null)
        {
            mAchievementItemListScrollRect.DestroyCells();
        }
        if (mHonorItemListScrollRect != null)
        {
            mHonorItemListScrollRect.DestroyCells();
        }

        // Tells listeners to refresh the guild tab red points, passing 0 as the event data.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)NotifyTypes.GuildTab_Refresh_RedPoint,0));

        return base.Close(parameter);
    }

    //
    /// <summary>
    /// 填充UI界面公共数据
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        // Show runs before sound is enabled again.
        Show();

        CanPlaySound = true;//强制设定其音效初始化,后续将CanPlaySound设为true
    }

    void InitButton()
    {
        // One local variable is reused for each lookup; each button is bound to its click handler
        // as soon as it is found.
        Button button = null; ;
        //达成
        button = FindElement<Button>(mGrpAchievement, "GrpUp/BtnChange");
        AddButtonEventListener(button, OnClickAchievementInfo);
        button = FindElement<Button>(mGrpAchievement, "GrpLeft/BtnGo");
        AddButtonEventListener(button, OnClickGetDailyReward);
        //荣耀
        button = FindElement<Button>(mGrpHonor, "GrpUp/BtnChange");
        AddButtonEventListener(button, OnClickHonorInfo);
        button = FindElement<Button>(mGrpHonor, "GrpLeft/BtnGo");
        AddButtonEventListener(button, OnClickGetWeeklyReward);
        button = FindElement<Button>(mGrpHonor, "GrpUp/BtnGet");
        AddButtonEventListener(button, OnClickGoHonorTask);
    }
    void OnToggleChanged(bool IsOn,int type)
    {
        // Switching tabs can report the old toggle turning off and the new one turning on. The off
        // call for the current tab returns here, and if the new tab was handled first, the old
        // tab's off call fails the IsOn test below, so each switch is handled once.
        if (mTabType == type)
        {
            return;
        }
        if (IsOn == true)
        {
            mTabType = type;

            switch (mTabType)
            {
                case TabAchievement:
                    {
                        // With cached status the tab is filled at once; otherwise both the
                        // condition status and the daily reward status are requested again and the
                        // fill waits for the refresh event.
                        if(mIsGetAllianceDailyRewardStatus)
                        {
                            FillAchievementPart();
                        }
                        else
                        {
                            mCurrentAchievementData.RequestGetAchievementConditionStatus();
                            int requestRet = mCurGuild.RequestAllianceDailyRewardStatus();
                            if(requestRet == 0)
                            {
                                mAnimActionId = UIManager.Instance.PopupAnimLoading();
                            }
                            
                        }

                        break;
                    }
                case TabHonor:
                    {
                        // Same pattern for honor: fill from the cached state, or request the
                        // weekly status and wait for OnFreshHonor.
                        if(mIsGetAllianceWeeklyRewardStatus)
                        {
                            FillHonorPart();
                        }
                        else
                        {
                            int requestRet = mCurGuild.RequestAllianceWeeklyRewardStatus();
                            if (requestRet == 0)
                            {
                                mAnimActionId = UIManager.Instance.PopupAnimLoading();
                            }
                        }
                        
                        break;
                    }
            }
        }
    }


    void  OnUpdateAchievementItemCellData(GameObject itemGo, int idx)
    {
        // The scroll rect may ask for indexes outside the conditions list; those cells are left
        // untouched.
        if(idx < 0 ||idx >= mNextAchievementConditions.Count)
        {
            return;
        }

        GuildAchievementCondition condition = mNextAchievementConditions[idx];
        //
        itemGo.name = "Item" + idx;
        //
        GameObject mGrpRank = FindElementGo(itemGo,   "GrpRank");
        Text       mTask    = FindElement<Text>(mGrpRank, "Text");
        FillText(mTask, condition.Des);
        Text       mCount   = FindElement<Text>(mGrpRank, "Amount");
        // Shown as "current/target", for example "3/10".
        FillText(mCount, condition.CurrentValue + "/" + condition.Target);
        Slider     mSlider  = FindElement<Slider>(mGrpRank, "SliderFellowStone");
        // Multiplying by 1.0f makes this a float division, so 3 of 10 gives 0.3 rather than the
        // integer result 0.
        mSlider.value       = condition.CurrentValue * 1.0f / condition.Target;
        Image      mLogo    = FindElement<Image>(mGrpRank, "ImgLogo");
        FillImage(mLogo, "res/atlas_guildachievement", condition.IconName);
        //
        GameObject finishResource = FindElementGo(mGrpRank, "ImgFinish");
        // The finish mark follows the condition's IsFinish flag and is set both ways because cells
        // are reused for other indexes.
        if (condition.IsFinish)
        {
            ActiveGo(finishResource);
        }
        else
        {
            DisActiveGo(finishResource);
        }

        ActiveGo(itemGo);
    }
    void OnUpdateMemberCellData(GameObject itemGo, int idx)
    {
        // Indexes outside AllMember are ignored. The array was sorted with SortByHonor during
        // InitializePage, so cell order follows that sort.
        if (idx < 0 || idx >= mCurGuild.AllMember.Length)
        {
            return;
        }

        // Each cell is renamed after its index, for example "member4", and shown before its
        // children are filled.
        GuildMemberData member                          = mCurGuild.AllMember[idx];
        //整体
        itemGo.name                                     = "member" + idx;

        ActiveGo(itemGo);
        
            
        

        //排行
        GameObject mRankGo = FindElementGo(itemGo, "GrpRank");
        //
        Image _GrpRank          = FindElement<Image>(itemGo, "GrpRank");
        //
        Image mRankIconImage    = FindElement<Image>(mRankGo, "ImgRank");
        Text mRankText          = FindElement<Text>(mRankGo, "LblRank");
        // Ranks 1 to 3 show a medal sprite and a matching background and hide the number text; any
        // other rank shows the number with the fourth background. Each branch sets both the icon
        // and the text state because cells are reused.
        if (member.HonourRank == 1)
        {
            if (mRankIconImage != null)
            {
                UIUtility.SetGameObjectActive(mRankIconImage.gameObject,true);
                mRankIconImage.sprite = UIUtility.LoadSprite("res/atlas_maincity", "arena_num_1st");
            }
            if(mRankText != null)
            {
                UIUtility.SetGameObjectActive(mRankText.gameObject,false);
            }
            if(_GrpRank != null)
            {
                _GrpRank.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_1");
            }
        }
        else if (member.HonourRank == 2)
        {
            if (mRankIconImage != null)
            {
                UIUtility.SetGameObjectActive(mRankIconImage.gameObject, true);
                mRankIconImage.sprite = UIUtility.LoadSprite("res/atlas_maincity", "arena_num_2nd");
            }
            if (mRankText != null)
            {
                UIUtility.SetGameObjectActive(mRankText.gameObject, false);
            }
            if (_GrpRank != null)
            {
                _GrpRank.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_2");
            }
        }
        else if (member.HonourRank == 3)
        {
            if (mRankIconImage != null)
            {
                UIUtility.SetGameObjectActive(mRankIconImage.gameObject, true);
                mRankIconImage.sprite = UIUtility.LoadSprite("res/atlas_maincity", "arena_num_3rd");
            }
            if (mRankText != null)
            {
                UIUtility.SetGameObjectActive(mRankText.gameObject, false);
            }
            if (_GrpRank != null)
            {
                _GrpRank.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_3");
            } 
        }
        else
        {
            // Covers every rank outside 1 to 3, including 0 or negative values.
            if (mRankIconImage != null)
            {
                UIUtility.SetGameObjectActive(mRankIconImage.gameObject, false);
            }
            if (mRankText != null)
            {
                UIUtility.SetGameObjectActive(mRankText.gameObject, true);
                FillText(mRankText, member.HonourRank);
            }
            if (_GrpRank != null)
            {
                _GrpRank.sprite = UIUtility.LoadSprite("res/atlas_arenalist", "arena_rankbg_4");
            }
        }

        //
        Text mNameText           = FindElement<Text>(mRankGo, "Name");
        Outline mOutline         = FindElement<Outline>(mRankGo, "Name");
        //
        if (member.ID != mCurMember.ID)
        {
            // Other members get the plain name with no outline; the local member, matched by ID,
            // gets a color tag and the outline is enabled.
            FillText(mNameText, member.Name);
            if (mOutline != null)
            {
                mOutline.enabled = false;
            }
        }
        else
        {
            // The rich text tag needs rich text enabled on the Text to show as a color.
            FillText(mNameText, string.Format("<color=#f3c41f>{0}</color>", member.Name));
            if (mOutline != null)
            {
                mOutline.enabled = true;
            }
        }
        //
        Text mHonorText           = FindElement<Text>(mRankGo, "Honor");
        // The localized honor label is joined straight to the member's honor value.
        FillText(mHonorText, KeywordsMgr.T("MSG_GUILD_HONOR") + member.Honour);
        //
        Image mHonorImage         = FindElement<Image>(mRankGo, "Level");
        UIUtility.FillGuildHonourNameIcon(mHonorImage, member.CurrentHonourData.Icon);
    }

  
    //SetParts
    void FillAchievementPart()
    {
        // Turns the honor countdown off so Update stops writing to the hidden honor tips label.
        mIsShowTime = false;
        FillAchievementLeft();
        FillAchievementUp();
        FillAchievementMid();
        DisActiveGo(mGrpHonor);
        ActiveGo(mGrpAchievement);
    }
    void FillAchievementMid()
    {
        mAchievementItemListScrollRect.ClearCells();
        // Clearing first and then setting totalCount rebuilds the list through
        // OnUpdateAchievementItemCellData; a null list gives 0 cells.
        mAchievementItemListScrollRect.totalCount = mNextAchievementConditions == null ? 0 : mNextAchievementConditions.Count;
    }
    void FillAchievementLeft()
    {
        //====================
        GameObject msGrpLeft = FindElementGo(mGrpAchievement, "GrpLeft");
        //公会名字
        Text mLblGuild = FindElement<Text>(msGrpLeft, "Name");
        FillText(mLblGuild, mCurrentAchievementData.Name);
        //基础信息
        Image mImageFlag = FindElement<Image>(msGrpLeft, "GrpFlag/Logo");
        Image mImageBG = FindElement<Image>(msGrpLeft, "GrpFlag/bg");
        UIUtility.FillGuildFlag(mImageFlag, mImageBG, mCurGuild.Flag);

        Image mImageAchievementLogo = FindElement<Image>(msGrpLeft, "GrpFlag/Dec");
        UIUtility.FillGuildAchievementIcon(mImageAchievementLogo, mCurGuild.CurrentAchievementInfo.Icon, mImageBG, mCurGuild.CurrentAchievementInfo.BgIcon);


        // The "Star" child is a template: active stars are "Star0", "Star1" and so on, cloned from
        // it when missing.
        GameObject GrpFlag = FindElementGo(msGrpLeft, "GrpFlag/GrpStar");
        GameObject StarGo = FindElementGo(GrpFlag, "Star");
        // childCount includes the template itself, so the hide loop below may look up one name
        // that does not exist, which the null check skips.
        int totalCount = GrpFlag.transform.childCount;

        // Star count cycles through 1 to 3 by level: level 4 gives 1, level 5 gives 2, and level 6
        // gives 0, which becomes 3.
        int curCount = (mCurGuild.CurrentAchievementInfo.Level) % 3;
        if(curCount == 0)
        {
                curCount = 3;
        }

        for(int i = 0; i < curCount;i++ )
        {
            GameObject iGo = FindElementGo(GrpFlag, "Star" + i);
            if (iGo == null)
            {
                // A clone copies the template's scale after reparenting, because SetParent keeps
                // the world transform by default and can change the local scale.
                iGo = GameObject.Instantiate<GameObject>(StarGo);
                iGo.name = "Star" + i;
                iGo.transform.SetParent(GrpFlag.transform);
                iGo.transform.localScale = StarGo.transform.localScale;
            }

            ActiveGo(iGo);
        }
        // Hides stars left over from an earlier, larger count.
        for (int i = curCount; i < totalCount; i++)
        {
            GameObject iGo = FindElementGo(GrpFlag, "Star" + i);
            if (iGo != null)
            {
                DisActiveGo(iGo);
            }
        }

        // The template stays hidden so it never shows as an extra star.
        DisActiveGo(StarGo);

        //dailyReward
        Image itemIcon = FindElement<Image>(msGrpLeft, "ImgIcon");
        Image itemFrame = FindElement<Image>(msGrpLeft, "ImgFrame");

        ItemData[] rewards = mCurrentAchievementData.DailyRewards;
        // Only the first daily reward is shown; with no rewards the icon and frame keep whatever
        // they held before.
        if(rewards.Length>0)
        {
            ItemData itemDataTmp = rewards[0];

            Button itemBtn = itemIcon.GetComponent<Button>();
            // The icon becomes clickable by adding a Button the first time it is filled. On later
            // fills the old listeners are removed so that each click opens the item info once.
            if (itemBtn == null)
            {
                if (itemIcon != null)
                {
                    itemIcon.raycastTarget = true;
                    itemBtn = itemIcon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(itemBtn);
            }
    
            // The item is copied to a local before the lambda so the click shows the item that was
            // current when the page was filled.
            AddButtonEventListener(itemBtn, (btn)=>{OnCilckShowItemInfo(btn, itemDataTmp.ID);});

            VirtualItem item = VirtualItem.Creator(itemDataTmp.ID);
            UIUtility.FillIcon(item, itemIcon);
            UIUtility.FillFrame(item, itemFrame);
        }


        //领取按钮
        GameObject BtnGo = FindElementGo(msGrpLeft, "BtnGo");
        GameObject tips = FindElementGo(msGrpLeft, "Tips");

        // After the daily reward has been claimed, the claim button is swapped for the tips
        // object.
        if (mCurGuild.IsGetAchievementDailyReward)
        {
            DisActiveGo(BtnGo);
            ActiveGo(tips);
        }
        else
        {
            ActiveGo(BtnGo);
            DisActiveGo(tips);
        }
    }
    void FillAchievementUp()
    {
        // A null next achievement selects the Fulfillment group; otherwise the NotFulfillment
        // group shows the next level's name, flag, stars and first level reward.
        GuildAchievementData nextAchievementData = mCurGuild.NextAchievementInfo;

        GameObject msGrpUp = FindElementGo(mGrpAchievement, "GrpUp");

        GameObject mNotFulfillment = FindElementGo(msGrpUp, "NotFulfillment");
        GameObject mFulfillment = FindElementGo(msGrpUp, "Fulfillment");

        if (nextAchievementData != null)
        {
            //
            ItemData[] rewards = null;


            GuildAchievementData achievementData = null;
            //NotFulfillment
            GameObject msGrpFlag = FindElementGo(mNotFulfillment, "GrpFlag");
            GameObject msBtnReward = FindElementGo(mNotFulfillment, "BtnReward");
            GameObject msReward = FindElementGo(mNotFulfillment, "Reward");
            //公会基础信息
            Image mImageFlag = FindElement<Image>(msGrpFlag, "Logo");
            Image mImageBG = FindElement<Image>(msGrpFlag, "bg");
            UIUtility.FillGuildFlag(mImageFlag, mImageBG, mCurGuild.Flag);

            Image mImageAchievementLogo = FindElement<Image>(msGrpFlag, "Dec");

            //
            Image itemIcon = FindElement<Image>(msBtnReward, "ImgIcon");
            Image itemFrame = FindElement<Image>(msBtnReward, "ImgFrame");
            Text itemCountTxt = FindElement<Text>(msBtnReward, "LblNumber");

            Text mMyRank = FindElement<Text>(mNotFulfillment, "MyRank");
            Text mLevel = FindElement<Text>(mNotFulfillment, "Level");

            achievementData = nextAchievementData;
            FillText(mLevel, achievementData.Name);

            rewards = achievementData.LevelRewards;
            FillText(mMyRank, KeywordsMgr.T("MSG_GUILD_ACHIEVEMENT_NO_MAX"));
            UIUtility.FillGuildAchievementIcon(mImageAchievementLogo, achievementData.Icon, mImageBG, achievementData.BgIcon);

            GameObject GrpFlagStar = FindElementGo(msGrpFlag, "GrpStar");
            GameObject StarGo = FindElementGo(GrpFlagStar, "Star");
            int totalCount = GrpFlagStar.transform.childCount;

            // Same 1 to 3 star cycle as FillAchievementLeft, applied to the next level, for
            // example level 7 gives 1 star.
            int curCount = (achievementData.Level) % 3;
            if (curCount == 0)
            {
                curCount = 3;
            }

            for (int i = 0; i < curCount; i++)
            {
                GameObject iGo = FindElementGo(GrpFlagStar, "Star" + i);
                if (iGo == null)
                {
                    iGo = GameObject.Instantiate<GameObject>(StarGo);
                    iGo.name = "Star" + i;
                    iGo.transform.SetParent(GrpFlagStar.transform);
                    iGo.transform.localScale = StarGo.transform.localScale;
                }

                ActiveGo(iGo);
            }
            for (int i = curCount; i < totalCount; i++)
            {
                GameObject iGo = FindElementGo(GrpFlagStar, "Star" + i);
                if (iGo != null)
                {
                    DisActiveGo(iGo);
                }
            }

            DisActiveGo(StarGo);

            // Unlike the daily reward, a null reward array is checked here. The reward count text
            // is filled only in this block.
            if (rewards!= null &&rewards.Length>0)
            {
                ItemData itemDataTmp = rewards[0];

                Button itemBtn = itemIcon.GetComponent<Button>();
                if (itemBtn == null)
                {
                    if (itemIcon != null)
                    {
                        itemIcon.raycastTarget = true;
                        itemBtn = itemIcon.gameObject.AddComponent<Button>();
                    }
                }
                else
                {
                    RemoveAllButtonListeners(itemBtn);
                }

                AddButtonEventListener(itemBtn, (btn) => { OnCilckShowItemInfo(btn, itemDataTmp.ID); });

                FillText(itemCountTxt, itemDataTmp.Count);
                VirtualItem item = VirtualItem.Creator(itemDataTmp.ID);
                UIUtility.FillIcon(item, itemIcon);
                UIUtility.FillFrame(item, itemFrame);
            }

            // Only one of the two groups is ever active after this method.
            DisActiveGo(mFulfillment);
            ActiveGo(mNotFulfillment);
        }
        else
        {
            ActiveGo(mFulfillment);
            DisActiveGo(mNotFulfillment);
        }
        
    }
    void FillHonorMid()
    {
        // AllMember may be null, which gives an empty list.
        mHonorItemListScrollRect.ClearCells();
        mHonorItemListScrollRect.totalCount = mCurGuild.AllMember == null ? 0 : mCurGuild.AllMember.Length;
    }
    void FillHonorLeft()
    {
        // Reset first so that a claimable reward leaves the countdown off; it is turned on only in
        // the not-yet-claimable branch below.
        mIsShowTime = false;

        GameObject msGrpLeft = FindElementGo(mGrpHonor, "GrpLeft");
        //头像所在组
        Image mImageFellow = FindElement<Image>(msGrpLeft, "FellowBG/ImgFellow");
        // Portrait, honor level icon and first weekly reward all come from the cached local
        // member.
        UIUtility.FillPortrait(mCurMember.IconId, mImageFellow);

        Image mImageHonorLevel = FindElement<Image>(msGrpLeft, "FellowBG/Honor");
        UIUtility.FillGuildHonourNameIcon(mImageHonorLevel, mCurMember.CurrentHonourData.Icon);

        //奖励信息
        Image itemIcon = FindElement<Image>(msGrpLeft, "ImgIcon");
        Image itemFrame = FindElement<Image>(msGrpLeft, "ImgFrame");
        ItemData[] rewards = mCurMember.CurrentHonourData.WeeklyRewards;
        if (rewards.Length > 0)
        {
            ItemData itemDataTmp = rewards[0];

            Button itemBtn = itemIcon.GetComponent<Button>();
            if (itemBtn == null)
            {
                if (itemIcon != null)
                {
                    itemIcon.raycastTarget = true;
                    itemBtn = itemIcon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(itemBtn);
            }

            AddButtonEventListener(itemBtn, (btn) => { OnCilckShowItemInfo(btn, itemDataTmp.ID); });

            VirtualItem item = VirtualItem.Creator(itemDataTmp.ID);
            UIUtility.FillIcon(item, itemIcon);
            UIUtility.FillFrame(item, itemFrame);
        }


        //领取按钮
        GameObject BtnGo = FindElementGo(msGrpLeft, "BtnGo");
        GameObject tips = FindElementGo(msGrpLeft, "Tips");

        // A claimable reward shows the button; otherwise the tips label shows either a claimed
        // message or, through Update, a countdown to the reward day.
        if (mCurGuild.IsCanGetHonourWeeklyReward)
        {
            ActiveGo(BtnGo);
            DisActiveGo(tips);
        }
        else
        {
            DisActiveGo(BtnGo);
            ActiveGo(tips);

            int curWeekDay;
            DateTime curTime = TimeSync.LocalDateTime;
            // DayOfWeek runs from Sunday = 0 to Saturday = 6.
            curWeekDay = (int)curTime.DayOfWeek;

            int needWeekDay = mCurMember.CurrentHonourData.Week;
            // The second test lets a stored day of 7 match Sunday (0); on the reward day itself
            // the fixed claimed text is shown and no countdown runs.
            if (needWeekDay == curWeekDay || needWeekDay - 7 == curWeekDay)
            {
                FillText(mShowTimeLbl, KeywordsMgr.T("MSG_VIP_MONTH_HAVE_GET"));
            }
            else
            {
                int showDay;
                // Days until the reward day, wrapped into 1 to 6: need 1 on a day 5 gives -4, plus
                // 7 is 3.
                showDay = needWeekDay - curWeekDay;
                if (showDay < 0)
                {
                    showDay += 7;
                }

                // The target is TimeSync.LocalToday moved forward by showDay days; Update counts
                // down to it.
                mCanGetRewardTime = TimeSync.LocalToday.AddDays(showDay);

                mIsShowTime = true;
            }
        }
    }
    void FillHonorUp()
    {
        GameObject msGrpUp = FindElementGo(mGrpHonor,"GrpUp");

        Text mRankText = FindElement<Text>(msGrpUp, "Rank");
        // The local member's rank and honor are written as plain numbers.
        FillText(mRankText, mCurMember.HonourRank);
        
        Text mHonourText = FindElement<Text>(msGrpUp, "Fight");
        FillText(mHonourText, mCurMember.Honour);
    }
    void FillHonorPart()
    {
        FillHonorLeft();
        FillHonorMid();
        FillHonorUp();

        // Shows the honor group and hides the achievement group, the reverse of
        // FillAchievementPart.
        ActiveGo(mGrpHonor);
        DisActiveGo(mGrpAchievement);
    }
    //
    void OnClickGetDailyReward()
    {
        // A return of 0 shows the loading popup; the reward request itself is handled by the guild
        // item.
        int requestRet = mCurGuild.RequestAllianceReceiveDailyReward();
        if(requestRet ==0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }
    void OnClickGetWeeklyReward()
    {
        int requestRet = mCurGuild.RequestAllianceReceiveWeeklyReward();
        if (requestRet == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }
    void OnClickAchievementInfo()
    {
        JSONObject para = new JSONObject();
        // With "overlap" set, the info page is opened over this page.
        para.AddField("overlap", true);
        UIManager.Instance.OpenPage((int)(UIPageIDs.PAGE_ID_GUILD_ACHIEVEMENT_INFO), para);
    }
    void OnClickHonorInfo()
    {
        JSONObject para = new JSONObject();
        para.AddField("overlap", true);
        UIManager.Instance.OpenPage((int)(UIPageIDs.PAGE_ID_GUILD_HONOR_INFO), para);
    }


    void OnClickGoHonorTask()
    {
        JSONObject para = new JSONObject();
        // Opens the guild task page on its tab 1.
        para.AddField("tabType", 1);
        UIManager.Instance.OpenPage((int)(UIPageIDs.PAGE_ID_GUILD_TASK), para);
    }
    /////
    void OnFreshAchievement(CoreEvent evt)
    {
        // The loading popup is closed on failure as well as on success.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // The event data is the server result code; any other code is passed to the shared server
        // error handler.
        if ((int)evt.Data == (int)Code.OK)
        {
            mIsGetAllianceDailyRewardStatus = true;

            // The achievement references are read again from the guild, because the refresh may
            // have replaced them, and then the tab is filled.
            mCurrentAchievementData = mCurGuild.CurrentAchievementInfo;
            mNextAchievementConditions = mCurrentAchievementData.NextConditions;
            FillAchievementPart();

            GameObject TabID = FindElementGo(mRoot, "GrpTap/Tab" + TabAchievement);
            RedPointMgr.Instance.AddRedPoint(TabID, FindElement<RectTransform>(TabID, "Background"),
                ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB,
                TabAchievement);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    void OnFreshHonor(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        if ((int)evt.Data == (int)Code.OK)
        {
            // Marks the honor status as loaded so later switches to this tab skip the request.
            mIsGetAllianceWeeklyRewardStatus = true;
            FillHonorPart();

            GameObject TabID = FindElementGo(mRoot, "GrpTap/Tab" + TabHonor);
            RedPointMgr.Instance.AddRedPoint(TabID, FindElement<RectTransform>(TabID, "Background"),
                ERedPointIDs.ERD_GUILD_HONOR_HALL_TAB,
                TabHonor);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void Update()
    {
        // Nothing runs unless FillHonorLeft has set a reward target time.
        if (!mIsShowTime)
        {
            return;
        }

        mUpdateSeconds += Time.deltaTime;

        // The label is rewritten at most every 2 seconds, using the largest unit left.
        if (mUpdateSeconds >= 2.0f)
        {
            // Remaining time to the reward day: 2 days 5 hours shows the day text with 2; 3 hours
            // 40 minutes shows 3 hours; 45 minutes shows 45 minutes.
            TimeSpan timeOut = mCanGetRewardTime - TimeSync.LocalDateTime;
            int showTmp;
            //
            showTmp = timeOut.Days;
            if(showTmp >0)
            {
                // The singular day text is used for exactly one day and the plural text above
                // that.
                if (showTmp == 1)
                {
                    FillText(mShowTimeLbl, string.Format(KeywordsMgr.T("MSG_GUILD_HONOR_REWARD_DAY"), showTmp));
                }
                else
                {
                    FillText(mShowTimeLbl, string.Format(KeywordsMgr.T("MSG_GUILD_HONOR_REWARD_DAYS"), showTmp));
                }
                // Returns before the timer is reset at the bottom.
                return;
            }
            //
            showTmp = timeOut.Hours;
            // Days are 0 or less here, so the hours part alone picks the next unit.
            if (showTmp > 0)
            {
                FillText(mShowTimeLbl, string.Format(KeywordsMgr.T("MSG_GUILD_HONOR_REWARD_HOUR"), showTmp));
            }
            else
            {
                //
                showTmp = timeOut.Minutes;
                if (showTmp > 0)
                {
                    FillText(mShowTimeLbl, string.Format(KeywordsMgr.T("MSG_GUILD_HONOR_REWARD_MINUTE"), showTmp));
                }
                else
                {
                    // Under one minute, or once the target time has passed, the minute text is
                    // written without formatting.
                    FillText(mShowTimeLbl, KeywordsMgr.T("MSG_GUILD_HONOR_REWARD_MINUTE"));
                }
            }

            // Restarts the 2 second wait after an hour or minute update.
            mUpdateSeconds = 0;
        }
    }
}
