/*
 * Runs the daily-activity page. Two tabs switch between a common part and a cross-server part of
 * one prefab, and each activity card is drawn as locked, finished or open from the player's
 * function-unlock data and remaining play counts. InitOpenParam reads the open parameters.
 * InitializePage finds the UI, wires the buttons and subscribes to server-result events.
 * FillContent then calls Show, which fills every card and may send count requests whose results
 * come back through event handlers that redraw single cards. Parameters saying the page was
 * reached from a battle make FillContent reopen the matching sub-page at once, and Update watches
 * the ship-trade timer each frame.
 */
using LitJson;
using LuaInterface;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyActivityPage : UIBasePage
{
    /// <summary>
    /// Number of tab toggles looked up as GrpTap/Tab0 .. GrpTap/Tab{TabNum-1}; index 0 selects the
    /// common part and any other index the cross-server part.
    /// </summary>
    private const int TabNum = 2;

    /// <summary>
    /// Cached player data, set in InitializePage and cleared in Dispose; the fill methods read
    /// scene managers and function-open data through it.
    /// </summary>
    private LocalPlayerInfoData mLocal;
    /// <summary>
    /// Page-local copy of the ship-trade state, set to -1 in InitializePage and to the server state
    /// by OnRequestShipTrade. Update may lower it once by CRUISE_BACKGROUND, and FillShipTradeInfo
    /// draws from this copy rather than from mShipTrade.
    /// </summary>
    private int mTradeState;
    private ShipTradeData mShipTrade;
    /// <summary>
    /// One-shot guard for the state shift in Update. OnRequestShipTrade clears it again when a
    /// fresh state above TS_4_IDLE_END arrives.
    /// </summary>
    private bool mHaveChangeState = false;
    private bool mExpIsFree = false;
    private bool mGoldIsFree = false;
    private bool mEquipIsFree = false;
    private int mInitializedCount = 0;
    private float mUpdateSeconds = 0;
    private Text mExpLblFreeDown;
    private GameObject mExpGrpCD;
    private Text mGoldLblFreeDown;
    private GameObject mGoldGrpCD;
    private Text mEquipLblFreeDown;
    private GameObject mEquipGrpCD;
    private ScrollRect mScroll;
    private int mExpRestTimes;
    private int mGoldRestTimes;
    private int mEquipRestTimes;
    private VipItem mCurVipItem;
    private TimeSync mExpFreeLastTime = new TimeSync();
    private TimeSync mGoldFreeLastTime = new TimeSync();
    private TimeSync mEquipFreeLastTime = new TimeSync();
    private GameObject mCommonContentPart;
    private GameObject mCrossServiceContentPart;
    private GameObject mRoot;
    /// <summary>
    /// Selected tab index, taken from the tabIndex open parameter and updated by OnToggleChanged.
    /// </summary>
    private int mCurIndex = 0;
    /// <summary>
    /// Scene type from the sceneType open parameter. When it equals the cross-server resource
    /// scene, FillContent enters that activity directly once and then resets this to 0.
    /// </summary>
    private int mNeedEnterSceneType = 0;
    /// <summary>
    /// Count of unlocked cross-server cards gathered during FillCrossServiceContent;
    /// SetCrossServiceArenaPos uses it as the sibling index for a locked arena card.
    /// </summary>
    private int mCrossServiceUnLockNum = 0;
    private TheWorldOfAdventureData mAdventureData;
    /// <summary>
    /// Id of the loading animation shown while the adventure scene list is requested; -1 means
    /// none, and OnGetSceneList only clears ids above 0.
    /// </summary>
    private int mLoadingAdventureData = -1;

    /// <summary>
    /// Presence flags from the open parameters; ShowPageFromBattle uses them to reopen a sub-page,
    /// and mFromBattle also decides how OnClickClose leaves the page.
    /// </summary>
    private bool mFromBattle = false;
    private bool mFromSeaBattle = false;
    private bool mFromExpedition = false;
    private bool mFromFreight = false;
    private bool mMagicClash = false;
    /// <summary>
    /// Set after ShowPageFromBattle opens the magic-clash page; while it is set,
    /// FillActivityContent draws the magic-clash card from cached data instead of requesting counts
    /// again.
    /// </summary>
    private bool mMagicClashFlag = false;

    private Color mUnlockColor = new Color(1f, 1f, 1f);
    /// <summary>
    /// Tint for the paint images of locked cards: about (0.54, 0.44, 0.44), a dimmed reddish grey
    /// against the white unlocked tint.
    /// </summary>
    private Color mLockColor = new Color(138/255f, 111/255f, 111/255f);

    public UIDailyActivityPage() { }

    /// <summary>
    /// Factory for the page: the component is added to the UIManager GameObject and set up as a top
    /// page that flies in from and out to the bottom. Its prefab is named in StrAssetBundle because
    /// IsLoadFromResource is false, and IsAutoDispose is set on it.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIDailyActivityPage page = UIManager.Instance.gameObject.AddComponent<UIDailyActivityPage>();
        page.PageID = UIPageIDs.PAGE_ID_DAILY_ACTIVITY;

        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = PAGE_ANIM_TYPE.FLY_IN_FROM_BOTTOM;
        page.PageAnimOutType = PAGE_ANIM_TYPE.FLY_OUT_TO_BOTTOM;
        page.StrAssetBundle = new string[] { "ui/activity:DailyActivityUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Each key is checked separately, so any combination can be given. The flags below depend
        // only on a key being present; its value is ignored.
        if (OpenPara != null && OpenPara.HasField("tabIndex"))
        {
            // An index outside 0..TabNum-1 matches no toggle in InitializePage, so the common part
            // set up there stays visible.
            mCurIndex = OpenPara.GetField("tabIndex").i;
        }
        if (OpenPara != null && OpenPara.HasField("sceneType"))
        {
            mNeedEnterSceneType = OpenPara.GetField("sceneType").i;
        }
        if (OpenPara != null && OpenPara.HasField("fromBattle"))
        {
            mFromBattle = true;
        }
        if (OpenPara != null && OpenPara.HasField("fromSeaBattle"))
        {
            mFromSeaBattle = true;
        }
        if (OpenPara != null && OpenPara.HasField("fromExpediton"))
        {
            mFromExpedition = true;
        }
        if (OpenPara != null && OpenPara.HasField("fromFreight"))
        {
            mFromFreight = true;
        }
        if (OpenPara != null && OpenPara.HasField("magicClash"))
        {
            mMagicClash = true;
        }
        // Cached here so that InitializePage can request the adventure scene list and
        // ConnectionLost can reset its request flag.
        mAdventureData = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData;
    }

    /// <summary>
    /// On a lost connection, the in-flight flags of the adventure and ship-trade data are cleared.
    /// The next FillActivityContent then sees IsRequesting false and shows a loading animation
    /// again for its ship-trade request.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        if (mAdventureData != null)
        {
            mAdventureData.BRequesting = false;
        }
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.IsRequesting = false;
    }

    public override void Dispose()
    {
        // Guards against a second Dispose, which would otherwise remove listeners and clear
        // references twice.
        if (IsDisposed)
        {
            return;
        }

        // Each of the twelve listeners added in InitializePage is removed here, so events after
        // disposal cannot reach handlers that use the fields cleared below.
        EventMgr.Instance.RemoveEventListener(UIEvent.MONEY_CHANGE, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener(UIEvent.SHIP_TRADE_REQUEST, OnRequestShipTrade);
        EventMgr.Instance.RemoveEventListener(UIEvent.SCENE_BADGE_PLAY_GET, OnGetBadgePlayCount);
        EventMgr.Instance.RemoveEventListener(UIEvent.SCENE_RESOURCE_GOLD_GET, OnGetResourceGoldCount);
        EventMgr.Instance.RemoveEventListener(UIEvent.SCENE_RESOURCE_EXP_GET, OnGetResourceExpCount);
        EventMgr.Instance.RemoveEventListener(UIEvent.ADVENTURE_SCENE, OnGetSceneList);
        EventMgr.Instance.RemoveEventListener(UIEvent.SWEEP_LIST, OnGetSweepList);
        EventMgr.Instance.RemoveEventListener(UIEvent.SCENE_PASSED_BOX, OnGetScenePassedBoxList);
        EventMgr.Instance.RemoveEventListener(UIEvent.SHIP_ACTIVITY_REFRESH, OnRefreshSeaBattleTimes);
        EventMgr.Instance.RemoveEventListener(UIEvent.CROSS_SERVICE_RESOURCE_GET, OnGetCrossServiceResouceInfo);
        EventMgr.Instance.RemoveEventListener(UIEvent.SERVER_GET_GOLDCLASH_COUNT, OnGetGoldClashCount);
        EventMgr.Instance.RemoveEventListener(UIEvent.SERVER_GET_MAGICCLASH_COUNT, OnGetMagicClashCount);

        mLocal = null;
        mShipTrade = null;
        mExpFreeLastTime = null;
        mGoldFreeLastTime = null;
        mEquipFreeLastTime = null;
        mExpLblFreeDown = null;
        mExpGrpCD = null;
        mGoldLblFreeDown = null;
        mGoldGrpCD = null;
        mEquipLblFreeDown = null;
        mEquipGrpCD = null;
        mScroll = null;
        mAdventureData = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Server results arrive as CoreEvents whose Data is an error code (0 or NetError.NONE for
        // success), except ADVENTURE_SCENE, whose Data is an object array with the code first.
        EventMgr.Instance.AddEventListener(UIEvent.MONEY_CHANGE, OnMoneyChage);
        EventMgr.Instance.AddEventListener(UIEvent.SHIP_TRADE_REQUEST, OnRequestShipTrade);
        EventMgr.Instance.AddEventListener(UIEvent.SCENE_BADGE_PLAY_GET, OnGetBadgePlayCount);
        EventMgr.Instance.AddEventListener(UIEvent.SCENE_RESOURCE_GOLD_GET, OnGetResourceGoldCount);
        EventMgr.Instance.AddEventListener(UIEvent.SCENE_RESOURCE_EXP_GET, OnGetResourceExpCount);
        EventMgr.Instance.AddEventListener(UIEvent.SERVER_GET_GOLDCLASH_COUNT, OnGetGoldClashCount);
        EventMgr.Instance.AddEventListener(UIEvent.SERVER_GET_MAGICCLASH_COUNT, OnGetMagicClashCount);
        EventMgr.Instance.AddEventListener(UIEvent.ADVENTURE_SCENE, OnGetSceneList);
        EventMgr.Instance.AddEventListener(UIEvent.SWEEP_LIST, OnGetSweepList);
        EventMgr.Instance.AddEventListener(UIEvent.SCENE_PASSED_BOX, OnGetScenePassedBoxList);
        EventMgr.Instance.AddEventListener(UIEvent.SHIP_ACTIVITY_REFRESH, OnRefreshSeaBattleTimes);
        EventMgr.Instance.AddEventListener(UIEvent.CROSS_SERVICE_RESOURCE_GET, OnGetCrossServiceResouceInfo);

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShipTrade = mLocal.Ship.ShipTrade;

        mRoot = FindElementGo("DailyActivityUIPage");
        mCommonContentPart = FindElementGo(mRoot, "MaskContent");
        mCrossServiceContentPart = FindElementGo(mRoot, "CrossServiceMaskContent");
        // The common part starts visible; the tab toggles at the end of this method may switch to
        // the cross-server part.
        ActiveGo(mCommonContentPart);
        DisActiveGo(mCrossServiceContentPart);

        GameObject tempGO = FindElementGo(mRoot, "TopMenu");

        InitMenu(tempGO);
        mScroll = FindElement<ScrollRect>(mRoot, "MaskContent");
        // -1 stands for no trade state received yet; OnRequestShipTrade replaces it with the
        // server value.
        mTradeState = -1;

        Button btnClose = FindElement<Button>(tempGO, "BtnBack");
        AddButtonEventListener(btnClose, OnClickClose);

        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity");
        Button btn1 = FindElement<Button>(activity, "GrpActivityEXP/GrpFunction/ButtonGo");
        // The value is passed through as the scene type. OnBtnChooseDungeon only acts when it
        // matches one of the two scene-type constants it switches on; any other value makes the
        // click do nothing.
        int param1 = 11;
        AddButtonEventListener(btn1, OnBtnChooseDungeon, param1);
        Button btn2 = FindElement<Button>(activity, "GrpActivityCoin/GrpFunction/ButtonGo");
        int param2 = 3;
        AddButtonEventListener(btn2, OnBtnChooseDungeon, param2);
        Button btn3 = FindElement<Button>(activity, "GrpActivityChallenge/GrpFunction/ButtonGo");
        AddButtonEventListener(btn3, OnBtnGoChallenge);
        Button btn4 = FindElement<Button>(activity, "GrpActivityTrade/GrpFunction/ButtonGo");
        AddButtonEventListener(btn4, OnBtnGoShipTrade);
        Button btn5 = FindElement<Button>(activity, "GrpActivityExplore/GrpFunction/ButtonGo");
        AddButtonEventListener(btn5, OnBtnGoExplore);
        Button btn6 = FindElement<Button>(activity, "GrpActivityBadge/GrpFunction/ButtonGo");
        AddButtonEventListener(btn6, OnBtnGoBadgePlay);

        // Under either GameMgr flag, the GrpActivityUnLock group is hidden from the common
        // activity list.
        if (GameMgr.Instance.Banshu || GameMgr.Instance.AppleCheck)
        {
            GameObject grpActivityUnLock = FindElementGo(activity, "GrpActivityUnLock");
            UIBasePage.DisActiveGo(grpActivityUnLock);
        }

        // Only the sea-battle card goes through InitActivity. It is drawn locked first and
        // switched to unlocked when the refresh response comes back.
        InitActivity(FindElement<Transform>(mCommonContentPart, "GrpActivity/GrpActivityShipWar"), FunctionID.SeaBattleActivity);

        GameObject crossServiceActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity");
        Button btn8 = FindElement<Button>(crossServiceActivity, "GrpCrossServiceArena/GrpFunction/ButtonGo");
        AddButtonEventListener(btn8, OnBtnGoCrossServiceArena);
        Button btn9 = FindElement<Button>(crossServiceActivity, "GrpExpedition/GrpFunction/ButtonGo");
        AddButtonEventListener(btn9, OnBtnGoExpedition);
        Button btn10 = FindElement<Button>(crossServiceActivity, "GrpCrossServiceResource/GrpFunction/ButtonGo");
        AddButtonEventListener(btn10, OnBtnGoCrossServiceResource);
        Button btn12 = FindElement<Button>(crossServiceActivity, "GrpGuildCopy/GrpFunction/ButtonGo");
        AddButtonEventListener(btn12, OnBtnGoGuildCopy);
        Button btn13 = FindElement<Button>(crossServiceActivity, "GrpMagicClash/GrpFunction/ButtonGo");
        AddButtonEventListener(btn13, OnBtnMagicClash);

        // The treasure-ship card is set up once here and not redrawn by Show.
        InitTreasureShipGame();

        // A return of 0 from RequestSceneList is taken as a request sent, so a loading animation
        // is shown until OnGetSceneList clears it.
        if (mAdventureData != null && mAdventureData.RequestSceneList() == 0)
        {
            mLoadingAdventureData = UIManager.Instance.PopupAnimLoading();
        }

        for (int i = 0; i < TabNum; i++)
        {
            Toggle toggle = FindElement<Toggle>(mRoot, string.Concat("GrpTap/Tab", i));
            // The loop variable is copied so that each lambda keeps its own tab index instead of
            // sharing the final value of i.
            int index = i;
            AddToggleEventListener(toggle, (bool IsOn) => OnToggleChanged(IsOn, index));
            // Listeners are attached before isOn is set, so switching the toggle on can route
            // through OnToggleChanged to the matching content part.
            if (i == mCurIndex)
            {
                toggle.isOn = true;
            }
        }
    }

    /// <summary>
    /// Acts only on the toggle turned on. With toggles that switch off one another, the handler for
    /// the toggle turned off returns at once, and the content part changes just once per switch.
    /// </summary>
    private void OnToggleChanged(bool IsOn, int index)
    {
        if (IsOn)
        {
            mCurIndex = index;
            if (index == 0)
            {
                FillCommonPart();
            }
            else
            {
                FillCrossServicePart();
            }
        }
    }

    public void FillCommonPart()
    {
        UIBasePage.ActiveGo(mCommonContentPart);
        UIBasePage.DisActiveGo(mCrossServiceContentPart);
    }

    public void FillCrossServicePart()
    {
        UIBasePage.DisActiveGo(mCommonContentPart);
        UIBasePage.ActiveGo(mCrossServiceContentPart);
    }

    /// <summary>
    /// The card is drawn locked first. If the function item exists and is still locked, nothing
    /// else happens. If it is unlocked or has no config, the sea-battle card asks SeaBattleManager
    /// for a refresh, and the callback redraws it as unlocked with its counts.
    /// </summary>
    public void InitActivity(Transform activity, int functionType)
    {
        SetActivityLocked(activity, functionType);

        FunctionItem item = GameMgr.Instance.LocalPlayerInfo.FunctionOpen.GetFunctionItem(functionType);
        if (item != null && (!item.UnLocked()))
        {
            return;
        }

        if (functionType == FunctionID.SeaBattleActivity)
        {
            SeaBattleManager.Instance.RequestRefresh(-1, (ProtoGetUserShipActivity response) =>
            {
                UpdateSeaBattleActivity();
            });
        }
    }

    /// <summary>
    /// Locked look: dimmed paint, black overlay with its lock image and the unlock description (or
    /// "missing config" if the function has no item), tip shown, count label and Go button hidden.
    /// </summary>
    public void SetActivityLocked(Transform activity, int functionType)
    {
        if (activity == null)
        {
            return;
        }
        FunctionItem item = GameMgr.Instance.LocalPlayerInfo.FunctionOpen.GetFunctionItem(functionType);
        UIUtility.SetImageColor(activity, "ImgPaint", mLockColor);
        UIUtility.SetImageColor(activity, "ImgPaint/ImgText", mLockColor);
        UIUtility.SetVisible(activity, "ImgBlackBg", true);
        UIUtility.SetVisible(activity, "ImgBlackBg/Image", true);
        UIUtility.FillText(activity, "ImgBlackBg/LbConditionContent", item == null ? "missing config" : item.UnLockShortDes(), true);
        UIUtility.SetVisible(activity, "GrpFunction", true);
        UIUtility.SetVisible(activity, "GrpFunction/LblTimeText", false);
        UIUtility.FillText(activity, "GrpFunction/Tip", item == null ? "missing config" : item.Tip, true);
        UIUtility.SetVisible(activity, "GrpFunction/ButtonGo", false);
    }

    /// <summary>
    /// Finished look: white paint, black overlay without the lock image showing the finished
    /// message, and the count label and Go button hidden so the card cannot be entered.
    /// </summary>
    public void SetActivityFinished(Transform activity, int functionType)
    {
        if (activity == null)
        {
            return;
        }
        FunctionItem item = GameMgr.Instance.LocalPlayerInfo.FunctionOpen.GetFunctionItem(functionType);
        UIUtility.SetImageColor(activity, "ImgPaint", mUnlockColor);
        UIUtility.SetImageColor(activity, "ImgPaint/ImgText", mUnlockColor);
        UIUtility.SetVisible(activity, "ImgBlackBg", true);
        UIUtility.SetVisible(activity, "ImgBlackBg/Image", false);
        UIUtility.FillText(activity, "ImgBlackBg/LbConditionContent", KeywordsMgr.T("MSG_ARENA_FINISH"), true);
        UIUtility.SetVisible(activity, "GrpFunction", true);
        UIUtility.SetVisible(activity, "GrpFunction/LblTimeText", false);
        UIUtility.FillText(activity, "GrpFunction/Tip", item == null ? "missing config" : item.Tip, true);
        UIUtility.SetVisible(activity, "GrpFunction/ButtonGo", false);
    }

    /// <summary>
    /// Open look: white paint, overlay text hidden, count label filled as "cur/max" and the Go
    /// button shown. SetButtonEventListener attaches the given listener to the button.
    /// </summary>
    public void SetActivityUnlocked(Transform activity, int functionType, int curCnt, int maxCnt, UIBasePage.ButtonListenerNoParam listener)
    {
        if (activity == null)
        {
            return;
        }
        FunctionItem item = GameMgr.Instance.LocalPlayerInfo.FunctionOpen.GetFunctionItem(functionType);
        UIUtility.SetImageColor(activity, "ImgPaint", mUnlockColor);
        UIUtility.SetImageColor(activity, "ImgPaint/ImgText", mUnlockColor);
        UIUtility.SetVisible(activity, "ImgBlackBg", true);
        UIUtility.SetVisible(activity, "ImgBlackBg/Image", false);
        UIUtility.SetVisible(activity, "ImgBlackBg/LbConditionContent", false);
        UIUtility.SetVisible(activity, "GrpFunction", true);
        UIUtility.SetVisible(activity, "GrpFunction/LblTimeText", true);
        // For example curCnt 3 and maxCnt 5 give "3/5".
        UIUtility.FillText(activity, "GrpFunction/LblTimeText/LblTime", curCnt.ToString() + "/" + maxCnt.ToString(), true);
        UIUtility.FillText(activity, "GrpFunction/Tip", item == null ? "missing config" : item.Tip, true);
        UIUtility.SetVisible(activity, "GrpFunction/ButtonGo", true);
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(activity, "GrpFunction/ButtonGo", false), listener);
    }

    private void OnRefreshSeaBattleTimes(CoreEvent ev)
    {
        UpdateSeaBattleActivity();
    }

    /// <summary>
    /// Remaining entries are the maximum minus SeaBattleManager.ActivityNum; for example a maximum
    /// of 5 with ActivityNum 2 shows "3/5". The label is written directly and then again by
    /// SetActivityUnlocked with the same numbers, which also turns the card to its open look.
    /// </summary>
    public void UpdateSeaBattleActivity()
    {
        Text lbTime = this.FindElement<Text>(mCommonContentPart, "GrpActivity/GrpActivityShipWar/GrpFunction/LblTimeText/LblTime");
        int maxCount = SeaBattleManager.GetSeaBattleMaxEnterCount();
        if (lbTime != null)
        {
            FillText(lbTime, maxCount - SeaBattleManager.Instance.ActivityNum + "/" + maxCount);
        }

        Transform trans = this.FindElement<Transform>(mCommonContentPart, "GrpActivity/GrpActivityShipWar");
        SetActivityUnlocked(trans, FunctionID.SeaBattleActivity,
            SeaBattleManager.GetSeaBattleMaxEnterCount() - SeaBattleManager.Instance.ActivityNum, SeaBattleManager.GetSeaBattleMaxEnterCount(), OnBtnGoSeaBattleActivity);
    }

    private void OnBtnGoSeaBattleActivity()
    {
        // A ship must be active before the sea-battle activity can be entered; otherwise only a
        // message is shown.
        if (GameMgr.Instance.LocalPlayerInfo.Ship == null || GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip == null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_NO_ACTIVE_SHIP"));
        }
        else
        {
            // With no activity id, or a step other than ready, divided or finished, the activity
            // page is opened. In those three steps the manager continues the running activity
            // instead.
            if (SeaBattleManager.Instance.ActivityId == 0 ||
                (SeaBattleManager.Instance.Step != SeaBattleManager.SEA_ACTIVITY_STEP_READY
                 && SeaBattleManager.Instance.Step != SeaBattleManager.SEA_ACTIVITY_STEP_DIVIDED
                 && SeaBattleManager.Instance.Step != SeaBattleManager.SEA_ACTIVITY_STEP_FINISHED))
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY, null);
            }
            else
            {
                SeaBattleManager.Instance.ContinueActivity();
            }
        }
    }

    /// <summary>
    /// Runs the full fill through Show, then handles the entry parameters: the guide event, the
    /// reopen-after-battle logic and a direct entry into the cross-server resource activity.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        FillTopMenu();
        Show();

        // horizontalNormalizedPosition 1 scrolls the list to its right end and 0 to its left end,
        // so the start position depends on whether the ShipPlay function is open.
        if (UIManager.Instance.CheckFunction(FunctionID.ShipPlay))
        {
            mScroll.horizontalNormalizedPosition = 1f;
        }
        else
        {
            mScroll.horizontalNormalizedPosition = 0f;
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEvent.SHOW_GUIDE, 0));
        ShowPageFromBattle();

        // Direct entry requested by the opener. Existing loading animations are cleared first
        // because OnBtnGoCrossServiceResource may show its own. The field is reset so that a later
        // FillContent does not enter again.
        if (mNeedEnterSceneType == SceneState.SCENE_TYPE_CROSS_SERVICE_RESOURCE)
        {
            UIManager.Instance.CleanAllAnimLoading();
            OnBtnGoCrossServiceResource();
            mNeedEnterSceneType = 0;
        }

        // Attaches the FX_UIGrpRelicBattle effect to the relic-battle paint at this page's sorting
        // order.
        EffectUtility.Instance.ShowEffectNewSync(
            FindElementGo(mRoot, "CrossServiceMaskContent/GrpActivity/GrpRelicBattle/ImgPaint"), EffectCfg, "FX_UIGrpRelicBattle", SortingOrder, true);
    }

    private void ShowPageFromBattle()
    {
        // Without any of these four flags the page just shows itself.
        if (!mFromBattle && !mFromSeaBattle && !mFromExpedition && !mFromFreight)
        {
            return;
        }

        // The branches are tried in order: expedition, freight, magic clash, then normal or sea
        // battle. Each of the first three switches to the cross-server tab before opening its
        // sub-page, and each clears its flag so the reopen happens once.
        if (mFromExpedition)
        {
            Toggle toggle = FindElement<Toggle>(mRoot, "GrpTap/Tab1");
            toggle.isOn = true;

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD, null);
            mFromExpedition = false;
        }
        else if (mFromFreight)
        {
            Toggle toggle = FindElement<Toggle>(mRoot, "GrpTap/Tab1");
            toggle.isOn = true;

            // The difficulty page is opened only when no freight ship is sailing.
            if (!mLocal.CrossServiceResourceMgr.IsSailing)
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY, null);
            }

            mFromFreight = false;
        }
        else if (mMagicClash)
        {
            Toggle toggle = FindElement<Toggle>(mRoot, "GrpTap/Tab1");
            toggle.isOn = true;

            JSONObject data = new JSONObject();
            data.AddField("sceneType", SceneState.SCENE_TYPE_MAGIC_CLASH);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_MAGICCLASH, data);

            // mMagicClashFlag stays set after this, so later Show calls draw the magic-clash card
            // without a new count request.
            mMagicClashFlag = true;
            mMagicClash = false;
        }
        else
        {
            // sceneType stays 0 when neither battle flag is set, and 0 matches no case below, so
            // nothing opens.
            int sceneType = 0;
            if (mFromBattle)
            {
                // Returning from a normal battle reopens the page for the type of the scene just
                // played.
                sceneType = mLocal.SceneMgr.CurSceneItem.Type;
            }
            else if (mFromSeaBattle)
            {
                sceneType = SceneState.SCENE_TYPE_SHIP_ACTIVITY;
            }
            JSONObject data = new JSONObject();
            data.AddField("fromBattle", 1);

            switch (sceneType)
            {
                case SceneState.SCENE_TYPE_SCENE_RESOURCE:
                case SceneState.SCENE_TYPE_SCENE_GOLD:
                    data.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, data);
                    break;
                case SceneState.SCENE_TYPE_CHALLENGE:
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHALLENGE, data);
                    break;
                case SceneState.SCENE_TYPE_SHIP_ACTIVITY:
                    // Returning from sea battle reopens the activity page only when there is no
                    // activity or its step is not ready.
                    if (SeaBattleManager.Instance.ActivityId == 0 ||
                        SeaBattleManager.Instance.Step != SeaBattleManager.SEA_ACTIVITY_STEP_READY)
                    {
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY, null);
                    }
                    break;
                case SceneState.SCENE_TYPE_SCENE_BADGE:
                    // Only this case clears mFromBattle. In the other cases it stays set, and
                    // OnClickClose then leaves through TranscriptTool instead of closing the page.
                    mFromBattle = false;
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, null);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Resets the free flags and redraws the top menu, both content parts and the adventure red
    /// point. FillActivityContent runs before FillCrossServiceContent, which resets and recounts
    /// the unlocked cross-server cards.
    /// </summary>
    public override void Show()
    {
        base.Show();
        mExpIsFree = false;
        mGoldIsFree = false;
        mEquipIsFree = false;
        FillTopMenu();
        FillActivityContent();
        FillCrossServiceContent();
        CheckAdventureRedPoint();
    }

    private void OnBtnChooseDungeon(System.Object param)
    {
        // The boxed parameter is the int given in InitializePage. Values other than the two cases
        // below fall through the switch and do nothing.
        int sceneType = (int)param;

        switch (sceneType)
        {
            case SceneState.SCENE_TYPE_SCENE_GOLD:
                if (UIManager.Instance.CheckFunction(FunctionID.CoinResourceDungeon))
                {
                    JSONObject data = new JSONObject();
                    data.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, data);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                }
                break;
            case SceneState.SCENE_TYPE_SCENE_RESOURCE:
                if (UIManager.Instance.CheckFunction(FunctionID.ExpResourceDungeon))
                {
                    JSONObject data = new JSONObject();
                    data.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RESOURCE_DUNGEON, data);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                }
                break;
        }
    }

    private void OnBtnMagicClash()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.MAGICCLASH))
        {
            JSONObject data = new JSONObject();
            data.AddField("sceneType", SceneState.SCENE_TYPE_MAGIC_CLASH);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_MAGICCLASH, data);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoChallenge()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.Challenge))
        {
            JSONObject data = new JSONObject();
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHALLENGE, data);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoShipTrade()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.Ship))
        {
            // With no trade runs left, only a message is shown. Otherwise a state above
            // TS_4_IDLE_END opens the harvest page and any other state the question page, both
            // with clean set.
            if (mShipTrade.TradeRestTimes <= 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_TIMES"));
            }
            else
            {
                if (mShipTrade.TradeState > ShipTradeData.TS_4_IDLE_END)
                {
                    JSONObject data = new JSONObject();
                    data.AddField("clean", true);
                    UIManager.Instance.OpenPage(PAGE_ID.UI_SHIP_TRADE_HARVEST, data);
                }
                else
                {
                    JSONObject data = new JSONObject();
                    data.AddField("clean", true);
                    UIManager.Instance.OpenPage(PAGE_ID.UI_SHIP_TRADE_QUESTION, data);
                }
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoBadgePlay()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
        {
            JSONObject data = new JSONObject();
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_PLAY_CHOOSE_ISLAND, data);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoCrossServiceArena()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.CrossServiceArena))
        {
            JSONObject data = new JSONObject();
            data.AddField("globalArena", 1);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ARENA_MAIN, data);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoExpedition()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.Expedition))
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EXPEDITION_CHOOSE_BATTLEFIELD, null);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoGuildCopy()
    {
        LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;

        if (UIManager.Instance.CheckFunction(FunctionID.GuildCopy))
        {
            // Switching to the alliance world map is done in Lua: the ocean is disabled first,
            // then MainScreen switches from the main-city state.
            string LuaCode = @"
               UIUtility.SetOceanEnabled(0);
               MainScreen.Instance:SwitchScene(LuaConstants.STATE_ALLIANCEWORLDMAP,LuaConstants.STATE_MAINCITY);
        ";
            LuaScriptMgr.Instance.DoString(LuaCode);
        }
        else
        {
            // A locked guild copy shows its own unlock description rather than the generic locked
            // message the other buttons use.
            UIManager.Instance.MessagePopUp(local.FunctionOpen.FunctionSpecUnLockDes(FunctionID.GuildCopy));
        }
    }

    private void OnBtnGoGuildRelics()
    {
        RelicFightMgr.Instance.OpenRlicsStartPage();
    }

    private void OnBtnGoCrossServiceResource()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.CrossServiceResource))
        {
            // The result arrives through CROSS_SERVICE_RESOURCE_GET in
            // OnGetCrossServiceResouceInfo, which clears the loading animation shown when the
            // request was sent (return 0).
            int ret = mLocal.CrossServiceResourceMgr.RequestGetMyFreightInfo();
            
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    private void OnBtnGoExplore()
    {
        // The main-screen UI under UIManager is hidden, if present, before the adventure page
        // opens.
        Transform mainscreenTrans = UIManager.Instance.transform.Find("UIMainScreen");
        if (mainscreenTrans != null)
        {
            mainscreenTrans.gameObject.SetActive(false);
        }
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_THE_WORLD_OF_ADVENTURE, null);
    }

    /// <summary>
    /// Success stores the server state in mTradeState and redraws the trade card. A state above
    /// TS_4_IDLE_END clears mHaveChangeState so that Update can apply its timed shift again for
    /// this state.
    /// </summary>
    private void OnRequestShipTrade(CoreEvent evt)
    {
        // The loading animation started in FillActivityContent is cleared before the result code
        // is checked, so it goes away on errors too.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            mTradeState = mShipTrade.TradeState;
            if (mShipTrade.TradeState > ShipTradeData.TS_4_IDLE_END)
            {
                mHaveChangeState = false;
            }
            FillShipTradeInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetBadgePlayCount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillTreasureActivity();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetResourceGoldCount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillGoldResourceActivity();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// On success nothing is redrawn; only an error code leads to the server error message.
    /// </summary>
    private void OnGetGoldClashCount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetMagicClashCount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillMagicClashActivity();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetResourceExpCount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillExpResourceActivity();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Shared two-state fill for the challenge and ship-trade cards: open shows the function group,
    /// hides the overlay and uses the white tint; locked fills the unlock description, hides the
    /// function group, shows the overlay and uses the lock tint.
    /// </summary>
    private void FillActivityInfo(GameObject go, int functionID)
    {
        GameObject grpFunction = FindElementGo(go, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(go, "ImgBlackBg");
        Image img1 = FindElement<Image>(go, "ImgPaint");
        Image img2 = FindElement<Image>(go, "ImgPaint/ImgText");
        if (UIManager.Instance.CheckFunction(functionID))
        {
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);

            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
        }
        else
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(functionID));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
    }

    /// <summary>
    /// The counter is reset before the fill calls. The arena, expedition, resource, guild-copy and
    /// magic-clash fills each add one when their function is open, and the relic fill and
    /// FillActivityUnlock do not. SetCrossServiceArenaPos runs last because it needs the final
    /// count.
    /// </summary>
    private void FillCrossServiceContent()
    {
        mCrossServiceUnLockNum = 0;
        FillCrossServiceArenaActivity();
        FillExpeditionActivity();
        FillCrossServiceResourceActivity();
        FillGuildRelicsActivity();
        FillGuildCopyActivity();
        FillMagicClashActivity();
        FillActivityUnlock();

        SetCrossServiceArenaPos();
    }

    // 跨服竞技场若为解锁则置于窗口最后个位置
    private void SetCrossServiceArenaPos()
    {
        // Example: with the arena locked and only expedition and magic clash open, the count is 2,
        // so the arena card moves to sibling index 2. The open cards are children of the same
        // group and come before that index.
        if (!UIManager.Instance.CheckFunction(FunctionID.CrossServiceArena))
        {
            GameObject goCsArena = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpCrossServiceArena");
            goCsArena.transform.SetSiblingIndex(mCrossServiceUnLockNum);
        }
    }

    private void FillActivityContent()
    {
        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity");
        if (activity == null)
        {
            return;
        }
        // Each count is requested only once per scene data (IsGetRestCount). Before that, the
        // request is sent and the card is drawn later by the matching event handler; after it, the
        // card is drawn here from cached data.
        if (mLocal.SceneMgr.GoldResourceScene.IsGetRestCount == false)
        {
            mLocal.SceneMgr.GoldResourceScene.RequestGetGoldResourceRestCount();
        }
        else
        {
            FillGoldResourceActivity();
        }
        if (mLocal.SceneMgr.ExpResourceScene.IsGetRestCount == false)
        {
            mLocal.SceneMgr.ExpResourceScene.RequestGetExpResourceRestCount();
        }
        else
        {
            FillExpResourceActivity();
        }
        // Gold-clash counts are only requested here; no gold-clash card is filled in this method.
        if (mLocal.SceneMgr.GoldClashScene.IsGetRestCount == false)
        {
            mLocal.SceneMgr.GoldClashScene.RequestGetGoldClashRestCount();
        }
        // While the magic-clash page is being entered or was entered from this page, the request
        // is skipped and the card is drawn from the cached scene data.
        if (!mMagicClashFlag && !mMagicClash)
        {
            if (mLocal.SceneMgr.MagicClashScene.IsGetRestCount == false)
            {
                mLocal.SceneMgr.MagicClashScene.RequestGetMagicClashRestCount();
            }
            else
            {
                FillMagicClashActivity();
            }
        }
        else
        {
            FillMagicClashActivity();
        }

        GameObject goChallenge = FindElementGo(activity, "GrpActivityChallenge");
        FillActivityInfo(goChallenge, FunctionID.Challenge);
            Text lbFreeChallenge = this.FindElement<Text>(goChallenge, "Tip");
    FillText(lbFreeChallenge, KeywordsMgr.T("MSG_DAILY_ACTIVITY_CHALLENGE"));
        // The challenge card shows no count label.
        UIUtility.SetVisible(goChallenge.transform, "GrpFunction/LblTimeText", false);

        if (UIManager.Instance.CheckFunction(FunctionID.Ship))
        {
            // The request is sent every time, but a loading animation is added only when no
            // request is already running. OnRequestShipTrade clears mAnimActionId.
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeState();
        }
        GameObject goShipTrade = FindElementGo(activity, "GrpActivityTrade");
        FillActivityInfo(goShipTrade, FunctionID.Ship);

        bool availableExplore = UIManager.Instance.CheckFunction(FunctionID.WorldExplore);
        // A locked explore card is drawn at once with a count of 0. When it is open, the page is
        // set on WorldExploreData and the count is requested from it.
        if (!availableExplore)
        {
            UpdateExploreCount(0);
        }
        else
        {
            WorldExploreData.Instance.UIDailyActivity = this;
            WorldExploreData.Instance.RequestWorldExploreCount(false);
        }

        FillTreasureActivity();
    }

    /// <summary>
    /// Arena card: the tip is always set. Locked shows the unlock description and lock image over
    /// dimmed paint. Open increments mCrossServiceUnLockNum and shows the function group without a
    /// count label.
    /// </summary>
    private void FillCrossServiceArenaActivity()
    {
        GameObject crossServiceActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpCrossServiceArena");
        GameObject grpFunction = FindElementGo(crossServiceActivity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(crossServiceActivity, "ImgBlackBg");
        Image img1 = FindElement<Image>(crossServiceActivity, "ImgPaint");
        Image img2 = FindElement<Image>(crossServiceActivity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(crossServiceActivity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_CROSS_SERVICE_ARENA"));

        if (!UIManager.Instance.CheckFunction(FunctionID.CrossServiceArena))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CrossServiceArena));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            mCrossServiceUnLockNum++;
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            GameObject goTime = FindElementGo(grpFunction, "LblTimeText");
            DisActiveGo(goTime);
        }
    }

    /// <summary>
    /// Draws the arena card's locked or open look again the same way but does not change
    /// mCrossServiceUnLockNum, so running it after the other fills leaves the count as they set it.
    /// </summary>
    private void FillActivityUnlock()
    {
        GameObject crossServiceActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpCrossServiceArena");
        GameObject grpFunction = FindElementGo(crossServiceActivity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(crossServiceActivity, "ImgBlackBg");
        Image img1 = FindElement<Image>(crossServiceActivity, "ImgPaint");
        Image img2 = FindElement<Image>(crossServiceActivity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(crossServiceActivity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_CROSS_SERVICE_ARENA"));

        if (!UIManager.Instance.CheckFunction(FunctionID.CrossServiceArena))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CrossServiceArena));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            GameObject goTime = FindElementGo(grpFunction, "LblTimeText");
            DisActiveGo(goTime);
        }
    }

    /// <summary>
    /// Expedition card, same pattern as the arena card: locked shows the unlock description, open
    /// adds one to the unlocked count and hides the count label.
    /// </summary>
    private void FillExpeditionActivity()
    {
        GameObject expeditionActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpExpedition");
        GameObject grpFunction = FindElementGo(expeditionActivity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(expeditionActivity, "ImgBlackBg");
        Image img1 = FindElement<Image>(expeditionActivity, "ImgPaint");
        Image img2 = FindElement<Image>(expeditionActivity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(expeditionActivity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_EXPEDITION"));

        if (!UIManager.Instance.CheckFunction(FunctionID.Expedition))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Expedition));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            mCrossServiceUnLockNum++;
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            GameObject goTime = FindElementGo(grpFunction, "LblTimeText");
            DisActiveGo(goTime);
        }
    }

    /// <summary>
    /// Cross-server resource card, same pattern: locked shows the unlock description, open adds one
    /// to the unlocked count and hides the count label.
    /// </summary>
    private void FillCrossServiceResourceActivity()
    {
        GameObject crossServiceResourceActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpCrossServiceResource");
        GameObject grpFunction = FindElementGo(crossServiceResourceActivity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(crossServiceResourceActivity, "ImgBlackBg");
        Image img1 = FindElement<Image>(crossServiceResourceActivity, "ImgPaint");
        Image img2 = FindElement<Image>(crossServiceResourceActivity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(crossServiceResourceActivity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_CROSS_SERVICE_RESOURCE"));

        if (!UIManager.Instance.CheckFunction(FunctionID.CrossServiceResource))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CrossServiceResource));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            mCrossServiceUnLockNum++;
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            GameObject goTime = FindElementGo(grpFunction, "LblTimeText");
            DisActiveGo(goTime);
        }
    }

    /// <summary>
    /// The relic card is not checked against a function id. Its Go button is disabled while the
    /// relic fight has not started, and its LblCD child shows one of two localized texts.
    /// </summary>
    private void FillGuildRelicsActivity()
    {
        GameObject guildRelicsActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpRelicBattle");
        GameObject guildActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity");

        Button btn = FindElement<Button>(guildActivity, "GrpRelicBattle/GrpFunction/ButtonGo");
        AddButtonEventListener(btn, OnBtnGoGuildRelics);
        Text lblText = FindElement<Text>(btn.gameObject, "LblCD");
        if (!RelicFightMgr.Instance.IsRelicFightStart)
        {
            btn.enabled = false;
            FillText(lblText, MLManager.GetString("DailyActivityUIPage1"));
        }
        else
        {
            FillText(lblText, KeywordsMgr.T("DailyActivityUIPage17"));
        }
    }

    /// <summary>
    /// Guild-copy card, same pattern: locked shows the unlock description, open adds one to the
    /// unlocked count and hides the count label.
    /// </summary>
    private void FillGuildCopyActivity()
    {
        GameObject guildCopyActivity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpGuildCopy");
        GameObject grpFunction = FindElementGo(guildCopyActivity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(guildCopyActivity, "ImgBlackBg");
        Image img1 = FindElement<Image>(guildCopyActivity, "ImgPaint");
        Image img2 = FindElement<Image>(guildCopyActivity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(guildCopyActivity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_GUILD_COPY"));

        if (!UIManager.Instance.CheckFunction(FunctionID.GuildCopy))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.GuildCopy));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            mCrossServiceUnLockNum++;
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            GameObject goTime = FindElementGo(grpFunction, "LblTimeText");
            DisActiveGo(goTime);
        }
    }

    /// <summary>
    /// Badge card: open shows the function group with an empty count label; locked shows the unlock
    /// description over dimmed paint.
    /// </summary>
    private void FillTreasureActivity()
    {
        TreasurePlaySceneMgr treasurePlaySceneMgr = mLocal.SceneMgr.TreasurePlaySceneMgr;
        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity/GrpActivityBadge");

        GameObject grpFunction = FindElementGo(activity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(activity, "ImgBlackBg");
        Image img1 = FindElement<Image>(activity, "ImgPaint");
        Image img2 = FindElement<Image>(activity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(activity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_BADGE"));

        if (!UIManager.Instance.CheckFunction(FunctionID.TreasurePlay))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasurePlay));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            Text lbTime = FindElement<Text>(grpFunction, "LblTimeText/LblTime");
            FillText(lbTime, string.Empty);
        }
    }

    /// <summary>
    /// Three states: locked (unlock description), no plays left (finished message on the overlay
    /// with its lock image hidden), or open with "rest/max", for example RestPlayCount 2 and
    /// MaxPlayCount 3 give "2/3".
    /// </summary>
    private void FillGoldResourceActivity()
    {
        GoldResourceSceneData goldResourceData = mLocal.SceneMgr.GoldResourceScene;
        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity/GrpActivityCoin");

        GameObject grpFunction = FindElementGo(activity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(activity, "ImgBlackBg");
        Image img1 = FindElement<Image>(activity, "ImgPaint");
        Image img2 = FindElement<Image>(activity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(activity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_COIN"));
        if (!UIManager.Instance.CheckFunction(FunctionID.CoinResourceDungeon))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CoinResourceDungeon));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else if (goldResourceData.RestPlayCount == 0)
        {
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            DisActiveGo(FindElementGo(imgBlackBg, "Image"));
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), KeywordsMgr.T("MSG_ACTIVITY_HAVE_FINISH"));
        }
        else
        {
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            Text lbTime = FindElement<Text>(grpFunction, "LblTimeText/LblTime");
            FillText(lbTime, goldResourceData.RestPlayCount + "/" + goldResourceData.MaxPlayCount);
        }
    }

    /// <summary>
    /// Also reached from OnGetMagicClashCount and FillActivityContent, so every call with the
    /// function open adds one to mCrossServiceUnLockNum.
    /// </summary>
    private void FillMagicClashActivity()
    {
        MagicClashSceneData magicClashData = mLocal.SceneMgr.MagicClashScene;
        GameObject activity = FindElementGo(mCrossServiceContentPart, "GrpActivity/GrpMagicClash");

        GameObject grpFunction = FindElementGo(activity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(activity, "ImgBlackBg");
        Image img1 = FindElement<Image>(activity, "ImgPaint");
        Image img2 = FindElement<Image>(activity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(activity, "Tip");

        // The current VIP item is read only for the debug log line below.
        mCurVipItem = GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem;

        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_MAGICCLASH"));

        Log.d("sceneData.RestPlayCount:" + magicClashData.RestPlayCount
        + "sceneData.HaveBuyCount:" + magicClashData.HaveBuyCount
        + "mCurVipItem.MagicClashBuyTimes:" + mCurVipItem.MagicClashBuyTimes);

        if (!UIManager.Instance.CheckFunction(FunctionID.MAGICCLASH))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.MAGICCLASH));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else
        {
            mCrossServiceUnLockNum++;
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            Text lbTime = FindElement<Text>(grpFunction, "LblTimeText/LblTime");
            // Bought plays raise the maximum: RestPlayCount 3, MaxPlayCount 5 and HaveBuyCount 2
            // show "3/7".
            FillText(lbTime, magicClashData.RestPlayCount + "/" + (magicClashData.MaxPlayCount + magicClashData.HaveBuyCount));
        }
    }

    /// <summary>
    /// Same three states as the gold card: locked, no plays left, or open with "rest/max" from the
    /// experience scene data.
    /// </summary>
    private void FillExpResourceActivity()
    {
        ExpResourceSceneData expResourceData = mLocal.SceneMgr.ExpResourceScene;
        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity/GrpActivityEXP");

        GameObject grpFunction = FindElementGo(activity, "GrpFunction");
        GameObject imgBlackBg = FindElementGo(activity, "ImgBlackBg");
        Image img1 = FindElement<Image>(activity, "ImgPaint");
        Image img2 = FindElement<Image>(activity, "ImgPaint/ImgText");
        Text lbTip = FindElement<Text>(activity, "Tip");
        FillText(lbTip, KeywordsMgr.T("MSG_DAILY_ACTIVITY_EXP"));
        if (!UIManager.Instance.CheckFunction(FunctionID.ExpResourceDungeon))
        {
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.ExpResourceDungeon));
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            ActiveGo(FindElementGo(imgBlackBg, "Image"));
            if (img1 != null)
            {
                img1.color = mLockColor;
                img2.color = mLockColor;
            }
        }
        else if (expResourceData.RestPlayCount == 0)
        {
            DisActiveGo(grpFunction);
            ActiveGo(imgBlackBg);
            DisActiveGo(FindElementGo(imgBlackBg, "Image"));
            FillText(FindElement<Text>(imgBlackBg, "LbConditionContent"), KeywordsMgr.T("MSG_ACTIVITY_HAVE_FINISH"));

        }
        else
        {
            ActiveGo(grpFunction);
            DisActiveGo(imgBlackBg);
            if (img1 != null)
            {
                img1.color = mUnlockColor;
                img2.color = mUnlockColor;
            }
            Text lbTime = FindElement<Text>(grpFunction, "LblTimeText/LblTime");
            FillText(lbTime, expResourceData.RestPlayCount + "/" + expResourceData.MaxPlayCount);
        }
    }

    /// <summary>
    /// Writes the remaining and maximum challenge times into the challenge card's count label, for
    /// example "2/5".
    /// </summary>
    private void FillChallengeInfo()
    {
        ChallengeSceneData challengeData = mLocal.SceneMgr.ChallengeMgr;
        Text lbTime = FindElement<Text>(mCommonContentPart, "GrpActivity/GrpActivityChallenge/GrpFunction/LblTimeText/LblTime");
        FillText(lbTime, challengeData.RestChallengeTime + "/" + challengeData.ChallengeTimesMax);
    }

    /// <summary>
    /// The paint images follow mTradeState. Not started hides the sail, trade and complete images.
    /// States 1 and 2 show trade, 3 shows complete, and above TS_4_IDLE_END shows neither. A value
    /// matching none of these, such as TS_4_IDLE_END itself, only shows the sail image.
    /// </summary>
    private void FillShipTradeInfo()
    {
        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity/GrpActivityTrade");
        GameObject grpFunction = FindElementGo(activity, "GrpFunction");
        GameObject go1_4 = FindElementGo(activity, "ImgPaint/ImgComplete");
        GameObject go2_3 = FindElementGo(activity, "ImgPaint/ImgTrade");
        GameObject go0 = FindElementGo(activity, "GrpFunction/ImgSail");

        if (mTradeState == ShipTradeData.TS_0_NOT_START)
        {
            DisActiveGo(go0);
            DisActiveGo(go2_3);
            DisActiveGo(go1_4);
        }
        else
        {
            ActiveGo(go0);
            if (mTradeState == ShipTradeData.TS_1_TRADE_GOING || mTradeState == ShipTradeData.TS_2_TRADE_END)
            {
                ActiveGo(go2_3);
                DisActiveGo(go1_4);
            }
            else if (mTradeState > ShipTradeData.TS_4_IDLE_END)
            {
                DisActiveGo(go2_3);
                DisActiveGo(go1_4);
            }
            else if (mTradeState == ShipTradeData.TS_3_IDLE_GOING)
            {
                DisActiveGo(go2_3);
                ActiveGo(go1_4);
            }
        }
        Text lbTime = FindElement<Text>(grpFunction, "LblTimeText/LblTime");
        // The remaining trade runs are shown over a fixed 3 written in the text rather than read
        // from data.
        FillText(lbTime, mShipTrade.TradeRestTimes + "/3");
    }

    private void FillTopMenu()
    {
        GameObject menuItem = FindElementGo(mRoot, "TopMenu");
        FillMenu(menuItem);
    }

    /// <summary>
    /// When the page was opened from a battle, closing goes back through TranscriptTool to the main
    /// city or world map instead of just closing the page.
    /// </summary>
    private void OnClickClose()
    {
        if (!mFromBattle)
        {
            Close(null);
        }
        else
        {
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap(0, null);
        }
    }

    private void OnMoneyChage(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Runs each frame. Once the trade has been in the foreground for longer than IDLE_TIME since
    /// EnterTime, and the local state is still above TS_4_IDLE_END and not shifted yet, the local
    /// copy is lowered by CRUISE_BACKGROUND and the card redrawn. mHaveChangeState keeps this to
    /// one shift per received state.
    /// </summary>
    private void Update()
    {
        if (mShipTrade != null && mHaveChangeState == false && mShipTrade.IsAutoInBackGround == false
            && TimeSync.ServerTimeSeconds - mShipTrade.EnterTime > ShipTradeData.IDLE_TIME && mTradeState > ShipTradeData.TS_4_IDLE_END)
        {
            mTradeState -= ShipTradeData.CRUISE_BACKGROUND;
            mHaveChangeState = true;
            FillShipTradeInfo();
        }
    }

    /// <summary>
    /// cnt is the number of entries used. For example maxCnt 5 and cnt 2 show "3/5", while cnt 5 or
    /// more marks the card finished: the complete image is shown and the trade image hidden. The
    /// overlay is always visible; its lock image and unlock description appear only when the
    /// function is locked.
    /// </summary>
    public void UpdateExploreCount(int cnt)
    {
        GameObject goActivity = FindElementGo(mCommonContentPart, "GrpActivity");
        // UnityEngine.Object's bool conversion is false for null and for destroyed objects, so the
        // method returns if the group is gone.
        if (!goActivity)
        {
            return;
        }
        GameObject goItem = FindElementGo(goActivity, "GrpActivityExplore");
        if (goItem != null)
        {
            bool available = UIManager.Instance.CheckFunction(FunctionID.WorldExplore);
            int maxCnt = WorldExploreData.GetWorldExploreMaxEnterCount();
            bool finish = (cnt >= maxCnt);
            bool normal = available && !finish;
            UIUtility.SetVisible(goItem.transform, "GrpFunction", true);
            UIUtility.SetVisible(goItem.transform, "ImgBlackBg", true);
            UIUtility.SetVisible(goItem.transform, "ImgPaint/ImgComplete", finish);
            UIUtility.SetVisible(goItem.transform, "ImgPaint/ImgTrade", available && !finish);
            UIUtility.SetVisible(goItem.transform, "GrpFunction/LblTimeText", available);
            UIUtility.SetVisible(goItem.transform, "GrpFunction/ButtonGo", available);
            UIUtility.SetVisible(goItem.transform, "ImgBlackBg/Image", !available);
            if (!available)
            {
                UIUtility.SetVisible(goItem.transform, "ImgBlackBg/LbConditionContent", true);
                UIUtility.FillText(goItem.transform, "ImgBlackBg/LbConditionContent", mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.WorldExplore), true);
            }
            else
            {
                UIUtility.SetVisible(goItem.transform, "ImgBlackBg/LbConditionContent", false);
                UIUtility.FillText(goItem.transform, "GrpFunction/LblTimeText/LblTime", (maxCnt - cnt) + "/" + maxCnt, true);
            }

            Image img1 = FindElement<Image>(goActivity, "GrpActivityExplore/ImgPaint");
            Image img2 = FindElement<Image>(goActivity, "GrpActivityExplore/ImgPaint/ImgText");
            if (img1 != null)
            {
                img1.color = available ? mUnlockColor : mLockColor;
            }
            if (img2 != null)
            {
                img2.color = available ? mUnlockColor : mLockColor;
            }

            Text text = FindElement<Text>(goActivity, "GrpActivityExplore/Tip");
            FillText(text, KeywordsMgr.T("MSG_DAILY_ACTIVITY_EXPLORE"));
        }
    }

    /// <summary>
    /// When the function table entry is not open, the whole dice card is hidden and nothing else is
    /// set up. Otherwise the card is drawn open or locked with matching tints, and its Go button is
    /// wired to GoTreasureShipGamePage.
    /// </summary>
    public void InitTreasureShipGame()
    {
        GameObject activity = FindElementGo(mCommonContentPart, "GrpActivity");
        if (activity == null)
        {
            return;
        }

        GameObject itemObj = FindElementGo(activity, "GrpActivityDice");
        FunctionOpenTable functionOpenTable = DataTableMgr.Instance.GetFunctionOpenTable(FunctionID.TreasureShipGame);
        if (!functionOpenTable.open)
        {
            UIBasePage.DisActiveGo(itemObj);
            return;
        }

        if (itemObj != null)
        {
            bool available = UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame);
            if (!available)
            {
                UIUtility.FillText(itemObj.transform, "ImgBlackBg/LbConditionContent", mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.TreasureShipGame), true);
                DisActiveGo(FindElementGo(itemObj, "GrpFunction"));
                ActiveGo(FindElementGo(itemObj, "ImgBlackBg"));
            }
            else
            {
                ActiveGo(FindElementGo(itemObj, "GrpFunction"));
                DisActiveGo(FindElementGo(itemObj, "GrpFunction/LblTimeText"));
                DisActiveGo(FindElementGo(itemObj, "ImgBlackBg"));
            }

            Image img1 = FindElement<Image>(activity, "GrpActivityDice/ImgPaint");
            Image img2 = FindElement<Image>(activity, "GrpActivityDice/ImgPaint/ImgText");
            if (img1 != null)
            {
                img1.color = available ? mUnlockColor : mLockColor;
            }
            if (img2 != null)
            {
                img2.color = available ? mUnlockColor : mLockColor;
            }

            Button btn1 = FindElement<Button>(itemObj, "GrpFunction/ButtonGo");
            if (btn1 != null)
            {
                AddButtonEventListener(btn1, GoTreasureShipGamePage);
            }
        }
    }

    private void GoTreasureShipGamePage()
    {
        if (UIManager.Instance.CheckFunction(FunctionID.TreasureShipGame))
        {
            JSONObject data = new JSONObject();
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TREASURE_SHIP_GAME, data);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
        }
    }

    /// <summary>
    /// On success, a sailing freight ship sends the player into the freight world through Lua;
    /// otherwise the difficulty page opens. The Lua call depends on whether a MainCity GameObject
    /// exists: FreightWorldMgr.GoFreightWorld without it, MainScreen.SwitchFreightMap with it. The
    /// first argument is the world-map state when the Lua isMainCity flag is true and the main-city
    /// state when it is false.
    /// </summary>
    private void OnGetCrossServiceResouceInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int err = (int)evt.Data;
        if (err == NetError.NONE)
        {
            if (mLocal.CrossServiceResourceMgr.CurrentShip != null && mLocal.CrossServiceResourceMgr.IsSailing)
            {
                GameObject mainCity = GameObject.Find("MainCity");

                LuaTable mainCityTable = LuaScriptMgr.Instance.GetLuaTable("MainCity");
                mainCityTable = (LuaTable)mainCityTable["Instance"];
                if (mainCityTable != null)
                {
                    if (mainCity == null)
                    {
                        if ((bool)mainCityTable["isMainCity"])
                            LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():GoFreightWorld({0},{1})", LuaConstants.STATE_WORLDMAP, 0));
                        else
                            LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():GoFreightWorld({0},{1})", LuaConstants.STATE_MAINCITY, 0));
                    }
                    else
                    {
                        if ((bool)mainCityTable["isMainCity"])
                            LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchFreightMap({0},{1})", LuaConstants.STATE_WORLDMAP, 0));
                        else
                            LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchFreightMap({0},{1})", LuaConstants.STATE_MAINCITY, 0));
                    }
                }
            }
            else
            {
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY, null);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    /// <summary>
    /// Only clears the loading animation and reports errors; the event Data is an object array
    /// whose first entry is the error code.
    /// </summary>
    private void OnGetSceneList(CoreEvent evt)
    {
        if (mLoadingAdventureData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingAdventureData);
        }

        System.Object[] os = (System.Object[])evt.Data;
        int err = (int)os[0];
        if (err == NetError.NONE)
        {
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    private void OnGetSweepList(CoreEvent evt)
    {
        int err = (int)evt.Data;
        if (err == NetError.NONE)
        {
            CheckAdventureRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    private void OnGetScenePassedBoxList(CoreEvent evt)
    {
        int err = (int)evt.Data;
        if (err == NetError.NONE)
        {
            CheckAdventureRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    /// <summary>
    /// Attaches the adventure red point to the challenge card's Go button; it runs on Show and
    /// after sweep or passed-box results.
    /// </summary>
    private void CheckAdventureRedPoint()
    {
        GameObject targetObj = FindElementGo(mCommonContentPart, "GrpActivity/GrpActivityChallenge/GrpFunction/ButtonGo");
        RedPointMgr.Instance.AddRedPoint(targetObj, ERedPointIDs.EID_ADVENTURE);
    }

    /// <summary>
    /// The device back button acts like the close button, including the return from battle.
    /// </summary>
    public override void NotifyDeviceBackClicked()
    {
        OnClickClose();
    }
}
