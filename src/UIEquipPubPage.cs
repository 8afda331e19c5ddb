/*
 * Runs the equipment lottery page: it shows a rotating preview of featured equipment, single and
 * ten-draw buttons priced from the lottery table, a friendship meter of hearts, a countdown and a
 * rank panel. A draw goes from a buy button through LotteryByCredit and Lottery to a server
 * request, and PlayEffect plays the chest animation at the same time. The reply arrives as
 * EID_LOTTERY_ITEM and is held in mCurLotteryResponse until the animation hook DisActiveAnimEffect
 * ends it, unless no animation is running. The held reply is then turned into reward items that
 * FillItems reveals one at a time, pausing on equipment until a close event sets isstop.
 * Friendship gains from the reply wait in mFavourableQueue until the OK button replays them as
 * per-gain heart animations.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI page component whose state is spread across many fields that InitializePage fills from
/// named child objects and Dispose clears; most handlers assume InitializePage has already run.
/// </summary>
class UIEquipPubPage : UIBasePage
{
    // 装备抽奖柜创造出来的装备就这一件，抽奖实际上不是这件装备
    EquipItemNew mCurEquip = new EquipItemNew(7001, 1);
    /// <summary>
    /// Root of the page prefab; every other element lookup is made relative to it or to its
    /// children.
    /// </summary>
    GameObject mRoot;
    GameObject mTopMenu;
    GameObject mMidGo;
    GameObject mBgGo;

    GameObject mGoFriend;
    GameObject mGrpFriendSGo;
    GameObject mOutcomePanel;
    GameObject mOutcomeBtnOk;
    GameObject mInstanceItem;
    List<GameObject> mGoHeartList;
    GameObject[] mLotteryItems;
    List<EquipItemNew> mHotEquips;
    /// <summary>
    /// Position of mCurEquip inside mHotEquips; the arrow buttons move it with wrap-around.
    /// </summary>
    int mHotIndex;
    RawImage mBigImage;
    /// <summary>
    /// True from the start of a preview texture load until OnTextureLoaded runs; while set, the
    /// arrow buttons do nothing, so a second load cannot start on top of the first.
    /// </summary>
    bool mbLoadImage;
    GameObject mOneGo1;
    GameObject mOneGo2;
    GameObject mTenGo1;
    GameObject mTenGo2;
    GameObject mFreeGo;
    GameObject mNoFreeOneGo;
    Button mBuyAgain;
    Button mBackButton;
    Animator mAnim;
    Text mFavourableText;
    GameObject mTimeGo;
    Text mLblEndTime;
    /// <summary>
    /// Gains copied out of mFavourableQueue when the crit animation starts; ShowCritEffect drains
    /// this queue one entry every half second.
    /// </summary>
    Queue<int> mShowFavourableQueue = new Queue<int>();
    /// <summary>
    /// Positive friendship gains from the latest lottery reply, filled by OnLotterySuccess and
    /// emptied into mShowFavourableQueue by FillFriendPart when it is called with isCrit set.
    /// </summary>
    public Queue<int> mFavourableQueue = new Queue<int>();

    Text mAgainLbl;
    Image mAgainImg;
    UIEquipPubRankDescPage mRankPage;

    private string mItemName;
    private LocalPlayerInfoData mPlayerInfo;
    private InventoryData mInventory;
    private EquipLotteryData mLottery;
    /// <summary>
    /// Set after the first lottery status reply, success or not; Update does nothing until then, so
    /// the countdown and the cost refresh start only once status data has arrived.
    /// </summary>
    private bool mbInitialized = false;
    /// <summary>
    /// Seconds accumulated since Update last ran its once-per-second work; reset to zero after each
    /// run.
    /// </summary>
    private float mUpdateSeconds;
    /// <summary>
    /// Gate for FillItems: while it is false the reveal coroutine waits frame by frame. It is
    /// cleared before an equipment scroll page opens and set again by the
    /// EID_FELLOW_GET_SCROLL_CLOSE and EID_HERO_PEACE handlers.
    /// </summary>
    bool isstop;
    private bool mIsLoadingAvatar = false;
    private float mLastClickModelTime = 0f;
    private int mCurrentFavourable;// 当前可用的总友情度
    private int mMaxFavourable;// 一颗心满的need友情度,如果结束游戏时友情度不足此最大友情度则不能召唤
    private bool mHeroShowState = false;
    /// <summary>
    /// Four prices built in InitializePage: 0 is a single draw in the first table currency and 1 a
    /// single draw in the second; 2 and 3 are discounted ten-draws in the same two currencies. An
    /// entry stays null when its table list is empty, and every reader checks for that.
    /// </summary>
    private ItemData[] mPrices;
    /// <summary>
    /// Whether the next single draw is free; set from FreeDiamondCount in the status reply and
    /// cleared locally once the free draw is spent.
    /// </summary>
    private bool mbIsDiamondFree;
    private bool mbRequesting = false;
    private bool mRemindBuyOne = false;         // 再次购买1次的提醒
    private bool mRemindBuyTen = false;         // 再次购买10次的提醒

    /// <summary>
    /// Child effect names used for item rarity glow; CleanContent also looks up children by these
    /// names to hide them before items go back to the pool.
    /// </summary>
    private string[] mEffectPONames = { "EFX_battleendvictory_huodewupin_purple_prefab", "EFX_battleendvictory_huodewupin_yellow_prefab", "EFX_taskreward_huode_s_prefab", "EFX_taskreward_huode_ss_prefab" };

    /// <summary>
    /// Lottery reply waiting to be shown; it is kept until the chest animation ends and is cleared
    /// once ShowProtoLotteryInfo has used it.
    /// </summary>
    private ProtoActivityGetLotteryInfo mCurLotteryResponse;
    private int mBaseFavourable; // 基础友情度 

    private GameObject mLowAnimEffect, mHighAnimEffect;
    private bool showLowEffect = false;
    /// <summary>
    /// True between PlayEffect and DisActiveAnimEffect; OnLotterySuccess reads it to decide whether
    /// to show the result now or leave it for the animation hook.
    /// </summary>
    private bool isPlayingEffect = false;
    private int mLotteryCnt = 0;   // 本次抽取装备的数量
    private string mPreBgMusic = string.Empty;

    /// <summary>
    /// page创建回调
    /// </summary>
    public static UIBasePage Creator()
    {
        // The page lives as a component on the UIManager object. Its prefab is loaded from the
        // "ui/pages" bundle rather than from Resources, and it is disposed automatically when
        // closed.
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIEquipPubPage>();

        page.PageID = UIPageIDs.PAGE_ID_EQUIP_LOTTERY_PAGE;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.PageAnimInType = PageAnimationType.Inherit;
        page.PageAnimOutType = PageAnimationType.Inherit;
        page.StrAssetBundle = new string[] { "ui/pages:EquipPubUIPage" };

        return page;
    }

    /// <summary>
    /// 当连接断开的时候
    /// </summary>
    /// <param name="type"></param>
    public override void ConnectionLost(int type)
    {
        // Clears both request flags so a lost connection does not leave the buy buttons stuck in
        // the requesting state.
        base.ConnectionLost(type);
        mbRequesting = false;
        mLottery.BRequesting = false;
    }

    /// <summary>
    /// 每次打开界面初始化参数界面
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    /// <summary>
    /// 释放page
    /// </summary>
    public override void Dispose()
    {
        // Dispose can be reached more than once; the IsDisposed check makes later calls return
        // before listeners are removed or fields are nulled a second time.
        if (IsDisposed)
            return;

        RemoveEvent();
        UIGameObjectPool.Clear();
        mBigImage = null;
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
        mFavourableText = null;
        mLblEndTime = null;
        mTimeGo = null;
        mFreeGo = null;
        mNoFreeOneGo = null;
        mAgainLbl = null;
        mAgainImg=null;
        mEffectPONames = null;

        mLottery = null;
        mInventory = null;
        mPlayerInfo = null;
        mLowAnimEffect = null;
        mHighAnimEffect = null;
        mOneGo1 = null;
        mOneGo2 = null;
        mTenGo1 = null;
        mTenGo2 = null;
        mRankPage = null;

        mLotteryItems = null;

        if (mGoHeartList != null)
        {
            mGoHeartList.Clear();
            mGoHeartList = null;
        }

        mHotEquips = null;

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

        // Restores the background music that InitializePage saved before it switched to the pub
        // track.
        if (!string.IsNullOrEmpty(mPreBgMusic))
        {
            MusicMgr.Instance.PlayBGMusic(mPreBgMusic);
        }

        base.Dispose();

    }

    /// <summary>
    /// 初始化UI参数，注册各种事件
    /// </summary>
    public override void InitializePage()
    {
        // Listeners are registered before any element lookup. RemoveEvent must list the same ten
        // events, or handlers stay attached after close.
        base.InitializePage();

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_INFO, OnRequestLotteryStatus);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.AddEventListener(EventName.OnMoneyChanged, OnMoneyChage);
        EventMgr.Instance.AddEventListener(EventName.GetOfferRewardItemID, OnGetPageCloseEvt);
        EventMgr.Instance.AddEventListener(EventName.OnFellowList, OnGetFellowList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);
        EventMgr.Instance.AddEventListener(EventName.OnItemUse, OnCloseGetPage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, OnRefreshRank);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_LOTTERY_ITEM, OnLotterySuccess);

        // The player's lottery and inventory objects are cached here and shared by every later
        // handler; they are looked up only once per page instance.
        mRoot = FindElementGo("EquipPubUIPage");
        mPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        mLottery = mPlayerInfo.EquipLottery;
        mInventory = mPlayerInfo.Inventory;
        mMidGo = FindElementGo(mRoot, "GrpMid");
        mBigImage = this.FindElement<RawImage>(mMidGo, "BigImage/ImgEquipment");

        mItemName = string.Empty;

        // 初始化价格
        mPrices = new ItemData[4];
        // Prices come from the table for the current activity group. Only the first entry of each
        // consume list is used, and the fixed award's item name is kept for the banner text.
        EquipLotteryTable table = DataTableMgr.Instance.GetEquipLotteryTable(mLottery.ActivityGroupID);
        if (table != null)
        {
            // 免费
            ItemData[] tmpConsueItemList1 = table.ConsueItemList1;
            if (tmpConsueItemList1.Length > 0)
            {
                mPrices[0] = new ItemData(tmpConsueItemList1[0].ID, tmpConsueItemList1[0].Type, tmpConsueItemList1[0].Count);
                // The ten-draw count is the single count times ten times the discount percent,
                // with integer division last; a count of 3 with discount 85 gives 3*10*85/100 =
                // 2550/100 = 25, since the remainder is dropped.
                mPrices[2] = new ItemData(tmpConsueItemList1[0].ID, tmpConsueItemList1[0].Type, tmpConsueItemList1[0].Count * 10 * table.Discount / 100); // 10次打折物品数量
            }
            // 打折
            ItemData[] tmpConsueItemList2 = table.ConsueItemList2;
            if (tmpConsueItemList2.Length > 0)
            {
                mPrices[1] = new ItemData(tmpConsueItemList2[0].ID, tmpConsueItemList2[0].Type, tmpConsueItemList2[0].Count);
                mPrices[3] = new ItemData(tmpConsueItemList2[0].ID, tmpConsueItemList2[0].Type, tmpConsueItemList2[0].Count * 10 * table.Discount / 100); // 10次打折物品数量
            }
            if (table.FixAward.Length > 0)
            {
                ItemTable itemTb = DataTableMgr.Instance.GetItemTable(table.FixAward[0].ID);
                if (itemTb != null)
                    mItemName = itemTb.Name;
            }
        }

        // UI设置
        mHotEquips = mLottery.HotEquips;
        // The first hot equipment replaces the default mCurEquip. With an empty list the default
        // item stays and the front and back labels are left unfilled.
        if (mHotEquips.Count > 0)
        {
            mCurEquip = mHotEquips[0];
            GameObject grpHero = FindElementGo(mMidGo, "HeroImg");
            FillText(this.FindElement<Text>(grpHero, "LblFront"), string.Format(KeywordsMgr.T("MSG_EQUIP_PUB_FRONT"), mItemName));
            FillText(this.FindElement<Text>(grpHero, "LblBack"), KeywordsMgr.T("MSG_EQUIP_PUB_BACK"));
        }

        mTopMenu = FindElementGo(mRoot, "TopMenu");
        InitMenu(mTopMenu);

        mOutcomePanel = FindElementGo(mRoot, "OutcomePanel");
        DisActiveGo(mOutcomePanel);
        // The result item template is hidden and used only as a pool key; FillItems fetches copies
        // of it and CleanContent returns them.
        mInstanceItem = FindElementGo(mOutcomePanel, "ImgFrame/GrpTen/GridContent/item");
        DisActiveGo(mInstanceItem);
        // 稀有度特效
        EffectUtility.Instance.ShowEffectByVirtualItem(mInstanceItem, null, this.EffectCfg, mEffectPONames, this.SortingOrder + 3, true);

        mBgGo = FindElementGo(mRoot, "ImgBG");

        // 结束时间
        mTimeGo = FindElementGo(mRoot, "GrpTime");
        mLblEndTime = this.FindElement<Text>(mTimeGo, "time");
        ActiveGo(mTimeGo);
        FillText(mLblEndTime, string.Empty);

        mFreeGo = FindElementGo(mMidGo, "GrpOneFree");
        mNoFreeOneGo = FindElementGo(mMidGo, "GrpOneCost");
        mOneGo1 = FindElementGo(mNoFreeOneGo, "GrpOneCost1");
        mOneGo2 = FindElementGo(mNoFreeOneGo, "GrpOneCost2");
        mTenGo1 = FindElementGo(mMidGo, "GrpTenCost1");
        mTenGo2 = FindElementGo(mMidGo, "GrpTenCost2");
        Text iconNum = this.FindElement<Text>(mNoFreeOneGo, "GrpOneCost1/LblNum");
        Image iconImg = this.FindElement<Image>(mNoFreeOneGo, "GrpOneCost1/Image");
        // Each single-draw group shows the single count. The ten-draw group gets the plain single
        // times ten in LblNum and the discounted mPrices[2] or mPrices[3] count in LblNumAfter;
        // for example, a count of 20 with discount 90 shows 200 and 180.
        if (mPrices[0] != null)
        {
            FillText(iconNum, mPrices[0].Count);
            UIUtility.FillSpesialIcon(mPrices[0].ID, iconImg);
            iconNum = this.FindElement<Text>(mMidGo, "GrpTenCost1/LblNum");
            FillText(iconNum, mPrices[0].Count * 10);
        }

        if (mPrices[1] != null)
        {
            iconNum = this.FindElement<Text>(mNoFreeOneGo, "GrpOneCost2/LblNum");
            FillText(iconNum, mPrices[1].Count);
            iconImg = this.FindElement<Image>(mNoFreeOneGo, "GrpOneCost2/Image");
            UIUtility.FillSpesialIcon(mPrices[1].ID, iconImg);
            iconNum = this.FindElement<Text>(mMidGo, "GrpTenCost2/LblNum");
            FillText(iconNum, mPrices[1].Count * 10);
        }

        if (mPrices[2] != null)
        {
            iconNum = this.FindElement<Text>(mMidGo, "GrpTenCost1/LblNumAfter");
            FillText(iconNum, mPrices[2].Count);
            iconImg = this.FindElement<Image>(mMidGo, "GrpTenCost1/Image");
            UIUtility.FillSpesialIcon(mPrices[2].ID, iconImg);
        }

        if (mPrices[3] != null)
        {
            iconNum = this.FindElement<Text>(mMidGo, "GrpTenCost2/LblNumAfter");
            FillText(iconNum, mPrices[3].Count);
            iconImg = this.FindElement<Image>(mMidGo, "GrpTenCost2/Image");
            UIUtility.FillSpesialIcon(mPrices[3].ID, iconImg);
        }

        mAgainLbl = FindElement<Text>(mOutcomePanel, "ImgBGPrice/LblPrice");
        mAgainImg = FindElement<Image>(mOutcomePanel, "ImgBGPrice/ImgCurrency");

        mBackButton = this.FindElement<Button>(mTopMenu, "BtnBack");
        RemoveAllButtonListeners(mBackButton);
        AddButtonEventListener(mBackButton, OnBtnBack);

        Button btnView = this.FindElement<Button>(mRoot, "GrpMid/BtnView");
        RemoveAllButtonListeners(btnView);
        AddButtonEventListener(btnView, OnClickBox);

        mBuyAgain = this.FindElement<Button>(mOutcomePanel, "BtnBuyAgain");
        Button btnOk = this.FindElement<Button>(mOutcomePanel, "BtnOK");
        AddButtonEventListener(btnOk, OnBtnOK);
        mOutcomeBtnOk = btnOk.gameObject;

        Button btnHideEquipInfo = this.FindElement<Button>(mMidGo, "BtnInfo");
        RemoveAllButtonListeners(btnHideEquipInfo);
        AddButtonEventListener(btnHideEquipInfo, OnClickInfo);

        // 两个按钮来切换
        GameObject leftArrow = FindElementGo(mMidGo, "BtnLeft");
        GameObject rightArrow = FindElementGo(mMidGo, "BtnRight");
        // Preview arrows appear only when there are at least two hot equipments, since the
        // wrap-around in the arrow handlers would otherwise keep showing the same item.
        if (mHotEquips == null || mHotEquips.Count < 2)
        {
            DisActiveGo(leftArrow);
            DisActiveGo(rightArrow);
        }
        else
        {
            ActiveGo(leftArrow);
            ActiveGo(rightArrow);
            btnHideEquipInfo = this.FindElement<Button>(mMidGo, "BtnLeft");
            RemoveAllButtonListeners(btnHideEquipInfo);
            AddButtonEventListener(btnHideEquipInfo, OnClickArrowLeft);
            btnHideEquipInfo = this.FindElement<Button>(mMidGo, "BtnRight");
            RemoveAllButtonListeners(btnHideEquipInfo);
            AddButtonEventListener(btnHideEquipInfo, OnClickArrowRight);
        }

        Button btnBuyOne = this.FindElement<Button>(mMidGo, "BtnBuyOne");
        // The trailing true is passed on to the handler as its playEffect argument, so clicks on
        // the main buttons play the chest animation, while OnBtnBuyAgain calls the same handlers
        // with false.
        AddButtonEventListener(btnBuyOne, OnBtnRBuyOne, true);
        Button btnBuyTen = this.FindElement<Button>(mMidGo, "BtnBuyTen");
        AddButtonEventListener(btnBuyTen, OnBtnRBuyTen, true);

        // 友情度
        InitFriendPart();
        // 动画
        mAnim = mRoot.GetComponent<Animator>();
        // Plays the opening animation. OnBtnBack later plays "DrawCardClose" and waits 0.6 seconds
        // for it before the page closes.
        mAnim.Play("DrawCardOpen");

        FillGrpInfo();

        // 音乐
        mPreBgMusic = MusicMgr.Instance.CurrentMusicName;
        // The current track name is saved first so that Dispose can switch back to it.
        MusicMgr.Instance.PlayBGMusic("Music_Pub");

        // 保存主角是否显示的状态
        if (UIGameObjectPool.HeroShow != null)
        {
            mHeroShowState = UIGameObjectPool.HeroShow.activeSelf;
        }

        // 请求初始数据
        StartCoroutine(RequestData());

        // 排行榜
        mRankPage = new UIEquipPubRankDescPage(this);
        // The rank panel is a helper object that belongs to this page. Its BodyPage is hidden
        // during draws, shown again by OnBtnOK and hidden in the last five seconds of the
        // activity.
        mRankPage.OpenPage(mLottery.ActivityGroupID);
    }

    /// <summary>
    /// 关闭页面的接口调用
    /// </summary>
    /// <param name="parameter">参数</param>
    /// <returns></returns>
    public override int Close(JSONObject parameter)
    {
        // Detaches listeners before the base close so no lottery event reaches a closing page, and
        // asks equipment upgrade views to refresh their materials.
        RemoveEvent();
        UIMessage.Instance.HideDetailInfo();
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.EquipUpgradeMaterialRefresh, (int)0));
        return base.Close(parameter);
    }

    private void RemoveEvent()
    {
        // Must mirror InitializePage's registrations one for one; both Close and Dispose call it.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_INFO, OnRequestLotteryStatus);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_HERO_PEACE, OnRequestCloseHeroPeace);
        EventMgr.Instance.RemoveEventListener(EventName.OnMoneyChanged, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener(EventName.GetOfferRewardItemID, OnGetPageCloseEvt);
        EventMgr.Instance.RemoveEventListener(EventName.OnFellowList, OnGetFellowList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_FAVOURABLE_REWARD, OnLotteryFavourableReward);
        EventMgr.Instance.RemoveEventListener(EventName.OnItemUse, OnCloseGetPage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ACTIVITY_LOTTERY_GET_RANK_LIST, OnRefreshRank);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_LOTTERY_ITEM, OnLotterySuccess);
    }

    // ----------------- 抽奖开始调用的逻辑 -------------------
    private void LoadBigImage()
    {
        // Sets the loading flag that blocks the arrows until OnTextureLoaded clears it. The
        // texture name comes from mCurEquip in the big-equipment folder.
        mbLoadImage = true;
        ResMgr.Instance.LoadTextureAsset(ResPathInfo.RES_BIGEQUIPS, mCurEquip.ImageName, OnTextureLoaded);
        // The shine effect is switched on for quality 5 and above and switched off otherwise, so a
        // lower-quality item does not keep the glow of the previous one.
        if (mCurEquip != null && mCurEquip.Quality >= 5)
        {
            if (mBigImage != null)
            {
                EffectUtility.Instance.ShowEffectNewSync(mBigImage.gameObject, this.EffectCfg, "EFX_imgequipment_prefab", this.SortingOrder, true);
            }
        }
        else if (mBigImage != null)
        {
            EffectUtility.Instance.ShowEffectNewSync(mBigImage.gameObject, this.EffectCfg, "EFX_imgequipment_prefab", this.SortingOrder, false);
        }
    }    

    private void OnTextureLoaded(Texture tex)
    {
        // A failed load hides the image instead of leaving the previous item's picture up; the
        // loading flag is cleared in both cases.
        if (tex != null)
        {
            mBigImage.texture = tex;
            mBigImage.enabled = true;
        }
        else
        {
            mBigImage.enabled = false;
        }
        mbLoadImage = false;
    }

    private void InitFriendPart()
    {
        // Without a GrpFriend object the heart list and the S button stay unset, and the
        // heart-drawing code returns early when the list is null.
        mGoFriend = FindElementGo(mRoot, "GrpFriend");
        if (mGoFriend == null)
        {
            return;
        }
        // ------S 红
        mGrpFriendSGo = FindElementGo(mGoFriend, "BtnS");
        // ------友情值----------
        GameObject goFriendHeart = FindElementGo(mGoFriend, "GreHeart");
        if (goFriendHeart != null)
        {
            // One entry per child of GreHeart, found by the names Heart0, Heart1 and so on; the
            // heart count sets the scale used in every fill calculation.
            mGoHeartList = new List<GameObject>(goFriendHeart.transform.childCount);
            // ------五颗心
            for (int i = 0; i < goFriendHeart.transform.childCount; i++)
            {
                mGoHeartList.Add(FindElementGo(mGoFriend, string.Format("GreHeart/Heart{0}", i)));
            }
        }

        Button btnFGrpFriendS = this.FindElement<Button>(mGoFriend, "BtnS");
        RemoveAllButtonListeners(btnFGrpFriendS);
        AddButtonEventListener(btnFGrpFriendS, OnClickBtnFellow);
    }

    private void FillGrpInfo()
    {
        Text lblValue;

        // ------中部点击预览------
        GameObject goInfo = FindElementGo(mMidGo, "GrpInfo");
        // The name label is first filled by the shared helper and then overwritten below with the
        // exclusive prefix and quality color.
        lblValue = this.FindElement<Text>(goInfo, "GrpName/Text");
        UIUtility.FillEquipName(lblValue, mCurEquip);

        string exclusiveFellowName = string.Empty;
        // A nonzero ExclusiveFellowID adds a bracketed exclusive tag in front of the name.
        if (mCurEquip.ExclusiveFellowID != 0)
            exclusiveFellowName = "【" + KeywordsMgr.T("MSG_EXCLUSIVE") + "】";

        // The color table is indexed by Quality minus one, so quality 1 uses the first color and
        // the equipment's quality must be at least 1.
        lblValue.text = exclusiveFellowName + string.Format("<color={0}>{1}</color>", ColorInfo.rank[mCurEquip.Quality - 1], mCurEquip.Name);
    }

    // 点击箱子触发抽奖
    private void OnClickBox()
    {
        // Opens the cart page layered over this one; the overlap flag keeps this page open
        // underneath.
        JSONObject jsonBg = new JSONObject();
        jsonBg.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIConfig.UIEquipPubCartPage, jsonBg);
    }

    // 点击友情度
    private void OnClickBtnFellow()
    {
        // Friendship rewards can be opened only while the activity can start; otherwise a time-out
        // popup is shown.
        if (!mLottery.CanStart())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT_POPUP"));
            return;
        }

        JSONObject jsonBg = new JSONObject();
        jsonBg.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIConfig.UIEquipPubFriendRewardPage, jsonBg);
    }

    /// <summary>
    /// 点击领取排名奖励
    /// </summary>
    /// <param name="evt"></param>
    private void OnLotteryFavourableReward(CoreEvent evt)
    {
        // A successful reward claim changes the stored friendship total, so the hearts are redrawn
        // from the lottery data.
        int errorCode = (int)evt.Data;
        if (errorCode == 0)
        {
            FillFriendPart();
        }
    }

    private void OnCloseGetPage(CoreEvent evt)
    {
        int errorCode = (int)evt.Data;
        if (errorCode == 0)
        {
        }
    }

    /// <summary>
    /// 请求刷新排行榜
    /// </summary>
    /// <param name="evt"></param>
    private void OnRefreshRank(CoreEvent evt)
    {
        // The rank list is redrawn only on success and only when the rank panel exists.
        int result = (int)evt.Data;
        if (result == 0 && mRankPage != null)
        {
            mRankPage.FillRankAndScore();
        }
    }

    private void OnLotterySuccess(CoreEvent evt)
    {
        // Closes the loading popup that Lottery opened when the request was sent.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        ProtoActivityGetLotteryInfo response = (ProtoActivityGetLotteryInfo)evt.Data;
        if (response.Result == (int)ProtoErrorCode.SUCCESS)
        {
            // Only positive gains are queued, so zero entries in favourableExps produce no heart
            // animation step.
            mFavourableQueue.Clear();
            if (response.favourableExps != null && response.favourableExps.Length > 0)
            {
                foreach (int exp in response.favourableExps)
                {
                    if (exp > 0)
                    {
                        mFavourableQueue.Enqueue(exp);
                    }
                }
            }

            mCurLotteryResponse = response;

            // If the chest animation is still playing, the reply stays in mCurLotteryResponse and
            // DisActiveAnimEffect shows it at the end of the animation; otherwise it is shown now.
            if (!isPlayingEffect)
            {
                ShowProtoLotteryInfo();
            }

            SubFillFreeContent();
        }
        else
        {
            // On failure this undoes what PlayEffect and Lottery changed: top menu and mid group
            // visible, back button on, input on the outcome panel on again, and the animation flag
            // cleared, before the server error is reported.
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

    // ---------------------------------
    public override void Show()
    {
        base.Show();
        // Sorting layers used here: the Spine girl sits at page order plus 1, the mid and
        // friendship groups at plus 2, and the outcome panel at plus 3 once FillOutcomePanel sets
        // it.
        MeshRenderer render = this.FindElement<MeshRenderer>(mRoot, "SpineDrawCardGirl");
        if (render != null)
        {
            render.sortingOrder = this.SortingOrder + 1;
        }

        // 解决精灵问题
        Canvas canvas = this.FindElement<Canvas>(mRoot, "GrpMid");
        // A nested Canvas is added when missing so the group can override sorting, with a
        // GraphicRaycaster added too, because a nested canvas without one does not take clicks.
        if (canvas == null)
        {
            canvas = mMidGo.AddComponent<Canvas>();
            mMidGo.AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = this.SortingOrder + 2;
        }

        // The outcome canvas is only created here; its sorting order is set in FillOutcomePanel
        // when the panel opens.
        canvas = this.FindElement<Canvas>(mRoot, "OutcomePanel");
        if (canvas == null)
        {
            canvas = FindElementGo(mRoot, "OutcomePanel").AddComponent<Canvas>();
            FindElementGo(mRoot, "OutcomePanel").AddComponent<GraphicRaycaster>();
        }
        // 友情度
        canvas = this.FindElement<Canvas>(mRoot, "GrpFriend");
        if (canvas == null)
        {
            canvas = FindElementGo(mRoot, "GrpFriend").AddComponent<Canvas>();
            FindElementGo(mRoot, "GrpFriend").AddComponent<GraphicRaycaster>();
        }
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = this.SortingOrder + 2;
        }
    }

    public override void FillContent()
    {
        // Redraws the menu, hearts and preview image, then runs Show again so the sorting
        // overrides apply to the refreshed content.
        base.FillContent();

        FillMenu(mTopMenu);
        FillFriendPart();

        LoadBigImage();

        Show();
    }

    private void FillFriendPart(bool isShow = true, bool isCrit = false)
    {
        // With isShow false the friendship group is hidden and the method returns before the
        // S-lock effect step.
        UIUtility.SetGameObjectActive(mGoFriend, isShow);

        mFavourableText = this.FindElement<Text>(mGoFriend, "Amount");
        // 非暴击happy
        if (!isCrit)
        {
            // 清除动画queue
            mShowFavourableQueue.Clear();
            // The non-crit path rebuilds the meter from the lottery totals, so any queued gains
            // are dropped instead of being animated later on top of the already updated total.
            mFavourableQueue.Clear();
            // 友情值=总友情度-已领取的累积key的总额
            mCurrentFavourable = mLottery.TotalFavourableExp;
            // The maximum depends on the current total, so it is taken from the lottery data on
            // each redraw rather than kept fixed.
            mMaxFavourable = mLottery.GetCurrentFavourableMaxValue(mCurrentFavourable);
            FillText(mFavourableText, string.Format("{0}/{1}", mCurrentFavourable, mMaxFavourable));

            if (mGoHeartList == null)
                return;

            // 目前友情值
            float curNum = mCurrentFavourable * 1.0f / mMaxFavourable * mGoHeartList.Count;
            RectTransform blood = null;
            for (int i = 0; i < mGoHeartList.Count; i++)
            {
                UIUtility.SetVisible(mGoHeartList[i].transform, "Text", false);
                blood = this.FindElement<RectTransform>(mGoHeartList[i], "Mask/Blood");
                if (blood == null)
                    continue;
                float nheight = 0;
                // Fill equals current over maximum times the heart count; with 70 of 100 and five
                // hearts it is 3.5, so hearts 0 to 2 are full at y 25, heart 3 sits at -25 +
                // 0.5*50 = 0, and heart 4 is empty at -25. Only full hearts get the glow effect.
                if (curNum >= (i + 1))
                {
                    nheight = 25f;
                    GameObject go = EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], this.EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, true);
                    if (this.FindElement<SetRenderSortingOrder>(go, "mod") != null)
                    {
                        this.FindElement<SetRenderSortingOrder>(go, "mod").order = 11;
                    }
                }
                else if (curNum > i)
                {
                    nheight = -25f + (curNum - i) * 50;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], this.EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                }
                else
                {
                    nheight = -25f;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], this.EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                }
                blood.anchoredPosition = new Vector2(blood.anchoredPosition.x, nheight);
            }
        }
        else // 暴击了Very Happy
        {
            if (isShow)
            {
                // Pending gains are moved into the display queue and animated by a coroutine; the
                // total shown then climbs from the value drawn by the last non-crit fill.
                while (mFavourableQueue.Count > 0)
                {
                    mShowFavourableQueue.Enqueue(mFavourableQueue.Dequeue());
                }
                if (mShowFavourableQueue.Count > 0)
                    StartCoroutine(ShowCritEffect(mShowFavourableQueue));
            }
        }

        // 右下角S锁
        if (!isShow)
            return;

        // 有可召唤时特效
        if (mCurrentFavourable >= mMaxFavourable)
        {
            // The S button loops its effect once the current friendship reaches the maximum and
            // turns it off otherwise.
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, true);
        }
        else
        {
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, false);
        }
    }

    IEnumerator ShowCritEffect(Queue<int> que)
    {
        // Both checks guard against the page being disposed while the coroutine is waiting,
        // because Dispose nulls mLottery and the queues.
        if (mLottery == null)
        {
            yield break;
        }
        if (que == null)
        {
            yield break;
        }
        int crit = 0;
        // 得到真实的总经验
        int currentRealFavourable = mLottery.TotalFavourableExp;
        // Each step adds one gain to the displayed total and redraws the label, S effect and
        // hearts, then waits half a second before the next gain.
        while (que.Count > 0)
        {
            crit = que.Dequeue();
            mCurrentFavourable += crit;
            // Stops when the running total passes the real stored total. With a shown 40, gains 10
            // and 25 and a real 75, the steps show 50 and 75; a further gain of 10 would reach 85
            // and end the loop.
            if (mCurrentFavourable > currentRealFavourable)
            {
                break;
            }
            FillText(mFavourableText, string.Format("{0}/{1}", mCurrentFavourable, mMaxFavourable));
            if (mCurrentFavourable >= mMaxFavourable)
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, true);
            }
            else
            {
                EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, false);
            }

            if (mGoHeartList == null)
                yield break;
            // 目前友情值
            float showNum = mCurrentFavourable * 1.0f / mMaxFavourable * mGoHeartList.Count;
            // Redraws the hearts with the same fill rule as FillFriendPart, using the running
            // total and the maximum from the last non-crit fill.
            RectTransform transBlood = null;
            for (int i = 0; i < mGoHeartList.Count; i++)
            {
                transBlood = this.FindElement<RectTransform>(mGoHeartList[i], "Mask/Blood");
                if (transBlood == null)
                    continue;
                float nheight = 0;
                if (showNum >= (i + 1))
                {
                    nheight = 25f;
                    GameObject go = EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], this.EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, true);
                    if (this.FindElement<SetRenderSortingOrder>(go, "mod") != null)
                    {
                        this.FindElement<SetRenderSortingOrder>(go, "mod").order = 11;
                    }
                }
                else if (showNum > i)
                {
                    nheight = -25f + (showNum - i) * 50;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], this.EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                }
                else
                {
                    nheight = -25f;
                    EffectUtility.Instance.ShowEffectNewSync(mGoHeartList[i], this.EffectCfg, "fx_uishaoguang_aixin_perfab", this.SortingOrder, false);
                }
                transBlood.anchoredPosition = new Vector2(transBlood.anchoredPosition.x, nheight);
            }

            // Picks the heart that gets the floating gain text, kept within indexes 0 to 4.
            int num = (int)Mathf.Floor(showNum);
            if (num % 1 == 0)
            {
                num += 1;
            }
            int index = num - 1;
            if (index < 0)
            {
                index = 0;
            }
            else if (index > 4)
            {
                index = 4;
            }
            string strNum = string.Empty;
            // A gain larger than the base friendship for this draw type is labelled as a crit;
            // with a base of 10, a gain of 20 shows the crit word plus "+20" and a gain of 10
            // shows "+10".
            if (crit > mBaseFavourable)
            {
                strNum = KeywordsMgr.T("MSG_FELLOWINFO_CRIT") + string.Format("+{0}", crit);
            }
            else
            {
                strNum = string.Format("+{0}", crit);
            }
            UIUtility.FillText(mGoHeartList[index].transform, "Text", strNum, true);
            UIUtility.SetVisible(mGoHeartList[index].transform, "Text", false);
            UIUtility.SetVisible(mGoHeartList[index].transform, "Text", true);
            // The half-second pause lets the text on one heart play before the next gain replaces
            // the display.
            yield return new WaitForSeconds(0.5f);
        }
        yield break;
    }

    private void InitOutcomePanelEffect()
    {
        // Two effects on the outcome panel and its frame, both at page order plus 3 so they sit
        // with the panel above the mid group.
        EffectUtility.Instance.ShowEffectNewAsync(mOutcomePanel, this.EffectCfg, "fx_shenglichuxian_prefab", this.SortingOrder + 3, true);
        GameObject goItem = FindElementGo(mOutcomePanel, "ImgFrame");
        EffectUtility.Instance.ShowEffectNewAsync(goItem, this.EffectCfg, "fx_TreasureWakeUp_2_prefab", this.SortingOrder + 3, true);
    }

    IEnumerator RequestData()
    {
        // Requests are spaced one frame apart: the item list first, then lottery status, then the
        // rank list.
        mInventory.RequestItemList();
        yield return 1;

        // The loading popup opens only when the request was actually sent; OnRequestLotteryStatus
        // closes it through mAnimActionId.
        int ret = mLottery.RequestLotteryStatus();
        if (ret == (int)ProtoErrorCode.SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        yield return 1;
        mLottery.RequestLotteryRank(0, 1, true);
        // After a short wait the S effect is switched on if the friendship meter is already full,
        // using the values set by the last FillFriendPart; the check on a positive maximum skips
        // the case with no data yet.
        yield return new WaitForSeconds(0.6f);
        // 如果初始友情值大于0，并且已经可以召唤，那么显示特效
        if (mCurrentFavourable >= mMaxFavourable && mMaxFavourable > 0)
        {
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, true);
        }
    }

    int mIndex1 = -1;
    private void OnGetFellowList(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
    }

    private void OnRequestLotteryStatus(CoreEvent evt)
    {
        // Closes the popup opened in RequestData before the result is checked, so an error reply
        // also removes it.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        int error = (int)evt.Data;
        if (error == (int)ProtoErrorCode.SUCCESS)
        {
            // Any nonzero free count enables the free single draw; OnBtnRBuyOne spends it locally
            // before the server confirms.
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
            
            // 排行榜，更新总积分
            if (mRankPage != null)
            {
                mRankPage.FillRankAndScore();
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.SetMoreHelp, (int)0));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }

        // Set on every status reply so Update starts its once-per-second countdown.
        mbInitialized = true;
        this.Show();
    }

    private void OnRequestCloseHeroPeace(CoreEvent evt)
    {
        // A successful reply sets isstop, which lets a waiting FillItems reveal go on to the next
        // item.
        int errorCode = (int)evt.Data;

        if (errorCode == (int)ProtoErrorCode.SUCCESS)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }


    /// <summary>
    /// 消费类型填充，因为是异步的，所以前后其实是不一样的
    /// </summary>
    private void SubFillFreeContent()
    {
        // Swaps between the free single-draw group and the paid one; the paid groups are chosen
        // below on each call.
        if (mbIsDiamondFree)
        {
            ActiveGo(mFreeGo);
            DisActiveGo(mNoFreeOneGo);
        }
        else
        {
            DisActiveGo(mFreeGo);
            ActiveGo(mNoFreeOneGo);
        }

        // 有些价格为空的，那么特殊处理
        if (mPrices[0] != null && mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count)
        {
            // Shows the first-currency group when the player holds at least the single price in
            // it, and the second-currency group otherwise, including when price 0 is null.
            ActiveGo(mOneGo1);
            DisActiveGo(mOneGo2);
        }
        else
        {
            DisActiveGo(mOneGo1);
            ActiveGo(mOneGo2);
        }

        // The same choice for the ten-draw groups, compared against the discounted ten price.
        if (mPrices[2] != null && mPlayerInfo.GetItemCount(mPrices[2].ID) >= mPrices[2].Count)
        {
            ActiveGo(mTenGo1);
            DisActiveGo(mTenGo2);
        }
        else
        {
            DisActiveGo(mTenGo1);
            ActiveGo(mTenGo2);
        }
    }

    /// <summary>
    /// 当前时间的下一个刷新时间
    /// </summary>
    /// <returns></returns>
    long GetNextRefreshTime()
    {
        DateTime curDate = TimeSync.LocalToday;
        int resetHour = TimeInfo.GAME_RESET_HOUR;
        curDate = curDate.AddHours(resetHour);
        if (TimeSync.LocalDateTime <= curDate)
        {
            return curDate.Ticks / TimeSpan.TicksPerSecond + 1;
        }
        else
        {
            DateTime nextRestDate = TimeSync.LocalToday;
            nextRestDate = nextRestDate.AddDays(1);
            int nextResetHour = TimeInfo.GAME_RESET_HOUR;
            nextRestDate = nextRestDate.AddHours(nextResetHour);
            return nextRestDate.Ticks / TimeSpan.TicksPerSecond + 1;
        }
    }

    /// <summary>
    /// 返回按钮，如果是关闭，那么隐藏界面
    /// </summary>
    public void OnBtnBack()
    {
        // The close animation plays first; DoClosePage closes the page after a delay that matches
        // it.
        mAnim.Play("DrawCardClose");
        StartCoroutine(DoClosePage());
    }

    /// <summary>
    /// 真正执行关闭page
    /// </summary>
    private IEnumerator DoClosePage()
    {
        // Waits 0.6 seconds for "DrawCardClose", returns result items to the pool, clears the pool
        // and only then closes the page.
        yield return new WaitForSeconds(0.6f);
        CleanContent(ref mLotteryItems);
        UIGameObjectPool.Clear();
        Close(null);
    }

    // 播放动画，低级或者高级
    private void PlayEffect(bool low)
    {
        // Hides the top menu for the animation; DisActiveAnimEffect or the failure branch of
        // OnLotterySuccess shows it again.
        DisActiveGo(TopMenu);
        showLowEffect = low;
        if (low)
        {
            // Chest effects are created once under the root and reused, and the animation hooks
            // switch them on and off. Every call in this page passes false, so the high chest
            // effect is the one used.
            if (mLowAnimEffect == null && EffectCfg != null)
            {
                mLowAnimEffect = EffectCfg.CreateEffect("EFX_Chest_Low_UI_perfab", this.mRoot.transform, this.SortingOrder + 1);
            }
        }
        else
        {
            if (mHighAnimEffect == null && EffectCfg != null)
            {
                mHighAnimEffect = EffectCfg.CreateEffect("EFX_Chest_High_UI_perfab", this.mRoot.transform, this.SortingOrder + 1);
            }
        }

        // Sets isPlayingEffect before starting "DrawCard", so a reply that arrives during the
        // animation is held back; the mid group, timer and rank panel are hidden until OnBtnOK
        // restores them.
        if (mAnim != null)
        {
            isPlayingEffect = true;
            mAnim.enabled = true;
            // 关闭动画
            ActiveGo(mBgGo);
            DisActiveGo(mTimeGo);
            DisActiveGo(mMidGo);
            if (mRankPage != null)
            {
                DisActiveGo(mRankPage.BodyPage);
            }

            mAnim.Play("DrawCard");
            EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, false);
        }
    }

    // 再抽一次
    private void OnBtnRBuyOne(Button btn, object playEffect)
    {
        // Expired activities are refused first, then a draw that is already being requested.
        if (!mLottery.CanStart())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT_POPUP"));
            return;
        }
        if (mbRequesting)
        {
            return;
        }
        bool bPlay = (bool)playEffect;
        // Payment order: the free draw first, then price 0 when affordable, then price 1, and
        // otherwise the pay dialog. The free draw is passed as index -1 and the local free count
        // drops by one at once.
        if (mbIsDiamondFree)
        {
            mLottery.FreeDiamondCount -= 1;
            mbIsDiamondFree = false;
            LotteryByCredit(-1, 1);
            if (bPlay)
            {
                PlayEffect(false);
            }
        }
        else if (mPrices[0] != null && mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count)
        {
            LotteryByCredit(0, 1);
            if (bPlay)
            {
                PlayEffect(false);
            }
        }
        else if (mPrices[1] != null && mPrices[1] != null && mPlayerInfo.GetItemCount(mPrices[1].ID) >= mPrices[1].Count)
        {
            LotteryByCredit(1, 1);
            if (bPlay)
            {
                PlayEffect(false);
            }
        }
        else
        {
            Log.d("Not enough credit");
            UITipsMgr.Instance.ShowPayDlg(1, -1, (int)ProtoErrorCode.NOT_ENOUGH_DIAMOND);
        }
    }

    // 抽十次
    private void OnBtnRBuyTen(Button btn, object playEffect)
    {
        if (!mLottery.CanStart())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT_POPUP"));
            return;
        }
        if (mbRequesting)
        {
            return;
        }
        bool bPlay = (bool)playEffect;
        // Ten-draws have no free option: discounted price 2 first, then price 3, and otherwise the
        // pay dialog.
        if (mPrices[2] != null && mPlayerInfo.GetItemCount(mPrices[2].ID) >= mPrices[2].Count)
        {
            LotteryByCredit(2, 10);
            if (bPlay)
            {
                PlayEffect(false);
            }
        }
        else if (mPrices[3] != null && mPrices[3] != null && mPlayerInfo.GetItemCount(mPrices[3].ID) >= mPrices[3].Count)
        {
            LotteryByCredit(3, 10);
            if (bPlay)
            {
                PlayEffect(false);
            }
        }
        else
        {
            Log.d("Not enough credit");
            UITipsMgr.Instance.ShowPayDlg(1, -1, (int)ProtoErrorCode.NOT_ENOUGH_DIAMOND);
        }
    }

    private void OnClickLotteryByCrdit(int btnCode, int index, bool isAgain = false)
    {
        if (btnCode == (int)MessageBoxType.Left)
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

    /// <summary>
    /// 请求抽奖
    /// </summary>
    /// <param name="index">价格序号：-1为免费单抽，0、1为单抽，2、3为十连</param>
    private void LotteryByCredit(int index, int num)
    {
        // 立即更新消费数据
        if (index == -1)
        {
            // Sets the repeat button's price label before the request goes out. After a free draw
            // the repeat shows price 0 if affordable, or when no second currency exists.
            if (mPrices[0] != null && mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count || mPrices[1] == null)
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
            // For a paid single in the first currency the holding must cover twice the price, the
            // current draw plus a repeat, before the repeat label keeps that currency; otherwise
            // it shows price 1.
            if (mPrices[0] != null && mPlayerInfo.GetItemCount(mPrices[0].ID) >= mPrices[0].Count * 2 || mPrices[1] == null)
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
        else if (mPrices[1] != null && index == 1)
        {
            FillText(mAgainLbl, mPrices[1].Count);
            UIUtility.FillSpesialIcon(mPrices[1].ID, mAgainImg);
        }
        else if (index == 2)
        {
            if (mPrices[2] != null && mPlayerInfo.GetItemCount(mPrices[2].ID) >= mPrices[2].Count * 2 || mPrices[3] == null)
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
        else if (mPrices[3] != null && index == 3)
        {
            FillText(mAgainLbl, mPrices[3].Count);
            UIUtility.FillSpesialIcon(mPrices[3].ID, mAgainImg);
        }

        // Sends the request, then restyles the cups on the outcome panel and rebinds the repeat
        // button. A money-changed event with code 0 is raised right after, so OnMoneyChage redraws
        // the top menu without waiting for the reply.
        Lottery(index, num);

        // 光特效调节
        Image imgLeft = this.FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupLeft");
        Image imgRight = this.FindElement<Image>(mOutcomePanel, "GrpCups/ImgCupRight");
        FillImage(imgLeft, "ui/comm/skin", "bar_anime_wine");
        FillImage(imgRight, "ui/comm/skin", "bar_anime_wine");

        // 再来一次
        RemoveAllButtonListeners(mBuyAgain);
        // The repeat button carries the draw count, 1 or 10, which OnBtnBuyAgain switches on.
        AddButtonEventListener(mBuyAgain, OnBtnBuyAgain, num);

        // 降低抽取动画与抽取请求返回之间的耦合，先行设置上限制
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.OnMoneyChanged, (int)0));
    }

    /// <summary>
    /// 向服务器发送抽奖请求
    /// </summary>
    /// <param name="index">价格序号</param>
    /// <param name="lotteryCnt">本次抽取数量</param>
    private void Lottery(int index, int lotteryCnt)
    {

        // Maps the price index to the server draw type: indexes 0 and 2 are type 1, while -1, 1
        // and 3 are type 2. The same type selects the base friendship used for crit labels.
        int type = 1;
        if (index == -1 || index == 1 || index == 3)
        {
            type = 2;
        }
        GetBaseFavourable(type);
        // The loading popup opens only when the request was sent; OnLotterySuccess closes it.
        int ret = mLottery.RequestLotterty(type, lotteryCnt);
        if (ret == (int)ProtoErrorCode.SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        // Blocks clicks on the outcome panel until FillItems finishes the reveal or a failed reply
        // turns input back on.
        if (mOutcomePanel != null)
        {
            UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", false);
        }
        
        // Hides the friendship group and resets its totals and queues while the request is
        // pending.
        FillFriendPart(false);
    }

    /// <summary>
    ///  根据抽奖类型获取基础友情度
    /// </summary>
    private void GetBaseFavourable(int type)
    {
        // Leaves mBaseFavourable at its previous value if the table for the activity group is
        // missing.
        EquipLotteryTable lottery = DataTableMgr.Instance.GetEquipLotteryTable(mLottery.ActivityGroupID);
        if (lottery != null)
        {
            // Type 1 uses Score1 and any other type uses Score2.
            if (type == 1)
            {
                mBaseFavourable = lottery.Score1;
            }
            else
            {
                mBaseFavourable = lottery.Score2;
            }
        }
    }

    /// <summary>
    /// 显示抽奖结果
    /// </summary>
    private void ShowProtoLotteryInfo()
    {
        // Returns early when there is no held reply, so the animation hook can call this even
        // after OnLotterySuccess has already shown the result.
        if (mCurLotteryResponse == null)
            return;

        // The reward processor is given the bonus item's ID as extra info;
        // ShowRewardProtoGetLottery reads it back as the first entry. The bonus item is processed
        // separately afterwards.
        RewardProcess.ProcessReward(RewardFrom.Lottery, mCurLotteryResponse.items, true, ShowRewardProtoGetLottery, new int[] { mCurLotteryResponse.add.item_id });
        RewardProcess.ProcessItemInfo(mCurLotteryResponse.add);
        // Cleared so a later call from the animation hook does not show the same result twice.
        mCurLotteryResponse = null;
    }

    private void ShowRewardProtoGetLottery(ProtoItemInfo[] diffRewards, int[] extraInfo)
    {
        // The menu is refreshed because the draw changed the currency totals.
        FillMenu(mTopMenu);
        // 因为ProtoItemInfo同VirtualItem结构一摸一样，顾重用代码逻辑
        FillOutcomePanel(PocHelper.ConvertArray<ProtoItemInfo, VirtualItem>(diffRewards, (a) => { return VirtualItem.Creator(a.item_id, a.item_type, a.item_num); }), extraInfo[0]);
    }

    /// <summary>
    /// 内容显示
    /// </summary>
    /// <param name="items">抽到的物品</param>
    /// <param name="expItemID">额外奖励的物品</param>
    private void FillOutcomePanel(VirtualItem[] items, int expItemID)
    {
        // The panel is hidden while it is rebuilt and shown again once the layout is set. Items
        // from the previous draw go back to the pool first.
        DisActiveGo(mOutcomePanel);
        // ---------物品列表
        CleanContent(ref mLotteryItems);

        int itemNum = 0;
        Image lblTitleAgain = this.FindElement<Image>(mOutcomePanel, "LblTitle");
        GridLayoutGroup grid = this.FindElement<GridLayoutGroup>(mOutcomePanel, "ImgFrame/GrpTen/GridContent");
        GameObject goBtnBuyAgain = FindElementGo(mOutcomePanel, "BtnBuyAgain");
        GameObject goImgBGPrice = FindElementGo(mOutcomePanel, "ImgBGPrice");
        float offsetY = 0f;
        VirtualItem vi = null;
        // One item is laid out as a single draw with centered alignment; any other length uses the
        // ten-draw offset and upper-left alignment, and its texts say ten.
        if (items.Length == 1)
        {
            offsetY = -235.4f;
            itemNum = 1;
            grid.childAlignment = TextAnchor.MiddleCenter;
        }
        else
        {
            // 10连
            offsetY = -301.3f;
            itemNum = 10;
            grid.childAlignment = TextAnchor.UpperLeft;
        }
        // The top row shows the bonus item, with its name colored by quality and multiplied by the
        // draw count in the text.
        vi = VirtualItem.Creator(expItemID);
        GameObject go = FindElementGo(mOutcomePanel, "ImgFrame/GrpTen/Top");
        Image imgIcon = this.FindElement<Image>(go, "ImgIcon");
        Image imgFrame = this.FindElement<Image>(go, "ImgFrame");
        UIUtility.FillIcon(vi, imgIcon);
        UIUtility.FillFrame(vi, imgFrame);
        if (imgIcon != null)
        {
            imgIcon.raycastTarget = true;
        }
        Button btnTemp = imgIcon.GetComponent<Button>();
        if (btnTemp == null && imgIcon != null)
        {
            btnTemp = imgIcon.gameObject.AddComponent<Button>();
        }
        else
        {
            RemoveAllButtonListeners(btnTemp);
        }
        // The two-argument call is UIBasePage's OnCilckShowItemInfo(Button, int), not this page's
        // object[] handler.
        AddButtonEventListener(btnTemp, (btn) =>
        {
            OnCilckShowItemInfo(btn, vi.ID);
        });

        FillText(this.FindElement<Text>(go, "Text_Num"),
            string.Format(KeywordsMgr.T("MSG_DRAWCARD_ADD_EXP_ITEM"), string.Format("<color={0}>{1}</color>", ColorInfo.rank[vi.Quality - 1], vi.Name), itemNum));
        FillText(this.FindElement<Text>(go, "Text"),
            string.Format(KeywordsMgr.T("MSG_DRAWCARD_BUY_NUM_GET"), itemNum));

        Text btnLabel = this.FindElement<Text>(mOutcomePanel, "BtnBuyAgain/LblCheck");
        FillText(btnLabel, string.Format(KeywordsMgr.T("MSG_DRAWCARD_BUYAGAIN"), itemNum));
        // 基础坐标随着单次抽奖和十连抽奖而发生动态改变
        RectTransform rect = goBtnBuyAgain.transform.GetComponent<RectTransform>();
        Vector2 v = goBtnBuyAgain.transform.GetComponent<RectTransform>().anchoredPosition;
        rect.anchoredPosition = new Vector2(v.x, offsetY);
        RectTransform rectBg = goImgBGPrice.transform.GetComponent<RectTransform>();
        Vector2 vbg = goImgBGPrice.transform.GetComponent<RectTransform>().anchoredPosition;
        rectBg.anchoredPosition = new Vector2(vbg.x, offsetY);
        RectTransform rectbg = mOutcomeBtnOk.transform.GetComponent<RectTransform>();
        Vector2 vok = mOutcomeBtnOk.transform.GetComponent<RectTransform>().anchoredPosition;
        rectbg.anchoredPosition = new Vector2(vok.x, offsetY);

        // The OK, repeat and price elements stay hidden until FillItems has revealed every item.
        DisActiveGo(mMidGo);
        DisActiveGo(mOutcomeBtnOk);
        // 默认隐藏按钮，然后隐藏界面
        DisActiveGo(goBtnBuyAgain);
        DisActiveGo(goImgBGPrice);
        ActiveGo(mOutcomePanel);

        // 这里会有渲染问题，动态设置层级
        Canvas canvas = this.FindElement<Canvas>(mRoot, "OutcomePanel");
        // The panel's canvas is raised to page order plus 3 so it draws above the mid and
        // friendship groups at plus 2.
        if (canvas != null)
        {
            canvas.overrideSorting = true;
            // 遮罩
            canvas.sortingOrder = this.SortingOrder + 3;
        }

        // 预览效果
        InitOutcomePanelEffect();

        // Items are revealed by a coroutine because equipment results wait for their scroll page
        // to close.
        StartCoroutine(FillItems(items));
    }

    private IEnumerator FillItems(VirtualItem[] items)
    {
        // The array is replaced at the start, so CleanContent on the next draw or on close returns
        // exactly these pooled objects.
        mLotteryItems = new GameObject[items.Length];
        for (int i = 0; i < mLotteryItems.Length; i++)
        {
            // Copies come from the pool keyed by the hidden template and are renamed with their
            // index to tell them apart.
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
            Button btnTemp = imgIcon.GetComponent<Button>();
            if (btnTemp == null && imgIcon != null)
            {
                btnTemp = imgIcon.gameObject.AddComponent<Button>();
            }
            else
            {
                RemoveAllButtonListeners(btnTemp);
            }
            int itemID = items[i].ID;
            // The click data is packed as the icon's RectTransform and the item ID, in the order
            // this page's OnCilckShowItemInfo unpacks.
            object[] objs = new object[2] { btnTemp.gameObject.GetComponent<RectTransform>(), itemID };
            AddButtonEventListener(btnTemp, OnCilckShowItemInfo, objs);

            mLotteryItems[i] = lotteryGo;

            FillText(lblNum, string.Empty + items[i].Count);
            FillText(lblName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[items[i].Quality - 1], items[i].Name));

            // Equipment opens a scroll page and clears isstop; the loop below then waits each
            // frame until a close event sets it. Other item types go on at once.
            if (items[i].Type == (int)EItemType.EQUIP)
            {
                isstop = false;
                JSONObject json = new JSONObject();
                json.AddField("overlap", true);
                json.AddField("equipID", items[i].ID);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EQUIP_GET_SCROLL, json);
            }
            else
            {
                isstop = true;
            }
            while (!isstop)
            {
                yield return 1;
            }

            MusicMgr.Instance.PlayUISound("UI_Equipment_jinglian", false);

            ActiveGo(lotteryGo);
            // 光芒
            EffectUtility.Instance.ShowEffectByVirtualItem(lotteryGo, items[i], this.EffectCfg, mEffectPONames, this.SortingOrder + 3, true);
            yield return new WaitForSeconds(0.1f);
        }

        // 显示确定再来一次按钮
        ActiveGo(mOutcomeBtnOk);
        // The OK, repeat and price elements appear only after the last item, so no choice can be
        // made halfway through the reveal.
        ActiveGo(FindElement<Button>(mOutcomePanel, "BtnBuyAgain").gameObject);
        ActiveGo(((FindElementGo(mOutcomePanel, "ImgBGPrice"))).gameObject);

        yield return 1;
        // Input on the panel is turned back on one frame after the buttons are shown, after
        // Lottery disabled it.
        if (mOutcomePanel != null)
        {
            UIUtility.EnableComponent(mOutcomePanel.transform, "GraphicRaycaster", true);
        }

        // 放最后动画特效信息
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.OnFinishReward, (int)0));
    }

    /// <summary>
    /// 清除之前创建的抽奖物品
    /// </summary>
    /// <returns></returns>
    private void CleanContent(ref GameObject[] content)
    {
        // A null or empty array means nothing to return, which is the case on the first draw.
        if (content == null || content.Length == 0)
        {
            return;
        }
        for (int i = 0; i < content.Length; i++)
        {
            // Hides each rarity effect child before the object goes back to the pool, so a reused
            // item does not show the previous item's glow.
            for (int j = 0; j < mEffectPONames.Length; j++)
            {
                GameObject goEff = FindElementGo(content[i], mEffectPONames[j]);
                DisActiveGo(goEff);
            }
            UIGameObjectPool.GarbageGameObject(mInstanceItem, content[i]);
        }
        // The caller's field is nulled through the ref, which stops a second call from returning
        // the same objects twice.
        content = null;
    }

    // 再来一次
    private void OnBtnBuyAgain(object obj)
    {
        // The S effect is switched off and the friendship group hidden as for a new draw, but the
        // buy handlers get false, so the repeat skips the chest animation and the reply is shown
        // as soon as it arrives.
        EffectUtility.Instance.ShowEffectNewSync(mGrpFriendSGo, this.EffectCfg, "EFX_drawcardUI_hero_s_loop_prefab", this.SortingOrder + 2, false);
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
            default:
                break;
        }
    }

    /// <summary>
    /// 确定按钮
    /// </summary>
    private void OnBtnOK()
    {
        // Returns early when the page is already disposed, because its fields have been nulled.
        if (IsDisposed)
            return;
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
        // Restores the lobby view hidden by PlayEffect, plays "DrawCardEnd", then replays the
        // queued friendship gains and redraws the menu through a money-changed event with code 0.
        mAnim.Play("DrawCardEnd");
        ShowFriendAni();
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.OnMoneyChanged, (int)0));
    }

    /// <summary>
    /// 预览奖励左按钮
    /// </summary>
    private void OnClickArrowLeft()
    {
        // 加载大商品图的时候无法点击
        if (mbLoadImage)
            return;

        // Wraps around at the start: with three hot items, index 0 moves to 2.
        mHotIndex--;
        if (mHotIndex < 0)
        {
            mHotIndex = mHotEquips.Count - 1;
        }
        mCurEquip = mHotEquips[mHotIndex];
        LoadBigImage();
        FillGrpInfo();
    }

    /// <summary>
    /// 预览奖励右按钮
    /// </summary>
    private void OnClickArrowRight()
    {
        // 加载大商品图的时候无法点击
        if (mbLoadImage)
            return;

        // Wraps around at the end: with three hot items, index 2 moves to 0.
        mHotIndex++;
        if (mHotIndex > mHotEquips.Count - 1)
        {
            mHotIndex = 0;
        }
        mCurEquip = mHotEquips[mHotIndex];
        LoadBigImage();
        FillGrpInfo();
    }

    // 中部信息详情预览
    private void OnClickInfo()
    {
        // Opens the shared equipment info page layered over this one for the previewed item.
        if (mCurEquip == null)
            return;

        JSONObject json = new JSONObject();
        json.AddField("overlap", true);
        json.AddField("itemId", mCurEquip.ID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_EQUIP_INFO, json);
    }

    /// <summary>
    /// 显示友情度动画和seek到最大值
    /// </summary>
    public void ShowFriendAni()
    {
        // Calls the crit path with the group visible, which animates whatever gains the last
        // lottery reply queued.
        FillFriendPart(true, true);
    }

    private void OnMoneyChage(CoreEvent evt)
    {
        // A success code redraws the top menu; any other code is passed to the shared server error
        // handler.
        int errorCode = (int)evt.Data;
        if (errorCode == (int)ProtoErrorCode.SUCCESS)
        {
            FillMenu(mTopMenu);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetPageCloseEvt(CoreEvent evt)
    {
        // A success code switches on the torch effect object under DrawCardFrame.
        int errorCode = (int)evt.Data;
        if (errorCode == (int)ProtoErrorCode.SUCCESS)
        {
            ActiveGo(FindElementGo(mRoot, "DrawCardFrame/fx_huoba_prefab"));
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnCilckShowItemInfo(object obj)
    {
        // Expects the two-entry array built in FillItems: entry 0 the RectTransform to anchor the
        // detail popup, entry 1 the item ID.
        object[] objs = (object[])obj;
        UIMessage.Instance.ShowDetailInfoByID((int)objs[1], (RectTransform)objs[0]);
    }

    /// <summary>
    /// Hook called by the base page when an animation effect should start; it returns false when
    /// the animator is missing and otherwise shows the chest effect chosen by PlayEffect.
    /// </summary>
    public override bool ActiveAnimEffect(string effectName)
    {
        // 若没有播放过一次抽取动画
        if (mAnim == null)
        {
            return false;
        }
        // 在开始动画的时候不让opanel可以被点击
        if (mBackButton != null)
        {
            // The back button is disabled while the chest plays; OnBtnOK and the failure branch of
            // OnLotterySuccess enable it again.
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

    /// <summary>
    /// Hook called when the animation effect should end; it hides the chest effect and releases the
    /// held result.
    /// </summary>
    public override bool DisActiveAnimEffect(string effectName)
    {
        // 若没有播放过一次抽取动画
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

        // Shows a reply that arrived during the animation; if none arrived yet, OnLotterySuccess
        // shows it once isPlayingEffect is cleared below.
        ShowProtoLotteryInfo();

        ActiveGo(TopMenu);

        isPlayingEffect = false;
        return true;
    }

    // 获取物品详情界面关闭的
    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        // A successful close sets isstop, letting FillItems reveal the next item.
        int errorCode = (int)evt.Data;
        if (errorCode == (int)ProtoErrorCode.SUCCESS)
        {
            isstop = true;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Runs every frame but does its work at most once a second, after the first status reply.
    /// </summary>
    private void Update()
    {
        // While no free draw is pending, the cost groups are checked again each second so they
        // follow changes in the player's currency.
        if (mbInitialized)
        {
            mUpdateSeconds += Time.deltaTime;
            if (mUpdateSeconds >= 1.0f)
            {
                // 免费值计算
                if (!mbIsDiamondFree)
                {
                    SubFillFreeContent();
                }

                // Remaining time is the end time minus the synced local time in ticks; a positive
                // value is formatted as days, hours, minutes and seconds.
                long ticks = mLottery.EndTime.Ticks - TimeSync.LocalDateTime.Ticks;
                if (ticks > 0)
                {
                    TimeSpan ts = new TimeSpan(ticks);
                    string str = string.Format(KeywordsMgr.T("MSG_SEVEN_DAY_DATA"), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
                    FillText(mLblEndTime, str);
                    // 最后5秒直接隐藏排行榜
                    if (ts.Days == 0 && ts.Hours == 0 && ts.Minutes == 0 && ts.Seconds <= 5)
                    {
                        // Within the last five seconds the rank panel is hidden.
                        DisActiveGo(mRankPage.BodyPage);
                    }
                }
                else
                {
                    // After the end time the label switches to the time-out text, the activity
                    // list is told to refresh and the page starts its closing animation.
                    FillText(mLblEndTime, KeywordsMgr.T("MSG_ACTIVITY_TIME_OUT"));
                    // 到期自动退出
                    DisActiveGo(FindElementGo(mFreeGo, "PointUIPage"));
                    EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.RefreshActivities2, null));

                    // 直接关闭界面
                    OnBtnBack();
                }

                mUpdateSeconds = 0.0f;
            }
        }
    }

}
