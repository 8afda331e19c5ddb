/*
 * Runs a card-draw page with two draw panels. The left panel spends DRAWCARDSUPPLY items on
 * lottery types 1 and 2, and the right panel spends TOTEM items on types 3 and 4; each panel also
 * has a free-draw counter. InitializePage binds buttons, listeners and prices, and RequestData
 * then asks the server for the inventory, the fellow list and the lottery status.
 * OnRequestLotteryStatus sets the free flags and starts the once-a-second refresh in Update. A buy
 * goes out through Lottery, OnLotterySuccess stores the reply, and after the draw animation the
 * FillItems coroutine reveals the rewards one by one in the outcome panel, pausing on each fellow
 * until a close event sets isstop. Point gains from each draw are queued and replayed onto a row
 * of heart gauges after OK; Dispose removes every listener InitializePage added and restores the
 * earlier music.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Derives from UIBasePage and is added as a component by Creator. InitializePage must run before
/// FillContent, Show or the button handlers, because they read the GameObjects, TimeSync objects
/// and player data it looks up; Dispose nulls most of these again.
/// </summary>
internal class UIDrawCardPage : UIBasePage
{
    public UIDrawCardPage()
    {

    }

    // root game object
    private GameObject mRoot;

    // top menu
    private GameObject mTopMenu;

    // outcome part
    private string mPreBgMusic = string.Empty;
    /// <summary>
    /// Shown by FillOutcomePanel and hidden by OnBtnOK. Lottery turns its GraphicRaycaster off when
    /// a draw request goes out, and it comes back on when FillItems finishes or OnLotterySuccess
    /// gets an error, so the outcome buttons cannot be pressed in between.
    /// </summary>
    private GameObject mOutcomePanel;				// root game object of outcome panel

    // cards part
    private GameObject mGoFriend;                   // 培养进度条
    private GameObject mOutcomeBtnOk;				// btn_ok
    private GameObject mCardFrame;					// invisible when outcome panel active
    private GameObject mLeftOnPanel;				// left one on
    private GameObject mLeftOffPanel;				// left one off
    private GameObject mRightOnPanel;				// right one on
    private GameObject mRightOffPanel;				// right one off
    /// <summary>
    /// Inactive template row. FillItems fetches clones of it from UIGameObjectPool, and
    /// CleanContent passes it back alongside each clone it returns to the pool.
    /// </summary>
    private GameObject mInstanceItem;				// instance to fill items
    /// <summary>
    /// Created once by PlayEffect under mRoot at SortingOrder + 1 and then reused; ActiveAnimEffect
    /// and DisActiveAnimEffect toggle it while showLowEffect is true.
    /// </summary>
    private GameObject mLowAnimEffect;     // low animation effect game object
    /// <summary>
    /// Same role as the low effect, but chosen when PlayEffect is called with false, as the
    /// right-panel draws do.
    /// </summary>
    private GameObject mHighAnimEffect;    // high animation effect game object

    private Button mBuyAgain;						// btn_again
    /// <summary>
    /// One entry per child of GreHeart, looked up by the name HeartN. Stays null unless the
    /// points-info reply in InitFriendPart passes its checks; FillFriendPart and ShowCritEffect
    /// stop before touching any heart while it is null.
    /// </summary>
    private List<GameObject> mGoHeartList;
    /// <summary>
    /// Reward clones currently shown in the outcome panel, in reward order. FillItems replaces the
    /// array, and CleanContent hands each clone back and sets the field to null.
    /// </summary>
    private GameObject[] mLotteryItems;				// item gameobjects

    // outcome of Favourable
    private Text mFavourableText;

    private Animator mAnim;                         // animator of DrawCardFrame
    private Text mTextRemainCountToGetFellow;		// 炼成英灵剩余次数
    private Text mGoldTimeLblInOff;
    private Text mGoldTimeLblInOn;
    private Text mGoldPriceLblInOn;
    private Text mGoldPriceLblInOff;
    private Text mGoldPriceLblInOff2;

    private GameObject mGoldCurrencyInOn;

    // gold one is off
    private GameObject mGoldCurrencyInOff;
    private GameObject mGoldNoFreeInOn;
    private GameObject mGoldFreeInOn;
    private Text mDiamondTimeLblInOff;
    private Text mDiamondTimeLblInOn;
    private Text mDiamondPriceLblInOn;
    private Text mReplaceCoinPriceLblInOn;
    private Text mDiamondPriceLblInOff;
    private Text mDiamondNoFreeReplaceCostText;
    private GameObject mDiamondCurrencyInOn;
    private GameObject mDiamondCurrencyInOff;
    private GameObject mDiamondNoFreeInOn;
    private GameObject mDiamondFreeInOn;
    private GameObject mDiamondNoFreeCost;
    private GameObject mDiamondNoFreeReplaceCost;
    private GameObject mReplaceCurrencyInOff;
    private GameObject GrpDownCost;
    private GameObject GrpDownReplaceCost;
    private Animator mGoldAnim;                     // animator of DrawCardPanel1
    private Animator mDiamondAnim;                  // animator of DrawCardPanel2
    private LocalPlayerInfoData mPlayerInfo;
    private InventoryData mInventory;
    private FellowData mFellow;
    private LotteryData mLottery;
    private int mCurrentFavourable;
    private int mMaxFavourable;
    private int mBaseFavourable;
    /// <summary>
    /// Countdown to the next free left-panel draw. OnRequestLotteryStatus sets its last time and
    /// interval, OnLotterySuccess refreshes the last time after types 1 and 2, and Update advances
    /// it once a second.
    /// </summary>
    private TimeSync mFreeGoldLastTime;
    /// <summary>
    /// Gets its last time and interval in OnRequestLotteryStatus and is refreshed after type 3 and
    /// 4 draws. The right panel's visible countdown is computed from GetNextRefreshTime.
    /// </summary>
    private TimeSync mFreeDiamondLastTime;
    /// <summary>
    /// Each buy handler returns at once while this is true. ConnectionLost resets it, so a reply
    /// lost with the connection cannot keep the buttons blocked.
    /// </summary>
    private bool mbRequesting;
    /// <summary>
    /// True when the left free countdown has run out. Set by OnRequestLotteryStatus and Update, and
    /// cleared by OnBtnLBuyOne when it spends the free draw.
    /// </summary>
    private bool mbIsGoldFree;
    /// <summary>
    /// True when the lottery status reported a non-zero FreeDiamondCount. OnBtnRBuyOne clears it
    /// when it spends the free draw, and Update keeps refreshing the right-panel countdown while it
    /// is false.
    /// </summary>
    private bool mbIsDiamondFree;
    private bool fromDiamondFreeFlag = false;
    /// <summary>
    /// Four prices: index i holds the price for lottery type i + 1 (left one, left ten, right one,
    /// right ten). Each is the first consume item count times Discount / 100, with integer
    /// division. A slot stays 0 when its config or consume list is absent, and then the left
    /// panel's &gt;= checks pass with any item quantity.
    /// </summary>
    private int[] mPrices;							// prices
    /// <summary>
    /// Visibility of UIGameObjectPool.HeroShow when the page opened; DoClosePage writes it back.
    /// </summary>
    private bool mHeroShowState;
    /// <summary>
    /// Last successful draw reply not yet shown. ShowProtoLotteryInfo consumes it and sets it to
    /// null, so the reply appears only once: either straight from OnLotterySuccess or from
    /// DisActiveAnimEffect when the draw animation ends later.
    /// </summary>
    private ProtoGetLotteryInfo mCurLotteryResponse;
    /// <summary>
    /// Written by Lottery and LotteryByCredit from drawCardNum, then read by the right-panel buy
    /// handlers to decide whether to play the draw animation. The left-panel path always resets it
    /// to false.
    /// </summary>
    public bool reachLimit;
    /// <summary>
    /// Prefab names of the per-item reward effects. ShowEffectByVirtualItem receives this list for
    /// the template and for each clone, and CleanContent deactivates children with these names
    /// before a clone goes back to the pool.
    /// </summary>
    private string[] mEffectPONames = new string[] {
        "EFX_battleendvictory_huodewupin_purple_prefab",
        "EFX_battleendvictory_huodewupin_yellow_prefab",
        "EFX_taskreward_huode_s_prefab",
        "EFX_taskreward_huode_ss_prefab" };

    /// <summary>
    /// Type of the last draw sent through Lottery: 1 and 2 for the left panel, 3 and 4 for the
    /// right, -1 before any draw. OnLotterySuccess uses it to pick which countdown and price label
    /// to refresh, and returns early for type 6 without storing the reply.
    /// </summary>
    private int mCurrentLotteryType = -1;

    /// <summary>
    /// Fellow ID recorded by FillHeroPanel for the last drawn fellow; 0 means none. OnBtnBackHero
    /// and OnFellowGetScrollCloseEvt reset it to 0.
    /// </summary>
    private int mHeroID2Peace = 0;

    /// <summary>
    /// Gate for FillItems: false while a drawn fellow's tip page is open. It is set true by
    /// FillItems for non-fellow items and by the two hero-close event handlers, which lets the
    /// reveal loop continue.
    /// </summary>
    private bool isstop = false;

    /// <summary>
    /// Update does nothing until OnRequestLotteryStatus has run once, whether the status reply
    /// succeeded or failed.
    /// </summary>
    private bool mbInitialized;
    /// <summary>
    /// Seconds accumulated since the last once-a-second refresh in Update, reset to 0 after each
    /// refresh. The elapsed time passed on is the sum of frame times, such as 0.98 + 0.05 = 1.03 s.
    /// </summary>
    private float mUpdateSeconds;
    /// <summary>
    /// Which right-panel draw opened the ticket purchase dialog, 3 for one and 4 for ten, so
    /// OnBuyDrawCardTicketSuccess can retry that same draw.
    /// </summary>
    private int mBuyingTicksDrawCardType;

    /// <summary>
    /// Positive point gains from draw replies. OnLotterySuccess enqueues them, and DoShowFriendAni
    /// replays them one by one after the outcome panel closes.
    /// </summary>
    public Queue<int> mFavourableQueue = new Queue<int>();

    /// <summary>
    /// Adds the page as a component on the UIManager's GameObject and sets its flags before
    /// returning it. The bundle path names the DrawCardUIPage prefab. Page in and out animations
    /// are off; the page plays its own DrawCardOpen and DrawCardClose Animator states.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIDrawCardPage>();

        // Evaluates to 108. uint.Parse throws FormatException on non-numeric text, so this literal
        // must stay a plain number.
        page.PageID = (int)uint.Parse("108");
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.PageAnimInType = UIBasePage.ANIM_NO;
        page.PageAnimOutType = UIBasePage.ANIM_NO;
        page.StrAssetBundle = new string[]{
			"ui/pages:DrawCardUIPage",
		};
        return page;
    }

    /// <summary>
    /// Clears the three in-flight flags. The buy handlers return while mbRequesting is set, so
    /// without this they would stay blocked by a reply that will not arrive; the fellow and lottery
    /// data flags are reset the same way.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        mFellow.IsRequesting = false;
        mbRequesting = false;
        mLottery.BRequesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }
    public override void Dispose()
    {
        // Listeners are removed before the IsDisposed check, so even a repeated call leaves no
        // handler bound. This list must match the one in InitializePage entry for entry.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_INFO, OnRequestLotteryStatus);
        EventMgr.Instance.RemoveEventListener(EventID.CLOSE_HERO_PEACE_COMPLISH, OnRequestCloseHeroPeace);
        EventMgr.Instance.RemoveEventListener(EventID.UPDATE_SOME_MONEY, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener(EventID.GET_PAGE_CLOSE, OnGetPageCloseEvt);
        EventMgr.Instance.RemoveEventListener(EventID.ClOSE_HERO_PEACE_COMPLISH, OnBtnBackHero);
        EventMgr.Instance.RemoveEventListener(EventID.GET_FELLOW_LIST, OnGetFellowList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_ITEM, OnLotterySuccess);
        EventMgr.Instance.RemoveEventListener(EventID.BUY_CARD_SUCCESS, OnBuyDrawCardTicketSuccess);

		// On a repeated call only the listener removal above runs; references, music and
		// base.Dispose are skipped.
		if (IsDisposed)
			return;

        // Empties the shared pool that FillItems fetched reward clones from, the same step
        // DoClosePage takes before Close.
        UIGameObjectPool.Clear();


        mFreeGoldLastTime = null;
        mFreeDiamondLastTime = null;
        mInventory = null;
        mFellow = null;
        mLottery = null;
        mPlayerInfo = null;
        mOutcomePanel = null;
        mInstanceItem = null;
        mLeftOnPanel = null;
        mLeftOffPanel = null;
        mRightOnPanel = null;
        mRightOffPanel = null;
        mBuyAgain = null;
        mLotteryItems = null;
        if (mGoHeartList != null)
        {
            mGoHeartList.Clear();
            mGoHeartList = null;
        }
        mEffectPONames = null;

        if (null != mFavourableQueue)
        {
            mFavourableQueue.Clear();
            mFavourableQueue = null;
        }

        mPrices = null;

        // Restores the track recorded in InitializePage before it switched to Music_Pub; nothing
        // is played when no name was recorded.
        if (!string.IsNullOrEmpty(mPreBgMusic))
        {
            MusicMgr.Instance.PlayBGMusic(mPreBgMusic);
        }

        base.Dispose();
    }

   

    /// <summary>
    /// Root of the left panel. It holds mGoldAnim and the EFX_DrawCardUIPage_1 effect, which shows
    /// on the GrpOn face and is hidden on the GrpOff view and during draws.
    /// </summary>
    private GameObject mGrpLeft;
    /// <summary>
    /// Root of the right panel: same role, with mDiamondAnim and the EFX_DrawCardUIPage_2 and _3
    /// effects.
    /// </summary>
    private GameObject mGrpRight;
    /// <summary>
    /// Top-menu back button. ActiveAnimEffect disables it for the draw animation and OnBtnOK
    /// enables it again.
    /// </summary>
    private Button mBackButton;

    private VipActivityTable mDrawCardVipActivity;  // 抽卡积分活动表数据
    private int mMaxDrawCardPoint;  // 总积分
    private const int DRAWCARD_POINT_ACTIVITY_TYPE = 40;        // 抽卡积分活动ID
    /// <summary>
    /// Points the player holds in the activity. First taken from get_lottery_point_info, then
    /// raised locally by DoShowFriendAni as queued gains replay.
    /// </summary>
    private int mDrawCardPointActivityPoint;
    /// <summary>
    /// True while DoShowFriendAni runs, so ShowFriendAni never starts a second copy.
    /// </summary>
    private bool mDoingShowFriendAni;
    /// <summary>
    /// One claim flag per reward tier, 0 meaning unclaimed. Replaced by the server array, which
    /// InitFriendPart accepts only with exactly five entries, and set to 1 locally after a
    /// successful claim.
    /// </summary>
    private int[] mDrawCardPointActivityGetFlags = new int[5];
    /// <summary>
    /// Today's rate-up entry, or null. When set, InitializePage shows its portrait and the
    /// GrpUpRate badge, and Update refreshes the end-time countdown each second.
    /// </summary>
    private LotteryDoubleConfigTable mTodayDoubleRateTable;

    /// <summary>
    /// Builds the page: finds elements, binds buttons, computes prices and starts the data
    /// requests. It must finish before the first lottery status reply is handled, since that reply
    /// uses the TimeSync objects and labels set here.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        // Looked up first because mMaxDrawCardPoint decides further down whether the points part
        // is requested or hidden.
        mDrawCardVipActivity = DataTableMgr.Instance.GetActiveVipActivity(DRAWCARD_POINT_ACTIVITY_TYPE);
        mMaxDrawCardPoint = GetMaxDrawCardPoint();
        // Every listener added here has a matching removal in Dispose; keep both lists in step
        // when adding events.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_INFO, OnRequestLotteryStatus);
        EventMgr.Instance.AddEventListener(EventID.CLOSE_HERO_PEACE_COMPLISH, OnRequestCloseHeroPeace);
        EventMgr.Instance.AddEventListener(EventID.UPDATE_SOME_MONEY, OnMoneyChage);
        EventMgr.Instance.AddEventListener(EventID.GET_PAGE_CLOSE, OnGetPageCloseEvt);
        EventMgr.Instance.AddEventListener(EventID.ClOSE_HERO_PEACE_COMPLISH, OnBtnBackHero);
        EventMgr.Instance.AddEventListener(EventID.GET_FELLOW_LIST, OnGetFellowList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_ITEM, OnLotterySuccess);
        EventMgr.Instance.AddEventListener(EventID.BUY_CARD_SUCCESS, OnBuyDrawCardTicketSuccess);

        // Both countdown objects must exist before the lottery status reply arrives, and
        // RequestData triggers that reply at the end of this method.
        mFreeGoldLastTime = new TimeSync();
        mFreeDiamondLastTime = new TimeSync();

        mRoot = FindElementGo("DrawCardUIPage");
        mInventory = GameMgr.Instance.LocalPlayerInfo.Inventory;
        mFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        mLottery = GameMgr.Instance.LocalPlayerInfo.Lottery;
        mPlayerInfo = GameMgr.Instance.LocalPlayerInfo;

        Log.d("招募令总数为" + mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM));
        //prepare for top menu
        mTopMenu = FindElementGo(mRoot, "TopMenu");
        InitMenu(mTopMenu);
        // back button of top menu
        mBackButton = FindElement<Button>(mTopMenu, "BtnBack");
        // Existing listeners are removed first so this page's handler is the only one on the
        // button.
        RemoveAllButtonListeners(mBackButton);
        AddButtonEventListener(mBackButton, OnBtnBack);

        //prepare for outcome panel
        mOutcomePanel = FindElementGo(mRoot, "OutcomePanel");
        // The outcome panel and its row template start hidden; FillOutcomePanel and FillItems show
        // them.
        DisActiveGo(mOutcomePanel);

        mInstanceItem = FindElementGo(mOutcomePanel, "ImgFrame/GrpTen/GridContent/item");
        DisActiveGo(mInstanceItem);

        // The template gets the reward effects at SortingOrder + 3, the same order FillItems uses
        // when it adds them to each clone.
        EffectUtility.Instance.ShowEffectByVirtualItem(mInstanceItem, null, EffectCfg, mEffectPONames, SortingOrder + 3);

        //prepare for cards
        mCardFrame = FindElementGo(mRoot, "DrawCardFrame");

        mGrpLeft = FindElementGo(mCardFrame, "DrawCardPanel/GoldDrawPanel");
        // The animator is read only when the panel exists; the toggle handlers later play On and
        // Off states on it.
        if (mGrpLeft != null)
        {
            mGoldAnim = mGrpLeft.GetComponent<Animator>();
        }
        mLeftOnPanel = FindElementGo(mGrpLeft, "Mask/GrpOn");
        mLeftOffPanel = FindElementGo(mGrpLeft, "Mask/GrpOff");

        mGrpRight = FindElementGo(mCardFrame, "DrawCardPanel/DiamondDrawPanel");
        if (mGrpRight != null)
        {
            mDiamondAnim = mGrpRight.GetComponent<Animator>();
        }
        mRightOnPanel = FindElementGo(mGrpRight, "Mask/GrpOn");
        mRightOffPanel = FindElementGo(mGrpRight, "Mask/GrpOff");

        mTodayDoubleRateTable = DataTableMgr.Instance.GetTodayLotteryDoubleRateTable();
        // With a rate-up entry, the right face shows the portrait sprite named role-<id> from
        // res/heropaint (role-12 for id 12) and the GrpUpRate badge. Without an entry the badge is
        // hidden.
        if (mTodayDoubleRateTable != null)
        {
            UIUtility.FillImage(mRightOnPanel.transform, "Jack", ResMgr.Instance.LoadSprite("res/heropaint", "role-" + mTodayDoubleRateTable.id));
            UIUtility.SetVisible(mRightOnPanel.transform, "GrpUpRate", true);
        }
        else
        {
            UIUtility.SetVisible(mRightOnPanel.transform, "GrpUpRate", false);
        }

        mBuyAgain = FindElement<Button>(mOutcomePanel, "BtnBuyAgain");
        var btnOutcomeOk = FindElement<Button>(mOutcomePanel, "BtnOK");
        AddButtonEventListener(btnOutcomeOk, OnBtnOK);
        mOutcomeBtnOk = btnOutcomeOk.gameObject;
        // The extra true reaches the handler as its playEffect argument. Panel buttons therefore
        // play the draw animation, while OnBtnBuyAgain calls the same handlers with false.
        Button btnL1 = FindElement<Button>(mLeftOffPanel, "GrpUp/BtnBuyOne");
        AddButtonEventListener(btnL1, OnBtnLBuyOne, true);
        Button btnL10 = FindElement<Button>(mLeftOffPanel, "GrpDown/BtnBuyTen");
        AddButtonEventListener(btnL10, OnBtnLBuyTen, true);
        Button btnR1 = FindElement<Button>(mRightOffPanel, "GrpUp/BtnBuyOne");
        AddButtonEventListener(btnR1, OnBtnRBuyOne, true);
        Button btnR10 = FindElement<Button>(mRightOffPanel, "GrpDown/BtnBuyTen");
        AddButtonEventListener(btnR10, OnBtnRBuyTen, true);

        // The btnR10 variable is reused for the photo button; the ten-draw listener added above
        // stays on its own button.
        btnR10 = FindElement<Button>(mRightOffPanel, "GrpDown/BtnPhoto");
        AddButtonEventListener(btnR10, OnBtnTakePhoto);

        Button btnBoxLeft = FindElement<Button>(mGrpLeft, "BtnView");
        RemoveAllButtonListeners(btnBoxLeft);
        // Box type 2 for the left panel and 4 for the right reaches OnClickBox boxed as object.
        AddButtonEventListener(btnBoxLeft, OnClickBox, 2);

        Button btnBoxRight = FindElement<Button>(mGrpRight, "BtnView");
        RemoveAllButtonListeners(btnBoxRight);
        AddButtonEventListener(btnBoxRight, OnClickBox, 4);

        Button btnBack = FindElement<Button>(mGrpLeft, "BtnBack");
        RemoveAllButtonListeners(btnBack);
        // Each GrpOff view's BtnBack returns to the GrpOn face. Clicking a GrpOn face itself opens
        // the GrpOff view that holds the buy buttons.
        AddButtonEventListener(btnBack, OnClickGoldToOn);

        btnBack = FindElement<Button>(mGrpRight, "BtnBack");
        RemoveAllButtonListeners(btnBack);
        AddButtonEventListener(btnBack, OnClickDiamondToOn);

        btnBack = mLeftOnPanel.GetComponent<Button>();
        RemoveAllButtonListeners(btnBack);
        AddButtonEventListener(btnBack, OnClickGoldToOff);

        btnBack = mRightOnPanel.GetComponent<Button>();
        RemoveAllButtonListeners(btnBack);
        AddButtonEventListener(btnBack, OnClickDiamondToOff);

        // The points part is used only when some activity tier has a positive target; otherwise
        // GrpFriend is hidden and FillFriendPart returns at once.
        if (mMaxDrawCardPoint > 0)
        {
            InitFriendPart();
        }
        else if (mRoot != null)
        {
            UIUtility.SetVisible(mRoot.transform, "GrpFriend", false);
        }

        mGoldNoFreeInOn = FindElementGo(mLeftOnPanel, "GrpNoFree");
        mGoldFreeInOn = FindElementGo(mLeftOnPanel, "GrpFree");
        mGoldTimeLblInOn = FindElement<Text>(mGoldNoFreeInOn, "GrpTime/Time");
        mGoldPriceLblInOn = FindElement<Text>(mGoldNoFreeInOn, "GrpCost/LblNum");
        mGoldTimeLblInOff = FindElement<Text>(mLeftOffPanel, "GrpUp/GrpTime/Time");
        mGoldPriceLblInOff = FindElement<Text>(mLeftOffPanel, "GrpUp/GrpCost/LblNum");
        mGoldCurrencyInOff = FindElementGo(mLeftOffPanel, "GrpUp/GrpCost/Image");
        mGoldPriceLblInOff2 = FindElement<Text>(mLeftOffPanel, "GrpDown/GrpCost/LblNum");

        mDiamondNoFreeInOn = FindElementGo(mRightOnPanel, "GrpNoFree");
        mDiamondFreeInOn = FindElementGo(mRightOnPanel, "GrpFree");
        mDiamondNoFreeCost = FindElementGo(mRightOnPanel, "GrpNoFree/GrpCost");
        mDiamondNoFreeReplaceCost = FindElementGo(mRightOnPanel, "GrpNoFree/GrpReplaceCost");
        mDiamondTimeLblInOn = FindElement<Text>(mDiamondNoFreeInOn, "GrpTime/Time");
        mDiamondPriceLblInOn = FindElement<Text>(mDiamondNoFreeInOn, "GrpCost/LblNum");
        mReplaceCoinPriceLblInOn = FindElement<Text>(mDiamondNoFreeInOn, "GrpReplaceCost/LblNum");
        mDiamondTimeLblInOff = FindElement<Text>(mRightOffPanel, "GrpUp/GrpTime/Time");
        mDiamondPriceLblInOff = FindElement<Text>(mRightOffPanel, "GrpUp/GrpCost/LblNum");
        mDiamondNoFreeReplaceCostText = FindElement<Text>(mRightOnPanel, "GrpNoFree/GrpReplaceCost/LblNum");
        mDiamondCurrencyInOff = FindElementGo(mRightOffPanel, "GrpUp/GrpCost/Image");
        mReplaceCurrencyInOff = FindElementGo(mRightOffPanel, "GrpUp/GrpCost/ReplaceImage");

        mTextRemainCountToGetFellow = FindElement<Text>(mGrpRight, "Title/Times");

        // Prices are filled for lottery types 1 to 4 in slots 0 to 3; a type without config keeps
        // price 0.
        mPrices = new int[4];
        var gold10 = mLottery.GetLotteryGroupItemByType(1);
        if (gold10 != null)
        {
            ItemData[] items = gold10.ConsumeItemList;
            if (items != null && items.Length > 0)
            {
                // Integer math truncates: a count of 10 with Discount 80 gives 10 * 80 / 100 = 8,
                // and a count of 3 with Discount 50 gives 1.
                mPrices[0] = items[0].Count * gold10.Discount / 100;
                // The label reads owned/needed, such as 12/8.
                FillText(mGoldPriceLblInOn, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[0]);
                // The free interval is stored globally and becomes IntervalSec of
                // mFreeGoldLastTime in OnRequestLotteryStatus.
                TimeInfo.LOTTERY_GOLD = TimeInfo.LOTTERY_GOLD = gold10.FreeTime;
            }
        }

        var gold50 = mLottery.GetLotteryGroupItemByType(2);
        if (gold50 != null)
        {
            ItemData[] items = gold50.ConsumeItemList;
            if (items != null && items.Length > 0)
            {
                mPrices[1] = items[0].Count * gold50.Discount / 100;
                FillText(mGoldPriceLblInOff2, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[1]);
            }
        }

        var diam1 = mLottery.GetLotteryGroupItemByType(3);
        if (diam1 != null)
        {
            ItemData[] items = diam1.ConsumeItemList;
            if (items != null && items.Length > 0)
            {
                mPrices[2] = items[0].Count * diam1.Discount / 100;
                FillText(mDiamondPriceLblInOn, mPrices[2]);
                // Likewise feeds the interval of mFreeDiamondLastTime.
                TimeInfo.LOTTERY_DIAMOND = diam1.FreeTime;
            }
        }

        var diam10 = mLottery.GetLotteryGroupItemByType(4);
        if (diam10 != null)
        {
            ItemData[] items = diam10.ConsumeItemList;
            if (items != null && items.Length > 0)
            {
                mPrices[3] = items[0].Count * diam10.Discount / 100;
                // LblNumAfter shows the discounted price and LblNum the undiscounted count. The
                // replace-cost group, showing owned TOTEM items out of 10, is the one left
                // visible.
                Text price = FindElement<Text>(mRightOffPanel, "GrpDown/GrpCost/LblNumAfter");
                FillText(price, mPrices[3]);
                price = FindElement<Text>(mRightOffPanel, "GrpDown/GrpCost/LblNum");
                FillText(price, items[0].Count);
                price = FindElement<Text>(mRightOffPanel, "GrpDown/GrpReplaceCost/LblNum");
                FillText(price, mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 10);
                GrpDownCost = FindElementGo(mRightOffPanel, "GrpDown/GrpCost");
                GrpDownReplaceCost = FindElementGo(mRightOffPanel, "GrpDown/GrpReplaceCost");
                ActiveGo(GrpDownReplaceCost);
                DisActiveGo(GrpDownCost);
            }
        }
        // The right face's replacement cost is fixed at one TOTEM item, matching the one-item
        // check in OnBtnRBuyOne.
        FillText(mReplaceCoinPriceLblInOn, 1);

        // The current track is saved so Dispose can restore it.
        mPreBgMusic = MusicMgr.Instance.CurrentMusicName;
        MusicMgr.Instance.PlayBGMusic("Music_Pub");

        if (UIGameObjectPool.HeroShow != null)
        {
            mHeroShowState = UIGameObjectPool.HeroShow.activeSelf;
        }

        // The open animation starts before the data requests; mAnim is also needed later for the
        // draw and close animations.
        mAnim = mRoot.GetComponent<Animator>();
        mAnim.Play("DrawCardOpen");
        StartCoroutine(RequestData());

    }

    /// <summary>
    /// Asks the server for points and claim flags. The reply holds a result code at [0], where 0 is
    /// success, and at [1] an array of group id, points and the five claim flags. Only after every
    /// check passes are mGoFriend and the heart list set up and drawn, so on any failure the points
    /// part stays as it was.
    /// </summary>
    private void InitFriendPart()
    {
        // 得到积分和领取状态字段
        ProtocolProxy.RequestCommon("get_lottery_point_info", null, delegate (JSONObject response)
        {
            if (response[0].i != 0)
            {
                Log.E("错误：get_lottery_point_info 服务器返回错误代码 {0}", response[0].i);
                return;
            }
            JSONObject dataObj = response[1];
            int activityGroupId = dataObj[0].i;
            // A group id of 0 or less skips the comparison; a reply of 7 against a local group of
            // 8 is rejected.
            if (activityGroupId > 0 && activityGroupId != mDrawCardVipActivity.ActivityGroupId)
            {
                Log.E("错误：服务器返回的抽卡积分活动groupd_id与本地不一致！");
                return;
            }
            mDrawCardPointActivityPoint = dataObj[1].i;
            mDrawCardPointActivityGetFlags = ProtoBase.IntArrayFromJson(dataObj[2]);
            // The field is already overwritten when this check fails, but mGoFriend is still null
            // then, so FillFriendPart draws nothing.
            if (mDrawCardPointActivityGetFlags == null || mDrawCardPointActivityGetFlags.Length != 5)
            {
                Log.E("错误：服务器返回的抽卡积分活动领取状态数据不对！");
                return;
            }

            mGoFriend = FindElementGo(mRoot, "GrpFriend");
            if (mGoFriend == null)
            {
                return;
            }
            GameObject goFriendHeart = FindElementGo(mGoFriend, "GreHeart");
            if (goFriendHeart != null)
            {
                // Hearts are found by the names Heart0, Heart1 and so on up to the child count,
                // not by child order, so the children must carry those names.
                mGoHeartList = new List<GameObject>(goFriendHeart.transform.childCount);
                for (int i = 0; i < goFriendHeart.transform.childCount; i++)
                {
                    mGoHeartList.Add(FindElementGo(mGoFriend, string.Format("GreHeart/Heart{0}", i)));
                }
            }

            FillFriendPart();
        }, true);
    }

    /// <summary>
    /// Returns the left panel to its GrpOn face. The view flag is set before SubFillFreeContent so
    /// the labels of the face being shown are refreshed; then the Off state plays and the panel
    /// effect is shown again.
    /// </summary>
    private void OnClickGoldToOn()
    {
        mGoldIsOff = false;
        SubFillFreeContent();
        mGoldAnim.Play("Off");
        EffectUtility.Instance.ShowEffectNewSync(mGrpLeft, EffectCfg, "EFX_DrawCardUIPage_1_prefab", SortingOrder + 2, true);
    }

    /// <summary>
    /// Opens the left panel's GrpOff buy view; the panel effect is hidden while that view is open.
    /// </summary>
    private void OnClickGoldToOff()
    {
        mGoldIsOff = true;
        SubFillFreeContent();
        mGoldAnim.Play("On");
        EffectUtility.Instance.ShowEffectNewSync(mGrpLeft, EffectCfg, "EFX_DrawCardUIPage_1_prefab", SortingOrder + 2, false);
    }

    /// <summary>
    /// Right-panel version of returning to the GrpOn face, showing both of its effects at orders +
    /// 1 and + 3.
    /// </summary>
    private void OnClickDiamondToOn()
    {
        mDiamondIsOff = false;
        SubFillFreeContent();
        mDiamondAnim.Play("Off");
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_2_prefab", SortingOrder + 1, true);
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", SortingOrder + 3, true);
    }

    /// <summary>
    /// Right-panel version of opening the buy view, with both effects hidden.
    /// </summary>
    private void OnClickDiamondToOff()
    {
        mDiamondIsOff = true;
        SubFillFreeContent();
        mDiamondAnim.Play("On");
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_2_prefab", SortingOrder + 1, false);
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", SortingOrder + 3, false);
    }

    /// <summary>
    /// The boxed int from the button listener, 2 or 4, is passed on as boxType; overlap asks for
    /// the detail page to open over this one.
    /// </summary>
    private void OnClickBox(object boxType)
    {
        int box = (int)boxType;
        JSONObject infoObj = new JSONObject();
        infoObj.AddField("overlap", true);
        infoObj.AddField("boxType", box);
        UIManager.Instance.OpenPage((int)EPageType.PT_LOTTERYPOOLDETAILTIP, infoObj);
    }

    /// <summary>
    /// Hides the right panel's front effect, then opens the fellow detail tip as an overlapping
    /// page.
    /// </summary>
    private void OnClickBtnFellow()
    {
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", SortingOrder + 3, false);
        JSONObject paraObj = new JSONObject();
        paraObj.AddField("overlap", true);
        UIManager.Instance.OpenPage((int)EPageType.PT_LOTTERYFELLOWDETAILTIP, paraObj);
    }

    private void OnLotteryFavourableReward(CoreEvent evt)
    {
        int resultCode = (int)evt.Data;
        if (resultCode == (int)ErrorCodeType.OK)
        {

        }
    }

    /// <summary>
    /// Runs after tickets are bought from the dialog that OnBtnRBuyOne or OnBtnRBuyTen opened.
    /// Labels are refreshed and the same draw is retried through OnBtnBuyAgain, which passes
    /// playEffect false, so no draw animation plays. For any other stored type only the labels are
    /// refreshed.
    /// </summary>
    private void OnBuyDrawCardTicketSuccess(CoreEvent evt)
    {
        SubFillFreeContent();
        if (mBuyingTicksDrawCardType == 3)
        {
            // The outcome price is written as a full count, 1/1 or 10/10, before the retry.
            // LotteryByCredit then overwrites it with the live owned/num value when the draw goes
            // out below the limit.
            FillText(FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice"), "1/1");
            OnBtnBuyAgain(3);
        }
        else if (mBuyingTicksDrawCardType == 4)
        {
            FillText(FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice"), "10/10");
            OnBtnBuyAgain(4);
        }
    }

    /// <summary>
    /// Handles the draw reply. On success the matching countdown is refreshed, positive point gains
    /// are queued, and the rewards are shown now, or when DisActiveAnimEffect ends the draw
    /// animation if it is still running. On failure the outcome panel is made clickable again and
    /// the error code is reported.
    /// </summary>
    private void OnLotterySuccess(CoreEvent evt)
    {
        // Removes the loading popup that Lottery opened when the request was sent.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        ProtoGetLotteryInfo data = (ProtoGetLotteryInfo)evt.Data;
        if (data.Result == (int)ErrorCodeType.OK)
        {
            if (mCurrentLotteryType == 1 || mCurrentLotteryType == 2)
            {
                mFreeGoldLastTime.LastTimeSeconds = mLottery.FreeGoldLastTime;
                mFreeGoldLastTime.AdjustLastTime();
            }
            else if (mCurrentLotteryType == 3 || mCurrentLotteryType == 4)
            {
                mFreeDiamondLastTime.LastTimeSeconds = mLottery.FreeDiamondLastTime;
                mFreeDiamondLastTime.AdjustLastTime();
                if (mCurrentLotteryType == 3)
                {
                    // Shows owned TOTEM items against the cost of the draw just made: 1 for type
                    // 3, 10 for type 4.
                    FillText(FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice"), mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 1 + "");
                }
                else
                {
                    FillText(FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice"), mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 10 + "");
                }

            }
            else if (mCurrentLotteryType == 6)
            {
                // A type 6 reply stops here: no points are queued and the reply is neither stored
                // nor shown.
                return;
            }

            // Zero and negative gains are skipped; each queued value later adds one step to the
            // heart gauges.
            if (data.favourableExps != null && data.favourableExps.Length > 0)
            {
                for (int i = 0; i < data.favourableExps.Length; i++)
                {
                    int exp = data.favourableExps[i];
                    if (exp > 0)
                    {
                        mFavourableQueue.Enqueue(exp);
                    }
                }
            }

            mCurLotteryResponse = data;
            // While PlayEffect's animation runs, the stored reply waits for DisActiveAnimEffect.
            // Either path empties mCurLotteryResponse, so the rewards appear only once.
            if (!isPlayingEffect)
            {
                ShowProtoLotteryInfo();
            }
            SubFillFreeContent();
        }
        else
        {
            if (mOutcomePanel != null)
            {
                // Lottery turned this raycaster off when the request was sent; without turning it
                // back on, the outcome buttons would not respond.
                UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", true);
            }
            UIManager.Instance.DealServerErrorMessage(data.Result);
        }
    }

    /// <summary>
    /// Sets sorting layers: the spine figure at + 1, the card frame and GrpFriend at + 2, and the
    /// right panel's portrait, title and view button at + 3; the outcome panel gets + 4 later in
    /// FillOutcomePanel. A Canvas with a GraphicRaycaster is added wherever none exists, since
    /// overrideSorting needs a Canvas and a nested Canvas needs its own raycaster for its children
    /// to get clicks. Once a Canvas exists, only its order is reset.
    /// </summary>
    public override void Show()
    {
        base.Show();

        MeshRenderer spineGirl = FindElement<MeshRenderer>(mRoot, "SpineDrawCardGirl");
        if (spineGirl != null)
        {
            spineGirl.sortingOrder = SortingOrder + 1;
        }

        Canvas canvas = FindElement<Canvas>(mRoot, "DrawCardFrame");
        if (canvas == null)
        {
            canvas = FindElementGo(mRoot, "DrawCardFrame").AddComponent<Canvas>();
            FindElementGo(mRoot, "DrawCardFrame").AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 2;
        }

        canvas = FindElement<Canvas>(mGrpRight, "Mask/GrpOn/Jack");
        if (canvas == null)
        {
            canvas = FindElementGo(mGrpRight, "Mask/GrpOn/Jack").AddComponent<Canvas>();
            FindElementGo(mGrpRight, "Mask/GrpOn/Jack").AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 3;
        }

        canvas = FindElement<Canvas>(mGrpRight, "Title");
        if (canvas == null)
        {
            canvas = FindElementGo(mGrpRight, "Title").AddComponent<Canvas>();
            FindElementGo(mGrpRight, "Title").AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 3;
        }

        canvas = FindElement<Canvas>(mGrpRight, "BtnView");
        if (canvas == null)
        {
            canvas = FindElementGo(mGrpRight, "BtnView").AddComponent<Canvas>();
            FindElementGo(mGrpRight, "BtnView").AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 3;
        }

        canvas = FindElement<Canvas>(mRoot, "OutcomePanel");
        if (canvas == null)
        {
            canvas = FindElementGo(mRoot, "OutcomePanel").AddComponent<Canvas>();
            FindElementGo(mRoot, "OutcomePanel").AddComponent<GraphicRaycaster>();
        }

        canvas = FindElement<Canvas>(mRoot, "GrpFriend");
        if (canvas == null)
        {
            canvas = FindElementGo(mRoot, "GrpFriend").AddComponent<Canvas>();
            FindElementGo(mRoot, "GrpFriend").AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 2;
        }

        // The right panel's front effect is shown only while its GrpOn face is up.
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", SortingOrder + 3, !mDiamondIsOff);
    }

    /// <summary>
    /// Refreshes the menu and the fellow counter, then reapplies the sorting setup through Show.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        FillMenu(mTopMenu);

        FillRemainCountToGetFellow();

        Show();
    }

    /// <summary>
    /// Shows how many more right-panel draws remain until the next guaranteed fellow, or hides the
    /// label when the lottery reports -1 for that count.
    /// </summary>
    private void FillRemainCountToGetFellow()
    {
        if (mTextRemainCountToGetFellow == null || mLottery == null)
        {
            return;
        }

        int count = mLottery.GetDiamondNecessarilyFellowCount(3);
        int total = mLottery.TotalDiamondCount;
        if (count == -1)
        {
            UIUtility.SetGameObjectActive(mTextRemainCountToGetFellow.gameObject, false);
        }
        else
        {
            UIUtility.SetGameObjectActive(mTextRemainCountToGetFellow.gameObject, true);
            // With a cycle of 10 and 23 draws made, 10 - 23 % 10 = 7 remain; right after a full
            // cycle, such as 20 draws, it shows 10.
            FillText(mTextRemainCountToGetFellow, count - total % count);
        }
    }

    /// <summary>
    /// Draws the points part with one heart per activity tier, sorted by target. A heart is full
    /// once points reach its target, partly filled when points lie above the previous tier's
    /// target, and empty otherwise. Full hearts glow and show an open or claimed box according to
    /// their claim flag. A positive showAddValue is written as +n on the partly filled heart only,
    /// and hearts beyond the tier count are hidden.
    /// </summary>
    private void FillFriendPart(int showAddValue = 0)
    {
        if (mMaxDrawCardPoint == 0 || mGoFriend == null)
        {
            return;
        }
        UIUtility.SetGameObjectActive(mGoFriend, true);
        UIUtility.FillText(mGoFriend.transform, "Amount", mDrawCardPointActivityPoint + "/" + mMaxDrawCardPoint, true);
        if (mGoHeartList == null)
        {
            return;
        }

        stVipActivityParam[] data = mDrawCardVipActivity.GetSortedDataByActivityNum();
        int needLast = 0;
        for (int i = 0; i < mGoHeartList.Count; i++)
        {
            if (i >= data.Length)
            {
                // 隐藏多余的心
                mGoHeartList[i].SetActive(false);
                continue;
            }
            mGoHeartList[i].SetActive(true);
            int need = data[i].ActivityNum;
            UIUtility.SetVisible(mGoHeartList[i].transform, "Text", false);
            UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox0", false);
            UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox1", false);
            UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox2", false);
            UIUtility.FillText(mGoHeartList[i].transform, "BtnBox/ImageNeedBg/LblNeed", need.ToString(), true);
            Button btnBox = FindElement<Button>(mGoHeartList[i], "BtnBox");
            btnBox.onClick.RemoveAllListeners();
            // A copy per iteration keeps each click bound to its own heart; capturing the for-loop
            // variable directly would give every listener its final value.
            int idx = i;
            btnBox.onClick.AddListener(() => { OnClickActivityPointGet(idx); });
            RectTransform tran = FindElement<RectTransform>(mGoHeartList[i], "Mask/Blood");
            if (tran == null)
            {
                continue;
            }
            // The blood image moves from y = -25 (empty) to y = +25 (full).
            float y = 0;
            if (mDrawCardPointActivityPoint >= need)
            {
                y = -25 + 50;
                GameObject eff = EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, true);
                if (this.FindElement<SetRenderSortingOrder>(eff, "mod") != null)
                {
                    this.FindElement<SetRenderSortingOrder>(eff, "mod").order = 11;
                }
                if (mDrawCardPointActivityGetFlags[i] == 0)
                {
                    UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox1", true);
                }
                else
                {
                    UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox2", true);
                }
            }
            else if (mDrawCardPointActivityPoint > needLast)
            {
                // The fill is the fraction of the way from the previous tier to this one: with
                // needLast 100, need 200 and 150 points, y = -25 + 50 * 0.5 = 0.
                y = -25 + 50 * ((mDrawCardPointActivityPoint - needLast) * 1.0f / (need - needLast));
                EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                if (showAddValue > 0)
                {
                    UIUtility.FillText(mGoHeartList[i].transform, "Text", "+" + showAddValue, true);
                }
                UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox0", true);
            }
            else
            {
                y = -25;
                UIUtility.SetVisible(mGoHeartList[i].transform, "BtnBox/ImgBox0", true);
                EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
            }
            tran.anchoredPosition = new Vector2(tran.anchoredPosition.x, y);
            // Each heart's partial fill is measured from the tier before it.
            needLast = need;
        }
    }

    /// <summary>
    /// Below the heart's target, the tier's rewards are only previewed. At or above it, an
    /// unclaimed tier is claimed from the server with the tier index, and a claimed one does
    /// nothing. On a zero result code the reward is applied, the flag is set to 1 locally and the
    /// hearts are redrawn to show the claimed box.
    /// </summary>
    private void OnClickActivityPointGet(int idx)
    {
        stVipActivityParam[] data = mDrawCardVipActivity.GetSortedDataByActivityNum();
        if (data.Length > idx)
        {
            int need = data[idx].ActivityNum;
            if (mDrawCardPointActivityPoint < need)
            {
                ItemData[] items = data[idx].GiftList;
                ProtoItemInfo[] gifts = PocHelper.ConvertArray<ItemData, ProtoItemInfo>(items, ProtoItemInfo.ConvertFrom);
                JSONObject infoObj = ProtoItemInfo.SummaryArrayToJson(gifts);
                UITipsMgr.Instance.OpenViewRewardBoxDlg(MLManager.GetString("MSG_PUB_POINT_REWARD_TITLE"), infoObj);
            }
            else
            {
                if (mDrawCardPointActivityGetFlags[idx] != 0)
                {
                    return;
                }
                int clickIdx = idx;
                ProtocolProxy.RequestCommon("get_lottery_point_reward", new int[] { idx }, delegate (JSONObject response)
                {
                    if (response[0].i == 0)
                    {
                        RewardProcess.ProcessJsonReward(response[1]);
                        if (mDrawCardPointActivityGetFlags != null && mDrawCardPointActivityGetFlags.Length > idx)
                        {
                            mDrawCardPointActivityGetFlags[clickIdx] = 1;
                            FillFriendPart();
                        }
                    }

                }, true);
            }
        }
    }

    /// <summary>
    /// Replays queued point gains, one every half second, adding each to the local total and
    /// redrawing with a +n label; a queue of 10 and 20 on 40 points shows 50, then 70. With no
    /// activity the queue is left as it is.
    /// </summary>
    private IEnumerator DoShowFriendAni()
    {
        mDoingShowFriendAni = true;
        if (mMaxDrawCardPoint == 0)
        {
            mDoingShowFriendAni = false;
            yield break;
        }
        // Gains enqueued while this loop runs are picked up in the same run, since the count is
        // tested on each pass.
        while (mFavourableQueue.Count > 0)
        {
            int addValue = mFavourableQueue.Dequeue();
            mDrawCardPointActivityPoint += addValue;
            FillFriendPart(addValue);
            yield return new WaitForSeconds(0.5f);
        }
       
        mDoingShowFriendAni = false;
    }

    /// <summary>
    /// Plays the heart effect once, then replays gains from que onto mCurrentFavourable against
    /// mMaxFavourable. Each step spreads the total across the hearts, writes current/max and labels
    /// the gain, adding the crit keyword when it exceeds mBaseFavourable. It stops as soon as the
    /// local value passes the lottery's TotalFavourableExp, with that gain already added.
    /// </summary>
    private IEnumerator ShowCritEffect(Queue<int> que)
    {
        if (mLottery == null)
        {
            yield break;
        }

        if (null == que)
        {
            yield break;
        }

        int crit = 0;
        if (que.Count > 0)
        {
            GameObject go = EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "EFX_DrawCard_aixin_perfab", this.SortingOrder, false);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, go, 1);
        }

        int currentRealFavourable = mLottery.TotalFavourableExp;
        while (que.Count > 0)
        {
            crit = que.Dequeue();
            mCurrentFavourable += crit;

            if (mCurrentFavourable > currentRealFavourable)
            {
                break;
            }

            FillText(mFavourableText, string.Format("{0}/{1}", mCurrentFavourable, mMaxFavourable));

            if (mGoHeartList == null)
            {
                yield break;
            }

            // Total progress in hearts: 300 of 500 over 5 hearts gives 3.0, so hearts 0 to 2 are
            // full and the rest empty; 330 gives 3.3, filling heart 3 to y = -25 + 0.3 * 50 = -10.
            float showNum = mCurrentFavourable * 1.0f / mMaxFavourable * mGoHeartList.Count;
            RectTransform transBlood = null;
            for (int i = 0; i < mGoHeartList.Count; i++)
            {
                transBlood = FindElement<RectTransform>(mGoHeartList[i], "Mask/Blood");
                if (transBlood == null)
                {
                    continue;
                }
                float y = 0;
                if (showNum >= i + 1)
                {
                    y = -25 + 50;
                    GameObject eff = EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, true);
                    if (this.FindElement<SetRenderSortingOrder>(eff, "mod") != null)
                    {
                        this.FindElement<SetRenderSortingOrder>(eff, "mod").order = 11;
                    }
                }
                else if (showNum > i)
                {
                    y = -25 + (showNum - i) * 50;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                }
                else
                {
                    y = -25;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                }
                transBlood.anchoredPosition = new Vector2(transBlood.anchoredPosition.x, y);
            }

            // The label goes on heart floor(showNum), clamped to 0..4: 3.3 gives floor 3, plus 1
            // is 4, minus 1 is index 3.
            int tempShowNum = (int)Mathf.Floor(showNum);
            if (tempShowNum % 1 == 0)
            {
                tempShowNum++;
            }
            int index = tempShowNum - 1;
            if (index < 0)
            {
                index = 0;
            }
            if (index > 4)
            {
                index = 4;
            }
            string tempstr = string.Empty;
            // Gains above the base value carry the crit keyword before +n; others show only +n.
            if (crit > mBaseFavourable)
            {
                tempstr = KeywordsMgr.T("MSG_FELLOWINFO_CRIT") + string.Format("+{0}", crit);
            }
            else
            {
                tempstr = string.Format("+{0}", crit);
            }
            UIUtility.FillText(mGoHeartList[index].transform, "Text", tempstr, true);
            UIUtility.SetVisible(mGoHeartList[index].transform, "Text", false);
            UIUtility.SetVisible(mGoHeartList[index].transform, "Text", true);

            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Both outcome effects use SortingOrder + 4, the order FillOutcomePanel gives the outcome
    /// canvas just before calling this.
    /// </summary>
    private void InitOutcomePanelEffect()
    {
        EffectUtility.Instance.ShowEffectNewAsync(mOutcomePanel, EffectCfg, "fx_shenglichuxian_prefab", SortingOrder + 4, true);
        var imgFrame = FindElementGo(mOutcomePanel, "ImgFrame");
        EffectUtility.Instance.ShowEffectNewAsync(imgFrame, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder + 4, true);
    }

    /// <summary>
    /// Sends the inventory, fellow list and lottery status requests one frame apart. The first
    /// loading popup is removed by OnRequestLotteryStatus. A second popup opens for the fellow list
    /// only when no fellow request is already running, and OnGetFellowList removes it. After 0.6 s,
    /// the same delay DoClosePage waits, the panel effects are shown.
    /// </summary>
    private IEnumerator RequestData()
    {
        mAnimActionId = UIManager.Instance.PopupAnimLoading();

        mInventory.RequestItemList();
        yield return 1;

        if (!mFellow.IsRequesting)
        {
            mIndex1 = UIManager.Instance.PopupAnimLoading();

        }
        mFellow.RequestFellowList();
        yield return 1;

        mLottery.RequestLotteryStatus();
        yield return new WaitForSeconds(0.6f);
        EffectUtility.Instance.ShowEffectNewSync(mGrpLeft, EffectCfg, "EFX_DrawCardUIPage_1_prefab", SortingOrder + 2, true);
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_2_prefab", SortingOrder + 1, true);
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", SortingOrder + 3, true);
    }

    /// <summary>
    /// Id of the fellow-list loading popup; -1 means none was opened, and only values above 0 are
    /// cleaned.
    /// </summary>
    private int mIndex1 = -1;
    private void OnGetFellowList(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);

        }
    }

    /// <summary>
    /// Applies the lottery status. Both countdowns take the last draw time from the reply and the
    /// interval stored in InitializePage. The left free flag comes from the adjusted countdown and
    /// the right one from FreeDiamondCount, and the labels are filled. mbInitialized and Show run
    /// on error too, so Update starts ticking either way.
    /// </summary>
    private void OnRequestLotteryStatus(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)ErrorCodeType.OK)
        {
            mFreeGoldLastTime.LastTimeSeconds = mLottery.FreeGoldLastTime;
            mFreeGoldLastTime.IntervalSec = TimeInfo.LOTTERY_GOLD;
            mFreeDiamondLastTime.LastTimeSeconds = mLottery.FreeDiamondLastTime;
            mFreeDiamondLastTime.IntervalSec = TimeInfo.LOTTERY_DIAMOND;

            int adjustTime = mFreeGoldLastTime.AdjustLastTime();

            // A result of 1 or more marks the left free draw as ready; anything lower keeps the
            // countdown running in Update.
            if (adjustTime >= 1)
            {
                mbIsGoldFree = true;
            }
            else
            {
                mbIsGoldFree = false;
            }

            if (mLottery.FreeDiamondCount != 0)
            {
                mbIsDiamondFree = true;
            }
            else
            {
                mbIsDiamondFree = false;
            }

            FillMenu(mTopMenu);
            SubFillFreeContent();
            // Dispatches ANIMATION_ALPHA_FINISH with 0 for listeners outside this page.
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.ANIMATION_ALPHA_FINISH, 0));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
        mbInitialized = true;
        Show();
    }

    /// <summary>
    /// 关闭返回英雄界面事件处理
    /// </summary>
    /// <param name="evt"></param>
    private void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        // A success releases the wait in FillItems so the next reward is revealed.
        if ((int)evt.Data == (int)ErrorCodeType.OK)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// True while the left panel shows its GrpOff buy view. SubFillFreeContent writes only the
    /// labels of the view in use, which is why each toggle refills them.
    /// </summary>
    private bool mGoldIsOff = false;
    /// <summary>
    /// Same for the right panel.
    /// </summary>
    private bool mDiamondIsOff = false;

    /// <summary>
    /// Rewrites the free-draw and price labels of both panels for their current views, attaches the
    /// red points to the visible element and updates the remaining draw count. It runs on toggles,
    /// on replies and every second from Update; it reads state and sends no requests.
    /// </summary>
    private void SubFillFreeContent()
    {
        // update gold text of gold-one-on panel
        if (mbIsGoldFree || mLottery.FreeGoldCount == 0)
        {
            if (mLottery.FreeGoldCount != 0)
            {
                string strGoldTimes = KeywordsMgr.T("STR_FREE") + string.Format(KeywordsMgr.T("MSG_DRAWCARD_COUNT"), mLottery.FreeGoldCount, 5);
                if (mGoldIsOff)
                {
                    FillText(mGoldTimeLblInOff, strGoldTimes);
                    FillText(mGoldPriceLblInOff, KeywordsMgr.T("STR_FREE"));
                    DisActiveGo(mGoldCurrencyInOff);
                }
                else
                {
                    FillText(mGoldTimeLblInOn, strGoldTimes);
                    DisActiveGo(mGoldNoFreeInOn);
                    ActiveGo(mGoldFreeInOn);
                }

                // An outcome panel set up for a single left-panel draw is recognised by the
                // buy-again text for 1 and the icon_refreshbar sprite the left-panel draws set.
                // Its price label is then turned into the free text, so the next buy-again shows
                // as free.
                Text text = FindElement<Text>(mOutcomePanel, "BtnBuyAgain/LblCheck");
                if (null != text)
                {
                    if (string.Format(KeywordsMgr.T("MSG_DRAWCARD_BUYAGAIN"), 1) == text.text)
                    {
                        var sp = FindElement<Image>(mOutcomePanel, "ImgBGPrice/ImgCurrency");
                        if (null != sp.sprite)
                        {
                            if ("icon_refreshbar" == sp.sprite.name)
                            {
                                FillText(FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice"), KeywordsMgr.T("STR_FREE"));
                            }
                        }
                    }
                }

            }
            else
            {
                string strGoldTimes = KeywordsMgr.T("STR_FREE_OUT");

                if (mGoldIsOff)
                {
                    FillText(mGoldTimeLblInOff, strGoldTimes);
                    FillText(mGoldPriceLblInOff, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[0]);
                    ActiveGo(mGoldCurrencyInOff);
                }
                else
                {
                    FillText(mGoldTimeLblInOn, strGoldTimes);
                    FillText(mGoldPriceLblInOn, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[0]);
                    ActiveGo(mGoldNoFreeInOn);
                    DisActiveGo(mGoldFreeInOn);
                }
            }
        }
        else
        {
            string strGoldTimes = KeywordsMgr.T("STR_FREE_AFTER") + mFreeGoldLastTime.CountDown.ToString("mm:ss");
            if (mGoldIsOff)
            {
                FillText(mGoldTimeLblInOff, strGoldTimes);
                FillText(mGoldPriceLblInOff, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[0]);
                ActiveGo(mGoldCurrencyInOff);
            }
            else
            {
                FillText(mGoldTimeLblInOn, strGoldTimes);
                FillText(mGoldPriceLblInOn, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[0]);
                ActiveGo(mGoldNoFreeInOn);
                DisActiveGo(mGoldFreeInOn);
            }
        }
        // The ten-draw label lives only in the GrpOff view and is refreshed whichever view is in
        // use.
        FillText(mGoldPriceLblInOff2, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[1]);
        if (mGoldIsOff)
        {
            // The red point goes to the cost group in the buy view or to the time group on the
            // face, whichever is in use.
            GameObject goldOff1RedPoint = FindElementGo(mLeftOffPanel, "GrpUp/GrpCost");
            RectTransform trans = goldOff1RedPoint.GetComponent<RectTransform>();
            RedPointMgr.Instance.AddRedPoint(goldOff1RedPoint, trans, ERedPointIDs.EID_DRAWCARD_GOLD);
        }
        else
        {
            GameObject goldOn1RedPoint = FindElementGo(mGoldFreeInOn, "GrpTime");
            RectTransform trans = goldOn1RedPoint.GetComponent<RectTransform>();
            RedPointMgr.Instance.AddRedPoint(goldOn1RedPoint, trans, ERedPointIDs.EID_DRAWCARD_GOLD);
        }

        // update diamond text of diamond-one-on panel
        if (mbIsDiamondFree)    // free
        {
            string strDiamondTimes = KeywordsMgr.T("STR_FREE");
            if (mDiamondIsOff)
            {

                Text price = FindElement<Text>(mRightOffPanel, "GrpDown/GrpReplaceCost/LblNum");
                // In the free case the buy view hides the time row and both currency icons and
                // shows the free text, while the ten-draw keeps its TOTEM owned/10 group.
                FillText(price, mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 10);
                FillText(mDiamondTimeLblInOff, strDiamondTimes);
                DisActiveGo(mDiamondTimeLblInOff.transform.parent.gameObject);
                FillText(mDiamondPriceLblInOff, KeywordsMgr.T("STR_FREE"));
                DisActiveGo(mDiamondCurrencyInOff);
                DisActiveGo(mReplaceCurrencyInOff);
                ActiveGo(GrpDownReplaceCost);
                DisActiveGo(GrpDownCost);
            }
            else
            {
                FillText(mDiamondTimeLblInOn, strDiamondTimes);
                DisActiveGo(mDiamondNoFreeInOn);
                ActiveGo(mDiamondFreeInOn);
            }
        }
        else
        {
            // Time until the next reset: GetNextRefreshTime returns whole seconds, which are
            // scaled back to ticks, reduced by the current ticks and wrapped in a DateTime whose
            // minutes and seconds are formatted.
            DateTime next = new DateTime(GetNextRefreshTime() * TimeSpan.TicksPerSecond - TimeSync.LocalDateTime.Ticks);
            TimeSpan ts = new TimeSpan(next.Ticks);
            // For 3 h 5 min 20 s left this yields the free-after text followed by 03:05:20. Hours
            // come from the TimeSpan, because the DateTime minutes part wraps every hour.
            string strDiamondTimes = KeywordsMgr.T("STR_FREE_AFTER") + string.Format("{0:00}:", Math.Floor(ts.TotalHours)) + next.ToString("mm:ss");
            if (mDiamondIsOff)
            {
                Text price = FindElement<Text>(mRightOffPanel, "GrpDown/GrpReplaceCost/LblNum");
                FillText(price, mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 10);
                FillText(mDiamondTimeLblInOff, strDiamondTimes);
                ActiveGo(mDiamondTimeLblInOff.transform.parent.gameObject);
                // Buy view: owned TOTEM items against the single-draw cost of 1, with the
                // replacement icon in place of the currency icon.
                FillText(mDiamondPriceLblInOff, mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 1);
                ActiveGo(mReplaceCurrencyInOff);
                DisActiveGo(mDiamondCurrencyInOff);
                ActiveGo(GrpDownReplaceCost);
                DisActiveGo(GrpDownCost);
            }
            else
            {
                FillText(mDiamondTimeLblInOn, strDiamondTimes);
                FillText(mDiamondPriceLblInOn, mPrices[2]);
                FillText(mReplaceCoinPriceLblInOn, 1);
                // Face: the replacement cost group, owned/1, is shown and the regular cost group
                // hidden.
                FillText(mDiamondNoFreeReplaceCostText, mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + 1);
                ActiveGo(mDiamondNoFreeReplaceCost);
                DisActiveGo(mDiamondNoFreeCost);
                ActiveGo(mDiamondNoFreeInOn);
                DisActiveGo(mDiamondFreeInOn);

            }

        }

        if (mDiamondIsOff)
        {
            GameObject diamond1RedPoint = FindElementGo(mRightOffPanel, "GrpUp/GrpCost");
            RectTransform trans = diamond1RedPoint.GetComponent<RectTransform>();
            RedPointMgr.Instance.AddRedPoint(diamond1RedPoint, trans, ERedPointIDs.EID_DRAWCARD_DIAMOND);
        }
        else
        {
            GameObject diamond1RedPoint = FindElementGo(mDiamondFreeInOn, "GrpTime");
            RectTransform trans = diamond1RedPoint.GetComponent<RectTransform>();
            RedPointMgr.Instance.AddRedPoint(diamond1RedPoint, trans, ERedPointIDs.EID_DRAWCARD_DIAMOND);
        }


        //招募次数
        {
            var times = FindElement<Text>(mRightOffPanel, "GrpDrawCardLimit/Time");
            {
                // Remaining draws are the fixed total 99999999 minus drawCardNum, the same total
                // Lottery and LotteryByCredit test against.
                int remainTimes = 99999999 - GameMgr.Instance.LocalPlayerInfo.drawCardNum; //显示剩余可招募次数
                string strTimes = string.Format(KeywordsMgr.T("MSG_DRAW_CARD_REACH_LIMIT"), remainTimes, 99999999);
                FillText(times, strTimes);
            }
        }
    }

    /// <summary>
    /// Returns the next daily reset as whole seconds since DateTime.MinValue, plus one second. With
    /// a reset hour of 5, at 03:00 it gives today 05:00:01, and at 06:00 tomorrow 05:00:01; exactly
    /// 05:00 still counts as today.
    /// </summary>
    private long GetNextRefreshTime()
    {
        DateTime date = TimeSync.LocalToday;
        int afterhour = TimeInfo.GAME_RESET_HOUR;
        date = date.AddHours(afterhour);
        DateTime today = TimeSync.LocalDateTime;
        if (today <= date)
        {
            return date.Ticks / TimeSpan.TicksPerSecond + 1;
        }
        else
        {
            date = TimeSync.LocalToday;
            date = date.AddDays(1);
            afterhour = TimeInfo.GAME_RESET_HOUR;
            date = date.AddHours(afterhour);
            return date.Ticks / TimeSpan.TicksPerSecond + 1;
        }
    }


    /// <summary>
    /// Plays the close animation and closes 0.6 s later through DoClosePage.
    /// </summary>
    public void OnBtnBack()
    {
        mAnim.Play("DrawCardClose");
        StartCoroutine(DoClosePage());
    }

    /// <summary>
    /// Returns reward clones to the pool, writes back the saved HeroShow visibility, empties the
    /// pool and closes the page. The clones are handed back before the pool is cleared.
    /// </summary>
    private IEnumerator DoClosePage()
    {
        yield return new WaitForSeconds(0.6f);
        CleanContent(ref mLotteryItems);
        UIGameObjectPool.VisibleHeroShow = mHeroShowState;
        UIGameObjectPool.Clear();
        Close(null);
    }

    // ------------------------
    // ---  left one-on event handle ---
    // ------------------------
    private void OnBtnLBuyOne(object playEffect)
    {
        // playEffect is a boxed bool: true from the panel button, false from OnBtnBuyAgain.
        // Nothing happens while mbRequesting is set.
        if (mbRequesting)
            return;

        var lotteryGroupData = DataTableMgr.Instance.GetLotteryGroupTable(1);
        if (lotteryGroupData != null)
        {
            // A free draw is used first when one is available; it is spent locally before the
            // request, and the price label shows owned/price unchanged. A paid draw shows the
            // expected remainder: 25 owned with price 10 gives 15/10.
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) >= mPrices[0] ||
                (mbIsGoldFree && mLottery.FreeGoldCount > 0))
            {
                if (mbIsGoldFree && mLottery.FreeGoldCount > 0)
                {
                    mbIsGoldFree = false;
                    --mLottery.FreeGoldCount;
                    Text price = FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice");
                    FillText(price, mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) + "/" + mPrices[0]);
                }
                else
                {
                    Text price = FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice");
                    FillText(price, (mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) - mPrices[0]) + "/" + mPrices[0]);
                }

                // Lottery sends the request; the outcome panel's icon, cups and buy-again binding
                // to type 1 are prepared while the reply is pending.
                Lottery(1, 1);
                Image currency = FindElement<Image>(mOutcomePanel, "ImgBGPrice/ImgCurrency");
                FillImage(currency, "res/atlas_common", "icon_refreshbar");

                Image leftCup = FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupLeft");
                Image rightCup = FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupRight");
                FillImage(leftCup, "ui/comm/skin", "Decoration_Cup2");
                FillImage(rightCup, "ui/comm/skin", "Decoration_Cup2");
                RemoveAllButtonListeners(mBuyAgain);
                AddButtonEventListener(mBuyAgain, OnBtnBuyAgain, 1);
                // OnMoneyChage picks this up and refreshes the top menu.
                EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UPDATE_SOME_MONEY, 0));
                bool plyEffect = (bool)playEffect;
                if (plyEffect)
                {
                    // true selects the low animation effect used by left-panel draws.
                    PlayEffect(true);
                }
            }
            else
            {
                Log.d("Not enough GOLD");
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.DRAW_CARD_NOT_ENOUGH, null);
            }

        }
        else
        {
            Log.d(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
            UIManager.Instance.MessageDialog(KeywordsMgr.T(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST")));
        }
    }
    // ---------------------
    // --- left ten on event handle ---
    // ---------------------
    private void OnBtnLBuyTen(object playEffect)
    {
        // The ten-draw has no free path: it needs mPrices[1] DRAWCARDSUPPLY items and sends type 2
        // with count 10 before filling in the expected remainder, such as 30 owned with price 25
        // giving 5/25.
        if (mbRequesting)
            return;

        var lotteryGroupData = DataTableMgr.Instance.GetLotteryGroupTable(2);
        if (lotteryGroupData != null)
        {
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) >= mPrices[1])
            {

                Lottery(2, 10);

                Text price = FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice");
                FillText(price, (mInventory.GetItemQuantity((int)EItemID.DRAWCARDSUPPLY) - mPrices[1]) + "/" + mPrices[1]);

                Image currency = FindElement<Image>(mOutcomePanel, "ImgBGPrice/ImgCurrency");
                FillImage(currency, "res/atlas_common", "icon_refreshbar");

                Image leftCup = FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupLeft");
                Image rightCup = FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupRight");
                FillImage(leftCup, "ui/comm/skin", "Decoration_Cup2");
                FillImage(rightCup, "ui/comm/skin", "Decoration_Cup2");
                RemoveAllButtonListeners(mBuyAgain);
                AddButtonEventListener(mBuyAgain, OnBtnBuyAgain, 2);
                EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UPDATE_SOME_MONEY, 0));
                bool plyEffect = (bool)playEffect;
                if (plyEffect)
                {
                    PlayEffect(true);
                }

            }
            else
            {
                Log.d("Not enough GOLD");
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.DRAW_CARD_NOT_ENOUGH, null);
            }

        }
        else
        {
            Log.d(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
        }
    }

    /// <summary>
    /// Hides the top menu, creates the chosen effect object once under mRoot and starts the
    /// DrawCard state. isPlayingEffect makes OnLotterySuccess hold back the reply until
    /// DisActiveAnimEffect, which also shows the top menu again. Without an animator the flag stays
    /// false and replies show at once.
    /// </summary>
    private void PlayEffect(bool low)
    {
        UIBasePage.DisActiveGo(TopMenu);

        showLowEffect = low;

        if (low)
        {
            // low
            if (mLowAnimEffect == null && EffectCfg != null)
            {
                // The effect is only created here; ActiveAnimEffect is what makes it visible.
                mLowAnimEffect = EffectCfg.CreateEffect("EFX_Chest_Low_UI_perfab", mRoot.transform, SortingOrder + 1);
            }
        }
        else
        {
            // high
            if (mHighAnimEffect == null && EffectCfg != null)
            {
                mHighAnimEffect = EffectCfg.CreateEffect("EFX_Chest_High_UI_perfab", mRoot.transform, SortingOrder + 1);
            }
        }

        if (mAnim != null)
        {
            isPlayingEffect = true;
            mAnim.enabled = true;
            mAnim.Play("DrawCard");

            EffectUtility.Instance.ShowEffectNewSync(mGrpLeft, EffectCfg, "EFX_DrawCardUIPage_1_prefab", this.SortingOrder + 2, false);
            EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_2_prefab", this.SortingOrder + 1, false);
            EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", this.SortingOrder + 3, false);
        }
    }

    // ------------------------
    // --- right one-on event handle ---
    // ------------------------
    private void OnBtnRBuyOne(Button btn, object playEffect)
    {
        // playEffect is the same boxed bool as in the left handlers; nothing happens while
        // mbRequesting is set.
        if (mbRequesting)
            return;

        var lotteryGroupData = DataTableMgr.Instance.GetLotteryGroupTable(3);       // 一抽所需
        if (lotteryGroupData != null)
        {
            bool plyEffect = (bool)playEffect;
            // A free draw goes out with flag 0 after the free count and flag are spent locally; a
            // paid draw needs one TOTEM item and goes out with flag 1. The animation plays only
            // when LotteryByCredit left reachLimit false. With no free draw and no item, type 3 is
            // remembered and the ticket dialog opens for one ticket.
            if (mbIsDiamondFree || mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) >= 1)
            {
                if (!mbIsDiamondFree)
                {
                    if (mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) >= 1)
                    {
                    LotteryByCredit(3, 1, 1);
                        if (plyEffect && !reachLimit)
                            PlayEffect(false);
                    }
                }
                else
                {
                    --mLottery.FreeDiamondCount;
                    mbIsDiamondFree = false;
                    fromDiamondFreeFlag = true;
                    LotteryByCredit(3, 1);
                    if (plyEffect && !reachLimit)
                        PlayEffect(false);
                }
            }
            else
            {
                mBuyingTicksDrawCardType = 3;
                UITipsMgr.Instance.ShowBuyDrawCardTicketDlg(true, 1);
            }

        }
        else
        {
            Log.d(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
        }
    }

    /// <summary>
    /// Needs Credit of at least the ten-draw price mPrices[3]. If met, it opens the extension
    /// dialog with hideAll after UpdateChildCanvasStatus; otherwise it opens the pay dialog.
    /// </summary>
    private void OnBtnTakePhoto()
    {
        var lotteryGroupData = DataTableMgr.Instance.GetLotteryGroupTable(4);
        if (lotteryGroupData != null)
        {
            if (mPlayerInfo.Credit >= mPrices[3])
            {
                UpdateChildCanvasStatus();

                JSONObject infoObj = new JSONObject();
                infoObj.AddField("hideAll", true);
                UIManager.Instance.OpenPage((int)EPageType.PT_DRAWCARDEXTENSIONDLG, infoObj);
            }
            else
            {
                Log.d("Not enough credit");
                UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
            }
        }
        else
        {
            Log.d(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
        }
    }

    /// <summary>
    /// Needs ten TOTEM items and sends type 4 with flag 1. With fewer, the ticket dialog asks for
    /// the shortfall, such as 3 when 7 are owned, and type 4 is remembered for the retry.
    /// </summary>
    private void OnBtnRBuyTen(Button btn, object playEffect)
    {
        if (mbRequesting)
            return;

        var lotteryGroupData = DataTableMgr.Instance.GetLotteryGroupTable(4);
        if (lotteryGroupData != null)
        {
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) >= 10)
            {   // totem
                LotteryByCredit(4, 10, 1);

                bool plyEffect = (bool)playEffect;
                if (plyEffect && !reachLimit)
                    PlayEffect(false);
            }
            else
            {
                mBuyingTicksDrawCardType = 4;
                UITipsMgr.Instance.ShowBuyDrawCardTicketDlg(true, 10 - mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM));
            }
        }
        else
        {
            Log.d(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_CONFIG_NOT_EXIST"));
        }
    }

    /// <summary>
    /// Acts only on button code 1. The high animation plays unless this is a repeat. num 1 sends
    /// type 3 with count 1; any other num sends type 4 with count 10.
    /// </summary>
    private void OnClickLotteryByCrdit(int btnCode, int num, bool isAgain = false)
    {
        // 点击“1次抽卡花费启灵石1个？”提示框确定，真正执行抽卡服务
        if (btnCode == 1)
        {
            if (!isAgain)
            {
                PlayEffect(false);
            }
            if (num == 1)
            {
                mRemindBuyOne = true;
                LotteryByCredit(3, 1);
            }
            else
            {
                mRemindBuyTen = true;
                LotteryByCredit(4, 10);
            }
        }
    }
    private bool mRemindBuyOne = false;
    private bool mRemindBuyTen = false;
    /// <summary>
    /// Sends the draw through Lottery, then repeats its limit test so reachLimit is current when
    /// the caller decides on the animation. Below the limit the outcome panel gets the right-panel
    /// look: TOTEM icon, owned/num price, wine cups, and buy-again bound to this index.
    /// </summary>
    private void LotteryByCredit(int index, int num, int flag = 0)
    {
        Lottery(index, num, flag);
        // && binds tighter than ||, so this reads as (type 3 and count >= 99999999) or (type 4 and
        // count >= 99999990). The ten-draw therefore stops once fewer than ten draws remain under
        // the 99999999 total, such as at 99999991, where 8 remain.
        if (index == 3 && GameMgr.Instance.LocalPlayerInfo.drawCardNum >= 99999999 || index == 4 && GameMgr.Instance.LocalPlayerInfo.drawCardNum >= 99999990)//达到招募上限
        {
            reachLimit = true;
        }
        else
        {
            reachLimit = false;
            Image currency = FindElement<Image>(mOutcomePanel, "ImgBGPrice/ImgCurrency");
            FillImage(currency, "res/atlas_common", "icon_zhaomuling2");
            Text price = FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice");
            FillText(price, mPlayerInfo.Inventory.GetItemQuantity((int)EnumInfo.ItemID.TOTEM) + "/" + num + "");

            Image leftCup = FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupLeft");
            Image rightCup = FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupRight");
            FillImage(leftCup, "ui/comm/skin", "bar_anime_wine");
            FillImage(rightCup, "ui/comm/skin", "bar_anime_wine");
            RemoveAllButtonListeners(mBuyAgain);
            AddButtonEventListener(mBuyAgain, OnBtnBuyAgain, index);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UPDATE_SOME_MONEY, 0));
        }
    }

    /// <summary>
    /// Records the type, then sends the request. Left types always send; right types are refused
    /// with a popup at the draw limit. A send result of 0 opens a loading popup that
    /// OnLotterySuccess removes; the outcome raycaster is switched off until the reply is handled,
    /// and the points part is redrawn. Other types only update mCurrentLotteryType.
    /// </summary>
    private void Lottery(int lotteryType, int lotteryCnt, int flag = 0)
    {
        mCurrentLotteryType = lotteryType;
        if (lotteryType == 1 || lotteryType == 2)   // gold
        {
            reachLimit = false;
            int sendResult = mLottery.RequestLotterty(lotteryType, lotteryCnt, flag);
            if (sendResult == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            if (mOutcomePanel != null)
            {
                UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", false);
            }
            FillFriendPart();
        }
        else if (lotteryType == 3 || lotteryType == 4)// totem
        {
            if (lotteryType == 3 && GameMgr.Instance.LocalPlayerInfo.drawCardNum >= 99999999 || lotteryType == 4 && GameMgr.Instance.LocalPlayerInfo.drawCardNum >= 99999990)//达到招募上限
            {
                reachLimit = true;
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("DRAW_CARD_REACH_LIMIT"));
            }
            else
            {
                reachLimit = false;
                int sendResult = mLottery.RequestLotterty(lotteryType, lotteryCnt, flag);
                if (sendResult == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
                if (mOutcomePanel != null)
                {
                    UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", false);
                }
                FillFriendPart();
            }
        }
    }

    /// <summary>
    /// Passes the reward items to RewardProcess with ShowRewardProtoGetLottery as the callback and
    /// the extra item's id as extra info, then processes that extra item. The field is cleared so
    /// the same reply is never shown twice.
    /// </summary>
    private void ShowProtoLotteryInfo()
    {
        if (mCurLotteryResponse == null)
        {
            return;
        }
        ProtoGetLotteryInfo data = mCurLotteryResponse;
        RewardProcess.ProcessReward(RewardFrom.Lottery, data.items, true, ShowRewardProtoGetLottery, new int[] { data.add.item_id });
        RewardProcess.ProcessItemInfo(data.add);
        mCurLotteryResponse = null;
    }

    /// <summary>
    /// Converts each reward into a VirtualItem with its id, type and count, then fills the outcome
    /// panel; extraInfo[0] is the extra item id from ShowProtoLotteryInfo.
    /// </summary>
    private void ShowRewardProtoGetLottery(ProtoItemInfo[] diffRewards, int[] extraInfo)
    {
        FillMenu(mTopMenu);
        FillOutcomePanel(PocHelper.ConvertArray(
            diffRewards, (ProtoItemInfo a) => { return VirtualItem.Creator(a.item_id, (int)a.item_type, a.item_num); }), extraInfo[0]);
    }

    /// <summary>
    /// Only stores the fellow id; OnFellowGetScrollCloseEvt reads it when the scroll closes.
    /// </summary>
    private void FillHeroPanel(int FellowID)
    {
        mHeroID2Peace = FellowID;
    }

    /// <summary>
    /// Lays out the outcome panel before the items appear. One reward centres the grid and puts the
    /// buttons at y = -235.4; any other count uses the upper-left grid at y = -301.3 and is
    /// labelled as 10. The top row shows the extra item in its quality colour, the buttons stay
    /// hidden until FillItems ends, and the panel canvas is raised to SortingOrder + 4.
    /// </summary>
    private void FillOutcomePanel(VirtualItem[] items, int expItemID)
    {
        UIBasePage.DisActiveGo(mOutcomePanel);

        // Clones from the previous draw go back to the pool before new ones are fetched.
        CleanContent(ref mLotteryItems);
        int numerical = 0;

        Image imgTitle = FindElement<Image>(mOutcomePanel, "LblTitle");
        GridLayoutGroup gridLayout = FindElement<GridLayoutGroup>(mOutcomePanel, "ImgFrame/GrpTen/GridContent");

        //BtnBuyAgain
        GameObject btnBuyAgain = FindElementGo(mOutcomePanel, "BtnBuyAgain");

        //ImgBGPrice
        GameObject imgBGPrice = FindElementGo(mOutcomePanel, "ImgBGPrice");

        float y = 0;
        VirtualItem vi = null;
		if (items.Length == 1)
		{
			y = -235.4f;
			numerical = 1;
			gridLayout.childAlignment = TextAnchor.MiddleCenter;
		}
		else
		{
			y = -301.3f;
			numerical = 10;
			gridLayout.childAlignment = TextAnchor.UpperLeft;
		}

        vi = VirtualItem.Creator(expItemID);
        GameObject goTop = FindElementGo(mOutcomePanel, "ImgFrame/GrpTen/Top");
        Image Icon = FindElement<Image>(goTop, "ImgIcon");
        Image imgFrame = FindElement<Image>(goTop, "ImgFrame");
        UIUtility.FillIcon(vi, Icon);
        UIUtility.FillFrame(vi, imgFrame);
        if (Icon != null)
        {
            Icon.raycastTarget = true;
        }
        Button btnTop = Icon.GetComponent<Button>();
        if (btnTop == null && Icon != null)
        {
            btnTop = Icon.gameObject.AddComponent<Button>();
        }
        else
        {
            UIBasePage.RemoveAllButtonListeners(btnTop);
        }
        AddButtonEventListener(btnTop, (Button b) => { OnCilckShowItemInfo(b, vi.ID); });

        Text text_num = FindElement<Text>(goTop, "Text_Num");
        // Quality indexes the colour table as Quality - 1, so quality must be at least 1.
        FillText(text_num, string.Format(KeywordsMgr.T("MSG_DRAWCARD_ADD_EXP_ITEM"), string.Format("<color={0}>{1}</color>", ColorInfo.rank[vi.Quality - 1], vi.Name), numerical));
        Text text_get = FindElement<Text>(goTop, "Text");
        FillText(text_get, string.Format(KeywordsMgr.T("MSG_DRAWCARD_BUY_NUM_GET"), numerical));


        // set mOutComeOk position
        Text BuyAgainTxt = FindElement<Text>(mOutcomePanel, "BtnBuyAgain/LblCheck");
        // This text, formatted with 1, is what SubFillFreeContent compares against to spot a
        // single-draw outcome.
        FillText(BuyAgainTxt,string.Format( KeywordsMgr.T("MSG_DRAWCARD_BUYAGAIN"), numerical));
        RectTransform trans = btnBuyAgain.transform.GetComponent<RectTransform>();
        Vector2 rectsize = btnBuyAgain.transform.GetComponent<RectTransform>().anchoredPosition;
        trans.anchoredPosition = new Vector2(rectsize.x, y);

        RectTransform transImgBGPrice = imgBGPrice.transform.GetComponent<RectTransform>();
        Vector2 rectsizeImgBGPrice = imgBGPrice.transform.GetComponent<RectTransform>().anchoredPosition;
        transImgBGPrice.anchoredPosition = new Vector2(rectsizeImgBGPrice.x, y);

		RectTransform transBtnOk = mOutcomeBtnOk.transform.GetComponent<RectTransform>();
        Vector2 rectsizeBtnOk = mOutcomeBtnOk.transform.GetComponent<RectTransform>().anchoredPosition;
        transBtnOk.anchoredPosition = new Vector2(rectsizeBtnOk.x, y);


        // The card frame is hidden under the outcome; OnBtnOK shows it again.
        DisActiveGo(mCardFrame);
        DisActiveGo(mOutcomeBtnOk);
        DisActiveGo(btnBuyAgain);
        DisActiveGo(imgBGPrice);

        ActiveGo(mOutcomePanel);

        Canvas canvas = FindElement<Canvas>(mRoot, "OutcomePanel");
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 4;
        }
        InitOutcomePanelEffect();

		StartCoroutine(FillItems(items)); 
    }

    /// <summary>
    /// Reveals rewards one at a time, 0.1 s apart. A fellow opens its tip page, and the loop waits
    /// frame by frame until isstop turns true. A fellow already owned, listed in AllFellowToPeaceID
    /// and absent from tmp_new_fellow_id_list is then shown as a stone item with the count from the
    /// table. After the last item the buttons appear, the raycaster comes back one frame later, and
    /// LOTTERY_SUCCESS is dispatched.
    /// </summary>
    private IEnumerator FillItems(VirtualItem[] items)
    {
        Log.W("=====FillItems======");
        mLotteryItems = new GameObject[items.Length];
        for (int i = 0; i < mLotteryItems.Length; i++)
        {
            GameObject lotteryGo = UIGameObjectPool.FetchGameObject(mInstanceItem);
            lotteryGo.name = mInstanceItem.name + i;
            Mask mskImage = FindElement<Mask>(lotteryGo, "ImgShadow");
            Image imgIcon = FindElement<Image>(lotteryGo, "ImgShadow/ImgIcon");
            Image imgFrame = FindElement<Image>(lotteryGo, "ImgFrame");
            Text lblNum = FindElement<Text>(lotteryGo, "LblNumber");
            Text lblName = FindElement<Text>(lotteryGo, "LblName");

            UIUtility.FillMask(items[i], mskImage);
            UIUtility.FillIcon(items[i], imgIcon);
            UIUtility.FillFrame(items[i], imgFrame);
            if (imgIcon != null)
            {
                imgIcon.raycastTarget = true;
            }

            Button btn = imgIcon.GetComponent<Button>();
            if (btn == null && imgIcon != null)
            {
                btn = imgIcon.gameObject.AddComponent<Button>();
            }
            else
            {
                UIBasePage.RemoveAllButtonListeners(btn);
            }

            int itemID = items[i].ID;
            // The handler receives this pair as object and unpacks the RectTransform at 0 and the
            // id at 1.
            object[] objs = new object[] { btn.gameObject.GetComponent<RectTransform>(), itemID };
            AddButtonEventListener(btn, OnCilckShowItemInfo, objs);

            mLotteryItems[i] = lotteryGo;
            FillText(lblNum, string.Empty + items[i].Count);
            FillText(lblName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[items[i].Quality - 1], items[i].Name));
            if(items[i].Type == (int)EItemType.FELLOW)
            {
                isstop = false;
                JSONObject infoObj = new JSONObject();
                infoObj.AddField("overlap", true);
                infoObj.AddField("fellowID", items[i].ID);
                FillHeroPanel(items[i].ID);
                UIManager.Instance.OpenPage((int)EPageType.PT_DRAWCARDDROPSHEROTIP, infoObj);
                
            }
            else
            {
                isstop = true;
            }
            // Waits whole frames until one of the hero-close handlers sets isstop.
            while(!isstop)
            {
                yield return 1; //先播放抽出英雄的动画，然后播放下一个物品动画
            }
           

            //process the discarded fellow
            if (items[i].Type == (int)EItemType.FELLOW)
            {
                if (mFellow.ContainsID(items[i].ID))
                {
                    if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(items[i].ID))
                    {
                        // Ids found in tmp_new_fellow_id_list are removed from it and keep the
                        // fellow card; all other ids are swapped for the stone item.
                        if (!RewardProcess.tmp_new_fellow_id_list.Contains(items[i].ID))
                        {
                            yield return new WaitForSeconds(0.2f);
                            int count = DataTableMgr.Instance.GetHeroCombineStoneNum(items[i].ID);
                            // The stone's item id is the fellow id plus 10000, such as 10305 for
                            // fellow 305.
                            VirtualItem soulStone = VirtualItem.Creator(10000 + items[i].ID);
                            soulStone.Count = count;
                            items[i] = soulStone;

                            UIUtility.FillMask(items[i], mskImage);
                            UIUtility.FillIcon(items[i], imgIcon);
                            UIUtility.FillFrame(items[i], imgFrame);

                            UIBasePage.RemoveAllButtonListeners(btn);
                            itemID = items[i].ID;
                            AddButtonEventListener(btn, (Button b) => { OnCilckShowItemInfo(b, itemID); });

                            FillText(lblNum, string.Empty + items[i].Count);
                            FillText(lblName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[items[i].Quality - 1], items[i].Name));
                        }
                        else
                        {
                            RewardProcess.tmp_new_fellow_id_list.Remove(items[i].ID);
                        }
                    }
                }
            }

            MusicMgr.Instance.PlayUISound("UI_Equipment_jinglian", false);
            ActiveGo(lotteryGo);
            EffectUtility.Instance.ShowEffectByVirtualItem(lotteryGo, items[i], EffectCfg, mEffectPONames, SortingOrder + 3);
            yield return new WaitForSeconds(0.1f);
        }

        ActiveGo(mOutcomeBtnOk);
        Button btnAgain = FindElement<Button>(mOutcomePanel, "BtnBuyAgain");
        ActiveGo(btnAgain.gameObject);
        GameObject goImgBGPrice = FindElementGo(mOutcomePanel, "ImgBGPrice");
        ActiveGo(goImgBGPrice.gameObject);
        // The raycaster comes back one frame after the buttons are shown.
        yield return 1;
        if (mOutcomePanel != null)
        {
            UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", true);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.LOTTERY_SUCCESS, 0));
    }

    /// <summary>
    /// Deactivates each clone's effect children by name, hands the clone back to the pool alongside
    /// the template, and sets the caller's array to null through ref. A null or empty array returns
    /// at once.
    /// </summary>
    private void CleanContent(ref GameObject[] content)
    {
        Log.W("=====CleanContent======");
        if (content == null || content.Length == 0)
            return;

        for (int i = 0; i < content.Length; i++)
        {
            for (int j = 0; j < mEffectPONames.Length; j++)
            {
                GameObject go = FindElementGo(content[i], mEffectPONames[j]);
                DisActiveGo(go);
            }
            UIGameObjectPool.GarbageGameObject(mInstanceItem, content[i]);
        }

        content = null;
    }

    /// <summary>
    /// Maps the bound type to its handler with playEffect false, so repeats skip the animation;
    /// right-panel repeats redraw the points part first. Values outside 1 to 4 do nothing.
    /// </summary>
    private void OnBtnBuyAgain(object obj)
    {
        switch ((int)obj)
        {
            case 1:
                OnBtnLBuyOne(false);
                break;
            case 2:
                OnBtnLBuyTen(false);
                break;
            case 3:
                FillFriendPart();
                OnBtnRBuyOne(null, false);
                break;
            case 4:
                FillFriendPart();
                OnBtnRBuyTen(null, false);
                break;
        }
    }

    /// <summary>
    /// 关闭返回英雄界面完毕事件处理
    /// </summary>
    /// <param name="evt"></param>
    private void OnBtnBackHero(CoreEvent evt)
    {
        // Code 0 lets FillItems continue and clears the recorded fellow; any other code is shown
        // as a server error.
        if ((int)evt.Data == 0)
        {
            isstop = true;
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Closes the outcome: the card frame returns, the back button is enabled again, DrawCardEnd
    /// plays, each panel effect follows its view, the queued points replay and the money display
    /// refreshes. Returns at once after disposal.
    /// </summary>
    private void OnBtnOK()
    {
        if (this.IsDisposed)
            return;

        ActiveGo(mCardFrame);
        DisActiveGo(mOutcomePanel);
        if (mBackButton != null)
        {
            mBackButton.enabled = true;
        }
        mAnim.Play("DrawCardEnd");
        EffectUtility.Instance.ShowEffectNewSync(mGrpLeft, EffectCfg, "EFX_DrawCardUIPage_1_prefab", SortingOrder + 2, !mGoldIsOff);
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_2_prefab", SortingOrder + 1, !mDiamondIsOff);
        EffectUtility.Instance.ShowEffectNewSync(mGrpRight, EffectCfg, "EFX_DrawCardUIPage_3_prefab", SortingOrder + 3, !mDiamondIsOff);
        ShowFriendAni();
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UPDATE_SOME_MONEY, 0));
    }

    /// <summary>
    /// Refreshes the fellow counter and starts DoShowFriendAni unless one is already running; a
    /// running one picks up new gains itself.
    /// </summary>
    public void ShowFriendAni()
    {
        FillRemainCountToGetFellow();
        if (!mDoingShowFriendAni)
        {
            StartCoroutine(DoShowFriendAni());
        }
    }

    /// <summary>
    /// Called by Unity each frame; the work runs once a second after initialisation. The left
    /// countdown advances only while no free draw is ready and free draws remain, receiving the
    /// elapsed time in ticks (1.03 s is 10,300,000), and a result of 0 makes the draw free. The
    /// right labels refresh each second while not free, and the rate-up countdown refreshes when
    /// one exists.
    /// </summary>
    private void Update()
    {
        if (mbInitialized)
        {
            mUpdateSeconds += Time.deltaTime;
            if (mUpdateSeconds >= 1.0f)
            {
                if (!mbIsGoldFree && mLottery.FreeGoldCount > 0)
                {
                    double verify = mFreeGoldLastTime.UpdateCountDown((long)(mUpdateSeconds * TimeSpan.TicksPerSecond), false);
                    if (verify == 0)
                    {
                        mbIsGoldFree = true;
                    }
                    SubFillFreeContent();
                }

                if (!mbIsDiamondFree)
                {
                    SubFillFreeContent();
                }
                if (mTodayDoubleRateTable != null)
                {
                    UpdateDoubleRateCountdownTime();
                }
                mUpdateSeconds = 0f;
            }
        }
    }

    /// <summary>
    /// Shows the time left until the rate-up ends: under an hour as mm:ss (125 s is 02:05),
    /// otherwise hh:mm:ss (3725 s is 01:02:05). Once past the end, the badge is hidden.
    /// </summary>
    private void UpdateDoubleRateCountdownTime()
    {
        if (mTodayDoubleRateTable == null)
        {
            return;
        }
        if (mRightOnPanel == null)
        {
            return;
        }
        TimeSpan s;
        DateTime end = TimeSync.ToLocalTime(mTodayDoubleRateTable.EndTime);
        s = end.Subtract(TimeSync.LocalDateTime);
        int time = (int)s.TotalSeconds;
        if (time < 0)
        {
            // 时间到了，立即删掉提示内容
            UIUtility.SetVisible(mRightOnPanel.transform, "GrpUpRate", false);
        }
        else if (time < (60 * 60))
        {            
            UIUtility.FillText(mRightOnPanel.transform, "GrpUpRate/CountdownTime", string.Format("{0:D2}:{1:D2}", time / 60, time % 60), true);
        }
        else
        {
            UIUtility.FillText(mRightOnPanel.transform, "GrpUpRate/CountdownTime", string.Format("{0:D2}:{1:D2}:{2:D2}", time / 3600, (time % 3600) / 60, time % 60), true);
        }
    }

    /// <summary>
    /// Code 0, which the buy handlers and OnBtnOK send, refreshes the top menu; other codes are
    /// reported as server errors.
    /// </summary>
    private void OnMoneyChage(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            // money of local play is update
            FillMenu(mTopMenu);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// On code 0 the DrawCardFrame/fx_huoba_prefab object is activated again.
    /// </summary>
    private void OnGetPageCloseEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            UIBasePage.ActiveGo(FindElementGo(mRoot, "DrawCardFrame/fx_huoba_prefab"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Expects the object[] built in FillItems, with a RectTransform at 0 and the item id at 1; any
    /// other shape fails the casts with InvalidCastException.
    /// </summary>
    private void OnCilckShowItemInfo(object obj)
    {
        object[] objs = (object[])obj;
     
        UIMessage.Instance.ShowDetailInfoByID((int)objs[1], (RectTransform)objs[0]);
    }

    /// <summary>
    /// Set by PlayEffect; picks which effect object ActiveAnimEffect and DisActiveAnimEffect
    /// toggle.
    /// </summary>
    private bool showLowEffect = false;
    /// <summary>
    /// True from PlayEffect until DisActiveAnimEffect; OnLotterySuccess defers showing rewards
    /// while it is set.
    /// </summary>
    private bool isPlayingEffect = false;
    /// <summary>
    /// Disables the back button, shows the effect PlayEffect chose and returns true. Returns false
    /// without doing anything when the root has no animator.
    /// </summary>
    public override bool ActiveAnimEffect(string effectName)
    {
        if (this.mAnim == null)
        {
            return false;
        }

        if (mBackButton != null)
        {
            mBackButton.enabled = false;
        }

        if (showLowEffect)
        {
            UIBasePage.ActiveGo(mLowAnimEffect);
        }
        else
        {
            UIBasePage.ActiveGo(mHighAnimEffect);
        }

        return true;
    }

    /// <summary>
    /// Hides the effect, shows any reply that arrived during the animation, brings back the top
    /// menu and clears isPlayingEffect.
    /// </summary>
    public override bool DisActiveAnimEffect(string effectName)
    {
        if (this.mAnim == null)
        {
            return false;
        }
        if (showLowEffect)
        {
            UIBasePage.DisActiveGo(mLowAnimEffect);
        }
        else
        {
            UIBasePage.DisActiveGo(mHighAnimEffect);
        }
        ShowProtoLotteryInfo();

        UIBasePage.ActiveGo(TopMenu);
        isPlayingEffect = false;
        return true;
    }

    /// <summary>
    /// For a recorded fellow listed in AllFellowToPeaceID, shows the ShowGetHeroToPeace message;
    /// any other recorded fellow opens the fellow info tip. On code 0 the record is cleared either
    /// way.
    /// </summary>
    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            if(mHeroID2Peace!=0)
            {
                if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
                {
                    UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace);
                }
                else
                {
                    JSONObject infoObj = new JSONObject();
                    infoObj.AddField("overlap", true);
                    infoObj.AddField("fellowID", mHeroID2Peace);
                    UIManager.Instance.OpenPage((int)EPageType.PT_FELLOWGETINFOTIP, infoObj);
                }
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Returns the highest ActivityNum among the tiers, such as 300 for targets 100, 300 and 200;
    /// returns 0 when no activity is active or it has no tiers.
    /// </summary>
    private int GetMaxDrawCardPoint()
    {
        if (mDrawCardVipActivity != null)
        {
            stVipActivityParam[] all = mDrawCardVipActivity.data;
            int max = 0;
            for (int i = 0; i < all.Length; i++)
            {
                max = Mathf.Max(all[i].ActivityNum, max);
            }
            return max;
        }
        return 0;
    }
}
