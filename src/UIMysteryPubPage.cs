/*
 * Runs a lottery-activity page in Unity. It reads prices from the activity table, sends item,
 * fellow, status and rank requests, and reacts to the replies that EventMgr delivers to the
 * listeners added in InitializePage. A draw goes from a buy handler through LotteryByCredit and
 * Lottery to a server request. OnLotterySuccess keeps the reply and shows it at once, or, while
 * the draw animation plays, when DisActiveAnimEffect ends it. FillOutcomePanel and the FillItems
 * coroutine then reveal rewards one by one, and OnBtnOK returns to the main view while
 * ShowCritEffect counts the favour meter up from its pre-draw value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Page component that Creator attaches to the UIManager object. Update does nothing until the
/// first lottery status reply sets mbInitialized.
/// </summary>
class UIMysteryPubPage : UIBasePage
{
    /// <summary>
    /// OnLotterySuccess fills this with each positive favour gain of the last draw. FillFriendPart
    /// moves the gains into mShowFavourableQueue before ShowCritEffect plays them, and clears both
    /// queues on a plain refresh.
    /// </summary>
    public Queue<int> mFavourableQueue = new Queue<int>();//将在免费界面获得的经验tips放入集合里面
    private Queue<int> mShowFavourableQueue = new Queue<int>();//将在免费界面获得的经验tips放入集合里面
    private GameObject mRoot;

    private GameObject mTopMenu;
    private GameObject mMidGo;
    private GameObject mBgGo;
    private GameObject mGoFriend;
    private GameObject mGrpFriendSGo;
    private GameObject mOutcomePanel;
    private GameObject mOutcomeBtnOk;
    private GameObject mInstanceItem;
    private List<GameObject> mGoHeartList;
    /// <summary>
    /// Pooled item slots built by FillItems. CleanContent returns them to the pool under the
    /// mInstanceItem template and sets this field to null.
    /// </summary>
    private GameObject[] mLotteryItems;
    private List<PlayerActor> mHotFellows;
    /// <summary>
    /// Index into mHotFellows. The arrow handlers wrap it at both ends.
    /// </summary>
    private int mHotIndex;

    private GameObject mOneGo1;
    private GameObject mOneGo2;
    private GameObject mTenGo1;
    private GameObject mTenGo2;
    private GameObject mTenReplaceGo;
    private GameObject mFreeGo;
    private GameObject mNoFreeOneGo;
    private GameObject mNoFreeOneReplaceGo;
    private GameObject mSceneParent;
    /// <summary>
    /// Avatar shown on the platform. LoadAvatar sets it from the cache, and OnAvatarLoaded sets it
    /// after a fresh load.
    /// </summary>
    private GameObject mFellowInstance;
    /// <summary>
    /// Platform object that LoadAvatar finds and parents the avatar to; OnDragFellow rotates it.
    /// </summary>
    private GameObject mPlatForm;

    private Button mGrpClickModelBtn;
    private Button mBuyAgain;
    private Button mBackButton;

    private Animator mAnim;
    /// <summary>
    /// Handle of the running LoadAvatar coroutine. While it is non-null a load is in progress, so
    /// InitHeroScene and the arrow handlers do not start a second one.
    /// </summary>
    private Coroutine mLoadAvartar;

    private Text mFavourableText;
    private GameObject mTimeGo;
    private Text mLblEndTime;

    private Text mNoFreeOneReplaceGoText;
    private Text mTenReplaceGoText;

    private Text mAgainLbl;
    private Image mAgainImg;

    private UIActivityRankDescPage mRankPage;

    private string mItemName;
    private LocalPlayerInfoData mPlayerInfo;
    private InventoryData mInventory;
    private ActivityLotteryData mLottery;
    private FellowData mFellow;

    private bool mbInitialized;
    /// <summary>
    /// Seconds accumulated by Update, reset to zero at each one-second tick.
    /// </summary>
    private float mUpdateSeconds;
    /// <summary>
    /// FillItems waits while this is false. Non-fellow items set it at once; for a fellow it is set
    /// by the fellow-close or peace reply events.
    /// </summary>
    private bool isstop = false;
    /// <summary>
    /// Fellow ID of the last fellow revealed by FillItems. OnFellowGetScrollCloseEvt acts on it and
    /// resets it to 0, which means none is pending.
    /// </summary>
    private int mHeroID2Peace = 0;
    private bool mIsLoadingAvatar;
    private PlayerActor mCurActor;
    /// <summary>
    /// Time.time of the last accepted model click, used for the five-second voice throttle in
    /// OnClickModel.
    /// </summary>
    private float mLastClickModelTime;

    /// <summary>
    /// Favour value the meter currently shows. It can trail mLottery.TotalFavourableExp while
    /// ShowCritEffect is counting up.
    /// </summary>
    private int mCurrentFavourable;
    private int mMaxFavourable;

    /// <summary>
    /// Active state of the shared hero show object when the page opened; DoClosePage restores it.
    /// </summary>
    private bool mHeroShowState;

    /// <summary>
    /// Four draw prices. Entries 0 and 1 are the single-draw cost from the table's first and second
    /// consume lists, and 2 and 3 are the matching ten-draw costs after the discount. An entry
    /// stays null when its list is empty or the table is missing.
    /// </summary>
    ItemData[] mPrices;

    /// <summary>
    /// Set when the lottery reports a nonzero FreeDiamondCount. A free single draw is then offered
    /// and takes priority over paid draws.
    /// </summary>
    private bool mbIsDiamondFree;
    /// <summary>
    /// Marks that the current single draw was the free one, so LotteryByCredit may show the replace
    /// coin as the price of drawing again.
    /// </summary>
    private bool mbFromDiamondFreeFlag = false;

    /// <summary>
    /// The buy handlers return early while this is true. ConnectionLost clears it together with the
    /// data objects' request flags.
    /// </summary>
    private bool mbRequesting;

    private bool mRemindBuyOne;
    private bool mRemindBuyTen;

    //主动请求数据的回包
    private ProtoActivityGetLotteryInfo mCurLotteryResponse;

    /// <summary>
    /// A gain above this value is tipped as a crit in ShowCritEffect. GetBaseFavourable sets it
    /// from Score1 or Score2 before each request.
    /// </summary>
    private int mBaseFavourable; //抽卡获得的基本好感度

    /// <summary>
    /// Effect names attached to each revealed item by ShowEffectByVirtualItem. CleanContent
    /// disables children with these names before a slot goes back to the pool.
    /// </summary>
    private string[] mEffectPONames =
    {
        "EFX_battleendvictory_huodewupin_purple_prefab",
        "EFX_battleendvictory_huodewupin_yellow_prefab",
        "EFX_taskreward_huode_s_prefab",
        "EFX_taskreward_huode_ss_prefab",
    };

    /// <summary>
    /// Draw animation effects. PlayEffect creates each one once, ActiveAnimEffect and
    /// DisActiveAnimEffect toggle them, and showLowEffect selects which one is used.
    /// </summary>
    private GameObject mLowAnimEffect;
    private GameObject mHighAnimEffect;
    /// <summary>
    /// Background music that was playing when the page opened. Dispose plays it again if one was
    /// recorded.
    /// </summary>
    private string mPreBgMusic = string.Empty;
    private bool showLowEffect;
    /// <summary>
    /// True from PlayEffect until DisActiveAnimEffect. While it is set, OnLotterySuccess keeps the
    /// reply instead of showing it, so rewards appear after the animation.
    /// </summary>
    private bool isPlayingEffect;
    private int mLotteryCnt;
    /// <summary>
    /// Loaded hero show avatars. LoadAvatar looks entries up by GetHeroShowPrefabName, but
    /// OnAvatarLoaded adds them under the loaded object's name, so the two must match for a lookup
    /// to hit.
    /// </summary>
    private Dictionary<string, GameObject> mLoadedAvatars = new Dictionary<string, GameObject>();
    /// <summary>
    /// Loading-indicator ID for the fellow list request. It is -1 when none was shown, and
    /// OnGetFellowList only clears values above zero.
    /// </summary>
    private int mIndex1 = -1;

    public UIMysteryPubPage() { }

    /// <summary>
    /// Creates the page as a component on the UIManager object and sets its page ID, display flags
    /// and asset bundle entry before returning it.
    /// </summary>
    public static UIBasePage Creator()
    {
        var instance = UIManager.Instance.gameObject.AddComponent<UIMysteryPubPage>();
        instance.PageID = UIPageIDs.PID_ACTIVITY_LOTTERY_PAGE;
        instance.IsLoadFromResource = false;
        instance.IsAutoDispose = true;
        instance.IsTop = true;
        instance.IsShow3DBackground = false;
        instance.PageAnimInType = 0;
        instance.PageAnimOutType = 0;
        instance.StrAssetBundle = new string[] { "ui/pages:MysteryPubUIPage" };
        return instance;
    }

    /// <summary>
    /// Clears the page's and the data objects' pending-request flags, so the buy handlers and later
    /// requests are not held back after the connection drops.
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

    /// <summary>
    /// Returns at once if the page is already disposed. Otherwise it detaches every listener,
    /// empties the shared object pool, stops a running avatar load, drops references and restores
    /// the earlier background music before calling the base dispose.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        RemoveEvent();

        UIGameObjectPool.Clear();

        mRoot = null;
        mTopMenu = null;
        mGoFriend = null;
        mGrpFriendSGo = null;
        mBackButton = null;

        mOutcomePanel = null;
        mMidGo = null;
        mBgGo = null;
        mAnim = null;

        mOutcomeBtnOk = null;
        mBuyAgain = null;
        mInstanceItem = null;
        mSceneParent = null;

        mFavourableText = null;
        mLblEndTime = null;
        mTimeGo = null;

        mFreeGo = null;
        mNoFreeOneGo = null;
        mNoFreeOneReplaceGo = null;
        mNoFreeOneReplaceGoText = null;
        mTenReplaceGoText = null;
        mAgainLbl = null;
        mAgainImg = null;
        mEffectPONames = null;



        mLottery = null;
        mFellow = null;
        mInventory = null;
        mPlayerInfo = null;


        mLowAnimEffect = null;
        mHighAnimEffect = null;
        mOneGo1 = null;
        mOneGo2 = null;
        mTenGo1 = null;
        mTenGo2 = null;
        mTenReplaceGo = null;
        mRankPage = null;
        if (mLoadAvartar != null)
        {
            StopCoroutine(mLoadAvartar);
            mLoadAvartar = null;
        }

        mFellowInstance = null;
        mLotteryItems = null;
        mPlatForm = null;
        if (mGoHeartList != null) { mGoHeartList.Clear(); mGoHeartList = null; }
        mHotFellows = null;
        if (mLoadedAvatars != null)
        {
            mLoadedAvatars = null;
        }

        if (mFavourableQueue != null)
        {
            mFavourableQueue.Clear();
            mFavourableQueue = null;
        }

        if (mShowFavourableQueue != null)
        {
            mShowFavourableQueue.Clear();
            mShowFavourableQueue = null;
        }

        mPrices = null;

        if (!string.IsNullOrEmpty(mPreBgMusic))
        {
            MusicMgr.Instance.PlayBGMusic(mPreBgMusic);
        }

        base.Dispose();
    }

    public override void InitializePage()
    {
        // Reply listeners are registered first. Widgets, prices and buttons are bound next, and
        // RequestData is started last, so the handlers are in place before any request goes out.
        base.InitializePage();

        // 协议相关
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_INFO, OnRequestLotteryStatus);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SHOW_BOX_EFFECT, OnGetPageCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GET_FELLOW_CLOSE, OnBtnBackHero);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_LIST_INFO, OnGetFellowList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GETREWARD_CLOSE, OnCloseGetPage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, OnRefreshRank);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_ITEM, OnLotterySuccess);

        mRoot = FindElementGo("MysteryPubUIPage");

        mPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        mLottery = mPlayerInfo.ActivityLottery;
        mFellow = mPlayerInfo.FellowInventory;
        mInventory = mPlayerInfo.Inventory;

        mMidGo = FindElementGo(mRoot, "GrpMid");

        mItemName = string.Empty;
        // Prices come from the activity table. The ten-draw cost is the single cost times ten,
        // scaled by Discount as a percentage with integer division: a single cost of 3 with
        // Discount 85 gives 3*10*85/100 = 2550/100 = 25.
        mPrices = new ItemData[4];
        ActivityLotteryTable table = DataTableMgr.Instance.GetActivityLotteryTable(mLottery.ActivityGroupID);
        if (table != null)
        {
            ItemData[] priceLst1 = table.ConsueItemList1;
            if (priceLst1.Length > 0)
            {
                mPrices[0] = new ItemData(priceLst1[0].ID, priceLst1[0].Type, priceLst1[0].Count);
                mPrices[2] = new ItemData(priceLst1[0].ID, priceLst1[0].Type, priceLst1[0].Count * 10 * table.Discount / 100);
            }

            ItemData[] priceLst2 = table.ConsueItemList2;
            if (priceLst2.Length > 0)
            {
                mPrices[1] = new ItemData(priceLst2[0].ID, priceLst2[0].Type, priceLst2[0].Count);
                mPrices[3] = new ItemData(priceLst2[0].ID, priceLst2[0].Type, priceLst2[0].Count * 10 * table.Discount / 100);
            }

            if (table.FixAward.Length > 0)
            {
                var itemTable = DataTableMgr.Instance.GetItemTable(table.FixAward[0].ID);
                if (itemTable != null)
                {
                    mItemName = itemTable.Name;
                }
            }
        }

        mHotFellows = mLottery.HotFellows;
        // With hot fellows, the first one is shown and the hero card text is filled. With none, a
        // fixed actor is created instead and the card text is left as it is.
        if (mHotFellows.Count > 0)
        {
            mCurActor = mHotFellows[0];
            GameObject infoGo = FindElementGo(mMidGo, "HeroImg");
            FillText(this.FindElement<Text>(infoGo, "LblFront"), string.Format(KeywordsMgr.T("MSG_ACTIVITY_PUB_FRONT"), mItemName));
            FillText(this.FindElement<Text>(infoGo, "LblMid"), KeywordsMgr.T("MSG_ACTIVITY_PUB_MID"));
            FillText(this.FindElement<Text>(infoGo, "LblBack"), KeywordsMgr.T("MSG_ACTIVITY_PUB_BACK"));
            UIUtility.FillFellowMark(mCurActor.ID, this.FindElement<Image>(infoGo, "ImageMark"));
        }
        else
        {
            mCurActor = PlayerActor.CreatePlayerActor(9001);
        }

        mTopMenu = FindElementGo(mRoot, "TopMenu");
        InitMenu(mTopMenu);

        mOutcomePanel = FindElementGo(mRoot, "OutcomePanel");
        // The outcome panel and the item template start hidden. FillItems shows pooled copies of
        // the template.
        DisActiveGo(mOutcomePanel);

        mInstanceItem = FindElementGo(mOutcomePanel, "ImgFrame/GrpTen/GridContent/item");
        DisActiveGo(mInstanceItem);

        EffectUtility.Instance.ShowEffectByVirtualItem(mInstanceItem, null, EffectCfg, mEffectPONames, SortingOrder + 3, true);

        mBgGo = FindElementGo(mRoot, "ImgBG");
        mTimeGo = FindElementGo(mRoot, "GrpTime");
        mLblEndTime = this.FindElement<Text>(mTimeGo, "time");
        // The countdown text starts empty. Update fills it once per second after initialization.
        ActiveGo(mTimeGo);
        FillText(mLblEndTime, string.Empty);

        mFreeGo = FindElementGo(mMidGo, "GrpOneFree");
        mNoFreeOneGo = FindElementGo(mMidGo, "GrpOneCost");
        mNoFreeOneReplaceGo = FindElementGo(mMidGo, "GrpOneReplaceCost");
        mOneGo1 = FindElementGo(mNoFreeOneGo, "GrpOneCost1");
        mOneGo2 = FindElementGo(mNoFreeOneGo, "GrpOneCost2");
        mTenGo1 = FindElementGo(mMidGo, "GrpTenCost1");
        mTenGo2 = FindElementGo(mMidGo, "GrpTenCost2");
        mTenReplaceGo = FindElementGo(mMidGo, "GrpTenReplaceCost");
        mNoFreeOneReplaceGoText = this.FindElement<Text>(mMidGo, "GrpOneReplaceCost/GrpOneReplaceCost/LblNum");
        mTenReplaceGoText = this.FindElement<Text>(mMidGo, "GrpTenReplaceCost/LblNum");

        Text lblNum = this.FindElement<Text>(mNoFreeOneGo, "GrpOneCost1/LblNum");
        Image imgIcon = this.FindElement<Image>(mNoFreeOneGo, "GrpOneCost1/Image");

        // Each cost group shows the single price and ten times that price. The LblNumAfter labels
        // below show the discounted ten-draw prices from mPrices[2] and mPrices[3].
        if (mPrices[0] != null)
        {
            FillText(lblNum, mPrices[0].Count);
            UIUtility.FillSpesialIcon(mPrices[0].ID, imgIcon);
            lblNum = this.FindElement<Text>(mMidGo, "GrpTenCost1/LblNum");
            FillText(lblNum, mPrices[0].Count * 10);
        }

        if (mPrices[1] != null)
        {
            lblNum = this.FindElement<Text>(mNoFreeOneGo, "GrpOneCost2/LblNum");
            FillText(lblNum, mPrices[1].Count);
            imgIcon = this.FindElement<Image>(mNoFreeOneGo, "GrpOneCost2/Image");
            UIUtility.FillSpesialIcon(mPrices[1].ID, imgIcon);
            lblNum = this.FindElement<Text>(mMidGo, "GrpTenCost2/LblNum");
            FillText(lblNum, mPrices[1].Count * 10);
        }

        if (mPrices[2] != null)
        {
            lblNum = this.FindElement<Text>(mMidGo, "GrpTenCost1/LblNumAfter");
            FillText(lblNum, mPrices[2].Count);
            imgIcon = this.FindElement<Image>(mMidGo, "GrpTenCost1/Image");
            UIUtility.FillSpesialIcon(mPrices[2].ID, imgIcon);
        }

        if (mPrices[3] != null)
        {
            lblNum = this.FindElement<Text>(mMidGo, "GrpTenCost2/LblNumAfter");
            FillText(lblNum, mPrices[3].Count);
            imgIcon = this.FindElement<Image>(mMidGo, "GrpTenCost2/Image");
            UIUtility.FillSpesialIcon(mPrices[3].ID, imgIcon);
        }

        mAgainLbl = this.FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice");
        mAgainImg = this.FindElement<Image>(mOutcomePanel, "ImgBGPrice/ImgCurrency");

        mBackButton = this.FindElement<Button>(mTopMenu, "BtnBack");
        // Listeners are cleared before a new one is added, so the handler is bound only once.
        UIBasePage.RemoveAllButtonListeners(mBackButton);
        AddButtonEventListener(mBackButton, OnBtnBack);

        Button btn = this.FindElement<Button>(mRoot, "GrpMid/BtnView");
        UIBasePage.RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickBox);

        mBuyAgain = this.FindElement<Button>(mOutcomePanel, "BtnBuyAgain");
        btn = this.FindElement<Button>(mOutcomePanel, "BtnOK");
        AddButtonEventListener(btn, OnBtnOK);
        mOutcomeBtnOk = btn.gameObject;

        btn = this.FindElement<Button>(mMidGo, "BtnInfo");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickInfo);

        GameObject leftArrow = FindElementGo(mMidGo, "BtnLeft");
        GameObject rightArrow = FindElementGo(mMidGo, "BtnRight");
        // The arrows only appear and get handlers when there are at least two hot fellows.
        if (mHotFellows == null || mHotFellows.Count < 2)
        {
            DisActiveGo(leftArrow);
            DisActiveGo(rightArrow);
        }
        else
        {
            ActiveGo(leftArrow);
            ActiveGo(rightArrow);
            btn = this.FindElement<Button>(mMidGo, "BtnLeft");
            RemoveAllButtonListeners(btn);
            AddButtonEventListener(btn, OnClickArrowLeft);

            btn = this.FindElement<Button>(mMidGo, "BtnRight");
            RemoveAllButtonListeners(btn);
            AddButtonEventListener(btn, OnClickArrowRight);
        }

        mGrpClickModelBtn = this.FindElement<Button>(mMidGo, "ClickModelBtn");
        if (mGrpClickModelBtn != null)
        {
            AddButtonEventListener(mGrpClickModelBtn, OnClickModel);
        }

        btn = this.FindElement<Button>(mMidGo, "BtnBuyOne");
        // The true argument reaches OnBtnRBuyOne and OnBtnRBuyTen as playEffect, so button clicks
        // play the draw animation. OnBtnBuyAgain calls the same handlers with false.
        AddButtonEventListener(btn, OnBtnRBuyOne, true);
        btn = this.FindElement<Button>(mMidGo, "BtnBuyTen");
        AddButtonEventListener(btn, OnBtnRBuyTen, true);

        InitFriendPart();

        mAnim = mRoot.GetComponent<Animator>();
        mAnim.Play("DrawCardOpen");

        FillGrpInfo();

        mPreBgMusic = MusicMgr.Instance.CurrentMusicName;
        MusicMgr.Instance.PlayBGMusic("Music_Pub");

        // Records the hero show's active state before this page changes it, so DoClosePage can
        // restore it.
        if (UIGameObjectPool.HeroShow != null)
        {
            mHeroShowState = UIGameObjectPool.HeroShow.activeSelf;
        }

        StartCoroutine(RequestData());

        // The rank panel is opened for the same activity group as the lottery; OnRefreshRank and
        // OnRequestLotteryStatus refill it.
        mRankPage = new UIActivityRankDescPage(this);
        mRankPage.OpenPage(mLottery.ActivityGroupID);
    }

    public override int Close(JSONObject parameter)
    {
        // Detaches listeners, then destroys the shown avatar and every cached avatar, hides the
        // hero scene and closes the item detail and fellow detail views before the base close.
        RemoveEvent();

        if (mFellowInstance != null)
        {
            UnityEngineExtends.Destroy(mFellowInstance); 
            mFellowInstance = null;
        }

        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = false;
        }
        DisActiveGo(mSceneParent);
        UIMessage.Instance.HideDetailInfo();
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_FELLOW_DETAIL_CLOSE, 0));
        if (mLoadedAvatars != null)
        {
            foreach (KeyValuePair<string, GameObject> pair in mLoadedAvatars)
            {
                GameObject go = pair.Value;
                GameObject.Destroy(go);
            }
            mLoadedAvatars.Clear();
        }

        return base.Close(parameter);
    }

    /// <summary>
    /// Mirrors the listener list in InitializePage. Both Close and Dispose call it, so any listener
    /// added there must also be removed here.
    /// </summary>
    private void RemoveEvent()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_INFO, OnRequestLotteryStatus);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SHOW_BOX_EFFECT, OnGetPageCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GET_FELLOW_CLOSE, OnBtnBackHero);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_LIST_INFO, OnGetFellowList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GETREWARD_CLOSE, OnCloseGetPage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, OnRefreshRank);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_ITEM, OnLotterySuccess);
    }

    private void InitHeroScene()
    {
        // Does nothing when the hero show object is absent. Otherwise it shows the scene, places
        // the platform for the screen type, picks lights by graphics level, starts an avatar load
        // if none is running, and hooks dragging.
        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = true;
            mSceneParent = FindElementGo(UIGameObjectPool.HeroShow, "Show");

            if (mSceneParent != null)
            {
                GameObject go = FindElementGo(mSceneParent, "Hero_platform");
                if (go != null)
                {
                    SetPlatFormPos(go.transform);
                }
            }

            GameObject normalLight = FindElementGo(UIGameObjectPool.HeroShow, "Show/Light");
            GameObject lowLight = FindElementGo(UIGameObjectPool.HeroShow, "Show/LowLight");
            // Graphics level 2 uses the normal light; every other level uses the low light.
            if (GameSettings.Instance.GraphicLevel != 2)
            {
                ActiveGo(lowLight);
                DisActiveGo(normalLight);
            }
            else
            {
                DisActiveGo(lowLight);
                ActiveGo(normalLight);
            }

            ActiveGo(mSceneParent);
            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }
            InitCamera();
        }
    }

    private void InitCamera()
    {
        GameObject go = FindElementGo(mMidGo, "ClickModelBtn");
        if (go != null)
        {
            UIEventTriggerListener trigger = go.AddComponent<UIEventTriggerListener>();
            trigger.onDrag = OnDragFellow;
        }
    }

    /// <summary>
    /// Rotates the platform around Y by a fifth of the horizontal drag and ignores moves of 2
    /// pixels or less. A 20-pixel drag to the right turns it by -4 degrees.
    /// </summary>
    private void OnDragFellow()
    {
        Vector2 delta = UIEventTriggerListener.currentEventData.delta;
        if (delta.x > 2f || delta.x < -2f)
        {
            Vector3 vEuler = mPlatForm.transform.eulerAngles;
            mPlatForm.transform.eulerAngles = new UnityEngine.Vector3(vEuler.x, vEuler.y - delta.x / 5f, vEuler.z);
        }
    }

    private void SetPlatFormPos(Transform platform)
    {
        // Screen type 1 gets one platform position and plane scale; every other type gets the
        // second set. Both leave the plane at the same position.
        if (platform != null)
        {
            GameObject mPlanGo = FindElementGo(mSceneParent, "Plane");
            if (GameSettings.Instance.ScreenType == 1)
            {
                platform.localPosition = new Vector3(0.85f, -0.1f, 0.73f);

                if (mPlanGo)
                {
                    mPlanGo.transform.localPosition = new Vector3(0.0f, 0.56f, 29.69f);
                    mPlanGo.transform.localScale = new Vector3(0.905f, 0.905f, 0.905f);
                }
            }
            else
            {
                platform.localPosition = new Vector3(0.85f, 0.2f, 0.85f);
                if (mPlanGo)
                {
                    mPlanGo.transform.localPosition = new Vector3(0.0f, 0.56f, 29.69f);
                    mPlanGo.transform.localScale = new Vector3(1.1309f, 1.1309f, 1.1309f);
                }
            }
        }
    }

    /// <summary>
    /// Shows mCurActor on the platform. A cached avatar is reused at once. Otherwise the load
    /// starts and the coroutine waits frame by frame until OnAvatarLoaded clears mIsLoadingAvatar,
    /// then takes the instance from the cache. Clearing mLoadAvartar at the end allows the next
    /// load.
    /// </summary>
    private IEnumerator LoadAvatar()
    {
        if (mCurActor == null)
        {
            mLoadAvartar = null;
            yield break;
        }

        UIGameObjectPool.SetHeroShowType(mCurActor.RoleMarkStr, PlayerActorUtil.GetQualityRank(mCurActor.Quality));
        // The previous avatar is only hidden, not destroyed, so it stays in the cache for a later
        // switch back.
        if (mFellowInstance != null)
        {
            DisActiveGo(mFellowInstance);
        }

        mIsLoadingAvatar = true;
        string prefabName = mCurActor.GetHeroShowPrefabName();
        bool hasEffect = false;
        GameObject heroshowGo;
        if (mLoadedAvatars.TryGetValue(prefabName, out heroshowGo))
        {
            hasEffect = true;
            mIsLoadingAvatar = false;
            mFellowInstance = heroshowGo;
        }
        else
        {
            mIsLoadingAvatar = true;
            PlayerActorExtend.LoadHeroShowAssets(mCurActor, PageID, OnAvatarLoaded);
            while (mIsLoadingAvatar)
            {
                yield return 0;
            }
            // Reads the cache by prefab name instead of keeping the callback's object. If the name
            // does not match, TryGetValue sets mFellowInstance to null and nothing is shown.
            mLoadedAvatars.TryGetValue(prefabName, out mFellowInstance);
        }


        if (mFellowInstance != null)
        {
            mPlatForm = FindElementGo(mSceneParent, "Hero_platform");
            mFellowInstance.transform.SetParent(mPlatForm.transform);
            AvatarSizeData.Instance.SetAvatarOffsetPosition(PageID, mFellowInstance.name, mFellowInstance);
            AvatarSizeData.Instance.SetAvatarRotation(mFellowInstance.name, mFellowInstance);
            ActiveGo(mFellowInstance);
        }

        mLoadAvartar = null;
    }

    /// <summary>
    /// Load callback. It ends LoadAvatar's wait, moves the avatar to local x 1000 until LoadAvatar
    /// reparents it, and caches it by name. Dictionary.Add throws on a name already present;
    /// LoadAvatar only requests prefabs it did not find in the cache.
    /// </summary>
    private void OnAvatarLoaded(GameObject avatar)
    {
        mIsLoadingAvatar = false;
        if (avatar != null)
        {
            avatar.transform.localPosition = new Vector3(1000, 0, 0);
        }
        mFellowInstance = avatar;
        if (avatar != null)
        {
            mLoadedAvatars.Add(avatar.name, avatar);
        }
    }

    private void InitFriendPart()
    {
        // Without GrpFriend the method stops here, and the meter code then has no hearts to draw.
        mGoFriend = FindElementGo(mRoot, "GrpFriend");
        if (mGoFriend == null)
        {
            return;
        }
        mGrpFriendSGo = FindElementGo(mGoFriend, "BtnS");

        GameObject heartParent = FindElementGo(mGoFriend, "GreHeart");
        if (heartParent != null)
        {
            // Collects Heart0 to HeartN-1, where N is the child count of GreHeart.
            mGoHeartList = new List<GameObject>(heartParent.transform.childCount);
            for (int index = 0; index < heartParent.transform.childCount; ++index)
            {
                mGoHeartList.Add(FindElementGo(mGoFriend, string.Format("GreHeart/Heart{0}", index)));
            }
        }

        Button btn = this.FindElement<Button>(mGoFriend, "BtnS");
        UIBasePage.RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickBtnFellow);
    }

    private void FillGrpInfo()
    {
        Image imgKind;
        Text lblName;
        GameObject go = FindElementGo(mMidGo, "GrpInfo");

        imgKind = this.FindElement<Image>(go, "GrpKind/Image");
        UIUtility.FillFellowMark(mCurActor, imgKind);

        lblName = this.FindElement<Text>(go, "GrpName/Text");
        UIUtility.FillFellowName(mCurActor, lblName);
    }

    /// <summary>
    /// Replays the current avatar's voice at most once per five seconds of game time: clicks at 10
    /// s and 15 s both play, and a click at 13 s is ignored. An accepted click starts the cooldown
    /// even when the avatar is not cached yet.
    /// </summary>
    private void OnClickModel()
    {
        if (mCurActor == null) return;
        float now = Time.time;
        if (now - mLastClickModelTime >= 5.0f)
        {
            string prefabName = mCurActor.GetHeroShowPrefabName();
            if (mLoadedAvatars != null && mLoadedAvatars.ContainsKey(prefabName))
            {
                PlayerActorExtend.ReplayHeroVoice(mLoadedAvatars[prefabName]);
            }

            mLastClickModelTime = now;
        }
    }

    private void OnClickBox()
    {
        JSONObject parameter = new JSONObject();
        parameter.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW, parameter);
    }

    private void OnClickBtnFellow()
    {
        // Once the activity can no longer start, a popup replaces the S fellow reward page.
        if (!mLottery.CanStart())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT_POPUP"));
            return;
        }

        JSONObject parameter = new JSONObject();
        parameter.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_S_FELLOW_REWARD, parameter);
    }

    private void OnLotteryFavourableReward(CoreEvent evt)
    {
        // A successful favour reward redraws the meter from server data.
        int retCode = (int)evt.Data;
        if (retCode == 0)
        {
            FillFriendPart();
        }
    }

    private void OnCloseGetPage(CoreEvent evt)
    {
        int retCode = (int)evt.Data;
        if (retCode == 0)
        {
            // A successful close of the reward page shows the hero scene again.
            UIGameObjectPool.VisibleHeroShow = true;
        }
    }

    private void OnRefreshRank(CoreEvent evt)
    {
        int retCode = (int)evt.Data;
        if (retCode == 0)
        {
            if (mRankPage != null)
            {
                mRankPage.FillRankAndScore();
            }
        }
    }

    public override void Show()
    {
        // Sets the sorting layers: the spine girl at SortingOrder+1, and the middle and friend
        // groups at +2, adding a Canvas and GraphicRaycaster where missing. The outcome panel only
        // gets its canvas here; FillOutcomePanel sets its order of +3.
        base.Show();
        MeshRenderer renderer = this.FindElement<MeshRenderer>(mRoot, "SpineDrawCardGirl");
        if (renderer != null)
        {
            renderer.sortingOrder = SortingOrder + 1;
        }

        Canvas canvas = this.FindElement<Canvas>(mRoot, "GrpMid");
        if (canvas == null)
        {
            canvas = mMidGo.AddComponent<Canvas>();
            mMidGo.AddComponent<GraphicRaycaster>();
        }

        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 2;
        }

        canvas = this.FindElement<Canvas>(mRoot, "OutcomePanel");
        if (canvas == null)
        {
            canvas = FindElementGo(mRoot, "OutcomePanel").AddComponent<Canvas>();
            FindElementGo(mRoot, "OutcomePanel").AddComponent<GraphicRaycaster>();
        }

        canvas = this.FindElement<Canvas>(mRoot, "GrpFriend");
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
    }

    public override void FillContent()
    {
        // Refreshes the menu and meter and brings up the hero scene, then reapplies sorting
        // through Show.
        base.FillContent();

        FillMenu(mTopMenu);
        FillFriendPart();
        InitHeroScene();

        Show();
    }

    /// <summary>
    /// Draws the favour meter. With isCrit false it drops queued gains and redraws from
    /// mLottery.TotalFavourableExp. Lottery calls it that way with isShow false, which hides the
    /// meter and records the pre-draw value as the animation's start. With isCrit and isShow both
    /// true, it hands the queued gains to ShowCritEffect.
    /// </summary>
    void FillFriendPart(bool isShow = true, bool isCrit = false)
    {
        UIUtility.SetGameObjectActive(mGoFriend, isShow);
        UIGameObjectPool.VisibleHeroShow = isShow;
 
        mFavourableText = this.FindElement<Text>(mGoFriend, "Amount");
        if (!isCrit)
        {
            mShowFavourableQueue.Clear();
            mFavourableQueue.Clear();

            mCurrentFavourable = mLottery.TotalFavourableExp;

            mMaxFavourable = mLottery.GetCurrentFavourableMaxValue(mCurrentFavourable);

            FillText(mFavourableText, string.Format("{0}/{1}", mCurrentFavourable, mMaxFavourable));

            // Without hearts the method returns here, so the S button effect at the end is
            // skipped.
            if (mGoHeartList == null) return;

            // Each heart is an equal share of the maximum. With 5 hearts and 130 of 200, showNum
            // is 3.25: hearts 0 to 2 are full at y 25, heart 3 sits at -25 + 0.25*50 = -12.5, and
            // heart 4 is empty at -25.
            float showNum = (float)mCurrentFavourable / mMaxFavourable * mGoHeartList.Count;

            RectTransform transBlood = null;
            for (int heartIndex = 0; heartIndex < mGoHeartList.Count; heartIndex++)
            {

                UIUtility.SetVisible(mGoHeartList[heartIndex].transform, "Text", false);
                transBlood = this.FindElement<RectTransform>(mGoHeartList[heartIndex], "Mask/Blood");
                if (transBlood == null)
                {
                    continue;
                }

                float Value = 0;
                if (showNum >= heartIndex + 1)
                {
                    Value = 25;
                    // Full hearts get the glow effect with its inner sorting order raised. Partial
                    // and empty hearts have the glow turned off.
                    GameObject eff = EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[heartIndex], EffectCfg, "fx_uishaoguang_aixin_perfab", SortingOrder, true);
                    if (this.FindElement<SetRenderSortingOrder>(eff, "mod") != null)
                    {
                        this.FindElement<SetRenderSortingOrder>(eff, "mod").order = 11;
                    }
                }
                else if (showNum > heartIndex)
                {
                    Value = -25 + (showNum - heartIndex) * 50;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[heartIndex], EffectCfg, "fx_uishaoguang_aixin_perfab", SortingOrder, false);
                }
                else
                {
                    Value = -25;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[heartIndex], EffectCfg, "fx_uishaoguang_aixin_perfab", SortingOrder, false);
                }
                transBlood.anchoredPosition = new Vector2(transBlood.anchoredPosition.x, Value);
            }
        }
        else if (isShow)
        {
            // Moves every queued gain into the display queue that ShowCritEffect consumes.
            while (mFavourableQueue.Count > 0)
            {
                mShowFavourableQueue.Enqueue(mFavourableQueue.Dequeue());
            }

            if (mShowFavourableQueue.Count > 0)
            {
                StartCoroutine(ShowCritEffect(mShowFavourableQueue));
            }
        }

        // A hidden meter skips the S button effect. The loop effect is on once the value reaches
        // the maximum and off below it.
        if (!isShow) return;
        if (mCurrentFavourable >= mMaxFavourable)
        {
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, true);
        }
        else
        {
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, false);
        }
    }

    /// <summary>
    /// Counts the meter up by one gain every half second, redrawing the hearts and showing a tip on
    /// the heart being filled. It stops before any step would pass mLottery.TotalFavourableExp, so
    /// the shown value stays within the server total; the gain that would pass it is already
    /// dequeued and is dropped.
    /// </summary>
    private IEnumerator ShowCritEffect(Queue<int> que)
    {
        if (mLottery == null)
        {
            yield break;
        }
        if (que == null)
        {
            yield break;
        }
        int crit = 0;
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
            if (mCurrentFavourable >= mMaxFavourable)
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, false);
            }

            if (mGoHeartList == null) yield break;

            float showNum = (float)mCurrentFavourable / mMaxFavourable * mGoHeartList.Count;

            RectTransform transBlood = null;
            for (int heartIndex = 0; heartIndex < mGoHeartList.Count; heartIndex++)
            {
                transBlood = this.FindElement<RectTransform>(mGoHeartList[heartIndex], "Mask/Blood");
                if (transBlood == null)
                {
                    continue;
                }

                float Value = 0;
                if (showNum >= heartIndex + 1)
                {
                    Value = 25;
                    GameObject eff = EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[heartIndex], EffectCfg, "fx_uishaoguang_aixin_perfab", SortingOrder, true);
                    if (this.FindElement<SetRenderSortingOrder>(eff, "mod") != null)
                    {
                        this.FindElement<SetRenderSortingOrder>(eff, "mod").order = 11;
                    }
                }
                else if (showNum > heartIndex)
                {
                    Value = -25 + (showNum - heartIndex) * 50;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[heartIndex], EffectCfg, "fx_uishaoguang_aixin_perfab", SortingOrder, false);
                }
                else
                {
                    Value = -25;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[heartIndex], EffectCfg, "fx_uishaoguang_aixin_perfab", SortingOrder, false);
                }
                transBlood.anchoredPosition = new Vector2(transBlood.anchoredPosition.x, Value);
            }

            // An int modulo 1 is always 0, so the tip index works out to floor(showNum) clamped to
            // 0..4. For example, 3.25 gives 3, the partly filled heart, and a full five-heart
            // meter gives 5, which is clamped to 4.
            int heartCount = (int)Mathf.Floor(showNum);
            if (heartCount % 1 == 0) heartCount++;
            int index = heartCount - 1;
            if (index < 0)
            {
                index = 0;
            }
            if (index > 4)
            {
                index = 4;
            }

            string tipText = string.Empty;
            // Gains above the base favour of the draw type get the crit prefix. With a base of 10,
            // a gain of 20 shows as crit +20 and a gain of 10 as plain +10.
            if (crit > mBaseFavourable)
            {
                tipText = KeywordsMgr.T("MSG_FELLOWINFO_CRIT") + string.Format("+{0}", crit);
            }
            else
            {
                tipText = string.Format("+{0}", crit);
            }

            UIUtility.FillText(mGoHeartList[index].transform, "Text", tipText, true);
            UIUtility.SetVisible(mGoHeartList[index].transform, "Text", false);
            UIUtility.SetVisible(mGoHeartList[index].transform, "Text", true);
            yield return new WaitForSeconds(0.5f);
        }
    }

    private void InitOutcomePanelEffect()
    {
        // Starts the panel and frame effects at SortingOrder+3, the same order FillOutcomePanel
        // gives the outcome canvas.
        EffectUtility.Instance.ShowEffectNewAsync(mOutcomePanel, EffectCfg, "fx_shenglichuxian_prefab", SortingOrder + 3, true);
        GameObject go = FindElementGo(mOutcomePanel, "ImgFrame");
        EffectUtility.Instance.ShowEffectNewAsync(go, EffectCfg, "fx_TreasureWakeUp_2_prefab", SortingOrder + 3, true);
    }

    private IEnumerator RequestData()
    {
        // Sends the item, fellow list, lottery status and rank requests one frame apart. A
        // fellow-list indicator is shown unless that request is already pending, and a status
        // indicator when the status request returns 0. OnGetFellowList and OnRequestLotteryStatus
        // clear them.
        mInventory.RequestItemList();
        yield return 1;

        if (!mFellow.IsRequesting)
        {
            mIndex1 = UIManager.Instance.PopupAnimLoading();
        }
        mFellow.RequestFellowList();
        yield return 1;

        int ret = mLottery.RequestLotteryStatus();
        if (ret == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        yield return 1;
        mLottery.RequestLotteryRank(0, 1, true);

        //先执行，后动画，否则这边执行过早，举例，起始结束动画 25帧，结束.3s前，如果这边执行到小于0.3秒  ，结束动画执行次数很少，不会点亮，
        yield return new WaitForSeconds(0.6f);
        // Lights the S button loop effect if the meter is already full. The mMaxFavourable > 0
        // test skips it while no maximum has been set.
        if (mCurrentFavourable >= mMaxFavourable && mMaxFavourable > 0)
        {
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, true);
        }
    }

    private void OnGetFellowList(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
    }

    private void OnRequestLotteryStatus(CoreEvent evt)
    {
        // Clears the status indicator. On success it sets the free-draw state and refreshes the
        // meter, menu, cost widgets and rank, then dispatches EID_PAGE_FILLCONTENT.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            if (mLottery.FreeDiamondCount != 0)
            {
                mbIsDiamondFree = true;
            }
            else
            {
                mbIsDiamondFree = false;
            }

            FillFriendPart();
            FillMenu(mTopMenu);
            SubFillFreeContent();
            if (mRankPage != null)
            {
                mRankPage.FillRankAndScore();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_PAGE_FILLCONTENT, 0));

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }

        // Whether or not the reply succeeded, the page is marked initialized so Update starts its
        // one-second ticks.
        mbInitialized = true;
        Show();
    }

    private void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        // A successful peace reply ends the FillItems wait.
        if ((int)evt.Data == 0)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void SubFillFreeContent()
    {
        // Picks which cost widgets are visible. The counters show replace coins held against 1 and
        // against 10.
        FillText(mNoFreeOneReplaceGoText, mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) + "/" + 1);
        FillText(mTenReplaceGoText, mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) + "/" + 10);

        // Single draw: the free group when a free draw is available, otherwise the replace-coin
        // group when at least one coin is held, otherwise the cost group.
        if (mbIsDiamondFree)
        {
            ActiveGo(mFreeGo);
            DisActiveGo(mNoFreeOneGo);
            DisActiveGo(mNoFreeOneReplaceGo);
        }
        else
        {
            DisActiveGo(mFreeGo);
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 1)
            {
                ActiveGo(mNoFreeOneReplaceGo);
                DisActiveGo(mNoFreeOneGo);
            }
            else
            {
                ActiveGo(mNoFreeOneGo);
                DisActiveGo(mNoFreeOneReplaceGo);
            }
        }

        // Inside the cost group, the first currency shows when its price is affordable; otherwise
        // the second currency shows, even when no second price exists.
        if (mPrices[0] != null && this.mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count)
        {
            ActiveGo(mOneGo1);
            DisActiveGo(mOneGo2);
        }
        else
        {
            DisActiveGo(mOneGo1);
            ActiveGo(mOneGo2);
        }

        // Ten draws: ten or more replace coins always select the replace group. Below that, the
        // first-currency group shows if its discounted price is affordable, otherwise the second.
        if (mPrices[2] != null && this.mPlayerInfo.GetItemCount(mPrices[2].ID) >= mPrices[2].Count)
        {
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 10)
            {
                ActiveGo(mTenReplaceGo);
                DisActiveGo(mTenGo1);
                DisActiveGo(mTenGo2);
            }
            else
            {
                ActiveGo(mTenGo1);
                DisActiveGo(mTenReplaceGo);
                DisActiveGo(mTenGo2);
            }
        }
        else if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 10)
        {
            ActiveGo(mTenReplaceGo);
            DisActiveGo(mTenGo1);
            DisActiveGo(mTenGo2);
        }
        else
        {
            ActiveGo(mTenGo2);
            DisActiveGo(mTenReplaceGo);
            DisActiveGo(mTenGo1);
        }
    }

    long GetNextRefreshTime()
    {
        // Returns the next daily reset as whole seconds counted from DateTime tick zero, plus one.
        // With a reset hour of 5, a time of 03:00 gives today at 05:00 and 06:00 gives tomorrow at
        // 05:00.
        DateTime timeExam = TimeSync.LocalToday;
        timeExam = timeExam.AddHours(TimeInfo.GAME_RESET_HOUR);

        if (TimeSync.LocalDateTime <= timeExam)
        {
            return (long)(timeExam.Ticks / 10000000 + 1);
        }

        DateTime nextTime = TimeSync.LocalToday;
        nextTime = nextTime.AddDays(1);
        nextTime = nextTime.AddHours(TimeInfo.GAME_RESET_HOUR);
        return (long)(nextTime.Ticks / 10000000 + 1);
    }

    /// <summary>
    /// 返回按钮点击处理
    /// </summary>
    public void OnBtnBack()
    {
        // Plays the close animation and closes after DoClosePage's delay. Update also calls this
        // when the activity ends.
        mAnim.Play("DrawCardClose");
        StartCoroutine(DoClosePage());
    }

    private IEnumerator DoClosePage()
    {
        // Waits 0.6 s for the close animation, returns the item slots to the pool, restores the
        // hero show state recorded at open, empties the pool and closes.
        yield return new WaitForSeconds(0.6f);
        CleanContent(ref mLotteryItems);
        UIGameObjectPool.VisibleHeroShow = mHeroShowState;
        UIGameObjectPool.Clear();
        this.Close(null);
    }

    /// <summary>
    /// Starts the draw animation. It hides the top menu, creates the chosen effect once, shows the
    /// background, hides the countdown, middle group and rank body, and plays DrawCard.
    /// ActiveAnimEffect switches the effect on later. With no animator, only the menu hide and
    /// effect creation happen, and isPlayingEffect stays false.
    /// </summary>
    private void PlayEffect(bool low)
    {
        DisActiveGo(TopMenu);
        showLowEffect = low;
        if (low)
        {
            if (mLowAnimEffect == null && EffectCfg != null)
            {
                mLowAnimEffect = EffectCfg.CreateEffect("EFX_Chest_Low_UI_perfab", mRoot.transform, SortingOrder + 1);
            }
        }
        else
        {
            if (mHighAnimEffect == null && EffectCfg != null)
            {
                mHighAnimEffect = EffectCfg.CreateEffect("EFX_Chest_High_UI_perfab", mRoot.transform, SortingOrder + 1);
            }
        }

        if (mAnim != null)
        {
            isPlayingEffect = true;
            mAnim.enabled = true;
            ActiveGo(mBgGo);
            DisActiveGo(mTimeGo);
            DisActiveGo(mMidGo);

            if (mRankPage != null)
            {
                Log.d("PlayEffect时，关闭mRankPage");
                DisActiveGo(mRankPage.BodyPage);
            }
            mAnim.Play("DrawCard");
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, false);
        }
    }
    
    private void OnBtnRBuyOne(Button btn, object playEffect)
    {
        // Checks run in this order: refuse after the activity has ended, ignore while a request is
        // pending, then use a free draw (index -1) if one is offered, lowering the local free
        // count at once.
        if (!mLottery.CanStart())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT_POPUP"));
            return;
        }

        if (mbRequesting)
        {
            return;
        }
        bool isPlayEffect = (bool)playEffect;
        if (mbIsDiamondFree)//有免费优先使用免费的
        {
            mLottery.FreeDiamondCount -= 1;
            mbIsDiamondFree = false;
            mbFromDiamondFreeFlag = true;
            LotteryByCredit(-1, 1);
            if (isPlayEffect)
            {
                PlayEffect(false);
            }
        }
        else if (mPrices[0] != null && this.mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count || mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 1)
        {
            // && binds tighter than ||, so this branch runs when the first price is affordable or
            // at least one replace coin is held. Inside it the coin is preferred, with ticket flag
            // 1.
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 1)//免费
            {
                LotteryByCredit(0, 1, 1);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
            else
            {
                LotteryByCredit(0, 1, 0);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
        }
        else if (mPrices[1] != null && mPrices[1] != null && this.mPlayerInfo.GetItemCount(mPrices[1].ID) >= mPrices[1].Count || mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 1)
        {
            // This branch is only reached with no replace coin, so its coin test is false and it
            // draws with the second currency when that price is affordable.
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 1)//免费
            {
                LotteryByCredit(1, 1, 1);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
            else
            {
                LotteryByCredit(1, 1, 0);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
        }
        else
        {
            Log.d("Not enough credit");
            UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
        }
    }

    private void OnBtnRBuyTen(Button btn, object playEffect)
    {
        // Ten draws follow the same structure as OnBtnRBuyOne, using prices 2 and 3 and ten
        // replace coins. There is no free ten-draw path.
        if (!mLottery.CanStart())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT_POPUP"));
            return;
        }

        if (mbRequesting)
        {
            return;
        }

        bool isPlayEffect = (bool)playEffect;

        if (mPrices[2] != null && this.mPlayerInfo.GetItemCount(mPrices[2].ID) >= mPrices[2].Count || mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 10)
        {
            // The branch runs when the discounted first price is affordable or ten coins are held;
            // coins are preferred inside it.
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 10)
            {
                LotteryByCredit(2, 10, 1);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
            else
            {
                LotteryByCredit(2, 10, 0);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
        }
        else if (mPrices[3] != null && mPrices[3] != null && this.mPlayerInfo.GetItemCount(mPrices[3].ID) >= mPrices[3].Count || mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 10)
        {
            // Only reached with fewer than ten coins, so this draws with the second currency's
            // discounted price.
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= 10)
            {
                LotteryByCredit(3, 10, 1);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
            else
            {
                LotteryByCredit(3, 10, 0);
                if (isPlayEffect)
                {
                    PlayEffect(false);
                }
            }
        }
        else
        {
            Log.d("Not enough credit");
            UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
        }
    }

    private void OnClickLotteryByCrdit(int btnCode, int index, bool isAgain = false)
    {
        // Maps a confirmed button (btnCode 1) to a draw. Index 0 or 1 is a single draw and 2 or 3
        // a ten draw; the animation is skipped for a repeat.
        if (btnCode == 1)
        {
            if (!isAgain)
            {
                PlayEffect(false);
            }

            if (index < 2)
            {
                mRemindBuyOne = true;
                LotteryByCredit(index, 1);
            }
            else
            {
                mRemindBuyTen = true;
                LotteryByCredit(index, 10);
            }
        }
    }

    private void LotteryByCredit(int index, int lotteryCnt, int ticketFlag = 0)
    {
        // Sets the buy-again price label for the draw about to be made, sends the draw through
        // Lottery, sets the cup images and binds buy again with the draw count. Index -1 is the
        // free draw, 0 and 1 are single draws in the first and second currency, and 2 and 3 are
        // the ten-draw counterparts.
        if (index == -1)
        {
            // The free draw spends no currency, so holding one price's worth is enough to show the
            // first currency for a repeat.
            if (mPrices[0] != null && (this.mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count || mPrices[1] == null))
            {
                FillText(mAgainLbl, mPrices[0].Count);
                UIUtility.FillSpesialIcon(mPrices[0].ID, mAgainImg);
            }
            else if (mPrices[1] != null)
            {
                FillText(mAgainLbl, mPrices[1].Count);
                UIUtility.FillSpesialIcon(mPrices[1].ID, mAgainImg);
            }
        }
        else if (index == 0)
        {
            // A paid draw needs twice the price for the repeat, because this draw spends one. With
            // a single price of 100 and 150 held, 150 < 200, so the label falls back to the second
            // currency when it exists.
            if (mPrices[0] != null && (this.mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count * 2 || mPrices[1] == null))
            {
                FillText(mAgainLbl, mPrices[0].Count);
                UIUtility.FillSpesialIcon(mPrices[0].ID, mAgainImg);
            }
            else if (mPrices[1] != null)
            {
                FillText(mAgainLbl, mPrices[1].Count);
                UIUtility.FillSpesialIcon(mPrices[1].ID, mAgainImg);
            }
        }
        else if (index == 1)
        {
            if (mPrices[1] != null)
            {
                FillText(mAgainLbl, mPrices[1].Count);
                UIUtility.FillSpesialIcon(mPrices[1].ID, mAgainImg);
            }
        }
        else if (index == 2)
        {
            if (mPrices[2] != null && (this.mPlayerInfo.GetItemCount(mPrices[2].ID) >= mPrices[2].Count * 2 || mPrices[3] == null))
            {
                FillText(mAgainLbl, mPrices[2].Count);
                UIUtility.FillSpesialIcon(mPrices[2].ID, mAgainImg);
            }
            else if (mPrices[3] != null)
            {
                FillText(mAgainLbl, mPrices[3].Count);
                UIUtility.FillSpesialIcon(mPrices[3].ID, mAgainImg);
            }
        }
        else if (index == 3)
        {
            if (mPrices[3] != null)
            {
                FillText(mAgainLbl, mPrices[3].Count);
                UIUtility.FillSpesialIcon(mPrices[3].ID, mAgainImg);
            }
        }

        // A coin draw shows coins for the repeat only with twice the count held. A ten draw with
        // 15 coins keeps the currency label; with 20 coins it shows 10 coins.
        if (ticketFlag == 1)
        {
            if (ticketFlag == 1 && mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= lotteryCnt * 2)
            {
                FillText(mAgainLbl, lotteryCnt);
                UIUtility.FillSpesialIcon((int)EItemID.MYSTERYPUBREPLACECOIN, mAgainImg);
            }
        }

        // After a free draw the coins are untouched, so holding the draw count is enough. The flag
        // is only cleared when the coin label is used.
        if (ticketFlag == 0 && mbFromDiamondFreeFlag)
        {
            //买了10抽或1抽奖励可以免费抽
            if (mPlayerInfo.Inventory.GetItemQuantity((int)EItemID.MYSTERYPUBREPLACECOIN) >= lotteryCnt)
            {
                mbFromDiamondFreeFlag = false;
                FillText(mAgainLbl, lotteryCnt);
                UIUtility.FillSpesialIcon((int)EItemID.MYSTERYPUBREPLACECOIN, mAgainImg);
            }
        }

        Lottery(index, lotteryCnt, ticketFlag);

        Image imgLeft = this.FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupLeft");
        Image imgRight = this.FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupRight");


        FillImage(imgLeft, "ui/comm/skin", "bar_anime_wine");
        FillImage(imgRight, "ui/comm/skin", "bar_anime_wine");

        UIBasePage.RemoveAllButtonListeners(mBuyAgain);
        // The draw count, 1 or 10, is passed to OnBtnBuyAgain, which switches on it.
        AddButtonEventListener(mBuyAgain, OnBtnBuyAgain, lotteryCnt);

        // This page's own OnMoneyChage also receives EID_UI_REFRESH and refreshes the top menu.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_REFRESH, 0));
    }

    private void Lottery(int index, int lotteryCnt, int ticketFlag = 0)
    {
        // The free draw and second-currency draws (index -1, 1, 3) use type 2, and the rest use
        // type 1. The matching base favour is read before the request.
        int lotteryType = 1;
        if (index == -1 || index == 1 || index == 3)
        {
            lotteryType = 2;
        }
        GetBaseFavourable(lotteryType);
        int ret = mLottery.RequestLotterty(lotteryType, lotteryCnt, ticketFlag);

        // Shows a loading indicator when the request went out, blocks outcome panel input until
        // FillItems finishes, and hides the meter while recording its pre-draw value.
        if (ret == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        if (mOutcomePanel != null)
        {
            UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", false);
        }

        FillFriendPart(false);
    }

    private void GetBaseFavourable(int type)
    {
        ActivityLotteryTable table = DataTableMgr.Instance.GetActivityLotteryTable(mLottery.ActivityGroupID);
        // With no table, mBaseFavourable keeps its previous value.
        if (table != null)
        {
            if (type == 1)
            {
                mBaseFavourable = table.Score1;
            }
            else
            {
                mBaseFavourable = table.Score2;
            }
        }
    }

    private void ShowProtoLotteryInfo()
    {
        // Hands the pending reply to RewardProcess with the added item's ID as extra info, then
        // clears it. Both OnLotterySuccess and DisActiveAnimEffect call this, and clearing makes
        // the second call do nothing.
        if (mCurLotteryResponse == null)
        {
            return;
        }

        RewardProcess.ProcessReward(RewardFrom.Lottery, mCurLotteryResponse.items, true, ShowRewardProtoGetLottery, new int[] { mCurLotteryResponse.add.item_id });
        RewardProcess.ProcessItemInfo(mCurLotteryResponse.add);
        mCurLotteryResponse = null;
    }

    private void ShowRewardProtoGetLottery(ProtoItemInfo[] diffRewards, int[] extraInfo)
    {
        // Reward callback: refreshes the menu and builds the outcome panel, with extraInfo[0] as
        // the item shown in the top row.
        FillMenu(mTopMenu);
        FillOutcomePanel(PocHelper.ConvertArray(diffRewards, info => VirtualItem.Creator(info.item_id, info.item_type, info.item_num)), extraInfo[0]);
    }

    private void FillHeroPanel(int FellowID)
    {
        // Records the fellow for OnFellowGetScrollCloseEvt.
        mHeroID2Peace = FellowID;
    }

    private void FillOutcomePanel(VirtualItem[] items, int expItemID)
    {
        // Rebuilds the outcome panel. One reward gives a centered grid, a count of 1 in the texts
        // and buttons at y -235.4. Any other reward count gives the ten layout, a count of 10 and
        // buttons at y -301.3.
        DisActiveGo(mOutcomePanel);
        CleanContent(ref mLotteryItems);

        int showItemCnt = 0;

        Image lblTitle = this.FindElement<Image>(mOutcomePanel, "LblTitle");

        GridLayoutGroup imgGrid = this.FindElement<GridLayoutGroup>(mOutcomePanel, "ImgFrame/GrpTen/GridContent");
        GameObject btnAgain = FindElementGo(mOutcomePanel, "BtnBuyAgain");
        GameObject imgBtnPrice = FindElementGo(mOutcomePanel, "ImgBGPrice");

        float BtnPosY = 0;
        VirtualItem vi = null;

        if (items.Length == 1)
        {
            BtnPosY = -235.4f;
            showItemCnt = 1;
            imgGrid.childAlignment = TextAnchor.MiddleCenter;
        }
        else
        {
            BtnPosY = -301.3f;
            showItemCnt = 10;
            imgGrid.childAlignment = TextAnchor.UpperLeft;
        }

        // The top row shows the added item. Its quality picks a color from ColorInfo.rank at
        // Quality - 1, so quality counts from 1.
        vi = VirtualItem.Creator(expItemID);

        GameObject topObj = FindElementGo(mOutcomePanel, "ImgFrame/GrpTen/Top");
        Image imgIcon = this.FindElement<Image>(topObj, "ImgIcon");
        Image imgFrame = this.FindElement<Image>(topObj, "ImgFrame");

        UIUtility.FillIcon(vi, imgIcon);
        UIUtility.FillFrame(vi, imgFrame);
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
        AddButtonEventListener(btn, b =>
        {
            OnCilckShowItemInfo(b, vi.ID);
        });

        FillText(this.FindElement<Text>(topObj, "Text_Num"), string.Format(KeywordsMgr.T("MSG_DRAWCARD_ADD_EXP_ITEM"), string.Format("<color={0}>{1}</color>", ColorInfo.rank[vi.Quality - 1], vi.Name), showItemCnt));

        FillText(this.FindElement<Text>(topObj, "Text"), string.Format(KeywordsMgr.T("MSG_DRAWCARD_BUY_NUM_GET"), showItemCnt));

        Text lblBuyAgain = this.FindElement<Text>(mOutcomePanel, "BtnBuyAgain/LblCheck");
        FillText(lblBuyAgain, string.Format(KeywordsMgr.T("MSG_DRAWCARD_BUYAGAIN"), showItemCnt));

        RectTransform rtBtnAgain = btnAgain.transform.GetComponent<RectTransform>();
        Vector2 vBtnAgain = btnAgain.transform.GetComponent<RectTransform>().anchoredPosition;
        rtBtnAgain.anchoredPosition = new Vector2(vBtnAgain.x, BtnPosY);

        RectTransform rtBtnPrice = imgBtnPrice.transform.GetComponent<RectTransform>();
        Vector2 vBtnPrice = imgBtnPrice.transform.GetComponent<RectTransform>().anchoredPosition;
        rtBtnPrice.anchoredPosition = new Vector2(vBtnPrice.x, BtnPosY);

        RectTransform rtOutcomeBtnOk = mOutcomeBtnOk.transform.GetComponent<RectTransform>();
        Vector2 voutcomeBtnOk = mOutcomeBtnOk.transform.GetComponent<RectTransform>().anchoredPosition;
        rtOutcomeBtnOk.anchoredPosition = new Vector2(voutcomeBtnOk.x, BtnPosY);

        // The OK and buy-again buttons stay hidden until FillItems has revealed every item.
        DisActiveGo(mMidGo);
        DisActiveGo(mOutcomeBtnOk);
        DisActiveGo(btnAgain);
        DisActiveGo(imgBtnPrice);
        ActiveGo(mOutcomePanel);

        Canvas canvas = this.FindElement<Canvas>(mRoot, "OutcomePanel");
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = SortingOrder + 3;
        }
        InitOutcomePanelEffect();

        StartCoroutine(FillItems(items));
    }

    private IEnumerator FillItems(VirtualItem[] items)
    {
        // Reveals rewards one at a time, 0.1 s apart, each in a pooled copy of the template. A
        // fellow opens the scroll page, and the loop waits frame by frame while isstop is false.
        mLotteryItems = new GameObject[items.Length];
        for (int i = 0; i < mLotteryItems.Length; ++i)
        {
            GameObject lotteryGo = UIGameObjectPool.FetchGameObject(mInstanceItem);
            lotteryGo.name = mInstanceItem.name + i;

            Mask mskImage = this.FindElement<Mask>(lotteryGo, "ImgShadow");
            Image imgIcon = this.FindElement<Image>(lotteryGo, "ImgShadow/ImgIcon");
            Image imgFrame = this.FindElement<Image>(lotteryGo, "ImgFrame");
            Text lblNum = this.FindElement<Text>(lotteryGo, "LblNumber");
            Text lblName = this.FindElement<Text>(lotteryGo, "LblName");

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
            // OnCilckShowItemInfo reads exactly this pair: the icon's RectTransform at index 0 and
            // the item ID at index 1.
            object[] objs = new object[] { btn.gameObject.GetComponent<RectTransform>(), itemID };
            AddButtonEventListener(btn, OnCilckShowItemInfo, objs);

            mLotteryItems[i] = lotteryGo;
            FillText(lblNum, string.Empty + items[i].Count);
            FillText(lblName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[items[i].Quality - 1], items[i].Name));

            if (items[i].Type == (int)EItemType.FELLOW)//is fellow
            {
                isstop = false;
                JSONObject parameter = new JSONObject();
                parameter.AddField("overlap", true);
                parameter.AddField("fellowID", items[i].ID);
                FillHeroPanel(items[i].ID);  ////设置需要打开到出城界面的人物ID

                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_GET_SCROLL, parameter);
            }
            else
            {
                isstop = true;
            }
            while (!isstop)
            {
                yield return 1;
            }
            // An owned fellow that is listed in AllFellowToPeaceID is redrawn as an item whose ID
            // is derived from the fellow ID. Its count comes from the table, and it is shown after
            // a short wait.
            if (mFellow.ContainsID(items[i].ID) && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(items[i].ID))
            {
                //打开出城界面后关掉这里的界面可能需要延时时间
                yield return new WaitForSeconds(0.2f);
                int count = DataTableMgr.Instance.GetHeroCombineStoneNum(items[i].ID);
                VirtualItem soulStone = VirtualItem.Creator(10000 + items[i].ID);
                soulStone.Count = count;
                items[i] = soulStone;
                UIUtility.FillMask(items[i], mskImage);
                UIUtility.FillIcon(items[i], imgIcon);
                UIUtility.FillFrame(items[i], imgFrame);
                UIBasePage.RemoveAllButtonListeners(btn);
                itemID = items[i].ID;
                AddButtonEventListener(btn, b =>
                {
                    OnCilckShowItemInfo(b, itemID);
                });
                FillText(lblNum, string.Empty + items[i].Count);
                FillText(lblName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[items[i].Quality - 1], items[i].Name));
            }
            MusicMgr.Instance.PlayUISound("UI_Equipment_jinglian", false);
            ActiveGo(lotteryGo);
            EffectUtility.Instance.ShowEffectByVirtualItem(lotteryGo, items[i], EffectCfg, mEffectPONames, SortingOrder + 3, true);
            yield return new WaitForSeconds(0.1f);
        }

        // After the last item, the buttons show, input comes back one frame later, and
        // EID_DRAWCARD_RESP is dispatched.
        ActiveGo(mOutcomeBtnOk);
        ActiveGo(this.FindElement<Button>(mOutcomePanel, "BtnBuyAgain").gameObject);
        ActiveGo(FindElementGo(mOutcomePanel, "ImgBGPrice").gameObject);
        yield return 1;

        if (mOutcomePanel != null)
        {
            UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", true);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_DRAWCARD_RESP, 0));
    }

    private void CleanContent(ref GameObject[] content)
    {
        // Leaves a null or empty array untouched. Otherwise it disables each slot's reward effects
        // by name and returns the slot to the pool under the template. The ref parameter lets it
        // null the caller's array.
        if (content == null || content.Length == 0) return;

        for (int i = 0; i < content.Length; ++i)
        {
            for (int e = 0; e < mEffectPONames.Length; e++)
            {
                GameObject go = FindElementGo(content[i], mEffectPONames[e]);
                DisActiveGo(go);
            }

            UIGameObjectPool.GarbageGameObject(mInstanceItem, content[i]);
        }

        content = null;
    }

    private void OnBtnBuyAgain(object obj)
    {
        // Repeats the last draw without the animation, with obj being the count bound by
        // LotteryByCredit. Any value other than 1 or 10 only turns the loop effect off.
        EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", SortingOrder + 2, false);
        switch ((int)obj)
        {
            case 1:
                FillFriendPart(false);
                OnBtnRBuyOne(null, false);
                break;
            case 10:
                FillFriendPart(false);
                OnBtnRBuyTen(null, false);
                break;
        }
    }

    private void OnBtnBackHero(CoreEvent evt)
    {
        // A successful fellow close ends the FillItems wait and clears the pending fellow.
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

    private void OnBtnOK()
    {

        // Leaves the outcome view. It shows the main groups and rank body, re-enables the back
        // button that ActiveAnimEffect disabled, plays DrawCardEnd and starts the meter animation
        // from the pre-draw value.
        if (IsDisposed)
        {
            return;
        }

        ActiveGo(mMidGo);
        DisActiveGo(mOutcomePanel);
        if (mBackButton != null)
        {
            mBackButton.enabled = true;
        }
        DisActiveGo(mBgGo);
        ActiveGo(mTimeGo);
        ActiveGo(mMidGo);
        if (mRankPage != null)
        {
            ActiveGo(mRankPage.BodyPage);
        }

        mAnim.Play("DrawCardEnd");

        ShowFriendAni();

        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_REFRESH, 0));
    }


    private void OnClickArrowLeft()
    {
        // Steps to the previous hot fellow, wrapping from 0 to the last: with three fellows, index
        // 0 goes to 2. A new avatar load starts only if none is running.
        mHotIndex--;
        if (mHotIndex < 0)
        {
            mHotIndex = mHotFellows.Count - 1;
        }

        mCurActor = mHotFellows[mHotIndex];

        if (mLoadAvartar == null)
        {
            mLoadAvartar = StartCoroutine(LoadAvatar());
        }

        FillGrpInfo();
    }

    private void OnClickArrowRight()
    {
        // Steps to the next hot fellow, wrapping from the last index back to 0.
        mHotIndex++;
        if (mHotIndex > mHotFellows.Count - 1)
        {
            mHotIndex = 0;
        }

        mCurActor = mHotFellows[mHotIndex];

        if (mLoadAvartar == null)
        {
            mLoadAvartar = StartCoroutine(LoadAvatar());
        }

        FillGrpInfo();
    }

    private void OnClickInfo()
    {
        // Opens the public fellow info for the shown actor with its arrows hidden.
        if (mCurActor == null) return;
        JSONObject parameter = new JSONObject();
        parameter.AddField("ID", mCurActor.ID);
        parameter.AddField("hideArrow", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, parameter);
    }

    public void ShowFriendAni()
    {
        FillFriendPart(true, true);
    }

    void OnMoneyChage(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillMenu(mTopMenu);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnGetPageCloseEvt(CoreEvent evt)
    {
        // On success this turns on fx_huoba_prefab under DrawCardFrame; any error code goes to the
        // shared error handler.
        if ((int)evt.Data == 0)
        {
            UIBasePage.ActiveGo(FindElementGo(mRoot, "DrawCardFrame/fx_huoba_prefab"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void OnCilckShowItemInfo(object obj)
    {
        // Expects the object array built in FillItems and shows the item detail next to that icon.
        object[] objs = (object[])obj;
        UIMessage.Instance.ShowDetailInfoByID((int)objs[1], (RectTransform)objs[0], 1f);
    }


    public override bool ActiveAnimEffect(string effectName)
    {
        // Shows the chosen draw effect and disables the back button until OnBtnOK or a failed
        // reply re-enables it. Returns false when there is no animator.
        if (mAnim == null)
        {
            return false;
        }
        if (mBackButton != null)
        {
            mBackButton.enabled = false;
        }
        if (showLowEffect)
        {
            ActiveGo(mLowAnimEffect);
        }
        else
        {
            ActiveGo(mHighAnimEffect);
        }
        return true;
    }

    public override bool DisActiveAnimEffect(string effectName)
    {
        // Ends the draw effect, shows any reply kept while it played, restores the top menu and
        // clears isPlayingEffect, so a reply that arrives later is shown at once.
        if (mAnim == null)
        {
            return false;
        }

        if (showLowEffect)
        {
            DisActiveGo(mLowAnimEffect);
        }
        else
        {
            DisActiveGo(mHighAnimEffect);
        }

        ShowProtoLotteryInfo();
        ActiveGo(TopMenu);
        isPlayingEffect = false;
        return true;
    }

    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        // After the scroll page closes, a pending fellow that is in the peace list gets the peace
        // dialog, and any other pending fellow opens the fellow get page. The pending ID is then
        // cleared.
        if ((int)evt.Data == 0)
        {
            if (mHeroID2Peace != 0 && GameMgr.Instance.LocalPlayerInfo.FellowInventory.AllFellowToPeaceID.Contains(mHeroID2Peace))
            {
                UIMessage.Instance.ShowGetHeroToPeace(mHeroID2Peace, 0);
            }
            else if (mHeroID2Peace != 0)
            {
                JSONObject parameter = new JSONObject();
                parameter.AddField("overlap", true);
                parameter.AddField("fellowID", mHeroID2Peace);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, parameter);
            }
            mHeroID2Peace = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnLotterySuccess(CoreEvent evt)
    {
        // Clears the draw indicator. On success only positive favour gains are queued, the reply
        // is shown now or kept for DisActiveAnimEffect, and the cost widgets are refreshed.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        ProtoActivityGetLotteryInfo response = (ProtoActivityGetLotteryInfo)evt.Data;
        if (response.Result == 0)
        {
            mFavourableQueue.Clear();
            if (response.favourableExps != null && response.favourableExps.Length > 0)
            {
                foreach (int i in response.favourableExps)
                {
                    if (i > 0)
                    {
                        mFavourableQueue.Enqueue(i);
                    }
                }
            }

            mCurLotteryResponse = response;
            if (!isPlayingEffect)
            {
                ShowProtoLotteryInfo();
            }

            SubFillFreeContent();
        }
        else
        {
            // On a failed draw, this undoes what PlayEffect and Lottery changed: the meter, the
            // top menu, the middle group, the back button and the effect flag are restored, and
            // outcome panel input is turned back on.
            ShowFriendAni();
            ActiveGo(TopMenu);
            ActiveGo(mMidGo);
            if (mBackButton != null)
            {
                mBackButton.enabled = true;
            }
            isPlayingEffect = false;

            if (mOutcomePanel != null)
            {
                UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", true);
            }
            UIManager.Instance.DealServerErrorMessage(response.Result);

        }
    }

    private void Update()
    {
        // Once the page is initialized, this runs a one-second tick that refreshes the cost
        // widgets while no free draw is shown and updates the end countdown.
        if (mbInitialized)
        {
            mUpdateSeconds += Time.deltaTime;
            if (mUpdateSeconds >= 1.0f)
            {
                //开始时间设置为未来时间免费抽没显示，千万不能让免费显示，否则会引导中杯子及时看不到
                if (!mbIsDiamondFree)
                {
                    SubFillFreeContent();
                }
                //倒计时
                if (mLottery != null)
                {
                    long ret;
                    DateTime endTime = mLottery.EndTime;
                    ret = endTime.Ticks - TimeSync.LocalDateTime.Ticks;
                    if (ret > 0)
                    {
                        TimeSpan ts = new TimeSpan(ret);
                        string szTime = string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_DATA"), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
                        FillText(mLblEndTime, szTime);
                        // In the last five seconds the rank body is hidden; 0 days, 0 hours, 0
                        // minutes and 4 seconds qualifies.
                        if (ts.Days == 0 && ts.Hours == 0 && ts.Minutes == 0 && ts.Seconds <= 5)//时间到了排行榜关掉
                        {
                            DisActiveGo(mRankPage.BodyPage);
                        }
                    }
                    else
                    {
                        // After the end time it shows the time-out text, hides PointUIPage under
                        // the free group, dispatches EID_GET_MYSTERY_PUB_CLOSE and starts closing.
                        FillText(mLblEndTime, KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT"));
                        DisActiveGo(FindElementGo(mFreeGo, "PointUIPage"));
                        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GET_MYSTERY_PUB_CLOSE, null));
                        OnBtnBack();
                    }
                }
                // The counter is reset rather than reduced, so ticks stay at least one second
                // apart.
                mUpdateSeconds = 0;
            }
        }
    }
}
