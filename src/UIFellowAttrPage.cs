/*
 * Drives the fellow detail page: a rotatable 3D avatar, a scrolling list of the player's fellows,
 * and tab panels for levelling and quality, star-up, skills and potential. Creator configures the
 * page, InitOpenParam picks the fellow and subscribes to server-reply events, InitializePage binds
 * the fixed buttons, and FillContent loads the tab panels asynchronously before InitLaterPart
 * wires and fills them. Clicks send requests through the current actor or its data objects, and
 * the CoreEvent replies refill the visible panel, queue floating attribute gains and play effects.
 * Potion use, skill levels and potential inspires are batched locally; Update flushes them on a
 * 1.5-second throttle, and switching fellow or closing forces them out. Close reports changed
 * fight power, destroys cached avatars and unsubscribes every event listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance lives on the UI manager's object (see Creator) and holds the selected fellow, the
/// open tab, the lazily loaded sub-pages and several counters for requests that have not yet been
/// sent.
/// </summary>
public class UIFellowAttrPage : UIBasePage
{
    #region Open Parameters
    /// <summary>
    /// Tab indices: they are the values of mCurType, the digit in the Tab0..Tab4 toggle names that
    /// SetTabShow compares against, and the cases of FillCurPart, so the three must stay in step.
    /// </summary>
    public const int OpenTypeCultive = 0;        //培养
    public const int OpenTypeStar = 1;            //升星
    public const int OpenTypeSkill = 2;            //技能            
    public const int OpenTypePotential = 3;        //潜能
    public const int OpenTypeBadge = 4;            //徽章                    
    public const int TAB_PAGE_NUM = 5;

    /// <summary>
    /// Stored in mUseExpItemType before a potion request so OnRequestItemUsePotion knows which
    /// button sent it: the auto level-up button replays the gained levels for attribute deltas,
    /// while tapped potions only clear mHasItem.
    /// </summary>
    public const int USE_EXP_ITEM_BY_ITEM = 0;
    public const int USE_EXP_ITEM_BY_AUTO = 1;
    #endregion

    #region Variables
    /// <summary>
    /// Set just before each potion request; read only by OnRequestItemUsePotion.
    /// </summary>
    private int mUseExpItemType = 0;
    /// <summary>
    /// Fellow level captured just before the one-click level-up request; the reply rewinds the
    /// level to this value and steps it forward again to collect per-level attribute deltas.
    /// </summary>
    private int mBeforeLevel = 0;

    /// <summary>
    /// Consumed by OnClickBadgeUpgradeGo, where 0 means nothing has been picked and a popup asks
    /// the player to choose.
    /// </summary>
    public int SelectedConsumeBadgeItem { get; set; }

    /// <summary>
    /// Sorted fellow list from InitOpenParam; list cell idx shows mPlayers[idx] and is named
    /// "actor" + idx, which OnClickPlayer parses back into this index.
    /// </summary>
    private List<PlayerActor> mPlayers = null;

    /// <summary>
    /// Fellow shown on every panel; replaced by OnClickPlayer and read by almost every fill method,
    /// so most of them assume it is non-null.
    /// </summary>
    public HeroPlayerActor mCurActor = null;
    private FellowData mFellowData = null;

    /// <summary>
    /// Which tab panel is open; each tab handler returns early when asked to open the panel already
    /// recorded here.
    /// </summary>
    private int mCurType = OpenTypeCultive;
    /// <summary>
    /// Receives the per-level gain text from SkillDesMgr.GetSkillDes; the skill-up handlers pass it
    /// on to ShowSkillEffect as floating labels.
    /// </summary>
    private string mAddDes = null;

    private GameObject mTopMenu = null;
    private GameObject mCurPart = null;

    /// <summary>
    /// True while GoSlider is animating; OnClickPotion stops the old animation before starting a
    /// new one when this is set.
    /// </summary>
    public bool mIsLevelUpAnim = false;

    private Coroutine SliderCoroutine = null;
    /// <summary>
    /// Reset to call_internal by every USE_POTION event, so the countdown in delayUsePotion
    /// restarts on each tap and the batched request goes out only after a quiet spell.
    /// </summary>
    private float mDelayUsePotion = 1.5f;        //延迟1.5s做经验丹消耗
    private Slider mFellowExpSlider = null;
    private Text mExpText;
    private GameObject mRoot = null;
    private GameObject mLightedImgLight = null;
    private GameObject mFellowInstance = null;
    private GameObject mGrpRight = null;
    private GameObject mCultivePart = null;
    private GameObject mStarUpPart = null;
    private GameObject mSkillPart = null;
    private GameObject mPotentialPart = null;
    private GameObject mGrpMid = null;
    private GameObject mBtnLightEffect = null;
    private GameObject mFellowAttrGo = null;
    /// <summary>
    /// Effect config found on the lazily loaded tab panel asset; panel effects (level up, skill up,
    /// potential balls) are spawned through it rather than through the page's own EffectCfg.
    /// </summary>
    private UIEffectCfg mPartEffectCfg = null;
    private InventoryData mInventory = null;

    private LoopVerticalScrollRect mFellowListScrollRect = null;
    private GameObject mFellowListGo = null;

    /// <summary>
    /// Handle of the running LoadAvatar coroutine; a new load starts only while this is null, and
    /// LoadAvatar resets it when it finishes.
    /// </summary>
    private Coroutine mLoadAvartar = null;
    /// <summary>
    /// Handle of the running delayUsePotion countdown, so repeated taps extend the countdown
    /// instead of starting a second one.
    /// </summary>
    private Coroutine mDelayUsePotionCor = null;

    /// <summary>
    /// While true, RequestItemUsePotion has something to send and OnClickLevelUpOneLevel refuses to
    /// run; cleared on a successful by-item reply and in Close.
    /// </summary>
    public bool mHasItem = false;    //记录是否有经验丹消耗
    /// <summary>
    /// Gold needed for the "up to five levels" skill button, summed by FillSkillInfo for display
    /// and recomputed by OnClickLearnSkillFive at click time.
    /// </summary>
    public int FiveCost;

    /// <summary>
    /// Item ID to count of exp potions tapped but not yet sent; RequestItemUsePotion turns each
    /// pair into one VirtualItem and empties the map.
    /// </summary>
    public Dictionary<int, int> DicItemUsed = new Dictionary<int, int>();

    #region 技能升级参数
    /// <summary>
    /// Per skill slot, the number of levels already applied locally but not yet sent;
    /// CallLearnSkill sends the whole array in one request and zeroes it.
    /// </summary>
    private int[] mSkillSeqs = new int[4];
    /// <summary>
    /// Clicks batched since the last skill request; reaching max_cache_num makes CallLearnSkill
    /// send without waiting for the interval.
    /// </summary>
    private int curCallNum = 0;
    private GameObject StarUpPage = null;
    #endregion

    #region Avatar加载
    /// <summary>
    /// Set while LoadAvatar waits for the asset callback; part of mbLoading, which blocks closing.
    /// </summary>
    bool mIsLoadingAvatar = false;

    private GameObject mSceneParent = null;
    private GameObject mPlatForm = null;
    private Camera mCamera = null;

    /// <summary>
    /// Avatar objects already loaded, keyed by the loaded object's name; LoadAvatar reuses an entry
    /// when the fellow's prefab name matches, and Close destroys them all.
    /// </summary>
    private Dictionary<string, GameObject> mLoadedAvatars = new Dictionary<string, GameObject>();
    #endregion


    /// <summary>
    /// True from an accepted skill request until OnSkillUpEvt arrives; both skill buttons ignore
    /// clicks meanwhile.
    /// </summary>
    private bool mDoSkillUp = false;

    //提升战力参数
    private LocalPlayerInfoData mLocal = null;
    /// <summary>
    /// Player fight power captured when the page opens; Close compares it to decide whether to
    /// request an update and report the leaderboard score.
    /// </summary>
    private int mOldFightPower = 0;
    //榜单计算参数
    private List<int[]> mOldFellowFightPowers = null;

    /// <summary>
    /// True while the tab panel asset is loading; part of mbLoading.
    /// </summary>
    private bool mLoadAttrPart = false;
    /// <summary>
    /// Set at the end of the first InitLaterPart, so toggle and button listeners are added once
    /// even though InitLaterPart can run again on later shows.
    /// </summary>
    private bool mHasInitLaterPart = false;
    /// <summary>
    /// Index of the list cell that was last drawn highlighted for mCurActor.
    /// </summary>
    private int mHighLightPos = -1;    //在伙伴列表中要高亮一个英雄的位置

    #region 消息机参数
    /// <summary>
    /// Handles returned by UIManager.PopupAnimLoading for outstanding requests; CleanAnimLoading
    /// closes any handle above 0 and resets it to -1.
    /// </summary>
    private int mIndexFellowData = -1;
    private int mIndexRolePotentialData = -1;
    private int mIndexPlayerActor = -1;

    /// <summary>
    /// Current fellow's combat power captured before a star-up request; the star-up result page
    /// shows it plus the difference to the new power.
    /// </summary>
    private int mOldCombatPower = 0;
    #endregion

    #region 点战技能参数
    private float mLastCallLearnSkillTime = 0f;
    /// <summary>
    /// Minimum gap between two batched skill-up or potential requests; also reused as the potion
    /// countdown length.
    /// </summary>
    private const float call_internal = 1.5f;            //两次调用技能升级协议的时间之间最小间隔1.5秒
    /// <summary>
    /// Number of batched clicks after which a request is sent even before call_internal has passed.
    /// </summary>
    private const int max_cache_num = 10;                //一次请求升级可升级的技能数量的最大缓存数           
    #endregion 


    /// <summary>
    /// Red point refresh timer: -1 means idle, 0 starts counting in CheckTabRedPoint, and once the
    /// value exceeds mNeedWaitTime the tab red points are refreshed and the timer returns to -1.
    /// </summary>
    private float mWaitTime = -1f;
    private float mNeedWaitTime = 2f;
    /// <summary>
    /// Skill slot shown in the skill panel; the default 3 is the ultra skill, which FillSkillInfo
    /// replaces with 0 for role marks not greater than A.
    /// </summary>
    private int mCurSkillSeq = 3;

    #region 潜能激活参数
    /// <summary>
    /// Inspire count batched since the last potential request (1 per single click, 5 per five-times
    /// click).
    /// </summary>
    private int mStimulateTimes = 0;
    /// <summary>
    /// Kind of the batched inspires: 1 for single, 2 for five-times; a request carries one kind, so
    /// switching kind forces out the pending batch first.
    /// </summary>
    private int mCurInspireType = 0;
    /// <summary>
    /// Chosen inspire tier, 1-based; SetStimulateLevel stores its 0-based argument plus one.
    /// </summary>
    private int StamulateLevel = 1;
    private int curCallPotentialInspireCNum = 0;
    private float mLastCallPotentialInspireTime = 0f;
    #endregion

    #region 动画控制
    /// <summary>
    /// Set while a reward animation or result page is playing; the upgrade buttons, fellow
    /// switching and closing ignore clicks while it is true.
    /// </summary>
    bool mbDoingAnim = false;
    #endregion

    #region 展示突破成功页参数
    GameObject QualityUpPage = null;

    /// <summary>
    /// Original height of the quality-up attribute box and the original y of its before/after/arrow
    /// items, captured at load and restored for Blue and Purple results.
    /// </summary>
    float mSizeDeltaY;
    float mLocalPositionY;
    RectTransform mAttributeRect;
    GameObject mBeforeGo;
    GameObject mAfterGo;
    GameObject mArrowGo;
    #endregion
    #region  动态显示属性参数
    /// <summary>
    /// One floating "+value" label waiting in attrQueue: an attribute ID and its positive gain.
    /// </summary>
    struct DeltaAttr
    {
        public int id;
        public int delta;
    }
    /// <summary>
    /// Holds a combat power snapshot after SetOldAttr and the gain since that snapshot after
    /// SetDeltaAttr.
    /// </summary>
    private int deltaFightForce = 0;
    private bool showMainAttr = false;
    /// <summary>
    /// Attribute values captured by SetOldAttr before an upgrade; SetDeltaAttr and GetDeltaAttr
    /// subtract them from the current values.
    /// </summary>
    private Dictionary<int, int> oldAttrDic = new Dictionary<int, int>();
    /// <summary>
    /// Attribute values before the hypothetical star-up in the FillStarUpPart preview.
    /// </summary>
    private Dictionary<int, int> nowAttrDic = new Dictionary<int, int>();
    /// <summary>
    /// Hidden template under GrpChange that AttrFly clones for each floating attribute label.
    /// </summary>
    private GameObject origeAttrGo = null;
    private Coroutine attrFlyCor = null;
    /// <summary>
    /// Gains waiting to float; filled by SetDeltaAttr, drained one per second by AttrFly, and
    /// cleared on fellow switch and Hide.
    /// </summary>
    private Queue<DeltaAttr> attrQueue = new Queue<DeltaAttr>();
    #endregion 
    #region    徽章参数
    /// <summary>
    /// Zero sends OnClickBadgeUpgradeGo to the find-path dialog for the equipped badge instead of
    /// an upgrade request.
    /// </summary>
    private int upgradeItemCount = 0;
    #endregion


    #endregion

    #region Functions
    /// <summary>
    /// 判断资源加载器是否在下载Avatar
    /// </summary>
    private bool mbLoading
    {
        // True while either the avatar or the tab panel asset is still loading; OnClickClose does
        // nothing until both finish.
        get { return mIsLoadingAvatar || mLoadAttrPart; }
    }

    /// <summary>
    /// Factory for the UI manager: adds the page as a component on the manager's own object and
    /// sets the page flags.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIFellowAttrPage page = UIManager.Instance.gameObject.AddComponent<UIFellowAttrPage>();
        page.PageID = UIPageIDs.PAGE_ID_FELLOW_DETAIL;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsShow3DBackground = false;
        page.PageAnimInType = (int)UIPageAnimType.ID_TYPE_FROM_RIGHT;
        page.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        // Asset given as "bundle:prefab"; InitializePage looks up the root by the same prefab
        // name.
        page.StrAssetBundle = new string[1] { "ui/fellow:NewFellowDetailUIPage" };
        return page;
    }

    /// <summary>
    /// When the connection drops, the requesting flags on the fellow inventory and on the current
    /// actor and its potential data are cleared, so later requests are not held back waiting for
    /// replies that will not come.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.FellowInventory.IsRequesting = false;

        if (mCurActor != null)
        {
            mCurActor.PotentialData.IsRequesting = false;
            mCurActor.IsRequesting = false;
        }
    }

    //<summary>
    //初始化数据
    //</summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        // opentype selects the starting tab; without it the page opens on the cultivate tab.
        if (OpenPara.HasField("opentype"))
        {
            mCurType = (int)OpenPara.GetField("opentype").n;
        }
        else
        {
            mCurType = OpenTypeCultive;
        }

        if (OpenPara.HasField("ID"))
        {
            // The "as" cast yields null when the found fellow is not a HeroPlayerActor, and the
            // fallback below then picks the first fellow.
            mCurActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow((int)OpenPara.GetField("ID").n) as HeroPlayerActor;
        }

        CanPlaySound = false;
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mInventory = GameMgr.Instance.LocalPlayerInfo.Inventory;
        mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        // Sorting comes before GetAllFellow so the list cells and the indices OnClickPlayer parses
        // follow the sorted order.
        mFellowData.Sort();

        mPlayers = mFellowData.GetAllFellow();
        if (mPlayers != null && mPlayers.Count > 0 && mCurActor == null)
        {
            mCurActor = mPlayers[0] as HeroPlayerActor;
        }
        // Subscriptions made here are undone by RemoveEvent in Close, so each open and close pair
        // stays balanced.
        RegisteEvent();
        mOldFightPower = GameMgr.Instance.LocalPlayerInfo.FightPower;
        // The snapshots taken below are compared in Close to decide which fight power updates to
        // send.
        mOldFellowFightPowers = mLocal.FetchFellowFightPowers();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("NewFellowDetailUIPage");
        mGrpMid = FindElementGo(mRoot, "GrpMid");
        mTopMenu = FindElementGo(mRoot, "TopMenu");
        InitMenu(mTopMenu);
        Button button = FindElement<Button>(mTopMenu, "BtnBack");
        // Listeners are cleared before each bind so a page that is initialized again does not fire
        // the handler twice per click.
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickClose);

        button = FindElement<Button>(mGrpMid, "GrpTitle/BtnInfo");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickInfo);

        button = FindElement<Button>(mGrpMid, "GrpTitle/BtnSuit");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickResetData);

        button = FindElement<Button>(mGrpMid, "GrpTitle/BtnRelation");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickShowRelation);

        // Here button still refers to BtnRelation, which is forced visible.
        if (button != null)
        {
            ActiveGo(button.gameObject);
        }
        // The details mask starts hidden.
        GameObject mask = FindElementGo(mGrpMid, "Mask");
        DisActiveGo(mask);

        GameObject imgBackGround = FindElementGo(mRoot, "ImgBackground");
        // Horizontal drags on the background rotate the avatar platform through OnDragFellow.
        UIEventTriggerListener listener = imgBackGround.AddComponent<UIEventTriggerListener>();
        listener.onDrag = OnDragFellow;
        GameObject clickBtn = FindElementGo(mGrpMid, "ClickModelBtn");
        TouchPointerEvent pointEvt = clickBtn.GetComponent<TouchPointerEvent>();
        if (pointEvt == null)
        {
            pointEvt = clickBtn.AddComponent<TouchPointerEvent>();
        }
        // The model button's touch component gets this page; the DoTouchFunction override above
        // opens the info page for a touch.
        pointEvt.mUIPage = this;
        pointEvt.Initialize();
    }

    public override void DoTouchFunction(object param, int index)
    {
        base.DoTouchFunction(param, index);
        OnClickInfo();
    }

    /// <summary>
    /// Per-frame polling, only while shown: flush batched skill levels, flush batched potential
    /// inspires, then advance the red point timer.
    /// </summary>
    private void Update()
    {
        if (!mIsShowed)
        {
            return;
        }
        CheckLearnSkill();
        CheckPotentialInspire();
        CheckTabRedPoint();
    }

    #region Event
    /// <summary>
    /// Replies from the server and local notices arrive as CoreEvents; every listener added here
    /// has a matching removal in RemoveEvent.
    /// </summary>
    private void RegisteEvent()
    {
        EventMgr.Instance.AddEventListener((int)CoreEventType.USE_POTION, OnClickPotion);
        EventMgr.Instance.AddEventListener((int)CoreEventType.REQ_ITEM_USE, OnRequestItemUsePotion);
        EventMgr.Instance.AddEventListener((int)CoreEventType.RESPONSE_UPGRADE_SKILL, OnSkillUpEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.SELL_ITEM, OnSellItem);
        EventMgr.Instance.AddEventListener((int)CoreEventType.RESPONSE_STAR_UP, OnStarUpEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.ANGLE_UP, OnAngleUpEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.SERVER_UPDATE_RESOURCE, OnMoneyChage);
        EventMgr.Instance.AddEventListener((int)CoreEventType.RESPONSE_QUALITY_UP, OnQualityUpEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.RESPONSE_UPGRADE_POTENTIAL, OnPotentialEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.INVENTORY_DATA_FRESH, OnInventoryFresh);
        EventMgr.Instance.AddEventListener((int)CoreEventType.REQ_RESET_ATTR, OnReSetEvt);
        EventMgr.Instance.AddEventListener((int)CoreEventType.SHOW_HERO_DETAIL_UI, OnFellowRefreshInfo);
    }

    /// <summary>
    /// Reply to the attribute reset request: on success the list, header and open panel are
    /// refilled and a red point refresh is scheduled; errors go to the shared server error popup.
    /// </summary>
    private void OnReSetEvt(CoreEvent evt)
    {
        Log.d("Hello OnReSetEvt: {0}", evt.Data);
        int err = (int)evt.Data;
        if (err == (int)ErrorCodeEnum.ErrorCode.Success)
        {
            FillFellowList();
            FillGrpInfo();
            FillCurPart();
            mWaitTime = 0f;
            // The hero show type is refreshed only when the actor's operate function type is
            // Operate.
            if (mCurActor.GetOperateFuncType == ActorShowFunType.Operate)
            {
                UIGameObjectPool.SetHeroShowType(mCurActor.RoleMarkStr, PlayerActorUtil.GetQualityRank(mCurActor.Quality));
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }
    #endregion 


    /// <summary>
    /// 初始化后期加载的资源
    /// </summary> 
    private void InitLaterPart()
    {
        mFellowListGo = FindElementGo(mRoot, "FellowAttrLaterLoad/ImgFrame/ScrollRectContent");
        if (mFellowListGo != null)
        {
            mFellowListScrollRect = mFellowListGo.GetComponent<LoopVerticalScrollRect>();
            mFellowListScrollRect.CellCallback = OnUpdateFellowCellData;
            // The loop scroll asks OnUpdateFellowCellData to fill each visible cell, so the count
            // must match mPlayers.
            mFellowListScrollRect.totalCount = mPlayers == null ? 0 : mPlayers.Count;
        }

        GameObject tabGo = FindElementGo(mGrpRight, "TabAll");
        Toggle tab = FindElement<Toggle>(tabGo, "Tab0");
        if (!mHasInitLaterPart)
        {
            AddToggleEventListener(tab, OnClickTabCultive);
        }
        // Turning the toggle on can call OnClickTabCultive, which returns at once because mCurType
        // already names this tab; mCurPart is set directly here instead.
        if (mCurType == OpenTypeCultive)
        {
            mCurPart = mCultivePart;
            tab.isOn = true;
        }

        tab = FindElement<Toggle>(tabGo, "Tab1");
        if (!mHasInitLaterPart)
        {
            AddToggleEventListener(tab, OnClickTabStar);
        }
        if (mCurType == OpenTypeStar)
        {
            mCurPart = mStarUpPart;
            tab.isOn = true;
        }

        tab = FindElement<Toggle>(tabGo, "Tab2");
        if (!mHasInitLaterPart)
        {
            AddToggleEventListener(tab, OnClickTabSkill);
        }
        if (mCurType == OpenTypeSkill)
        {
            mCurPart = mSkillPart;
            tab.isOn = true;
        }

        tab = FindElement<Toggle>(tabGo, "Tab3");
        GameObject lockBlackGo = FindElementGo(tab.gameObject, "ImgLockBlack");
        // Clicking the lock overlay explains how the potential function unlocks; the overlay shows
        // and the toggle is disabled while the function is closed.
        UIUtility.SetGameObjectButton(lockBlackGo, () => { OnclickLockBlack(FunctionID.FellowPotential); });
        if (UIManager.Instance.CheckFunction(FunctionID.FellowPotential))
        {
            DisActiveGo(lockBlackGo);
            tab.enabled = true;
        }
        else
        {
            ActiveGo(lockBlackGo);
            tab.enabled = false;
        }
        if (!mHasInitLaterPart)
        {
            AddToggleEventListener(tab, OnClickTabPotential);
        }
        if (mCurType == OpenTypePotential)
        {
            mCurPart = mPotentialPart;
            tab.isOn = true;
        }

        // Each Init call shows or hides its panel by mCurType, then FillCurPart fills only the
        // visible one.
        InitCultivePart();
        InitSkillPart();
        InitStarUpPart();
        InitPotentialPart();
        FillCurPart();
        // Starting the timer at 0 refreshes the tab red points about two seconds later.
        mWaitTime = 0f;
        FillFellowList();

        // Tells the newbie guide that the tab panel is ready.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEventType.NOTICE_NEWER_GUIDE, 0));
        Log.d("7事件-------------InitLaterPart()--------------7777777777777");
        mHasInitLaterPart = true;
    }

    /// <summary>
    /// 初始化培养
    /// </summary>
    private void InitCultivePart()
    {
        // Only the panel matching mCurType is shown; the rest start hidden.
        if (mCurType == OpenTypeCultive)
        {
            ActiveGo(mCultivePart);
        }
        else
        {
            DisActiveGo(mCultivePart);
        }

        if (!mHasInitLaterPart)
        {
            // The exp slider is cached once; OnClickPotion animates it and StopLevelAnim resets
            // it.
            mFellowExpSlider = FindElement<Slider>(mCultivePart, "GrpUp/SliderFellowStone");

            Button button = FindElement<Button>(mCultivePart, "GrpDown/NoMax/BtnGo");
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickQualityUp);

            //升级按钮
            button = FindElement<Button>(mCultivePart, "GrpUp/BtnGo");
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickLevelUpOneLevel);
        }
    }
    /// <summary>
    /// 初始化升星
    /// </summary>
    private void InitStarUpPart()
    {
        if (mCurType == OpenTypeStar)
        {
            ActiveGo(mStarUpPart);
        }
        else
        {
            DisActiveGo(mStarUpPart);
        }

        if (!mHasInitLaterPart)
        {

            Button button;
            button = FindElement<Button>(mStarUpPart, "ImgFrame/GrpPiece/BtnGo");
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickStarUp);

            Image img = FindElement<Image>(mStarUpPart, "ImgFrame/GrpPiece/BtnGo");
            // Grey button when the fellow has no soul stones, normal otherwise; set once, and
            // FillStarUpPart later repaints the button by max star instead.
            if (mCurActor.Soul <= 0)
            {
                FillImage(img, "res/atlas_newcommon", "btn_grey");
            }
            else
            {
                FillImage(img, "res/atlas_newcommon", "btn_normal");
            }

            // The whole piece area is a button that opens the find-path dialog for this fellow's
            // soul stones.
            button = FindElement<Button>(mStarUpPart, "ImgFrame/GrpPiece");
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickSoulFind);
        }
    }

    /// <summary>
    /// 初始化技能
    /// </summary>
    private void InitSkillPart()
    {
        if (mCurType == OpenTypeSkill)
        {
            ActiveGo(mSkillPart);
        }
        else
        {
            DisActiveGo(mSkillPart);
        }

        if (!mHasInitLaterPart)
        {
            // Both single-level buttons (common and ultra) share OnClickLearnSkill, which acts on
            // mCurSkillSeq rather than on which button was pressed.
            Button button = FindElement<Button>(mSkillPart, string.Format("ImgFrameRight/GrpSkill/LblNoMax/BtnGo"));
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickLearnSkill);

            button = FindElement<Button>(mSkillPart, string.Format("ImgFrameRight/GrpSkill/LblNoMaxFive/BtnGo"));
            RemoveAllButtonListeners(button);
            AddButtonEventListener(button, OnClickLearnSkillFive);


            button = FindElement<Button>(mSkillPart, string.Format("ImgFrameRight/GrpSSkill/LblNoMax/BtnGo"));
            RemoveAllButtonListeners(button);

            AddButtonEventListener(button, OnClickLearnSkill);

            // The slot buttons are named Btn0..Btn3; OnClickSkill reads the digit at character 3
            // of the name as the slot.
            for (int i = 0; i < 4; i++)
            {
                button = FindElement<Button>(mSkillPart, string.Format("ImgFrameRight/GridContent/Btn{0}", i));
                RemoveAllButtonListeners(button);
                AddButtonEventListener(button, OnClickSkill);
            }
        }
    }

    /// <summary>
    /// Popups for locked features; other IDs are ignored.
    /// </summary>
    private void OnclickLockBlack(int functionId)
    {
        switch (functionId)
        {
            case FunctionID.BadgeSystem:
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.BadgeSystem));
                break;
            case FunctionID.FellowPotential:
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.FellowPotential));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 初始化潜能
    /// </summary>
    private void InitPotentialPart()
    {
        if (mCurType == OpenTypePotential)
        {
            ActiveGo(mPotentialPart);
        }
        else
        {
            DisActiveGo(mPotentialPart);

        }

        Button button;
        // Tier buttons are named Level0..Level2; OnClickPotentialLevel reads the digit at
        // character 5 of the name as the 0-based tier.
        for (int i = 0; i < 3; i++)
        {
            button = FindElement<Button>(mPotentialPart, "GrpStimulate/Level" + i);
            AddButtonEventListener(button, OnClickPotentialLevel);
        }

        button = FindElement<Button>(mPotentialPart, "GrpStimulate/BtnStimulate");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickStimulate);

        button = FindElement<Button>(mPotentialPart, "GrpStimulate/BtnStimulate5");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickStimulate5);

        button = FindElement<Button>(mPotentialPart, "GrpStimulate/BtnStimulate5Lock");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnClickStimulateLock);
    }

    /// <summary>
    /// 填充界面
    /// </summary>
    public override void FillContent()
    {
        // Order matters: the header and relation red point use mCurActor, Show starts the 3D scene
        // and avatar, and LoadAttrPart loads or reuses the tab panels.
        base.FillContent();

        FillTopMenu();
        FillGrpInfo();
        CheckRelationRedPoint();
        Show();
        LoadAttrPart();
        CanPlaySound = true;
    }

    /// <summary>
    /// Besides the base show, tells the badge main page to disable itself and prepares the 3D hero
    /// scene.
    /// </summary>
    public override void Show()
    {
        base.Show();

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEventType.NOTICE_BADGE_MAIN_PAGE_DISABLE, 0));
        InitHeroScene();
    }

    /// <summary>
    /// Also sets the red point timer to its threshold, so CheckTabRedPoint refreshes the tab red
    /// points within a frame or two instead of after two seconds.
    /// </summary>
    private void CheckRelationRedPoint()
    {
        if (mCurActor == null)
        {
            return;
        }

        GameObject btn = FindElementGo(mGrpMid, "GrpTitle/BtnRelation");
        RedPointMgr.Instance.AddRedPoint(btn, btn.GetComponent<RectTransform>(), ERedPointIDs.EID_HAVE_RELATIONS_CAN_ACTIVE, mCurActor.ID);
        mWaitTime = mNeedWaitTime;
        FillFellowList();
    }

    /// <summary>
    /// First call loads the panel asset asynchronously and OnLaterLoadPartLoad continues with
    /// InitLaterPart; later calls reuse the loaded panels directly.
    /// </summary>
    private void LoadAttrPart()
    {
        if (mFellowAttrGo == null)
        {
            mLoadAttrPart = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/fellow", "FellowAttrLaterLoad", OnLaterLoadPartLoad);
        }
        else
        {
            InitLaterPart();
        }
    }

    /// <summary>
    /// Enables or disables all five tab toggles; ShowQualityUp disables them during its effect so
    /// the tab cannot change mid-animation.
    /// </summary>
    private void SetToggle(bool b)
    {
        GameObject go = FindElementGo(mGrpRight, "TabAll");
        Toggle t = FindElement<Toggle>(go, "Tab0");
        if (t != null)
        {
            t.enabled = b;
        }
        t = FindElement<Toggle>(go, "Tab1");
        if (t != null)
        {
            t.enabled = b;
        }
        t = FindElement<Toggle>(go, "Tab2");
        if (t != null)
        {
            t.enabled = b;
        }
        t = FindElement<Toggle>(go, "Tab3");
        if (t != null)
        {
            t.enabled = b;
        }
        t = FindElement<Toggle>(go, "Tab4");
        if (t != null)
        {
            t.enabled = b;
        }
    }

    /// <summary>
    /// Writes the cost count in white when the player holds at least item.Count of the item (by ID
    /// and type), else in red with a red gradient, and returns whether the amount is enough.
    /// </summary>
    private bool FillCostVirtualItemText(Text lb, ItemData item)
    {
        int count = GameMgr.Instance.LocalPlayerInfo.GetItemCount(item.ID, item.Type);
        if (count >= item.Count)
        {
            FillText(lb, string.Format("<color={0}>{1}</color>", "#ffffff", item.Count));
            if (lb != null)
            {
                GradientWithShadow gw = lb.gameObject.GetComponent<GradientWithShadow>();
                if (gw != null)
                {
                    gw.SetTopAndBottomColor(Color.white);
                }
            }
            return true;
        }
        else
        {
            FillText(lb, string.Format("<color={0}>{1}</color>", "#f43e35", item.Count));
            if (lb != null)
            {
                GradientWithShadow gw = lb.gameObject.GetComponent<GradientWithShadow>();
                if (gw != null)
                {
                    gw.SetTopAndBottomColor(Color.red);
                }
            }
            return false;
        }
    }

    /// <summary>
    /// 填充培养面板
    /// </summary>
    private void FillCultivePart()
    {
        Image img;
        Text lb;
        GameObject preBtnGo;
        preBtnGo = FindElementGo(mCultivePart, "GrpUp");
        if (mFellowExpSlider != null)
        {
            // ExpMax of 0 shows a full bar rather than dividing by zero.
            if (mCurActor.ExpMax > 0)
            {
                mFellowExpSlider.value = (float)mCurActor.Exp / (float)mCurActor.ExpMax;
            }
            else
            {
                mFellowExpSlider.value = 1;
            }
        }
        if (mExpText == null)
        {
            mExpText = FindElement<Text>(preBtnGo, "SliderFellowStone/Amount");
        }
        // At max level the label shows the max-level text instead of an Exp/ExpMax ratio.
        if (GameMgr.Instance.LocalPlayerInfo.IsLevelMax(mCurActor.Level))
        {
            FillText(mExpText, KeywordsMgr.T("HAD_MAX_LEVEL"));
        }
        else
        {
            FillText(mExpText, string.Format("{0}/{1}", mCurActor.Exp, mCurActor.ExpMax));
        }

        lb = FindElement<Text>(preBtnGo, "SliderFellowStone/LV");
        FillText(lb, "Lv." + mCurActor.Level);

        lb = FindElement<Text>(preBtnGo, "SliderFellowStone/MaxLevel");
        FillText(lb, string.Format(KeywordsMgr.T("MSG_FELLOWINFO_MAX_FELLOW_LEVEL"), mCurActor.LevelMax));

        FillPotion();

        GameObject parent;
        parent = FindElementGo(mCultivePart, "GrpDown");
        GameObject max = FindElementGo(parent, "Max");
        GameObject noMax = FindElementGo(parent, "NoMax");
        GameObject btn = FindElementGo(noMax, "BtnGo");
        GameObject btnNo = FindElementGo(noMax, "BtnNo");
        // The Max group replaces the cost area once the fellow reaches the highest quality it can
        // have.
        if (mCurActor.Quality >= EnumInfo.PlayerActorQualityInfo.GetMaxFellowQuality(mCurActor))
        {
            ActiveGo(max);
            DisActiveGo(noMax);
        }
        else
        {
            DisActiveGo(max);
            ActiveGo(noMax);

            bool enough = true;
            img = FindElement<Image>(noMax, "GrpCost/Image");
            UIUtility.FillSpesialIcon(mCurActor.QualityUpMoneyID, img);

            lb = FindElement<Text>(noMax, "GrpCost/LblNum");
            ItemData costItem = mCurActor.QualityData.MoneyCost;
            FillCostVirtualItemText(lb, costItem);

            lb = FindElement<Text>(noMax, "BtnNo/Text");
            int QualityLimitLevel = mCurActor.QualityData.LevelLimit;
            // Below the quality's level limit the grey button shows the required level in red and
            // the go button stays hidden.
            if (mCurActor.Level < QualityLimitLevel)
            {
                enough = false;
                FillText(lb, string.Format("<color={0}>{1}</color>", "#f43e35", string.Format(KeywordsMgr.T("MSG_FELLOW_LEVEL_NEED"), QualityLimitLevel)));
            }

            // GrpPotionKind is a hidden template; material slots are clones named GrpPotionKind0,
            // GrpPotionKind1 and so on, created the first time they are needed and reused
            // afterwards.
            GameObject parentPotion = FindElementGo(noMax, "GrpPotion/ScrollRectContent/GridContent");
            GameObject potionKind = FindElementGo(parentPotion, "GrpPotionKind");
            DisActiveGo(potionKind);
            // Child count taken before cloning, template included; it bounds the hiding loop
            // below.
            int oriPotionKindCnt = parentPotion.transform.childCount;
            List<VirtualItem> qualityMaterials = mCurActor.QualityData.Materials;

            for (int i = 0; i < qualityMaterials.Count; i++)
            {
                GameObject potion = FindElementGo(parentPotion, "GrpPotionKind" + i);
                if (potion == null)
                {
                    potion = GameObject.Instantiate(potionKind) as GameObject;
                    // Unity's SetParent keeps world scale by default, so the template's local
                    // scale is copied back.
                    potion.transform.SetParent(potionKind.transform.parent);
                    potion.transform.localScale = potionKind.transform.localScale;
                    potion.name = "GrpPotionKind" + i;
                }

                ActiveGo(potion);

                img = FindElement<Image>(potion, "ImgPotion");
                UIUtility.FillIcon(qualityMaterials[i], img);

                img = FindElement<Image>(potion, "ImgFrame");
                UIUtility.FillFrame(qualityMaterials[i], img);

                int has = mInventory.GetItemQuantity(qualityMaterials[i].ID);

                lb = FindElement<Text>(potion, "LblAmount");
                GameObject plus = FindElementGo(potion, "ImgPlus");

                // Enough material: the slot shows a detail tip on click. Not enough: a red count,
                // a plus sign and a find-path dialog.
                if (has >= qualityMaterials[i].Count)
                {
                    FillText(lb, string.Format("{0}/{1}", UIUtility.ShowItemCount(has), qualityMaterials[i].Count.ToString()));
                    UIBasePage.DisActiveGo(plus);

                    Button pot = potion.GetComponent<Button>();
                    if (pot != null)
                    {
                        UIBasePage.RemoveAllButtonListeners(pot);
                        AddButtonEventListener(pot, OnClickShowTip, new object[] { qualityMaterials[i].ID, pot });
                    }
                }
                else
                {
                    UIBasePage.ActiveGo(plus);
                    FillText(lb, string.Format("<color={0}>{1}</color>/{2}", "#f43e35", UIUtility.ShowItemCount(has), qualityMaterials[i].Count.ToString()));
                    Button pot = potion.GetComponent<Button>();
                    if (pot != null)
                    {
                        UIBasePage.RemoveAllButtonListeners(pot);
                        VirtualItem item = qualityMaterials[i];
                        AddButtonEventListener(pot, OnClickShowPath, item);
                    }
                }
            }

            // Hides clones left over from a fellow needing more materials. Example: three clones
            // plus the template give 4 children; with 2 materials now, GrpPotionKind2 is hidden
            // and the lookup for GrpPotionKind3 returns null and is skipped.
            for (int i = qualityMaterials.Count; i < oriPotionKindCnt; i++)
            {
                GameObject pot = FindElementGo(parentPotion, "GrpPotionKind" + i);
                if (pot != null)
                {
                    DisActiveGo(pot);
                }
            }
            if (!enough)
            {
                DisActiveGo(btn);
                ActiveGo(btnNo);
            }
            else
            {
                // The sweep effect lights the button only when CanQualityUp allows the upgrade
                // now.
                bool isLightState = mCurActor.CanQualityUp;
                ActiveGo(btn);
                DisActiveGo(btnNo);
                SetBtnLightState(btn, isLightState);
            }
        }
    }

    /// <summary>
    /// Spawns the sweep effect under the page root and, when state is true, moves it onto parent
    /// and draws its light one sorting order above the page; when false the spawned effect is
    /// hidden.
    /// </summary>
    private void SetBtnLightState(GameObject parent, bool state)
    {
        if (parent == null)
        {
            return;
        }

        // The result is kept in mBtnLightEffect, which each call replaces.
        mBtnLightEffect = EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_yijianqianghua_prefab", SortingOrder, false);
        if (mBtnLightEffect == null)
        {
            return;
        }
        if (state)
        {
            mBtnLightEffect.transform.SetParent(parent.transform);
            mBtnLightEffect.transform.localPosition = Vector3.zero;
            mBtnLightEffect.transform.localScale = Vector3.one;
            UIBasePage.ActiveGo(mBtnLightEffect);
            GameObject light = FindElementGo(mBtnLightEffect, "saoguang1");
            light.transform.localPosition = Vector3.zero;
            Renderer renderer = light.GetComponent<Renderer>();
            renderer.sortingOrder = SortingOrder + 1;
        }
        else
        {
            UIBasePage.DisActiveGo(mBtnLightEffect);
        }

    }

    /// <summary>
    /// Same as SetBtnLightState except that the effect is spawned directly under parent.
    /// </summary>
    private void SetBtnLightStateFive(GameObject parent, bool state)
    {
        if (parent == null)
        {
            return;
        }

        mBtnLightEffect = EffectUtility.Instance.ShowEffectNewSync(parent, EffectCfg, "fx_yijianqianghua_prefab", SortingOrder, false);
        if (mBtnLightEffect == null)
        {
            return;
        }
        if (state)
        {
            mBtnLightEffect.transform.SetParent(parent.transform);
            mBtnLightEffect.transform.localPosition = Vector3.zero;
            mBtnLightEffect.transform.localScale = Vector3.one;
            UIBasePage.ActiveGo(mBtnLightEffect);
            GameObject light = FindElementGo(mBtnLightEffect, "saoguang1");
            light.transform.localPosition = Vector3.zero;
            Renderer renderer = light.GetComponent<Renderer>();
            renderer.sortingOrder = SortingOrder + 1;
        }
        else
        {
            UIBasePage.DisActiveGo(mBtnLightEffect);
        }
    }



    /// <summary>
    /// Expects the object array built by the fill methods: item ID first, then the button whose
    /// rect anchors the tip.
    /// </summary>
    private void OnClickShowTip(object p)
    {
        object[] param = (object[])p;
        Button btn = (Button)param[1];
        UIMessage.Instance.ShowDetailInfoByID((int)param[0], btn.GetComponent<RectTransform>(), 1f);
    }

    /// <summary>
    /// Opens the find-path dialog for the missing item with the count the cost requires.
    /// </summary>
    private void OnClickShowPath(object p)
    {
        VirtualItem param = (VirtualItem)p;
        UITipsMgr.Instance.ShowFindPathDlg(param.ID, param.Count, true);
    }

    /// <summary>
    /// Fills four exp potion slots for item IDs 200 to 203, cloning the hidden GrpPotionKind
    /// template into children named Potion0..Potion3 on first use.
    /// </summary>
    private void FillPotion()
    {
        GameObject preBtnGo;
        preBtnGo = FindElementGo(mCultivePart, "GrpUp/GrpPotion/ScrollRectContent/GridContent/GrpPotionKind");
        DisActiveGo(preBtnGo);
        GameObject oriPotionGo = preBtnGo;
        for (int i = 0; i <= 3; i++)
        {
            VirtualItem expItem = null;
            // An item the player does not hold is created from its ID so the slot can still show
            // its icon and frame.
            expItem = mInventory.GetItem(200 + i);
            if (expItem == null)
            {
                expItem = VirtualItem.Creator(200 + i);
            }
            GameObject potion = FindElementGo(oriPotionGo.transform.parent.gameObject, "Potion" + i);
            if (potion == null)
            {
                potion = GameObject.Instantiate(oriPotionGo) as GameObject;
                potion.transform.SetParent(oriPotionGo.transform.parent);
                potion.transform.localScale = oriPotionGo.transform.localScale;
                potion.name = "Potion" + i;
                ActiveGo(potion);
            }

            // The UsePotionEvent component handles taps on the slot; it is added once, but its
            // fellow and item are refreshed on every fill because the selected fellow can change.
            UsePotionEvent evt = potion.GetComponent<UsePotionEvent>();
            if (evt == null)
            {
                evt = potion.AddComponent<UsePotionEvent>();
                evt.mUIPage = this;
            }
            evt.Fellow = mCurActor;
            evt.ExpItem = expItem;

            Text lb = FindElement<Text>(potion, "LblAmount");
            FillText(lb, expItem.Count.ToString());

            Image img = FindElement<Image>(potion, "ImgPotion");
            Image img1 = FindElement<Image>(potion, "ImgFrame");
            UIUtility.FillIcon(expItem, img);
            UIUtility.FillFrame(expItem, img1);
            // Empty slots get a grey icon and hide the amount label.
            if (expItem.Count <= 0)
            {
                UIUtility.FillGreyMaterial(img);
                if (lb != null)
                {
                    lb.gameObject.SetActive(false);
                }
            }
            else
            {
                UIUtility.FillDefaultMaterial(img);
                if (lb != null)
                {
                    lb.gameObject.SetActive(true);
                }

            }
        }
    }

    /// <summary>
    /// 填充升星面板
    /// </summary>
    private void FillStarUpPart()
    {
        Text txt;
        GameObject parent = FindElementGo(mStarUpPart, "ImgFrame");
        GameObject notFull = FindElementGo(mStarUpPart, "StarIsNotFull");
        GameObject max = FindElementGo(parent, "Max");
        GameObject amountText = FindElementGo(parent, "GrpPiece/LblAmount");

        Image buttonBack = FindElement<Image>(parent, "GrpPiece/BtnGo");
        GameObject goldgo = FindElementGo(notFull, "GrpConsume/ImageGold");
        GameObject gemgo = FindElementGo(notFull, "GrpConsume/ImageItem");
        //超星按钮
        Button button = FindElement<Button>(parent, "BtnSuperStar");
        GameObject beyondgo = FindElementGo(parent, "BtnSuperStar");
        // The super star button shows only at 18 stars or more, and never for a fellow whose max
        // star is 18.
        if (mCurActor.Star < 18 || mCurActor.MaxStar == 18)
        {
            DisActiveGo(beyondgo);
        }
        else
        {
            ActiveGo(beyondgo);
        }
        object[] param = new object[] { beyondgo };
        AddButtonEventListener(button, OnClickCheckRebirth, param);

        txt = FindElement<Text>(parent, "GrpPiece/BtnGo/Text");
        // Star 18 is the switch point in this method: below it the button says star up and costs
        // gold, from it onward the button says rebirth and costs RebirthStone items.
        if (mCurActor.Star >= 18)
        {
            FillText(txt, KeywordsMgr.T("MSG_REBIRTH"));
            ActiveGo(gemgo);
            DisActiveGo(goldgo);
        }
        else
        {
            FillText(txt, KeywordsMgr.T("MSG_INVENTORY_STARUP"));
            DisActiveGo(gemgo);
            ActiveGo(goldgo);
        }

        // At max star the cost area and soul count hide and the button turns grey.
        if (mCurActor.Star >= mCurActor.MaxStar)
        {
            ActiveGo(max);
            DisActiveGo(notFull);
            DisActiveGo(amountText);
            FillImage(buttonBack, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            DisActiveGo(max);
            ActiveGo(notFull);
            ActiveGo(amountText);
            FillImage(buttonBack, "res/atlas_newcommon", "btn_normal");
            txt = FindElement<Text>(notFull, "GrpConsume/LblNum");
            if (mCurActor.Star < 18)
            {
                if (GameMgr.Instance.LocalPlayerInfo.Gold >= mCurActor.StarUpGold)
                {
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#ffffff", mCurActor.StarUpGold));
                    if (txt != null)
                    {
                        GradientWithShadow gw = txt.gameObject.GetComponent<GradientWithShadow>();
                        if (gw != null)
                        {
                            gw.SetTopAndBottomColor(Color.white);
                        }
                    }
                }
                else
                {
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#f43e35", mCurActor.StarUpGold));
                    if (txt != null)
                    {
                        GradientWithShadow gw = txt.gameObject.GetComponent<GradientWithShadow>();
                        if (gw != null)
                        {
                            gw.SetTopAndBottomColor(Color.red);
                        }
                    }
                }
            }
            else
            {
                if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity((int)EItemID.RebirthStone) >= mCurActor.StarUpStone)
                {
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#ffffff", mCurActor.StarUpStone));
                    if (txt != null)
                    {
                        GradientWithShadow gw = txt.gameObject.GetComponent<GradientWithShadow>();
                        if (gw != null)
                        {
                            gw.SetTopAndBottomColor(Color.white);
                        }
                    }
                }
                else
                {
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#f43e35", mCurActor.StarUpStone));
                    if (txt != null)
                    {
                        GradientWithShadow gw = txt.gameObject.GetComponent<GradientWithShadow>();
                        if (gw != null)
                        {
                            gw.SetTopAndBottomColor(Color.red);
                        }
                    }
                }
            }

            txt = FindElement<Text>(parent, "GrpPiece/LblAmount");
            // Soul stones needed for the next star come from SoulInfo by fellow ID and current
            // star; a shortfall shows the held count in red.
            if (mCurActor.Soul >= SoulInfo.Instance.GetSoul(mCurActor.ID, mCurActor.Star))
            {
                FillText(txt, string.Format("{0}/{1}", mCurActor.Soul, SoulInfo.Instance.GetSoul(mCurActor.ID, mCurActor.Star)));
            }
            else
            {
                FillText(txt, string.Format("<color={0}>{1}</color>/{2}", "#f43e35", mCurActor.Soul, SoulInfo.Instance.GetSoul(mCurActor.ID, mCurActor.Star)));
            }

            // The preview temporarily raises the actor one star: current attributes are saved,
            // StarUp is applied, the new values are read, and StarDown restores the actor before
            // anything else uses it.
            nowAttrDic.Clear();
            foreach (int attId in EnumInfo.PlayerActor12AttrInfo.NextAttr2List)
            {
                nowAttrDic.Add(attId, (int)mCurActor.GetAttr(attId));
            }

            mCurActor.StarUp();
            mCurActor.DataDirty = true;
            // Power after the hypothetical star; the power read after StarDown is subtracted from
            // it to give the gain shown.
            int lastFightForce = mCurActor.CompareCombatPower;
            GameObject notFullPanel = FindElementGo(notFull, "GrpAttribute");
            //处理属性；
            for (int i = 0; i < 5; i++)
            {
                GameObject itemGo = FindElementGo(notFullPanel, "Item" + i);
                Text nameTxt = FindElement<Text>(itemGo, "LblName");
                FillText(nameTxt, PlayerActorUtil.GetAttrName(i + 4));

                Text attrTxt = FindElement<Text>(itemGo, "LblValue");

                //原基础
                int lastBaseValue = 0;
                nowAttrDic.TryGetValue(i + 4, out lastBaseValue);
                FillText(attrTxt, "+" + ((int)mCurActor.GetAttr(i + 4) - lastBaseValue).ToString());
            }
            // StarDown must follow StarUp, or the actor would keep the previewed star for all
            // later fills and requests.
            mCurActor.StarDown();
            mCurActor.DataDirty = true;
            int curFightForce = lastFightForce - mCurActor.CompareCombatPower;
            //处理战力数值
            txt = FindElement<Text>(notFull, "Fight/Amount");
            FillText(txt, "+" + curFightForce);

            GameObject btn = FindElementGo(parent, "GrpPiece/BtnGo");
            SetBtnLightState(btn, mCurActor.CanStarUp(false));
        }

        // Six frames show the current star count, each frame holding a star or moon tier. Example
        // with Star 8 and MaxStar 30: frames 1 and 2 show tier 2, frame 3 alternates between tier
        // 1 and tier 2 to preview the next star, and frames 4 to 6 show tier 1.
        GameObject grpStar = FindElementGo(parent, "Star");
        //处理星的显示
        for (int i = 1; i <= 6; i++)
        {
            int lastStar = 0;
            int curStar = 0;
            int StarFlag = 0;
            string curImgstr = "";
            string curBGstr = "";
            string lastImgstr = "";
            string lastBGstr = "";

            GameObject starGo = FindElementGo(grpStar, string.Format("Frame{0}/Star", i));
            Image starImg = FindElement<Image>(grpStar, string.Format("Frame{0}/Star", i));
            Image starBgImg = FindElement<Image>(grpStar, string.Format("Frame{0}", i));
            if (starGo != null)
            {
                if (mCurActor.Star >= i - 1 && mCurActor.Star <= 18)
                {
                    starGo.SetActive(true);
                    // At max star the tier is (Star - i) / 6 + 1; otherwise (Star - i + 1) / 6 +
                    // 1, which already counts the next star so the frame it will fill differs from
                    // lastStar.
                    curStar = mCurActor.Star >= mCurActor.MaxStar ? (mCurActor.Star - i) / 6 + 1 : (mCurActor.Star - i + 1) / 6 + 1;
                    if (mCurActor.Star == i - 1)
                    {
                        StarFlag = 1;
                        lastImgstr = "Fellow_star0" + curStar;
                        lastBGstr = string.Format("Fellow_starbg{0}0", curStar);
                    }
                    else
                    {
                        lastStar = (mCurActor.Star - i) / 6 + 1;
                        if (mCurActor.Star == 18)
                        {
                            StarFlag = 0;
                        }
                        else
                        {
                            StarFlag = lastStar == curStar ? 0 : 1;
                        }
                        lastImgstr = "Fellow_star0" + lastStar;
                        lastBGstr = string.Format("Fellow_starbg{0}0", lastStar);
                    }

                    // Tiers 1 to 3 use star sprites; higher tiers use moon sprites numbered from
                    // 1.
                    if (curStar <= 3)
                    {
                        curImgstr = "Fellow_star0" + curStar;
                        curBGstr = string.Format("Fellow_starbg{0}0", curStar);
                    }
                    else
                    {
                        curImgstr = "Fellow_moon0" + (curStar - 3);
                        curBGstr = string.Format("Fellow_starbg{0}0", (curStar - 3));
                    }
                }
                else if (mCurActor.Star >= i + 17 && mCurActor.Star <= 30 && mCurActor.Star != 18)
                {
                    starGo.SetActive(true);
                    curStar = mCurActor.Star >= mCurActor.MaxStar ? (mCurActor.Star - i) / 6 + 1 - 3 : (mCurActor.Star - i + 1) / 6 + 1 - 3;
                    if (mCurActor.Star == i + 17)
                    {
                        StarFlag = 1;
                        lastImgstr = "Fellow_moon0" + curStar;
                        lastBGstr = string.Format("Fellow_starbg{0}0", curStar);
                    }
                    else
                    {

                        lastStar = (mCurActor.Star - i) / 6 + 1 - 3;
                        StarFlag = lastStar == curStar ? 0 : 1;
                        lastImgstr = "Fellow_moon0" + lastStar;
                        lastBGstr = string.Format("Fellow_starbg{0}0", lastStar);
                    }
                    curImgstr = "Fellow_moon0" + curStar;
                    curBGstr = string.Format("Fellow_starbg{0}0", curStar);

                }
                else
                {
                    starGo.SetActive(false);
                }
            }
            SwitchSprite starSprite = FindElement<SwitchSprite>(grpStar, string.Format("Frame{0}/Star", i));
            if (starSprite != null)
            {

                // StarFlag 1 makes the SwitchSprite alternate between the last and next tier
                // images; otherwise the component is disabled and the frame shows the last tier
                // image statically.
                if (StarFlag == 1)
                {
                    starSprite.sprites[0].spriteName = lastImgstr;
                    starSprite.sprites[1].spriteName = curImgstr;
                    starSprite.SetImgList();
                    starSprite.enabled = true;
                }
                else
                {
                    starSprite.enabled = false;
                    starImg.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", lastImgstr);
                }
            }

            SwitchSprite bgStarSprite = FindElement<SwitchSprite>(grpStar, string.Format("Frame{0}", i));
            if (bgStarSprite != null)
            {
                if (StarFlag == 1)
                {
                    bgStarSprite.sprites[0].spriteName = lastBGstr;
                    bgStarSprite.sprites[1].spriteName = curBGstr;
                    bgStarSprite.SetImgList();
                    bgStarSprite.enabled = true;
                }
                else
                {
                    bgStarSprite.enabled = false;
                    starBgImg.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", lastBGstr);
                }
            }

        }

        GameObject heroParent = FindElementGo(parent, "Hero");
        if (heroParent != null && heroParent.transform.childCount > 0)
        {
            heroParent = heroParent.transform.GetChild(0).gameObject;
            UIUtility.FillFellowSkin((PlayerActor)mCurActor, heroParent, true, true);
        }


        //设置：伙伴头像，星级，魂石数量
        Image imgFellow = FindElement<Image>(mStarUpPart, "ImgFrame/GrpPiece/ImgFellow");
        UIUtility.FillIcon(mCurActor.ID, imgFellow);
        imgFellow = FindElement<Image>(mStarUpPart, "ImgFrame/GrpPiece/ImgFrame");
        UIUtility.FillFragmentFrame(PlayerActorUtil.GetQualityRank(mCurActor.Quality), imgFellow);

        // The flow effect is shown at max star and hidden otherwise; the tab handlers and
        // OnClickClose hide it when leaving this panel.
        if (mCurActor.Star == mCurActor.MaxStar)
        {
            EffectUtility.Instance.ShowEffectNewAsync(mFellowAttrGo, EffectCfg, "EFX_StarUpPart_liuguang_prefab", SortingOrder, true);
        }
        else
        {
            EffectUtility.Instance.ShowEffectNewAsync(mFellowAttrGo, EffectCfg, "EFX_StarUpPart_liuguang_prefab", SortingOrder, false);
        }
    }

    /// <summary>
    /// Shows the rebirth info popup positioned at the super star button passed in the parameter
    /// array.
    /// </summary>
    private void OnClickCheckRebirth(object param)
    {
        object[] parameters = (object[])param;
        GameObject beyondgo = (GameObject)parameters[0];
        Vector3 position = beyondgo.transform.position;
        UIManager.Instance.ShowRebirthInfo(mCurActor, this, position, beyondgo.GetComponent<RectTransform>(), false);
    }

    /// <summary>
    /// Clamps index to 0..5, then shows children 1..5 of the effect up to index and hides the rest;
    /// index 4 shows all five. Example: index 2 shows children 1 and 2.
    /// </summary>
    private void PlayAngleEffect(GameObject effect, int index)
    {
        if (index < 0)
        {
            index = 0;
        }
        if (index > 5)
        {
            index = 5;
        }

        if (effect == null)
        {
            return;
        }

        ActiveGo(effect);
        for (int i = 1; i <= 5; i++)
        {
            GameObject fx = FindElementGo(effect, "fx_staruppart/" + i);
            if (i <= index || index == 4)
            {
                ActiveGo(fx);
                Renderer renderer = fx.GetComponent<Renderer>();
                if (renderer != null)
                {
                    renderer.sortingOrder = SortingOrder + 1;
                }
            }
            else
            {
                DisActiveGo(fx);
            }
        }
    }

    /// <summary>
    /// Fills the skill slot buttons (slot 3 is hidden here), marks locked slots with their quality
    /// requirement, then shows the details of skillSeq, or of mCurSkillSeq when skillSeq is
    /// negative.
    /// </summary>
    private void FillSkillPart(int skillSeq = -1)
    {
        GameObject skillParent = FindElementGo(mSkillPart, "ImgFrameRight/GridContent");
        //初始化技能
        for (int i = 0; i < 4; i++)
        {
            GameObject btnSkill = FindElementGo(skillParent, string.Format("Btn{0}", i));
            GameObject UpSkill = FindElementGo(mSkillPart, "ImgFrameRight/UpPart/Up" + i);
            if (btnSkill == null)
            {
                continue;
            }
            if (i == 3)
            {
                DisActiveGo(btnSkill);
                DisActiveGo(UpSkill);
            }
            else
            {
                ActiveGo(btnSkill);
                ActiveGo(UpSkill);
                BaseSkill skill = mCurActor.GetSkill(i);
                if (skill != null)
                {
                    Image icon = FindElement<Image>(btnSkill, "Skill/ImgMask/ImgSkill");
                    UIUtility.FillSkill(skill, icon);

                    Button btn = btnSkill.GetComponent<Button>();
                    if (btn != null)
                    {
                        btn.enabled = true;
                    }
                    Text lbl = FindElement<Text>(btnSkill, "Unlock/Level");
                    GameObject goImgLock = FindElementGo(btnSkill, "Skill/ImgLock");

                    Text lblLock = FindElement<Text>(btnSkill, "Lock");

                    // Locked slots get a dimmed icon, a lock image and a requirement label: slot 1
                    // needs blue quality, slot 2 needs purple.
                    if (mCurActor.IsSkillUnLocked(i))
                    {
                        DisActiveGo(goImgLock);
                        icon.color = Color.white;
                        if (lbl)
                        {
                            ActiveGo(lbl.gameObject);
                        }
                        FillText(lbl, "Lv." + skill.Level);
                        if (lblLock)
                        {
                            DisActiveGo(lblLock.gameObject);
                        }
                    }
                    else
                    {
                        ActiveGo(goImgLock);
                        icon.color = new Color(0.3f, 0.3f, 0.3f);
                        if (lbl)
                        {
                            DisActiveGo(lbl.gameObject);
                        }
                        if (lblLock)
                        {
                            ActiveGo(lblLock.gameObject);
                        }
                        if (i == 1)
                        {
                            FillText(lblLock, KeywordsMgr.T("MSG_FELLOW_QUALITY_BLUE_NEED"));
                        }
                        if (i == 2)
                        {
                            FillText(lblLock, KeywordsMgr.T("MSG_FELLOW_QUALITY_PURPLE_NEED"));
                        }
                    }
                }
            }
        }

        int trueSeq = skillSeq < 0 ? mCurSkillSeq : skillSeq;
        FillSkillInfo(trueSeq);
    }

    /// <summary>
    /// Fills the detail side for one slot: the common skill group for slots 0 to 2 or the ultra
    /// group for slot 3, with level requirement, costs and button states; it also stores the slot
    /// as mCurSkillSeq.
    /// </summary>
    private void FillSkillInfo(int index)
    {
        if (!EnumInfo.PlayerActorRoleMarkInfo.GreaterThanA(mCurActor.RoleMarkStr) && index == 3)
        {
            index = 0;
        }
        mCurSkillSeq = index;
        GameObject grpCommonSkill = FindElementGo(mSkillPart, "ImgFrameRight/GrpSkill");
        GameObject ultraSkill = FindElementGo(mSkillPart, "ImgFrameRight/GrpSSkill");

        if (index != 3)
        {
            ActiveGo(grpCommonSkill);
            DisActiveGo(ultraSkill);
            BaseSkill skill = mCurActor.GetSkill(index);
            GameObject grpbtnGo = FindElementGo(grpCommonSkill, "LblNoMax/BtnGo");
            GameObject grpLblBtnGoFive = FindElementGo(grpCommonSkill, "LblNoMaxFive/BtnGo");
            Text txt;

            txt = FindElement<Text>(grpCommonSkill, "LblName");
            FillText(txt, skill.SkillName);

            GameObject lblType = FindElementGo(grpCommonSkill, "LblType");
            ActiveGo(lblType);
            txt = FindElement<Text>(lblType, "Type");
            FillText(txt, skill.SkillDataInfo.skillSpeDes);
            //Target
            txt = FindElement<Text>(grpCommonSkill, "LblTarget/Target");
            RectTransform targetImgRect = FindElement<RectTransform>(grpCommonSkill, "LblTarget/Target");
            Text targetImg = FindElement<Text>(grpCommonSkill, "LblTarget");
            if (txt != null && targetImgRect != null && targetImg != null)
            {
                // Fixed layout offsets for the target label and its box.
                txt.gameObject.transform.localPosition = new Vector3(135, 0, 0);
                targetImg.gameObject.transform.localPosition = new Vector3(-30, 134, 0);
                targetImgRect.sizeDelta = new Vector2(260, 74);
            }
            FillText(txt, skill.SkillDataInfo.destinationDesc);

            //Describe
            txt = FindElement<Text>(grpCommonSkill, "Mask/LblDescribe");
            // GetSkillDes returns the description for the current level and writes the per-level
            // gain text into mAddDes; an empty result falls back to the table description.
            string des = SkillDesMgr.Instance.GetSkillDes(skill.SkillDataInfo.skillId, skill.Level, out mAddDes);
            if (des == string.Empty)
            {
                des = skill.SkillDataInfo.skillDesc;
            }
            FillText(txt, des);

            GameObject maxGo = FindElementGo(grpCommonSkill, "LblMax");
            GameObject noMaxGo = FindElementGo(grpCommonSkill, "LblNoMax");
            GameObject noMaxGoFive = FindElementGo(grpCommonSkill, "LblNoMaxFive");
            GameObject noMaxNoGo = FindElementGo(grpCommonSkill, "LblNoMax/BtnNo");
            GameObject noMaxNoGoFive = FindElementGo(grpCommonSkill, "LblNoMaxFive/BtnNo");
            GameObject attentionTxt = FindElementGo(grpCommonSkill, "Attention");
            GameObject lblLockGo = FindElementGo(grpCommonSkill, "LblLock");
            bool canUp = true;

            if (mCurActor.IsSkillUnLocked(index))
            {
                if (mCurActor.IsMaxSkillLevel(index))
                {
                    DisActiveGo(noMaxGo);
                    DisActiveGo(noMaxGoFive);
                    ActiveGo(maxGo);
                }
                else
                {
                    ActiveGo(noMaxGo);
                    ActiveGo(noMaxGoFive);
                    DisActiveGo(maxGo);
                    txt = FindElement<Text>(grpCommonSkill, "Attention");
                    int needLevel = 1;
                    int curLevel = skill.Level + 1;
                    // The fellow level needed for the next skill level comes from the skill-up
                    // table, keyed by slot then by the next level; without a table or row it
                    // defaults to 1.
                    SkillUpTable upTable = DataTableMgr.Instance.GetSkillUpTable(mCurActor.RoleMark);
                    if (upTable != null)
                    {
                        Dictionary<int, SkillUpTable.stSkillUpTableItem> connectorSltTable;
                        if (upTable.data.TryGetValue(index, out connectorSltTable))
                        {
                            SkillUpTable.stSkillUpTableItem connectorTable;
                            if (connectorSltTable.TryGetValue(curLevel, out connectorTable))
                            {
                                needLevel = connectorTable.FellowLevel;
                            }
                        }
                    }
                    // Too low a fellow level disables both up buttons below and shows the required
                    // level in red.
                    if (mCurActor.Level < needLevel)
                    {
                        canUp = false;
                        FillText(txt, string.Format("<color={0}>{1}</color>", "#f43e35", string.Format(KeywordsMgr.T("MSG_FELLOW_LEVEL_NEED"), needLevel)));
                    }
                }

                txt = FindElement<Text>(grpCommonSkill, "LblNoMax/GrpCost/LblNum");

                Text txtFive = FindElement<Text>(grpCommonSkill, "LblNoMaxFive/GrpCost/LblNum");

                // The single-level cost is the first material listed for the current skill level;
                // with no materials the cost areas are hidden.
                List<ItemData> itemCost = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, skill.Level, index);
                if (itemCost.Count > 0)
                {
                    ItemData costItem = itemCost[0];

                    FillCostVirtualItemText(txt, costItem);

                    ItemData costFiveItem = new ItemData((int)EItemType.GOLD_ITEM, (int)EItemID.GOLD, FiveCost);
                    FillCostVirtualItemText(txtFive, costFiveItem);
                    Log.d("升一级的金币数量为" + costItem.Count);

                    ActiveGo(FindElementGo(grpCommonSkill, "LblNoMax/GrpCost"));

                    ActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));

                }
                else
                {
                    DisActiveGo(FindElementGo(grpCommonSkill, "LblNoMax/GrpCost"));
                    DisActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                }

                Log.d("当前战队等级为" + mCurActor.Level + "  技能等级为" + skill.Level);

                // The five-level cost sums the first material of each level from the current one,
                // for at most five levels and never past the fellow level. Example: fellow 20,
                // skill 17 gives three levels, costing levels 17, 18 and 19.
                if (mCurActor.Level - skill.Level >= 5)
                {
                    FiveCost = 0;
                    int tempSkillLevel = skill.Level;
                    for (int j = 0; j < 5; j++)
                    {
                        List<ItemData> lostItemList = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, tempSkillLevel, mCurSkillSeq);

                        if (lostItemList.Count > 0)
                        {
                            ItemData lostItem = lostItemList[0];
                            FiveCost = FiveCost + lostItem.Count;
                            Log.d("升五级第" + (j + 1) + "次增加，花费为" + lostItem.Count);
                            ActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                        }
                        else
                        {
                            DisActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                        }
                        tempSkillLevel++;

                    }
                    Log.d("升五级的金币数量为" + FiveCost);
                    FillText(txtFive, FiveCost);
                }
                else
                {
                    FiveCost = 0;

                    int upNeedNum = mCurActor.Level - skill.Level;
                    int tempSkillLevel = skill.Level;
                    for (int j = 0; j < upNeedNum; j++)
                    {

                        List<ItemData> lostItemList = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, tempSkillLevel, mCurSkillSeq);

                        if (lostItemList.Count > 0)
                        {
                            ItemData lostItem = lostItemList[0];
                            FiveCost = FiveCost + lostItem.Count;
                            Log.d("升五级第" + (j + 1) + "次增加，花费为" + lostItem.Count);
                            ActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                        }
                        else
                        {
                            DisActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                        }
                        tempSkillLevel++;

                    }
                    // With the skill already at the fellow level, the cost falls back to the
                    // single level at the fellow level.
                    if (upNeedNum == 0)
                    {
                        List<ItemData>
                        lostItemList = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, mCurActor.Level, mCurSkillSeq);


                        if (lostItemList.Count > 0)
                        {
                            ItemData lostItem = lostItemList[0];
                            FiveCost = lostItem.Count;
                            Log.d("满级时增加，花费为" + lostItem.Count);
                            ActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                        }
                        else
                        {
                            DisActiveGo(FindElementGo(grpCommonSkill, "LblNoMaxFive/GrpCost"));
                        }


                    }
                    Log.d("总花费为" + FiveCost);
                    FillText(txtFive, FiveCost);
                }


                if (!canUp)
                {
                    DisActiveGo(grpbtnGo);
                    DisActiveGo(grpLblBtnGoFive);
                    ActiveGo(noMaxNoGo);
                    ActiveGo(attentionTxt);
                    ActiveGo(noMaxNoGoFive);
                }
                else
                {
                    // The single button's light follows CanSkillUp; the five-level button lights
                    // only when the player's gold from GetBaseMoney covers FiveCost.
                    bool isLightState = mCurActor.CanSkillUp(index, false);
                    ActiveGo(grpbtnGo);
                    ActiveGo(grpLblBtnGoFive);
                    DisActiveGo(noMaxNoGo);
                    DisActiveGo(attentionTxt);
                    DisActiveGo(noMaxNoGoFive);
                    SetBtnLightStateFive(grpbtnGo, isLightState);
                    int vipTimes = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney((int)EItemID.GOLD);
                    if (vipTimes >= FiveCost)
                    {
                        SetBtnLightStateFive(grpLblBtnGoFive, true);
                    }
                    else
                    {
                        SetBtnLightStateFive(grpLblBtnGoFive, false);
                    }
                }

                DisActiveGo(lblLockGo);
            }
            else
            {
                DisActiveGo(maxGo);
                DisActiveGo(noMaxGo);
                DisActiveGo(noMaxGoFive);
                ActiveGo(lblLockGo);
            }
        }
        else
        {
            // Ultra skill branch: its costs can include a gold amount and one other item, each
            // shown in its own group.
            DisActiveGo(grpCommonSkill);
            ActiveGo(ultraSkill);
            GameObject grpUltraSkillNo = FindElementGo(ultraSkill, "LblNoMax/BtnGo");
            Text txt;

            txt = FindElement<Text>(ultraSkill, "LblType/Type");
            FillText(txt, GetDamageString(mCurActor.UltraSkill));

            txt = FindElement<Text>(ultraSkill, "LblTarget/Target");
            RectTransform targetImgRect = FindElement<RectTransform>(ultraSkill, "LblTarget/Target");
            Text targetImg = FindElement<Text>(ultraSkill, "LblTarget");

            if (txt != null && targetImgRect != null && targetImg != null)
            {
                txt.gameObject.transform.localPosition = new Vector3(135, 0, 0);
                targetImg.gameObject.transform.localPosition = new Vector3(-30, 134, 0);
                targetImgRect.sizeDelta = new Vector2(260, 74);
            }

            UIUtility.FillTarget(txt, mCurActor.UltraSkill.SkillDataInfo);
            txt = FindElement<Text>(ultraSkill, "LblName");
            FillText(txt, mCurActor.UltraSkill.SkillName);

            txt = FindElement<Text>(ultraSkill, "Mask/LblDescribe");
            string des = SkillDesMgr.Instance.GetSkillDes(mCurActor.UltraSkill.SkillDataInfo.skillId,
                                                                        mCurActor.UltraSkill.Level, out mAddDes);
            if (des == string.Empty)
            {
                des = mCurActor.UltraSkill.SkillDataInfo.skillDesc;
            }
            FillText(txt, des);

            List<ItemData> itemCost = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, mCurActor.UltraSkill.Level, 3);
            LocalPlayerInfoData playerData = GameMgr.Instance.LocalPlayerInfo;
            GameObject other = FindElementGo(ultraSkill, "LblNoMax");
            GameObject maxGo = FindElementGo(ultraSkill, "LblMax");
            GameObject noMaxNoGo = FindElementGo(ultraSkill, "LblNoMax/BtnNo");
            if (mCurActor.IsMaxSkillLevel(index))
            {
                DisActiveGo(other);
                ActiveGo(maxGo);
            }
            else
            {
                ActiveGo(other);
                DisActiveGo(maxGo);
                bool canUp = true;
                txt = FindElement<Text>(ultraSkill, "LblNoMax/BtnNo/Text");
                int needLevel = 1;
                int curLevel = mCurActor.UltraSkill.Level + 1;
                SkillUpTable upTable = DataTableMgr.Instance.GetSkillUpTable(mCurActor.RoleMark);
                if (upTable != null)
                {
                    Dictionary<int, SkillUpTable.stSkillUpTableItem> connectorSltTable;
                    if (upTable.data.TryGetValue(index, out connectorSltTable))
                    {
                        SkillUpTable.stSkillUpTableItem connectorTable;
                        if (connectorSltTable.TryGetValue(curLevel, out connectorTable))
                        {
                            needLevel = connectorTable.FellowLevel;
                        }
                    }
                }
                if (mCurActor.Level < needLevel)
                {
                    canUp = false;
                    FillText(txt, string.Format("<color={0}>{1}</color>", "#f43e35", string.Format(KeywordsMgr.T("MSG_FELLOW_LEVEL_NEED"), needLevel)));
                }

                if (itemCost.Count == 0)
                {
                    DisActiveGo(FindElementGo(ultraSkill, "LblNoMax/GrpCost"));
                }

                for (int i = 0; i < itemCost.Count; i++)
                {
                    ItemData overindexItem = itemCost[i];
                    VirtualItem item = VirtualItem.Creator(overindexItem.ID, overindexItem.Type, overindexItem.Count);
                    // Gold costs go to GrpCost; any other item fills GrpItem with held/needed
                    // counts, a tip when enough and a find-path dialog when short.
                    if (item.Type == (int)EItemType.GOLD_ITEM)
                    {
                        Image img = FindElement<Image>(ultraSkill, "LblNoMax/GrpCost/Image");
                        UIUtility.FillSpesialIcon(item.ID, img);
                        txt = FindElement<Text>(ultraSkill, "LblNoMax/GrpCost/LblNum");
                        FillCostVirtualItemText(txt, overindexItem);
                    }
                    else
                    {
                        txt = FindElement<Text>(ultraSkill, "LblNoMax/GrpItem/LblAmount");

                        Image img = FindElement<Image>(ultraSkill, "LblNoMax/GrpItem/ImgItem");
                        UIUtility.FillIcon(item, img);
                        img = FindElement<Image>(ultraSkill, "LblNoMax/GrpItem/ImgFrame");
                        UIUtility.FillFrame(item, img);

                        GameObject plus = FindElementGo(ultraSkill, "LblNoMax/GrpItem/ImgPlus");
                        int has = playerData.GetItemCount(item.ID, item.Type);

                        if (has >= item.Count)
                        {
                            FillText(txt, string.Format("{0}/{1}", UIUtility.ShowItemCount(has), item.Count.ToString()));
                            DisActiveGo(plus);

                            Button pot = FindElementGo(ultraSkill, "LblNoMax/GrpItem").GetComponent<Button>();
                            if (pot != null)
                            {
                                RemoveAllButtonListeners(pot);
                                AddButtonEventListener(pot, OnClickShowTip, new object[] { item.ID, pot });
                            }
                        }
                        else
                        {
                            ActiveGo(plus);
                            FillText(txt, string.Format("<color={0}>{1}</color>/{2}", "#f43e35", UIUtility.ShowItemCount(has), item.Count.ToString()));

                            Button pot = FindElementGo(ultraSkill, "LblNoMax/GrpItem").GetComponent<Button>();
                            if (pot != null)
                            {
                                RemoveAllButtonListeners(pot);
                                AddButtonEventListener(pot, OnClickShowPath, item);
                            }
                        }
                    }
                }

                if (!canUp)
                {
                    DisActiveGo(grpUltraSkillNo);
                    ActiveGo(noMaxNoGo);
                }
                else
                {
                    bool isLightState = mCurActor.CanSkillUp(index, false);
                    ActiveGo(grpUltraSkillNo);
                    DisActiveGo(noMaxNoGo);
                    SetBtnLightState(grpUltraSkillNo, isLightState);
                }
            }
        }

        // The highlight is applied from a coroutine after the next fixed update: the Select child
        // of the current slot is shown and the others hidden.
        StartCoroutine(SetHighLightSkill(mCurSkillSeq));
    }

    private IEnumerator SetHighLightSkill(int index)
    {
        yield return new WaitForFixedUpdate();
        for (int i = 0; i < 4; i++)
        {
            GameObject highlight = FindElementGo(mSkillPart, string.Format("ImgFrameRight/GridContent/Btn{0}/Select", i));
            if (highlight)
            {
                if (i != index)
                {
                    DisActiveGo(highlight);
                }
                else
                {
                    ActiveGo(highlight);
                }
            }
        }
    }

    /// <summary>
    /// Returns the physical or magic label for the skill's damage type, or an empty string for any
    /// other type.
    /// </summary>
    private string GetDamageString(BaseSkill skill)
    {
        string txt = string.Empty;
        if (skill.SkillAttributeData.damageType == Damage_Type.Attack_Type_Physic)
        {
            txt = KeywordsMgr.T("MSG_FELLOW_SKILLINFO_PHYSIC");
        }
        else if (skill.SkillAttributeData.damageType == Damage_Type.Attack_Type_Magic)
        {
            txt = KeywordsMgr.T("MSG_FELLOW_SKILLINFO_MAGIC");
        }
        return txt;
    }

    /// <summary>
    /// Maps potential attribute IDs 4 to 8 to their ball objects; note that 6 maps to GrpBall2 and
    /// 7 to GrpBall3. Other IDs return null.
    /// </summary>
    private GameObject GetBallById(int id)
    {
        GameObject ball = null;
        switch (id)
        {
            //攻击
            case 4:
                ball = FindElementGo(mPotentialPart, "GrpProperty/GrpBall0");
                break;
            //防御
            case 5:
                ball = FindElementGo(mPotentialPart, "GrpProperty/GrpBall1");
                break;
            //生命
            case 7:
                ball = FindElementGo(mPotentialPart, "GrpProperty/GrpBall3");
                break;
            //速度
            case 6:
                ball = FindElementGo(mPotentialPart, "GrpProperty/GrpBall2");
                break;
            //暴击
            case 8:
                ball = FindElementGo(mPotentialPart, "GrpProperty/GrpBall4");
                break;
        }
        return ball;
    }

    /// <summary>
    /// Spawns the idle colour effect on a ball: green for 4, red for 5 and 7, blue for 6 and 8.
    /// </summary>
    private GameObject GetBallEffectByID(GameObject ball, int id)
    {
        GameObject effect = null;
        switch (id)
        {
            case 4:
                effect = EffectUtility.Instance.ShowEffectNewSync(ball, mPartEffectCfg, "fx_PotentialPart_green_prefab", SortingOrder, true);
                break;
            case 5:
                effect = EffectUtility.Instance.ShowEffectNewSync(ball, mPartEffectCfg, "fx_PotentialPart_red_prefab", SortingOrder, true);
                break;
            case 7:
                effect = EffectUtility.Instance.ShowEffectNewSync(ball, mPartEffectCfg, "fx_PotentialPart_red_prefab", SortingOrder, true);
                break;
            case 6:
                effect = EffectUtility.Instance.ShowEffectNewSync(ball, mPartEffectCfg, "fx_PotentialPart_blue_prefab", SortingOrder, true);
                break;
            case 8:
                effect = EffectUtility.Instance.ShowEffectNewSync(ball, mPartEffectCfg, "fx_PotentialPart_blue_prefab", SortingOrder, true);
                break;
        }
        return effect;
    }

    /// <summary>
    /// Fills each potential ball with its current/max fraction and label, the stone count, the
    /// selected tier's cost and the single or five-times button.
    /// </summary>
    private void FillPotentialPart()
    {
        RolePotentialData potential = mCurActor.PotentialData;
        Text txt;
        // The enum range is used as attribute IDs 4 to 8, the IDs GetBallById handles.
        for (int i = (int)POTENTAIL_ENUM.POTENTIAL_ATTACK; i <= (int)POTENTAIL_ENUM.POTENTIAL_CRIT; i++)
        {
            int id = i;
            GameObject ball = GetBallById(id);
            FillBlessBall(ball, (float)potential.GetAttr(id) / (float)potential.GetMaxAttr(id));
            txt = FindElement<Text>(ball, "Text");
            FillText(txt, string.Format("{0}/{1}", potential.GetAttr(id), potential.GetMaxAttr(id)));

            GameObject effect = GetBallEffectByID(ball, id);
        }

        Image mImgStone = FindElement<Image>(mPotentialPart, "GrpStimulate/GrpStone/ImgStone");
        UIUtility.FillSpesialIcon((int)EItemID.SEA_HEART, mImgStone);
        if (mImgStone != null)
        {
            Button btn = mImgStone.GetComponent<Button>();
            object[] param = new object[2] { mImgStone.GetComponent<RectTransform>(), EItemID.SEA_HEART };
            RemoveAllButtonListeners(btn);
            AddButtonEventListener(btn, OnCilckTopMenuShowItemInfo, param);
        }

        txt = FindElement<Text>(mPotentialPart, "GrpStimulate/GrpStone/LblAmount");
        FillText(txt, mInventory.GetItemQuantity((int)EItemID.SEA_HEART).ToString());

        // Reapplies the stored tier, converting the 1-based StamulateLevel back to the 0-based
        // index, to refresh the tick and cost.
        SetStimulateLevel(StamulateLevel - 1);
        Button button = FindElement<Button>(mPotentialPart, "GrpStimulate/GrpStone/BtnWay");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnShowWay);

        //五连强化权限弹出：
        GameObject five = FindElementGo(mPotentialPart, "GrpStimulate/BtnStimulate5");
        GameObject fiveLock = FindElementGo(mPotentialPart, "GrpStimulate/BtnStimulate5Lock");
        // The five-times button appears only when the current VIP entry allows AutoEnchant;
        // otherwise the lock button explains which VIP level unlocks it.
        if (GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem.AutoEnchant != 0)
        {
            ActiveGo(five);
            DisActiveGo(fiveLock);
        }
        else
        {
            ActiveGo(fiveLock);
            DisActiveGo(five);
        }
    }

    private void OnClickBadgeCombine()
    {
        UIManager.Instance.OpenPage(UIPageID.ID_PAGE_BADGE_TOTAL_LIST, null);
    }

    private void OnClickBadgeAdd()
    {
        // With an unequipped badge in the bag the badge list opens for this fellow; otherwise the
        // find-path page opens for the first ID the badge table enumerates.
        if (BadgeManager.Instance.HaveNotEquipBadge())
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_LIST, new JSONObject(delegate (JSONObject a) { a.AddField("current_fellow", mCurActor.ID); }));
        }
        else
        {
            Dictionary<int, TableBase> tableDic = DataTableMgr.Instance.GetTableByName("badge");
            int badgeID = 0;
            if (tableDic != null)
            {
                foreach (int id in tableDic.Keys)
                {
                    badgeID = id;
                    break;
                }
            }
            if (badgeID != 0)
            {
                JSONObject jso = new JSONObject();
                jso.AddField("ID", badgeID);
                jso.AddField("NotHave", 1);
                jso.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jso);
            }
        }
    }

    private void OnClickBadgeChange()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_LIST, new JSONObject(delegate (JSONObject a) { a.AddField("current_fellow", mCurActor.ID); }));
    }

    private void OnClickBadgeEnchant()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_ENCHANT, new JSONObject(delegate (JSONObject a) { a.AddField("current_fellow", mCurActor.ID); }));
    }

    private void OnClickBadgeUpgrade()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BADGE_LIST, new JSONObject(delegate (JSONObject a) { a.AddField("current_fellow", mCurActor.ID); a.AddField("upgrade_badge", true); }));
    }

    /// <summary>
    /// Checks run in order: no upgrade items and an equipped badge opens find-path, then nothing
    /// selected shows a popup, then an equipped badge with a selection sends the upgrade request.
    /// </summary>
    private void OnClickBadgeUpgradeGo()
    {
        BadgeItem badgeItem = mCurActor == null ? null : BadgeManager.Instance.GetEquipBadgeItemByFellowID(mCurActor.ID);
        if (upgradeItemCount == 0 && badgeItem != null)
        {
            UITipsMgr.Instance.ShowFindPathDlg(badgeItem.ID, badgeItem.Count, true);
        }
        else if (SelectedConsumeBadgeItem == 0 && mCurActor != null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_NOT_SELECTED_BADGE_ITEM"));
        }
        else if (badgeItem != null && SelectedConsumeBadgeItem > 0)
        {
            BadgeManager.Instance.RequestBadgeLevelUp((int)badgeItem.InstanceId, SelectedConsumeBadgeItem);
        }
    }

    /// <summary>
    /// Sets the liquid level of a ball: the mask height is 120 × range, and the surface image width
    /// is the chord of a circle of radius 62.5 at that height. Example: range 0.5 gives width 125,
    /// height 60 and y 40; range 0.1 or 0.9 gives width 75 and height 12.
    /// </summary>
    private void FillBlessBall(GameObject ball, float range)
    {
        if (range < 0)
        {
            range = 0;
        }
        if (range > 1)
        {
            range = 1;
        }
        RectTransform mask = FindElement<RectTransform>(ball, "Mask");
        mask.sizeDelta = new Vector2(mask.sizeDelta.x, 120 * range);

        mask = FindElement<RectTransform>(ball, "ImgLevel");

        // queueLength is the distance from the nearer edge, so fills above half mirror those below
        // it.
        float queueLength = range;
        if (range > 0.5)
        {
            queueLength = 1 - range;
        }
        float minusPart = 62.5f * 62.5f - (0.5f - queueLength) * 62.5f * 2 * (0.5f - queueLength) * 62.5f * 2;
        float leftBottomValue = Mathf.Sqrt(minusPart);
        mask.sizeDelta = new Vector2(2 * leftBottomValue, queueLength * 120);
        mask.anchoredPosition = new Vector2(0, range * 100 - 10);
    }


    /// <summary>
    /// Fills the header (mark, camp, name, combat power) and clears the fellow's new flag, since it
    /// has now been viewed.
    /// </summary>
    private void FillGrpInfo()
    {
        //填充左半部各信息
        Image img;
        Text lb;
        GameObject go = FindElementGo(mGrpMid, "GrpTitle/GrpInfo");

        img = FindElement<Image>(go, "GrpKind0/Image");
        UIUtility.FillFellowMark((PlayerActor)mCurActor, img);

        img = FindElement<Image>(go, "GrpCamp");
        UIUtility.FillFellowMainCamp(mCurActor, img);

        lb = FindElement<Text>(go, "GrpName/Text");
        UIUtility.FillFellowName(mCurActor, lb);

        lb = FindElement<Text>(mGrpMid, "ImgBGFight/GrpAmount/Text");
        FillText(lb, mCurActor.CompareCombatPower);

        mCurActor.IsNew = false;
    }

    /// <summary>
    /// Compares the power still shown in the header with the actor's current power and plays the
    /// sweep when it rose, so callers run this before FillGrpInfo rewrites the label. Example:
    /// label 1200, power 1250 plays it; an unparsable label plays nothing.
    /// </summary>
    private void ShowFightForceEffect()
    {
        //展示战力提升界面
        Text lb = FindElement<Text>(mGrpMid, "ImgBGFight/GrpAmount/Text");
        int value = 0;
        if (lb != null && int.TryParse(lb.text, out value) && value < mCurActor.CompareCombatPower)
        {
            GameObject effect = EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "fx_zhandoulitishengsaoguang_prefab", SortingOrder, true);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1);
        }
    }

    /// <summary>
    /// Fills the details panel: three trait icons and texts, attributes 1 to 3 in List0 and 4 to 8
    /// in List2, and the description.
    /// </summary>
    private void FillAttrInfo()
    {

        GameObject mask = FindElementGo(mGrpMid, "Mask");
        RectTransform detailRect = FindElement<RectTransform>(mask, "GrpDetails");
        GameObject grootGo = FindElementGo(mask, "GrpDetails/GrpTrait");
        Image img = FindElement<Image>(grootGo, "ImgKind0");
        UIUtility.FillFellowMainAttributeIcon((PlayerActor)mCurActor, img);
        Text text = FindElement<Text>(grootGo, "LblKind0");
        UIUtility.FillFellowMainAttributeText(mCurActor, text);

        img = FindElement<Image>(grootGo, "ImgKind1");
        UIUtility.FillFellowMainCamp(mCurActor, img);
        text = FindElement<Text>(grootGo, "LblKind1");
        UIUtility.FillFellowMainCampText(mCurActor, text);

        img = FindElement<Image>(grootGo, "ImgKind2");
        UIUtility.FillFellowPosition(mCurActor, img);
        text = FindElement<Text>(grootGo, "LblKind2");
        UIUtility.FillFellowPositionText(mCurActor, text);

        GameObject grootGo2 = FindElementGo(mask, "GrpDetails/List0");
        GameObject grootGo3 = FindElementGo(mask, "GrpDetails/List2");
        GameObject itemGo = FindElementGo(grootGo2, "Item");
        DisActiveGo(itemGo);
        // itemGo now points at List2's template, so new rows in both lists are cloned from it.
        itemGo = FindElementGo(grootGo3, "Item");
        DisActiveGo(itemGo);
        for (int i = 1; i < 9; i++)
        {
            GameObject item = null;
            if (i <= 3)
            {
                item = FindElementGo(grootGo2, "item" + i);
            }
            else
            {
                item = FindElementGo(grootGo3, "item" + i);
            }
            if (item == null)
            {
                item = GameObject.Instantiate(itemGo) as GameObject;
                item.name = "item" + i;
                if (i <= 3)
                {
                    item.transform.SetParent(grootGo2.transform);
                }
                else
                {
                    item.transform.SetParent(grootGo3.transform);
                }
                item.transform.localScale = itemGo.transform.localScale;
            }
            ActiveGo(item);
            text = FindElement<Text>(item, "Name");
            FillText(text, PlayerActorUtil.GetAttrName(i));
            text = FindElement<Text>(item, "Value");
            FillText(text, string.Format("{0:F0}", mCurActor.GetAttr(i)));
        }

        Text txt = FindElement<Text>(mask, "GrpDetails/GrpDescribe/LblDescribe");
        FillText(txt, mCurActor.Description);
    }

    /// <summary>
    /// Plays the details panel's Close trigger unless the mask is inactive or the panel's anchored
    /// y is already above 200.
    /// </summary>
    private void HideAttrInfo()
    {
        GameObject mask = FindElementGo(mGrpMid, "Mask");
        RectTransform detailRect = FindElement<RectTransform>(mask, "GrpDetails");
        if (!mask.activeInHierarchy)
        {
            return;
        }
        if (detailRect != null)
        {
            Vector2 point = detailRect.anchoredPosition;
            if (point.y > 200)
            {
                return;
            }
        }
        Animator anim = FindElement<Animator>(mask, "GrpDetails");
        if (anim != null)
        {
            anim.SetTrigger("Close");
        }
    }

    private void OnClickInfo()
    {
        HeroPlayerActor curActor = mCurActor;

        JSONObject parameter = new JSONObject();
        parameter.AddField("ID", curActor.ID);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, parameter);
    }

    private void FillTopMenu()
    {
        if (mTopMenu != null)
        {
            FillMenu(mTopMenu);
        }
    }

    /// <summary>
    /// RefreshCells redraws the visible cells through OnUpdateFellowCellData; nothing happens
    /// before the list is bound or without a fellow list.
    /// </summary>
    private void FillFellowList()
    {
        if (mFellowListScrollRect == null)
        {
            return;
        }
        if (mPlayers == null)
        {
            return;
        }
        mFellowListScrollRect.RefreshCells();
    }

    #endregion

    /// <summary>
    /// Releases references, stops owned coroutines and empties the dictionaries; the IsDisposed
    /// check makes a second call do nothing.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mOldFellowFightPowers = null;
        mLocal = null;
        mPlayers = null;
        mCurActor = null;
        mFellowData = null;
        mTopMenu = null;
        mCurPart = null;

        if (DicItemUsed != null)
        {
            DicItemUsed.Clear();
            DicItemUsed = null;
        }

        if (SliderCoroutine != null)
        {
            StopCoroutine(SliderCoroutine);
            SliderCoroutine = null;
        }

        mFellowExpSlider = null;
        mExpText = null;
        mRoot = null;
        mLightedImgLight = null;
        mFellowInstance = null;
        mGrpRight = null;
        mCultivePart = null;
        mStarUpPart = null;
        mSkillPart = null;
        mPotentialPart = null;
        mGrpMid = null;
        mBtnLightEffect = null;
        mFellowAttrGo = null;
        mPartEffectCfg = null;
        mInventory = null;

        mFellowListScrollRect = null;
        mFellowListGo = null;

        if (mLoadAvartar != null)
        {
            StopCoroutine(mLoadAvartar);
            mLoadAvartar = null;
        }

        if (mDelayUsePotionCor != null)
        {
            StopCoroutine(mDelayUsePotionCor);
            mDelayUsePotionCor = null;
        }
        mSkillSeqs = null;
        StarUpPage = null;
        mSceneParent = null;
        mPlatForm = null;
        mCamera = null;

        if (oldAttrDic != null)
        {
            oldAttrDic.Clear();
            oldAttrDic = null;
        }

        if (nowAttrDic != null)
        {
            nowAttrDic.Clear();
            nowAttrDic = null;
        }

        if (mLoadedAvatars != null)
        {
            mLoadedAvatars = null;
        }

        base.Dispose();
    }

    /// <summary>
    /// Mirrors RegisteEvent; called from Close.
    /// </summary>
    private void RemoveEvent()
    {
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.USE_POTION, OnClickPotion);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.REQ_ITEM_USE, OnRequestItemUsePotion);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.RESPONSE_UPGRADE_SKILL, OnSkillUpEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.RESPONSE_STAR_UP, OnStarUpEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.ANGLE_UP, OnAngleUpEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.SERVER_UPDATE_RESOURCE, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.RESPONSE_QUALITY_UP, OnQualityUpEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.RESPONSE_UPGRADE_POTENTIAL, OnPotentialEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.INVENTORY_DATA_FRESH, OnInventoryFresh);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.SELL_ITEM, OnSellItem);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.REQ_RESET_ATTR, OnReSetEvt);
        EventMgr.Instance.RemoveEventListener((int)CoreEventType.SHOW_HERO_DETAIL_UI, OnFellowRefreshInfo);
    }


    /// <summary>
    /// Generic refresh from SHOW_HERO_DETAIL_UI: float attribute gains, maybe play the power sweep,
    /// then redraw the list, header and relation red point.
    /// </summary>
    private void OnFellowRefreshInfo(CoreEvent evt)
    {
        ShowAttrChange();
        ShowFightForceEffect();
        FillFellowList();
        FillGrpInfo();
        CheckRelationRedPoint();
    }

    /// <summary>
    /// Switches the fellow from a list cell. Cell names are "actor" + index, so the text after the
    /// first five characters is the index, e.g. "actor12" gives 12.
    /// </summary>
    private void OnClickPlayer(Button btn)
    {
        if (mbDoingAnim)
        {
            return;
        }
        string fellowBtn = btn.name;
        string indexStr = fellowBtn.Substring(5, fellowBtn.Length - 5);
        int index;
        if (int.TryParse(indexStr, out index))
        {
            // Tapped potions are sent before mCurActor changes, so they apply to the fellow they
            // were tapped for.
            RequestItemUsePotion();
            if (mCurActor.ID == mPlayers[index].ID)
            {
                return;
            }

            Log.d("OnClickPlayer");
            // If a batched potential or skill request had to be forced out, the switch is dropped
            // for this click and the player taps again.
            if (ForceCheckCall())
            {
                return;
            }
            if (mLightedImgLight != null)
            {
                DisActiveGo(mLightedImgLight);
            }
            mLightedImgLight = FindElementGo(btn.gameObject, "ImgLight");
            ActiveGo(mLightedImgLight);
            mCurActor = mPlayers[index] as HeroPlayerActor;

            // A load already in progress is left to finish.
            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }

            // Per-fellow display state resets: the skill panel returns to slot 0 and queued
            // attribute labels for the old fellow are dropped.
            mCurSkillSeq = 0;
            FillCurPart();
            FillGrpInfo();
            CheckRelationRedPoint();
            mWaitTime = 0f;
            attrQueue.Clear();
        }
        else
        {
            Log.e("cast error in fellowlist page: OnClickPlayer");
        }

    }

    /// <summary>
    /// Refreshes the tab red points: Tab0 prefers the level-up point over quality-up and animates
    /// the potion hint only for level-up, Tab1 shows star-up and Tab2 skill-up; the list is redrawn
    /// afterwards.
    /// </summary>
    private void FillTabRedPoint(int actorID)
    {
        //等级，品阶，星级
        GameObject tabLevel = FindElementGo(mGrpRight, "TabAll/Tab0");
        RectTransform level = FindElement<RectTransform>(tabLevel, "Background");
        if (level == null)
        {
            return;
        }

        Text txt = FindElement<Text>(mCultivePart, "GrpUp/GrpPotion/LblHint");
        Animator potionAnim;
        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_LEVEL_UP, actorID) ||
            RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_QUALITY_UP, actorID))
        {
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_LEVEL_UP, actorID))
            {
                RedPointMgr.Instance.AddRedPoint(tabLevel, level, ERedPointIDs.ERD_FELLOW_LEVEL_UP, actorID);
                if (txt != null)
                {
                    potionAnim = txt.GetComponent<Animator>();
                    potionAnim.enabled = true;
                }
            }
            else
            {
                RedPointMgr.Instance.AddRedPoint(tabLevel, level, ERedPointIDs.ERD_FELLOW_QUALITY_UP, actorID);
            }
        }
        else
        {
            RedPointMgr.Instance.AddRedPoint(tabLevel, level, ERedPointIDs.ERD_FELLOW_QUALITY_UP, actorID);
            if (txt != null)
            {
                // Without level-up or quality-up the hint text gets a fixed colour and its
                // animator stops.
                txt.color = new Color(0.52734375f, 0.4609375f, 0.3984375f);
                potionAnim = txt.GetComponent<Animator>();
                potionAnim.enabled = false;
            }
        }

        //升阶
        GameObject tabStar = FindElementGo(mGrpRight, "TabAll/Tab1");
        RectTransform star = FindElementGo(tabStar, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabStar, star, ERedPointIDs.ERD_FELLOW_START_UP, actorID);

        //技能
        GameObject tabSkill = FindElementGo(mGrpRight, "TabAll/Tab2");
        RectTransform skill = FindElementGo(tabSkill, "Background").GetComponent<RectTransform>();
        RedPointMgr.Instance.AddRedPoint(tabSkill, skill, ERedPointIDs.ERD_FELLOW_SKILL_UP, actorID);
        // Runs while mWaitTime is still above the threshold, so the redrawn cells also add their
        // red points.
        FillFellowList();
    }

    /// <summary>
    /// Refills only the open panel; each part is null-checked because the panels may not have
    /// loaded yet. The badge tab has no panel here.
    /// </summary>
    private void FillCurPart()
    {
        switch (mCurType)
        {
            case OpenTypeCultive:
                if (mCultivePart != null)
                {
                    FillCultivePart();
                }
                break;
            case OpenTypeStar:
                if (mStarUpPart != null)
                {
                    FillStarUpPart();
                }
                break;
            case OpenTypeSkill:
                if (mSkillPart != null)
                {
                    FillSkillPart();
                }
                break;
            case OpenTypePotential:
                if (mPotentialPart != null)
                {
                    FillPotentialPart();
                }
                break;
            case OpenTypeBadge:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Toggles call with false when turned off; only the toggle turned on acts, and only when its
    /// panel is not already open.
    /// </summary>
    private void OnClickTabCultive(bool b)
    {
        if (b)
        {
            if (mCurType == OpenTypeCultive)
            {
                return;
            }
            if (mCultivePart != null)
            {
                // Leaving the star panel hides its flow effect.
                if (mCurPart == mStarUpPart)
                {
                    EffectUtility.Instance.ShowEffectNewAsync(mFellowAttrGo, EffectCfg, "EFX_StarUpPart_liuguang_prefab", SortingOrder, false);
                }
                DisActiveGo(mCurPart);
                FillCultivePart();
                ActiveGo(mCultivePart);
                mCurPart = mCultivePart;
            }
            mCurType = OpenTypeCultive;

            // During the tutorial the other tabs' visuals are reset by hand.
            if (GameMgr.Instance.DoingTutorial)
            {
                SetTabShow();
            }
        }
        Log.d("OnClickTabLevel");
    }

    private void OnClickTabStar(bool b)
    {
        if (b)
        {
            if (mCurType == OpenTypeStar)
            {
                return;
            }
            if (mStarUpPart != null)
            {
                DisActiveGo(mCurPart);
                FillStarUpPart();
                ActiveGo(mStarUpPart);
                mCurPart = mStarUpPart;
            }
            mCurType = OpenTypeStar;

            if (GameMgr.Instance.DoingTutorial)
            {
                SetTabShow();
            }
        }
        Log.d("OnClickTabLevel");
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEventType.NOTICE_NEWER_GUIDE, 0));
        Log.d("7事件-------------OnClickTabStar--------------7777777777777");
    }

    private void OnClickTabSkill(bool b)
    {
        if (b)
        {
            if (mCurType == OpenTypeSkill)
            {
                return;
            }
            if (mSkillPart != null)
            {
                if (mCurPart == mStarUpPart)
                {
                    EffectUtility.Instance.ShowEffectNewAsync(mFellowAttrGo, EffectCfg, "EFX_StarUpPart_liuguang_prefab", SortingOrder, false);
                }
                DisActiveGo(mCurPart);
                // Opening the skill tab always starts on slot 0.
                mCurSkillSeq = 0;
                FillSkillPart();
                ActiveGo(mSkillPart);
                mCurPart = mSkillPart;
            }
            mCurType = OpenTypeSkill;
            if (GameMgr.Instance.DoingTutorial)
            {
                SetTabShow();
            }
        }
        Log.d("OnClickTabLevel");
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEventType.NOTICE_NEWER_GUIDE, 0));
        Log.d("7事件-------------OnClickTabSkill--------------7777777777777");

    }

    private void OnClickTabPotential(bool b)
    {
        if (b)
        {
            if (mCurType == OpenTypePotential)
            {
                return;
            }
            // With potential locked the tab click only shows the unlock text, and mCurType stays
            // unchanged.
            if (!UIManager.Instance.CheckFunction(FunctionID.FellowPotential))
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.FellowPotential));
                return;
            }
            else
            {
                if (mPotentialPart != null)
                {
                    if (mCurPart == mStarUpPart)
                    {
                        EffectUtility.Instance.ShowEffectNewAsync(mFellowAttrGo, EffectCfg, "EFX_StarUpPart_liuguang_prefab", SortingOrder, false);
                    }
                    DisActiveGo(mCurPart);
                    FillPotentialPart();
                    ActiveGo(mPotentialPart);
                    mCurPart = mPotentialPart;
                }
                mCurType = OpenTypePotential;
                if (GameMgr.Instance.DoingTutorial)
                {
                    SetTabShow();
                }
            }
        }
        Log.d("OnClickTabLevel");
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEventType.NOTICE_NEWER_GUIDE, 0));
        Log.d("7事件-------------OnClickTabPotential--------------7777777777777");
    }

    /// <summary>
    /// Forces every tab other than mCurType into its unselected look and turns its toggle off.
    /// </summary>
    private void SetTabShow()
    {
        GameObject goTabAll = FindElementGo(mGrpRight, "TabAll");
        for (int i = 0; i < 5; ++i)
        {
            GameObject goTab = FindElementGo(goTabAll, "Tab" + i);
            if (i != mCurType)
            {
                DisActiveGo(FindElementGo(goTab, "LblUp"));
                DisActiveGo(FindElementGo(goTab, "Checkmark"));
                DisActiveGo(FindElementGo(goTab, "ImgUp"));
                ActiveGo(FindElementGo(goTab, "LblDown"));
                ActiveGo(FindElementGo(goTab, "ImgDown"));
                Toggle toggle = goTab.GetComponent<Toggle>();
                if (toggle != null)
                {
                    toggle.isOn = false;
                }
            }
        }
    }

    /// <summary>
    /// Runs for each tapped potion with its PotionParam: restarts the send countdown, animates the
    /// exp bar and, on level up, replays each gained level so one set of gains per level floats up.
    /// </summary>
    private void OnClickPotion(CoreEvent evt)
    {

        mDelayUsePotion = call_internal;
        UsePotionEvent.PotionParam param = (UsePotionEvent.PotionParam)evt.Data;

        if (mIsLevelUpAnim)
        {
            StopLevelAnim(param);
            mIsLevelUpAnim = false;
        }
        SliderCoroutine = StartCoroutine(GoSlider(mFellowExpSlider, param.sliderLength, param.preLevel, param.speed, param.sliderValue));
        if (param.bLevelUp)
        {
            GameObject btnGo = FindElementGo(mCultivePart, "GrpUp");
            GameObject effect = EffectUtility.Instance.ShowEffectNewSync(btnGo, mPartEffectCfg, "fx_hero_levelup_prefab", SortingOrder, true);
            EffectUtility.Instance.ShowUIEffect(effect, 0.6f);
            int preLevel = param.preLevel;
            // Example: preLevel 10, now 13. Level steps 10→11 and 11→12 queue their gains here;
            // 12→13 is snapshotted and ShowAttrChange queues it, leaving the level at 13.
            int minusLeve = mCurActor.Level - param.preLevel;
            mCurActor.Level = preLevel;
            for (int i = 0; i < minusLeve; i++)
            {
                SetOldAttr(false);
                mCurActor.Level = preLevel + i + 1;
                if (i != minusLeve - 1)
                {
                    SetDeltaAttr();
                }
            }
            ShowAttrChange();
            FillCultivePart();
            FillFellowList();
            ShowFightForceEffect();
            FillGrpInfo();
        }
        else
        {
            if (mExpText == null)
            {
                GameObject preBtnGo;
                preBtnGo = FindElementGo(mCultivePart, "GrpUp");
                mExpText = FindElement<Text>(preBtnGo, "SliderFellowStone/Amount");
            }
            FillText(mExpText, string.Format("{0}/{1}", mCurActor.Exp, mCurActor.ExpMax));
        }
        // Potion counts refresh, and the countdown starts unless one is already running; the
        // request itself goes out when it expires.
        FillPotion();
        if (mDelayUsePotionCor == null)
        {
            mDelayUsePotionCor = StartCoroutine(delayUsePotion());
        }
    }

    /// <summary>
    /// Stops the running bar animation and jumps the bar to the pre-tap value from the event.
    /// </summary>
    private void StopLevelAnim(UsePotionEvent.PotionParam evtParam)
    {
        if (SliderCoroutine != null)
        {
            StopCoroutine(SliderCoroutine);
        }
        SliderCoroutine = null;
        mIsLevelUpAnim = false;
        mFellowExpSlider.value = evtParam.presliderLength;
    }

    /// <summary>
    /// Counts mDelayUsePotion down by frame time; OnClickPotion resets it on each tap, so
    /// RequestItemUsePotion fires after call_internal seconds without taps.
    /// </summary>
    IEnumerator delayUsePotion()
    {
        while (mDelayUsePotion > 0)
        {
            mDelayUsePotion -= Time.deltaTime;
            yield return 1;
        }
        RequestItemUsePotion();
        mDelayUsePotionCor = null;
    }

    /// <summary>
    /// Advances the bar by sliderLength / speedFactor each frame for speedFactor frames, wrapping
    /// past 1 while below LevelMax. Example: start 0.8, length 1.5, 5 frames, step 0.3 gives 0.1,
    /// 0.4, 0.7, 0.0, 0.3.
    /// </summary>
    public IEnumerator GoSlider(Slider mImgSlider, float sliderLength, int prelevel, float speedFactor, float sliderValue)
    {
        mIsLevelUpAnim = true;
        float sldTime = 0;
        float speed = sliderLength / speedFactor;
        float fillAmount = mImgSlider.value;
        while (sldTime < speedFactor)
        {
            int sldLv = prelevel;
            sldTime++;
            fillAmount = fillAmount + speed;
            if (fillAmount >= 1)
            {
                if (sldLv < mCurActor.LevelMax)
                {
                    while (fillAmount >= 1 && sldLv < mCurActor.LevelMax)
                    {
                        fillAmount--;

                    }
                    mImgSlider.value = fillAmount;
                }
                else
                {
                    // Below LevelMax the bar wraps; otherwise it stays pinned at full.
                    fillAmount = 1;
                    mImgSlider.value = 1;
                }
            }
            else
            {
                mImgSlider.value = fillAmount;
            }
            yield return 1;
        }
        SliderCoroutine = null;
        mIsLevelUpAnim = false;
    }

    /// <summary>
    /// Sends the tapped potions as one request. Requires pending items and a shown page; the map is
    /// emptied whatever the result, and mHasItem stays set until the reply.
    /// </summary>
    public void RequestItemUsePotion()
    {
        if (!mHasItem)
        {
            return;
        }

        if (!mIsShowed)
        {
            return;
        }

        List<VirtualItem> itemlist = new List<VirtualItem>();
        foreach (KeyValuePair<int, int> pair in DicItemUsed)
        {
            VirtualItem item = VirtualItem.Creator(pair.Key);
            item.Count = pair.Value;
            itemlist.Add(item);
        }

        mUseExpItemType = USE_EXP_ITEM_BY_ITEM;
        int ret = mCurActor.RequestUsePotion(itemlist.ToArray());
        if (ret == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        DicItemUsed.Clear();
    }

    /// <summary>
    /// Potion reply: an auto request replays the gained levels from mBeforeLevel like
    /// OnClickPotion, a by-item request only clears mHasItem; both refill the cultivate panel.
    /// </summary>
    private void OnRequestItemUsePotion(CoreEvent evt)
    {
        CleanAnimLoading();
        if (evt.Data == null)
        {
            return;
        }
        int ret = (int)evt.Data;
        if (ret == 0)
        {
            if (mUseExpItemType == USE_EXP_ITEM_BY_AUTO)
            {
                GameObject btnGo = FindElementGo(mCultivePart, "GrpUp");
                GameObject effect = EffectUtility.Instance.ShowEffectNewSync(btnGo, mPartEffectCfg, "fx_hero_levelup_prefab", SortingOrder, true);
                EffectUtility.Instance.ShowUIEffect(effect, 0.6f);
                int minusLeve = mCurActor.Level - mBeforeLevel;
                mCurActor.Level = mBeforeLevel;
                for (int i = 0; i < minusLeve; i++)
                {
                    SetOldAttr(false);
                    mCurActor.Level = mBeforeLevel + i + 1;
                    if (i != minusLeve - 1)
                    {
                        SetDeltaAttr();
                    }
                }
                ShowAttrChange();
                FillFellowList();
                ShowFightForceEffect();
                FillGrpInfo();
            }
            else
            {
                mHasItem = false;
            }
            mWaitTime = 0f;
            FillCultivePart();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    /// <summary>
    /// Single level-up reply: the level is stepped back by one and forward again so SetOldAttr
    /// captures the old values and ShowAttrChange floats the gain.
    /// </summary>
    private void OnRequestLevelUp(CoreEvent evt)
    {
        if (evt.Data == null)
        {
            return;
        }
        int ret = (int)evt.Data;
        if (ret == 0)
        {

            GameObject btnGo = FindElementGo(mCultivePart, "GrpUp");
            GameObject effect = EffectUtility.Instance.ShowEffectNewSync(btnGo, mPartEffectCfg, "fx_hero_levelup_prefab", SortingOrder, true);
            EffectUtility.Instance.ShowUIEffect(effect, 0.6f);
            int preLevel = mCurActor.Level - 1;
            int minusLeve = 1;
            mCurActor.Level = preLevel;
            for (int i = 0; i < minusLeve; i++)
            {
                SetOldAttr(false);
                mCurActor.Level = preLevel + i + 1;
                if (i != minusLeve - 1)
                {
                    SetDeltaAttr();
                }
            }
            ShowAttrChange();
            FillCultivePart();
            FillFellowList();
            ShowFightForceEffect();
            FillGrpInfo();
            mWaitTime = 0f;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }

    /// <summary>
    /// The old attributes are captured right after sending, before any reply can arrive, so the
    /// quality-up page can show the gains with GetDeltaAttr.
    /// </summary>
    private void OnClickQualityUp()
    {
        if (mbDoingAnim)
        {
            return;
        }
        if (mCurActor.CanRequestQualityUp())
        {
            int ret = mCurActor.RequestQualityUp();
            if (ret == 0)
            {
                mIndexPlayerActor = UIManager.Instance.PopupAnimLoading();
            }
            SetOldAttr(false);
        }
    }

    /// <summary>
    /// One-click level-up: picks exp potions covering the remaining exp of this level and sends
    /// them; when stock is short the find-path page for the first exp potion opens.
    /// </summary>
    private void OnClickLevelUpOneLevel()
    {
        if (mbDoingAnim)
        {
            return;
        }
        if (mHasItem)
        {
            return;
        }
        if (mCurActor.Level >= mCurActor.LevelMax)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_FELLOWLEVEL_OVERFLOW"));
            return;
        }

        List<VirtualItem> items = null;
        int addExp;
        if (!GetLevelUpExpItem(out items, out addExp))
        {
            JSONObject jso = new JSONObject();
            jso.AddField("ID", (int)EItemID.ExpPotionIdMin);
            jso.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jso);
        }
        else
        {
            mBeforeLevel = mCurActor.Level;
            mUseExpItemType = USE_EXP_ITEM_BY_AUTO;
            int ret = mCurActor.RequestUsePotion(items.ToArray());
            if (ret == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }
    /// <summary>
    /// 升级按钮一键使用经验丹
    /// </summary>
    private bool GetLevelUpExpItem(out List<VirtualItem> items, out int addExp)
    {
        items = new List<VirtualItem>();
        addExp = 0;
        int needExp = mCurActor.ExpMax - mCurActor.Exp;
        for (int id = (int)EItemID.ExpPotionIdMin; id <= (int)EItemID.ExpPotionIdMax; id++)
        {
            VirtualItem curExpItem = VirtualItem.Creator(id);
            int usedCnt = Mathf.Min(mInventory.GetItemQuantity(id), (int)Mathf.Ceil(1f * needExp / curExpItem.UseValue));
            if (usedCnt > 0)
            {
                addExp = addExp + usedCnt * curExpItem.UseValue;
                needExp -= usedCnt * curExpItem.UseValue;
                curExpItem.Count = usedCnt;
                items.Add(curExpItem);
            }
            // If exp is already full, the first pass returns true with an empty list.
            if (needExp <= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Power and attributes are captured before the request so the result page can show before and
    /// after values.
    /// </summary>
    private void OnClickStarUp()
    {
        if (mbDoingAnim)
        {
            return;
        }
        if (mCurActor.CanStarUp(true))
        {
            mOldCombatPower = mCurActor.CompareCombatPower;
            SetOldAttr(false);
            int ret = mCurActor.RequestStarUp();
            if (ret == 0)
            {
                mIndexPlayerActor = UIManager.Instance.PopupAnimLoading();
            }

        }
        else
        {
            UIManager.Instance.MessagePopUp(mCurActor.ConditionNotEnoughDes);
        }
    }

    /// <summary>
    /// The soul stone item ID is the fellow ID plus 10000, as in OnClickSellSoulStone.
    /// </summary>
    private void OnClickSoulFind()
    {
        UITipsMgr.Instance.ShowFindPathDlg(10000 + mCurActor.ID, SoulInfo.Instance.GetSoul(mCurActor.ID, mCurActor.Star), false);
    }

    /// <summary>
    /// Sells every soul stone of the current fellow in one request.
    /// </summary>
    private void OnClickSellSoulStone()
    {
        if (mCurActor.Soul > 0)
        {
            ItemData overindexItem = new ItemData(mCurActor.ID + 10000, (int)EItemType.SOUL, mCurActor.Soul);
            List<ItemData> itemlist = new List<ItemData>(new ItemData[] { overindexItem });
            mInventory.RequestSellItem(itemlist);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_FELLOWINFO_HAVE_NO_SOUL"));
        }
    }

    //一键升级五次
    private void OnClickLearnSkillFive(Button btn)
    {
        if (mbDoingAnim || mDoSkillUp)
        {
            return;
        }

        BaseSkill skill = mCurActor.GetSkill(mCurSkillSeq);
        Log.d("OnClickLearnSkill" + mCurSkillSeq);

        // Holds the player's gold from GetBaseMoney, checked against FiveCost before anything
        // changes.
        int vipTimes = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney((int)EItemID.GOLD);
        if (vipTimes < FiveCost)
        {
            UITipsMgr.Instance.ShowBuyGoldDlg(true);
            UIManager.Instance.MessagePopUp(mCurActor.CanNotSkillUpDes);
            return;
        }

        // Recomputes FiveCost by the same rule as FillSkillInfo, so the charge matches the current
        // levels.
        if (mCurActor.Level - skill.Level >= 5)
        {
            FiveCost = 0;
            int tempSkillLevel = skill.Level;
            for (int j = 0; j < 5; j++)
            {

                List<ItemData> lostItemList = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, tempSkillLevel, mCurSkillSeq);

                if (lostItemList.Count > 0)
                {
                    ItemData lostItem = lostItemList[0];
                    FiveCost = FiveCost + lostItem.Count;

                    Log.d("第" + (j + 1) + "次增加，花费为" + lostItem.Count);
                }
                tempSkillLevel++;
            }
            Log.d("点击升级五次按钮总花费为" + FiveCost);
        }
        else
        {
            FiveCost = 0;
            int upNeedNum = mCurActor.Level - skill.Level;
            int tempSkillLevel = skill.Level;
            for (int j = 0; j < upNeedNum; j++)
            {

                List<ItemData> lostItemList = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, tempSkillLevel, mCurSkillSeq);

                if (lostItemList.Count > 0)
                {
                    ItemData lostItem = lostItemList[0];
                    FiveCost = FiveCost + lostItem.Count;
                    Log.d("第" + (j + 1) + "次增加，花费为" + lostItem.Count);
                }
                tempSkillLevel++;

            }

            Log.d("点击升级五次按钮总花费为" + FiveCost);

        }

        List<ItemData> itemCost = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, skill.Level, mCurSkillSeq);
        if (itemCost.Count > 0)
        {
            ItemData costItem = itemCost[0];
            // The first material of the current level carries the whole five-level gold total into
            // SimulateCostItem.
            costItem.Count = FiveCost;
            Log.d("模拟消耗的金币数为" + costItem.Count);
            if (GameMgr.Instance.LocalPlayerInfo.SimulateCostItem(costItem.ID, costItem.Type, costItem.Count))
            {
                Log.d("模拟消耗进来了");


                // The levels go into mSkillSeqs for the batched request and are applied to the
                // actor right away, so the panel shows them before the reply.
                if (mCurActor.Level - skill.Level >= 5)
                {
                    mSkillSeqs[mCurSkillSeq] = mSkillSeqs[mCurSkillSeq] + 5;
                    mCurActor.SetSkillLevel(mCurSkillSeq, 5);
                    curCallNum++;
                    SkillDesMgr.Instance.GetSkillDes(mCurActor.SkillInSeq[mCurSkillSeq].Id, mSkillSeqs[mCurSkillSeq], out mAddDes);
                    HandleSkillUp(mAddDes, 5);

                }
                else
                {
                    mSkillSeqs[mCurSkillSeq] = mSkillSeqs[mCurSkillSeq] + (mCurActor.Level - skill.Level);
                    mCurActor.SetSkillLevel(mCurSkillSeq, mCurActor.Level - skill.Level);
                    curCallNum++;
                    SkillDesMgr.Instance.GetSkillDes(mCurActor.SkillInSeq[mCurSkillSeq].Id, mSkillSeqs[mCurSkillSeq], out mAddDes);
                    HandleSkillUp(mAddDes, mCurActor.Level - skill.Level);

                }

                CallLearnSkill();
            }
        }



    }
    //升一级
    private void OnClickLearnSkill(Button btn)
    {
        if (mbDoingAnim || mDoSkillUp)
        {
            return;
        }

        BaseSkill skill = mCurActor.GetSkill(mCurSkillSeq);

        Log.d("OnClickLearnSkill" + mCurSkillSeq);
        if (!mCurActor.CanSkillUp(mCurSkillSeq, true))
        {
            UIManager.Instance.MessagePopUp(mCurActor.CanNotSkillUpDes);
            return;
        }
        List<ItemData> itemCost = SkillInfo.Instance.GetSkillUpMaterials(mCurActor.RoleMark, skill.Level, mCurSkillSeq);
        if (itemCost.Count > 0)
        {
            ItemData costItem = itemCost[0];
            if (GameMgr.Instance.LocalPlayerInfo.SimulateCostItem(costItem.ID, costItem.Type, costItem.Count))
            {
                mCurActor.SetSkillLevel(mCurSkillSeq, 1);
                curCallNum++;
                mSkillSeqs[mCurSkillSeq] = mSkillSeqs[mCurSkillSeq] + 1;
                SkillDesMgr.Instance.GetSkillDes(mCurActor.SkillInSeq[mCurSkillSeq].Id, mSkillSeqs[mCurSkillSeq], out mAddDes);
                HandleSkillUp(mAddDes, 1);

                CallLearnSkill();
            }
        }
    }

    /// <summary>
    /// Red point timer: idle while negative; once above mNeedWaitTime, refreshes the tab red points
    /// and goes idle again.
    /// </summary>
    private void CheckTabRedPoint()
    {
        if (mCurActor == null)
        {
            return;
        }

        if (mWaitTime < 0f)
        {
            return;
        }
        if (mWaitTime > mNeedWaitTime)
        {
            FillTabRedPoint(mCurActor.ID);
            mWaitTime = -1;
        }
        else
        {
            mWaitTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Any slot with pending levels gives CallLearnSkill a chance to send; the throttle there
    /// decides.
    /// </summary>
    private void CheckLearnSkill()
    {
        bool need = false;
        for (int i = 0; i < mSkillSeqs.Length; i++)
        {
            if (mSkillSeqs[i] > 0)
            {
                need = true;
                break;
            }
        }
        if (need)
        {
            CallLearnSkill();
        }
    }

    /// <summary>
    /// Sends all batched skill levels when forced, when call_internal has passed since the last
    /// send, or after max_cache_num clicks. Clicks within 1.5 s of a send wait for Update.
    /// </summary>
    private void CallLearnSkill(bool force = false)
    {
        float curTime = Time.time;
        float delta = curTime - mLastCallLearnSkillTime;

        if (force || delta >= call_internal || curCallNum >= max_cache_num)
        {
            mLastCallLearnSkillTime = curTime;
            curCallNum = 0;
            int ret = mCurActor.RequestSkillUp(mSkillSeqs);
            if (ret == 0)
            {
                mIndexPlayerActor = UIManager.Instance.PopupAnimLoading();
                mDoSkillUp = true;
            }
            // The batch is zeroed whether or not the request was accepted.
            for (int i = 0; i < mSkillSeqs.Length; i++)
            {
                mSkillSeqs[i] = 0;
            }
        }
    }

    /// <summary>
    /// Slot buttons are Btn0..Btn3, so character 3 of the name is the slot index.
    /// </summary>
    private void OnClickSkill(Button btn)
    {
        string skillbtn = btn.name;
        skillbtn = skillbtn.Substring(3, 1);
        int index;
        if (int.TryParse(skillbtn, out index))
        {
            Log.d("OnClickSkill" + index);
            FillSkillInfo(index);
        }
        else
        {
            Log.e("cast error");
        }
    }

    /// <summary>
    /// Tier buttons are Level0..Level2, so character 5 of the name is the tier index.
    /// </summary>
    private void OnClickPotentialLevel(Button btn)
    {
        string skillbtn = btn.name;
        skillbtn = skillbtn.Substring(5, 1);
        int index;
        if (int.TryParse(skillbtn, out index))
        {
            SetStimulateLevel(index);
        }
        else
        {
            Log.e("cast error");
        }
    }

    /// <summary>
    /// Stores the tier as 1-based, ticks only its button and refreshes the cost.
    /// </summary>
    private void SetStimulateLevel(int level)
    {
        StamulateLevel = level + 1;
        GameObject nikebg = null;
        for (int i = 0; i < 3; i++)
        {
            nikebg = FindElementGo(mPotentialPart, "GrpStimulate/Level" + i + "/NikeBG/Nike");
            if (i == level)
            {
                ActiveGo(nikebg);
            }
            else
            {
                DisActiveGo(nikebg);
            }
        }
        FillCost(level);
    }

    /// <summary>
    /// The first cost item fills ImgStone and a second, when present, fills ImgDiamond; with no
    /// items the method returns and the previous cost stays on screen.
    /// </summary>
    private void FillCost(int level)
    {
        GameObject cost = FindElementGo(mPotentialPart, "GrpStimulate/Cost");
        GameObject costGO = FindElementGo(cost, "ImgDiamond");
        Text txt = FindElement<Text>(cost, "ImgStone/LblAmount");
        List<ItemData> items = RolePotentialData.GetStamulateNeed(mCurActor.RoleMark, level + 1);
        if (items != null && items.Count > 0)
        {
            Image img = FindElement<Image>(cost, "ImgStone");
            UIUtility.FillSpesialIcon(items[0].ID, img);
            FillCostVirtualItemText(txt, items[0]);
        }
        else
        {
            return;
        }
        if (items.Count > 1)
        {
            ActiveGo(costGO);
            txt = FindElement<Text>(cost, "ImgDiamond/LblAmount");
            Image img = costGO.GetComponent<Image>();
            UIUtility.FillSpesialIcon(items[1].ID, img);
            FillCostVirtualItemText(txt, items[1]);
        }
        else
        {
            DisActiveGo(costGO);
        }
    }

    private void OnClickStimulate()
    {
        // A pending five-times batch is forced out first, because a request carries one kind.
        // Example: two five-times clicks (10, kind 2) then a single click sends 10 of kind 2 now
        // and the single after the throttle.
        if (mCurActor.PotentialData.CanStamulate(mCurActor.RoleMark, StamulateLevel, 1))
        {
            if (mCurInspireType == 2)
            {
                CallPotentialInspire(true);
            }
            mCurInspireType = 1;
            mStimulateTimes = mStimulateTimes + 1;
            CallPotentialInspire();
        }
    }

    private void OnClickStimulate5()
    {
        if (mCurActor.PotentialData.CanStamulate(mCurActor.RoleMark, StamulateLevel, 5))
        {
            if (mCurInspireType == 1)
            {
                CallPotentialInspire(true);
            }
            mCurInspireType = 2;
            mStimulateTimes = mStimulateTimes + 5;
            CallPotentialInspire();
        }
    }

    /// <summary>
    /// 检测潜能激活
    /// </summary>
    private void CheckPotentialInspire()
    {
        if (mStimulateTimes > 0)
        {
            CallPotentialInspire();
        }
    }

    /// <summary>
    /// Sends batched inspires under the same throttle as skills; the attribute snapshot is taken
    /// just before sending so OnPotentialEvt can float the gains.
    /// </summary>
    private void CallPotentialInspire(bool force = false)
    {
        if (mStimulateTimes == 0)
        {
            return;
        }
        float curTime = Time.time;
        float delta = curTime - mLastCallPotentialInspireTime;

        if (force || delta >= call_internal || curCallPotentialInspireCNum >= max_cache_num)
        {
            SetOldAttr(false);
            mLastCallPotentialInspireTime = curTime;
            curCallPotentialInspireCNum = 0;
            int ret = mCurActor.PotentialData.RequestAddPotential(StamulateLevel, mStimulateTimes, mCurInspireType);
            if (ret == 0)
            {
                mIndexRolePotentialData = UIManager.Instance.PopupAnimLoading();
            }
            mStimulateTimes = 0;
        }
    }

    public int CurType { get { return mCurType; } }

    /// <summary>
    /// 在离开界面时需要强制发起的请求
    /// </summary>
    private bool ForceCheckCall()
    {
        bool ret = false;
        if (mStimulateTimes > 0)
        {
            CallPotentialInspire(true);
            ret = true;
        }
        else
        {
            bool need = false;
            for (int i = 0; i < mSkillSeqs.Length; i++)
            {
                if (mSkillSeqs[i] > 0)
                {
                    need = true;
                    break;
                }
            }
            if (need)
            {
                CallLearnSkill(true);
                ret = true;
            }
        }
        return ret;
    }

    /// <summary>
    /// Finds the lowest VIP level whose row allows AutoEnchant and names it in the popup; 99 stays
    /// if no row allows it.
    /// </summary>
    private void OnClickStimulateLock()
    {
        int lowVipLevel = 99;
        Dictionary<int, TableBase> vipTable = DataTableMgr.Instance.GetTableByName("role_vip_level");
        if (vipTable == null)
        {
            return;
        }
        foreach (int vipLevel in vipTable.Keys)
        {
            RoleVipLevelTable vipLevelTable = DataTableMgr.Instance.GetRoleVipLevelTable(vipLevel);
            if (vipLevelTable.AutoEnchant != 0 && vipLevel < lowVipLevel)
            {
                lowVipLevel = vipLevel;
            }
        }
        UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_UNLOCK_BY_VIP_LEVEL"), lowVipLevel));
    }

    /// <summary>
    /// Angle-up reply: on success plays the star node effect, the power sweep, the header refill
    /// and the attribute float.
    /// </summary>
    private void OnAngleUpEvt(CoreEvent evt)
    {
        CleanAnimLoading();
        int err = (int)evt.Data;
        if (err == (int)ErrorCodeEnum.ErrorCode.Success)
        {
            StartCoroutine(AngleUpEffect());
            ShowFightForceEffect();
            FillGrpInfo();
            mWaitTime = 0f;
            ShowAttrChange();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    /// <summary>
    /// Blocks input for the one-second effect, then refills the star panel.
    /// </summary>
    private IEnumerator AngleUpEffect()
    {
        mbDoingAnim = true;
        GameObject StarNode = FindElementGo(mStarUpPart, string.Format("ImgFrame/NoMax/Star{0}", mCurActor.Angle));
        GameObject effect = EffectUtility.Instance.ShowEffectNewSync(StarNode, mPartEffectCfg, "fx_StarUpPart_small_prefab", SortingOrder, true);
        EffectUtility.Instance.ShowUIEffect(effect, 1f);
        yield return new WaitForSeconds(1f);
        //效果播放完成
        FillStarUpPart();
        mbDoingAnim = false;
    }

    /// <summary>
    /// Star-up reply: the rebirth effect and the star effect coroutines run side by side, and the
    /// star effect ends by showing the result page.
    /// </summary>
    private void OnStarUpEvt(CoreEvent evt)
    {
        CleanAnimLoading();
        int err = (int)evt.Data;
        if (err == (int)ErrorCodeEnum.ErrorCode.Success)
        {
            FillFellowList();
            StartCoroutine(StarUpRebirthEffect());
            StartCoroutine(StarUpEffect());
            ShowAttrChange();
            ShowFightForceEffect();
            mWaitTime = 0f;
            FillGrpInfo();
            CheckRelationRedPoint();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    /// <summary>
    /// Only when the new star is 19: at 0.8 s the first effect is shown, at 1.4 s it is swapped for
    /// the second.
    /// </summary>
    IEnumerator StarUpRebirthEffect()
    {
        yield return new WaitForSeconds(0.8f);
        if (mCurActor.Star == 19)
        {
            GameObject effect = FindElementGo(mFellowAttrGo, "EFX_StarUpPart_zhuansng_1_prefab");
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder, 1);
            ActiveGo(effect);
        }
        yield return new WaitForSeconds(0.6f);

        if (mCurActor.Star == 19)
        {
            GameObject effect = FindElementGo(mFellowAttrGo, "EFX_StarUpPart_zhuansng_1_prefab");
            DisActiveGo(effect);
            effect = EffectUtility.Instance.ShowEffectNewSync(mFellowAttrGo, mPartEffectCfg, "EFX_StarUpPart_zhuansheng_prefab", SortingOrder, true);
            if (effect != null)
            {
                UIUtility.EnableComponent(effect.transform, "AutoHide", false);
            }
            EffectUtility.Instance.ShowUIEffect(effect, 1f);
        }

        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// Plays the star effect in the frame the new star occupies, then shows the result page a
    /// second later.
    /// </summary>
    IEnumerator StarUpEffect()
    {
        mbDoingAnim = true;
        //效果放在哪个星星位置
        int index = (mCurActor.Star % 6) - 1 < 0 ? mCurActor.Star % 6 + 6 : mCurActor.Star % 6;
        string name = string.Empty;
        switch ((mCurActor.Star - 1) / 6)
        {
            case 0:
                name = "fx_StarUpPart_small_yellow_prefab";
                break;
            case 1:
                name = "fx_StarUpPart_small_purple_prefab";
                break;
            case 2:
                name = "fx_StarUpPart_small_red_prefab";
                break;
            case 3:
                name = "fx_StarUpPart_small_yellow_prefab";
                break;
            case 4:
                name = "fx_StarUpPart_small_purple_prefab";
                break;
        }
        GameObject grpStar = FindElementGo(mStarUpPart, string.Format("ImgFrame/Star/Frame{0}", index));
        if (mPartEffectCfg != null && grpStar != null)
        {
            mPartEffectCfg.ShowEffectAsync(name, grpStar.transform, SortingOrder);
        }
        yield return new WaitForSeconds(1f);
        ShowStarUpPage();
    }

    /// <summary>
    /// The result page is loaded once and kept in StarUpPage; later star-ups just refill it.
    /// </summary>
    private void ShowStarUpPage()
    {
        if (StarUpPage == null)
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/fellow", "StarUpUIPage", OnStarUpPageLoad);
        }
        else
        {
            FillStarUpPage();
        }
    }

    /// <summary>
    /// Stretches the loaded page over the page body, binds its close button and fills it.
    /// </summary>
    private void OnStarUpPageLoad(GameObject go)
    {
        if (go)
        {
            StarUpPage = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;
            UIBasePage.ActiveGo(go);
            Button btnclose = FindElement<Button>(go, "BtnClose");
            RemoveAllButtonListeners(btnclose);
            AddButtonEventListener(btnclose, OnClickCloseStarUpPage);
            FillStarUpPage();
        }
    }


    private void OnShowWay()
    {
        UITipsMgr.Instance.ShowFindPathDlg((int)EItemID.SEA_HEART, 0, true);
    }

    /// <summary>
    /// Ignored while an animation plays; after closing, checks for newly activated relations and
    /// star master level changes.
    /// </summary>
    private void OnClickCloseStarUpPage()
    {
        if (mbDoingAnim)
        {
            return;
        }
        DisActiveGo(StarUpPage);
        CheckRelationActive();
    }

    /// <summary>
    /// After 0.7 s plays the star effect on item idx of the result page.
    /// </summary>
    IEnumerator ShowStarUpPageEffect(int idx)
    {
        mbDoingAnim = true;
        yield return new WaitForSeconds(0.7f);
        GameObject grpStar = FindElementGo(StarUpPage, string.Format("GrpStar/Item{0}", idx));
        UIEffectCfg starUpEffectCfg = StarUpPage.GetComponent<UIEffectCfg>();
        if (starUpEffectCfg != null && grpStar != null)
        {
            starUpEffectCfg.ShowEffectAsync("fx_StarUpUIPage_1_prefab", grpStar.transform, SortingOrder);
        }
        mbDoingAnim = false;
    }

    /// <summary>
    /// At star 19 the result page is hidden and the rebirth effect is used instead; otherwise it
    /// shows star gains, portrait, attributes and power with its own canvas two sorting orders
    /// above the page.
    /// </summary>
    private void FillStarUpPage()
    {
        if (!StarUpPage.activeInHierarchy && mCurActor.Star != 19)
        {
            ActiveGo(StarUpPage);
        }
        else if (mCurActor.Star == 19)
        {
            DisActiveGo(StarUpPage);
        }
        GraphicRaycaster gr = StarUpPage.GetComponent<GraphicRaycaster>();
        if (gr == null)
        {
            gr = StarUpPage.AddComponent<GraphicRaycaster>();
        }

        Canvas ca = StarUpPage.GetComponent<Canvas>();
        if (ca == null)
        {
            ca = StarUpPage.AddComponent<Canvas>();
        }
        if (ca != null)
        {
            ca.overrideSorting = true;
            ca.sortingOrder = SortingOrder + 2;
        }

        //伙伴未升星前的星级展示
        GameObject grpstar = FindElementGo(StarUpPage, "GrpStar");
        for (int i = 0; i < 6; i++)
        {
            GameObject grpItem = FindElementGo(grpstar, string.Format("Item{0}", i));
            GameObject star = FindElementGo(grpItem, "Star");
            Image BG = FindElement<Image>(grpItem, "BG");
            UIUtility.FillNewStar(star, mCurActor.Star, i, 0);
            if (mCurActor.Star <= 18)
            {
                FillImage(BG, "res/atlas_common", "Dungeon_starbg");
            }
            else
            {
                FillImage(BG, "res/atlas_common", "Dungeon_starbg2");
            }
            //星级特效
            int idx = (mCurActor.Star % 6) - 1 < 0 ? mCurActor.Star % 6 + 5 : mCurActor.Star % 6 - 1;
            if (idx == i)
            {
                StartCoroutine(ShowStarUpPageEffect(idx));
            }
        }

        Image grpImage = FindElement<Image>(StarUpPage, "ImgFrame/ImgTitle");
        if (mCurActor.Star <= 18)
        {
            MLManager.SetImage(grpImage, "fellow_text_shengxingchenggong");
        }
        else
        {
            MLManager.SetImage(grpImage, "Fellow_text_zscg");
        }

        GameObject grpLeft = FindElementGo(StarUpPage, "GrpLeft");
        Image mark = FindElement<Image>(grpLeft, "SAB");
        UIUtility.FillFellowMark((PlayerActor)mCurActor, mark);
        mark = FindElement<Image>(grpLeft, "HeroPaint");
        RectTransform rectheropaint = FindElement<RectTransform>(grpLeft, "HeroPaint");
        // Fellow IDs 9017 and 9024 keep unit scale; every other portrait is scaled by 1.1.
        if (mCurActor.ID == 9017 || mCurActor.ID == 9024)
        {
            rectheropaint.localScale = Vector3.one;
        }
        else
        {
            //升星立绘等比例缩放
            rectheropaint.localScale = new Vector3(1.1f, 1.1f, 1f);
        }
        UIUtility.FillGetFellowScrollPaintByFellow(mark, mCurActor);
        Text lb = FindElement<Text>(grpLeft, "Name");
        UIUtility.FillFellowName(mCurActor, lb);

        // 设置属性飘窗：
        GameObject grttr = FindElementGo(StarUpPage, "ImgFrame/GrpAttribute");
        // Attribute IDs 4 to 8: the value captured before the request, then the gain in green.
        for (int i = 0; i < 5; i++)
        {
            GameObject itemGo = FindElementGo(grttr, "Item" + i);
            Text nameTxt = FindElement<Text>(itemGo, "LblName");
            FillText(nameTxt, PlayerActorUtil.GetAttrName(i + 4));

            Text attrTxt = FindElement<Text>(itemGo, "LblValue");
            int lastBaseValue = 0;
            oldAttrDic.TryGetValue(i + 4, out lastBaseValue);
            FillText(attrTxt, string.Format("{0:F0} <Color={1}>+{2}</Color>", lastBaseValue,
                ColorInfo.green, GetDeltaAttr(i + 4)));

        }

        Text txt = FindElement<Text>(StarUpPage, "ImgBGFight/GrpAmount/Text");
        FillText(txt, string.Format("{0:F0} <Color={1}>+{2}</Color>", mOldCombatPower, ColorInfo.green, mCurActor.CompareCombatPower - mOldCombatPower));
        mbDoingAnim = false;
        // The star panel is refilled so it shows the new star and the next preview.
        FillStarUpPart();
    }

    /// <summary>
    /// Opens the relation-active page when a team member's relation with this fellow is activated
    /// at exactly its current star (18 or below), and the star master page when the cabin's main
    /// fellow gained a star master level.
    /// </summary>
    private void CheckRelationActive()
    {
        FightTeamData fightTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;

        // Without an active team the first team is used.
        FightTeamPrefab prefab = fightTeamData.CurrentActiveTeamPrefab;
        if (prefab == null)
        {
            prefab = fightTeamData.FightTeamPrefabs[0];
        }
        if (prefab != null)
        {
            foreach (PlayerActor someone in prefab.Actors)
            {
                RelationData TempData = someone.FellowRelation;
                List<RelationItem> relationItems = TempData.CurRelationItems;
                for (int i = 0; i < relationItems.Count; i++)
                {
                    if (relationItems[i].RelationItemID == mCurActor.ID)
                    {
                        int curStar = mCurActor.Star;
                        if (curStar <= 18 &&
                            mCurActor != null &&
                            relationItems[i].IsActivated &&
                            relationItems[i].CurrentRelationAttribute.Star == curStar)
                        {
                            JSONObject jso = new JSONObject();
                            jso.AddField("overlap", true);
                            jso.AddField("relationItemID", mCurActor.ID);
                            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION_ACTIVE, jso);
                            break;
                        }
                    }
                }
            }
        }
        if (mCurActor != null)
        {
            AdjutantCabinItem cabin = mCurActor.Cabin;
            if (cabin != null)
            {
                PlayerActor mainFellow = cabin.MainFellow;
                if (mainFellow != null)
                {
                    FellowAdjutant starMaster = mainFellow.AdjutantData;
                    if (starMaster.BeforeStarMasterLevel < starMaster.CurrentStarMasterLevel)
                    {
                        JSONObject jso = new JSONObject();
                        jso.AddField("level_before", starMaster.BeforeStarMasterLevel);
                        jso.AddField("level_after", starMaster.CurrentStarMasterLevel);
                        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_STAR_MASTER_LEVEL_UP, jso);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills a fellow icon, frame and star row; before shows one star fewer than now.
    /// </summary>
    private void FillStarUpFellow(GameObject item, bool before)
    {
        Image images = FindElement<Image>(item, "ImgFellow");
        UIUtility.FillIcon((VirtualItem)mCurActor, images);
        images = FindElement<Image>(item, "ImgFrame");
        UIUtility.FillHeroFrame(mCurActor.Quality, images, mCurActor.Star);
        GameObject star;
        int star1 = before ? mCurActor.Star - 1 : mCurActor.Star;
        for (int i = 0, len = mCurActor.MaxStar; i < len; ++i)
        {
            star = FindElementGo(item, "GrpFellowStar/ImgFellowStar" + i);
            if (star != null)
            {
                star.SetActive(star1 > i);
            }
        }
        Text txt = FindElement<Text>(item, "Name");
        UIUtility.FillFellowName(mCurActor, txt);
    }

    /// <summary>
    /// Skill reply: data is an object array of error code then count; the busy flag is cleared on
    /// every reply, and success refreshes the power label and schedules red points.
    /// </summary>
    private void OnSkillUpEvt(CoreEvent evt)
    {
        mDoSkillUp = false;
        CleanAnimLoading();
        object[] param = (object[])evt.Data;
        int err = (int)param[0];
        int curNum = (int)param[1];
        if (err == (int)ErrorCodeEnum.ErrorCode.Success)
        {
            ShowFightForceEffect();
            Text txt = FindElement<Text>(mGrpMid, "ImgBGFight/GrpAmount/Text");
            FillText(txt, mCurActor.CompareCombatPower);
            mWaitTime = 0f;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    /// <summary>
    /// -1 means the current slot; the panel and top menu are refilled before the effects start.
    /// </summary>
    private void HandleSkillUp(string addDes, int times)
    {
        int skillSeq = -1;
        FillSkillPart(skillSeq);
        FillTopMenu();
        StartCoroutine(ShowSkillEffect(addDes, times, skillSeq));
    }
    /// <summary>
    /// Plays the level-up burst, then for each level waits 0.5 s and floats each "&amp;"-separated
    /// part of addDes for one second. Example: 2 levels and "A&amp;B" float four labels over about
    /// 5 s.
    /// </summary>
    private IEnumerator ShowSkillEffect(string addDes, int times, int skillSeq = -1)
    {
        //技能提升特效
        int seq = skillSeq < 0 ? mCurSkillSeq : skillSeq;
        GameObject skillNode = FindElementGo(mSkillPart, string.Format("ImgFrameRight/GridContent/Btn{0}/Skill", seq));

        GameObject effect = EffectUtility.Instance.ShowEffectNewSync(skillNode, mPartEffectCfg, "fx_skill_levelup02_prefab", SortingOrder, true);
        if (effect != null)
        {
            UIUtility.EnableComponent(effect.transform, "AutoHide", false);
        }
        EffectUtility.Instance.ShowUIEffect(effect, 1f);
        for (int j = 0; j < times; j++)
        {
            yield return new WaitForSeconds(0.5f);
            effect = FindElementGo(mSkillPart, string.Format("ImgFrameRight/UpPart/Up{0}/Up", seq));
            string[] strings = addDes.Split('&');
            for (int i = 0; i < strings.Length; i++)
            {
                ShowSkillByCreate(effect, strings[i]);
                yield return new WaitForSeconds(1f);
            }
        }
    }

    /// <summary>
    /// Clones the template next to itself, writes addDes into its LblProperty label and destroys
    /// the clone after time seconds.
    /// </summary>
    public GameObject ShowSkillByCreate(GameObject orige, string addDes, float time = 1)
    {
        if (orige == null)
        {
            return null;
        }

        GameObject go = GameObject.Instantiate(orige) as GameObject;
        go.transform.SetParent(orige.transform.parent);
        go.transform.localPosition = orige.transform.localPosition;
        go.transform.localScale = orige.transform.localScale;

        Text txt;
        txt = FindElement<Text>(go, "LblProperty");
        FillText(txt, addDes);

        StartCoroutine(ShowEffectByCreate(go, time));

        return go;
    }

    IEnumerator ShowEffectByCreate(GameObject effect, float time)
    {
        effect.SetActive(true);
        yield return new WaitForSeconds(time);

        if (effect != null)
        {
            UnityEngineExtends.Destroy(effect);
        }
    }

    /// <summary>
    /// Any resource change redraws the top menu and the open panel and schedules red points.
    /// </summary>
    private void OnMoneyChage(CoreEvent evt)
    {
        FillTopMenu();
        mWaitTime = 0f;
        FillCurPart();
    }

    /// <summary>
    /// Quality-up reply: on success plays the quality effect, updates the hero show type, plays the
    /// power sweep and refills the header.
    /// </summary>
    private void OnQualityUpEvt(CoreEvent evt)
    {
        CleanAnimLoading();
        int err = (int)evt.Data;
        if (err == (int)ErrorCodeEnum.ErrorCode.Success)
        {
            StartCoroutine(ShowQualityUp());
            UIGameObjectPool.SetHeroShowType(mCurActor.RoleMarkStr, PlayerActorUtil.GetQualityRank(mCurActor.Quality));
            ShowFightForceEffect();
            mWaitTime = 0f;
            FillGrpInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(err);
        }
    }

    /// <summary>
    /// Disables the tabs for the 0.8 s effect, then refills the panel and list and shows the result
    /// page.
    /// </summary>
    IEnumerator ShowQualityUp()
    {
        mbDoingAnim = true;
        SetToggle(false);
        GameObject effect = EffectUtility.Instance.ShowEffectNewSync(mRoot, EffectCfg, "FX_CultivatePart_prefab", SortingOrder, false);
        EffectUtility.Instance.ShowUIEffect(effect, 0.8f);
        yield return new WaitForSeconds(0.8f);
        SetToggle(true);

        FillCurPart();
        FillFellowList();
        ShowQualityUpPage();

    }

    /// <summary>
    /// The result page is loaded once and kept in QualityUpPage, which Close destroys.
    /// </summary>
    private void ShowQualityUpPage()
    {

        if (QualityUpPage == null)
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/fellow", "QualityUpUIPage", OnQualityUpPageLoad);
        }
        else
        {
            FillQualityUpPage();
        }
    }

    /// <summary>
    /// Captures the original layout of the attribute box and the before/after/arrow items so
    /// FillQualityUpPage can switch between the long and compact layouts.
    /// </summary>
    private void OnQualityUpPageLoad(GameObject go)
    {
        if (go)
        {
            QualityUpPage = go;
            go.transform.SetParent(PageBody.transform);
            RectTransform rect = go.GetComponent<RectTransform>();
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            go.transform.localScale = Vector3.one;
            Button btnclose = FindElement<Button>(go, "BtnClose");
            RemoveAllButtonListeners(btnclose);
            AddButtonEventListener(btnclose, OnClickCloseQualityUpPage);

            mAttributeRect = FindElement<RectTransform>(QualityUpPage, "ImgFrame/GrpAttribute");
            if (mAttributeRect != null)
            {
                mSizeDeltaY = mAttributeRect.sizeDelta.y;
            }

            mBeforeGo = FindElementGo(QualityUpPage, "ImgFrame/Before");
            mAfterGo = FindElementGo(QualityUpPage, "ImgFrame/After");
            if (mBeforeGo != null)
            {
                mLocalPositionY = mBeforeGo.transform.localPosition.y;
            }

            mArrowGo = FindElementGo(QualityUpPage, "ImgFrame/Arrow");
            FillQualityUpPage();
        }
    }

    private void OnClickCloseQualityUpPage()
    {
        DisActiveGo(QualityUpPage);
    }

    /// <summary>
    /// Fills before and after with the previous and new quality, lists attribute gains against the
    /// snapshot from OnClickQualityUp, and shows a skill row when a skill unlocks.
    /// </summary>
    private void FillQualityUpPage()
    {
        if (!QualityUpPage.activeInHierarchy)
        {
            ActiveGo(QualityUpPage);
        }

        FillQualityUpFellow(mBeforeGo, true);
        FillQualityUpFellow(mAfterGo, false);

        GameObject grpAttrbute = FindElementGo(QualityUpPage, "ImgFrame/GrpAttribute");
        for (int i = 0; i < EnumInfo.PlayerActor12AttrInfo.NextAttr2List.Count; i++)
        {
            GameObject itemGo = FindElementGo(grpAttrbute, "Item" + i);
            Text nameTxt = FindElement<Text>(itemGo, "LblName");
            FillText(nameTxt, PlayerActorUtil.GetAttrName(EnumInfo.PlayerActor12AttrInfo.NextAttr2List[i]));

            Text attrTxt = FindElement<Text>(itemGo, "LblValue");
            FillText(attrTxt, string.Format("+{0:F0}", GetDeltaAttr(EnumInfo.PlayerActor12AttrInfo.NextAttr2List[i])));
        }

        GameObject grpSkill = FindElementGo(grpAttrbute, "GrpSkill");

        // Blue unlocks slot 1 and Purple slot 2, matching the lock labels in FillSkillPart; other
        // qualities use the compact layout (box height 82, items at y 90).
        if (mCurActor.Quality == (int)PlayerActorQuality.Blue || mCurActor.Quality == (int)PlayerActorQuality.Purple)
        {
            ActiveGo(grpSkill);

            if (mAttributeRect != null)
            {
                mAttributeRect.sizeDelta = new Vector2(mAttributeRect.sizeDelta.x, mSizeDeltaY);
            }
            if (mBeforeGo != null)
            {
                mBeforeGo.transform.localPosition = new Vector3(mBeforeGo.transform.localPosition.x, mLocalPositionY, 0);
            }

            if (mAfterGo != null)
            {
                mAfterGo.transform.localPosition = new Vector3(mAfterGo.transform.localPosition.x, mLocalPositionY, 0);
            }
            if (mArrowGo != null)
            {
                mArrowGo.transform.localPosition = new Vector3(mArrowGo.transform.localPosition.x, mLocalPositionY, 0);
            }

            BaseSkill skill = null;
            if (mCurActor.Quality == (int)PlayerActorQuality.Blue)
            {
                skill = mCurActor.GetSkill(1);
            }
            else
            {
                skill = mCurActor.GetSkill(2);
            }
            Image imgSkill = FindElement<Image>(grpSkill, "ImgSkill");
            UIUtility.FillSkill(skill, imgSkill);
            Text lbSkill = FindElement<Text>(grpSkill, "Name");
            FillText(lbSkill, skill.SkillName);
        }
        else
        {
            DisActiveGo(grpSkill);
            if (mAttributeRect != null)
            {
                mAttributeRect.sizeDelta = new Vector2(mAttributeRect.sizeDelta.x, 82);
            }
            if (mBeforeGo != null)
            {
                mBeforeGo.transform.localPosition = new Vector3(mBeforeGo.transform.localPosition.x, 90, 0);
            }

            if (mAfterGo != null)
            {
                mAfterGo.transform.localPosition = new Vector3(mAfterGo.transform.localPosition.x, 90, 0);
            }
            if (mArrowGo != null)
            {
                mArrowGo.transform.localPosition = new Vector3(mArrowGo.transform.localPosition.x, 90, 0);
            }
        }

        mbDoingAnim = false;
    }

    /// <summary>
    /// before shows the quality one below the current.
    /// </summary>
    private void FillQualityUpFellow(GameObject item, bool before)
    {
        Image images = FindElement<Image>(item, "ImgFellow");
        UIUtility.FillIcon((VirtualItem)mCurActor, images);
        images = FindElement<Image>(item, "ImgFrame");
        int curQuality = before ? mCurActor.Quality - 1 : mCurActor.Quality;
        UIUtility.FillHeroFrame(curQuality, images, mCurActor.Star);
        Text nameTxt = FindElement<Text>(item, "Quality");
        FillText(nameTxt, PlayerActorUtil.GetQualityNameTail(curQuality));
        nameTxt = FindElement<Text>(item, "Name");
        FillText(nameTxt, UIUtility.GetQualityName(mCurActor.Name, curQuality));
    }

    /// <summary>
    /// Potential reply: refills the panel, plays a level-up effect on every ball, shows an "Up"
    /// mark for a second on balls with a nonzero GetCrit value and floats the gains.
    /// </summary>
    private void OnPotentialEvt(CoreEvent evt)
    {
        CleanAnimLoading();
        FillPotentialPart();
        string[] effectNames = { "fx_PotentialPart_levelup_green_prefab", "fx_PotentialPart_levelup_red_prefab",
            "fx_PotentialPart_levelup_blue_prefab", "fx_PotentialPart_levelup_red_prefab", "fx_PotentialPart_levelup_blue_prefab" };
        for (int i = (int)POTENTAIL_ENUM.POTENTIAL_ATTACK; i <= (int)POTENTAIL_ENUM.POTENTIAL_CRIT; i++)
        {
            int id = i;
            GameObject ball = GetBallById(id);
            GameObject EffOffset = null;
            if (ball != null)
            {
                EffOffset = FindElementGo(ball, "EFX");
            }
            // effectNames is indexed by ID minus 4, so it follows the 4 to 8 ID range.
            GameObject effect = EffectUtility.Instance.ShowEffectNewSync(EffOffset, mPartEffectCfg, effectNames[i - 4], SortingOrder, true);
            EffectUtility.Instance.ShowUIEffect(effect, 0.6f);
            if (mCurActor.PotentialData.GetCrit(id) != 0)
            {
                effect = FindElementGo(ball, "GrpAnim/Up");
                StartCoroutine(ShowPotentialEffect(effect, 1));
            }

        }
        ShowAttrChange();
        ShowFightForceEffect();
        FillGrpInfo();
    }

    IEnumerator ShowPotentialEffect(GameObject effect, float time)
    {
        ActiveGo(effect);

        yield return new WaitForSeconds(time);

        DisActiveGo(effect);
    }

    /// <summary>
    /// Shows a popup only for a successful sale.
    /// </summary>
    private void OnSellItem(CoreEvent evt)
    {
        int added = (int)evt.Data;
        if (added == (int)ErrorCodeEnum.ErrorCode.Success)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_SUCCESS"));
        }
    }

    private void OnInventoryFresh(CoreEvent evt)
    {
        FillCurPart();
    }

    #region Close
    /// <summary>
    /// Closing waits for loads and animations, sends tapped potions, and hides the star flow effect
    /// before closing.
    /// </summary>
    private void OnClickClose()
    {
        if (!mbLoading && !mbDoingAnim)
        {
            if (mHasItem)
            {
                RequestItemUsePotion();
            }
            // Pending potential and skill batches are both sent before closing.
            if (ForceCheckCall())
            {
                ForceCheckCall();
            }
            EffectUtility.Instance.ShowEffectNewAsync(mFellowAttrGo, EffectCfg, "EFX_StarUpPart_liuguang_prefab", SortingOrder, false);
            Close();
        }
    }

    /// <summary>
    /// Returns the entries of the current per-fellow power list whose pair does not appear in the
    /// opening snapshot, or the whole list when there is no snapshot. Example: old [1,100],[2,200]
    /// and new [1,100],[2,250],[3,50] give [2,250],[3,50].
    /// </summary>
    private List<int[]> CheckFellowFightPowersChange()
    {
        List<int[]> powers = mLocal.FetchFellowFightPowers();
        if (mOldFellowFightPowers == null)
        {
            return powers;
        }

        List<int[]> ret = new List<int[]>();
        for (int i = 0; i < powers.Count; i++)
        {
            bool same = false;
            for (int j = 0; j < mOldFellowFightPowers.Count; j++)
            {
                if (mOldFellowFightPowers[j][0] == powers[i][0] &&
                    mOldFellowFightPowers[j][1] == powers[i][1])
                {
                    same = true;
                    break;
                }
            }
            if (!same)
            {
                ret.Add(powers[i]);
            }
        }

        return ret;
    }

    /// <summary>
    /// While logged in, requests a fight power update and reports the score when total power
    /// changed, and sends changed fellow powers. Then releases list cells, the quality page,
    /// listeners, avatars and the 3D scene, and resets the flags.
    /// </summary>
    public override int Close(JSONObject parameter = null)
    {
        if (GameMgr.Instance.Logined && mLocal.FightPower != mOldFightPower)
        {
            mLocal.RequestUpdateFightPower();
            AchievementForApple.Instance.ReportLeaderboard(mLocal.FightPower);
        }

        List<int[]> changedPowers = CheckFellowFightPowersChange();
        if (GameMgr.Instance.Logined && changedPowers.Count > 0)
        {
            mLocal.RequestUpdateChangedFellowPower(changedPowers);
        }
        CleanAnimLoading();
        if (mFellowListScrollRect != null)
        {
            mFellowListScrollRect.DestroyCells();
        }
        if (QualityUpPage != null)
        {
            GameObject.Destroy(QualityUpPage);
            QualityUpPage = null;
        }
        RemoveEvent();
        if (mFellowInstance != null)
        {
            UnityEngineExtends.Destroy(mFellowInstance);
            mFellowInstance = null;
        }

        // Hides the shared hero show scene instead of destroying it.
        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = false;
        }

        DisActiveGo(mSceneParent);
        UIMessage.Instance.HideDetailInfo();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEventType.SHOW_TARGET_PARTIAL_UI, 0));

        foreach (KeyValuePair<string, GameObject> kv in mLoadedAvatars)
        {
            GameObject go = kv.Value;
            GameObject.Destroy(go);
        }
        mLoadedAvatars.Clear();
        mDoSkillUp = false;
        mHasItem = false;
        mWaitTime = -1;
        return base.Close(parameter);
    }
    #endregion

    #region Load Avatar
    /// <summary>
    /// Turns on the shared hero show scene, places the platform for the screen type, picks the
    /// light for the graphics level and starts loading the avatar.
    /// </summary>
    private void InitHeroScene()
    {
        if (UIGameObjectPool.HeroShow != null)
        {
            UIGameObjectPool.VisibleHeroShow = true;
            mSceneParent = FindElementGo(UIGameObjectPool.HeroShow, "Show");
            if (mSceneParent != null)
            {
                GameObject Plane = FindElementGo(mSceneParent, "Hero_platform");
                if (Plane != null)
                {
                    SetPlatFormPos(Plane.transform);
                }
            }
            GameObject Light = FindElementGo(UIGameObjectPool.HeroShow, "Show/Light");
            GameObject lowLight = FindElementGo(UIGameObjectPool.HeroShow, "Show/LowLight");
            // Below the high graphics setting the low light is used.
            if (GameSettings.Instance.GraphicLevel != (int)GRAPHIC_LEVEL.HIGH)
            {
                ActiveGo(lowLight);
                DisActiveGo(Light);
            }
            else
            {
                DisActiveGo(lowLight);
                ActiveGo(Light);
            }
            ActiveGo(mSceneParent);

            if (mLoadAvartar == null)
            {
                mLoadAvartar = StartCoroutine(LoadAvatar());
            }
        }
    }

    /// <summary>
    /// Wide screens move the platform closer and shrink the backdrop plane; other screens use a
    /// farther platform and larger plane.
    /// </summary>
    private void SetPlatFormPos(Transform platform)
    {
        if (platform != null)
        {
            GameObject plane = FindElementGo(mSceneParent, "Plane");
            if (GameSettings.Instance.ScreenType == (int)ScreenType.ST_WIDE)
            {
                platform.localPosition = new Vector3(0.85f, -0.1f, 0.73f);
                if (plane)
                {
                    plane.transform.localPosition = new Vector3(0, 0.56f, 29.69f);
                    plane.transform.localScale = new Vector3(0.905f, 0.905f, 0.905f);
                }
            }
            else
            {
                platform.localPosition = new Vector3(0.85f, -0.1f, 1.5f);
                if (plane)
                {
                    plane.transform.localPosition = new Vector3(0, 0.56f, 29.69f);
                    plane.transform.localScale = new Vector3(1.1309f, 1.1309f, 1.1309f);
                }
            }
        }
    }

    /// <summary>
    /// Shows the current fellow's avatar: reuses a cached one by prefab name or loads it and waits
    /// frame by frame for OnAvatarLoaded, then parents it to the platform and applies its offset
    /// and rotation.
    /// </summary>
    IEnumerator LoadAvatar()
    {
        UIGameObjectPool.SetHeroShowType(mCurActor.RoleMarkStr, PlayerActorUtil.GetQualityRank(mCurActor.Quality));
        if (mFellowInstance != null)
        {
            DisActiveGo(mFellowInstance);
        }

        mIsLoadingAvatar = true;
        if (mCurActor == null)
        {
            mLoadAvartar = null;
            yield break;
        }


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

            // Looks up by prefab name, so it relies on the loaded object's name matching the
            // prefab name used as the cache key.
            mFellowInstance = mLoadedAvatars[prefabName];
        }

        if (mFellowInstance != null)
        {
            mPlatForm = FindElementGo(mSceneParent, "Hero_platform");
            mFellowInstance.transform.SetParent(mPlatForm.transform);

            AvatarSizeData.Instance.SetAvatarOffsetPosition(PageID, mFellowInstance.name, mFellowInstance);
            AvatarSizeData.Instance.SetAvatarRotation(mFellowInstance.name, mFellowInstance);

            ActiveGo(mFellowInstance);
        }
        // Clearing the handle lets the next fellow switch start a new load.
        mLoadAvartar = null;
    }

    /// <summary>
    /// Parks a newly loaded avatar at x 1000 until LoadAvatar moves it onto the platform, and
    /// caches it by its name.
    /// </summary>
    private void OnAvatarLoaded(GameObject avatar)
    {
        mIsLoadingAvatar = false;
        if (avatar != null)
        {
            avatar.transform.localPosition = new Vector3(1000, 0, 0);
        }
        mFellowInstance = avatar;
        mLoadedAvatars.Add(avatar.name, avatar);
    }

    /// <summary>
    /// Places the loaded tab panels under the page root, finds the four panels and their effect
    /// config, then runs InitLaterPart; the loading flag is cleared even when nothing loaded.
    /// </summary>
    private void OnLaterLoadPartLoad(GameObject go)
    {
        if (go != null)
        {
            mFellowAttrGo = go;
            GameObject parent = FindElementGo("NewFellowDetailUIPage");
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            mGrpRight = FindElementGo(go, "GrpRight");
            mSkillPart = FindElementGo(mGrpRight, "SkillPart");
            mStarUpPart = FindElementGo(mGrpRight, "StarUpPart");
            mCultivePart = FindElementGo(mGrpRight, "CultivatePart");
            mPotentialPart = FindElementGo(mGrpRight, "PotentialPart");

            mPartEffectCfg = go.GetComponent<UIEffectCfg>();
            InitLaterPart();
        }

        mLoadAttrPart = false;
    }
    #endregion

    /// <summary>
    /// Horizontal drags beyond 2 pixels rotate the platform by -dx/5 degrees around y. Example: dx
    /// 20 turns it by -4 degrees.
    /// </summary>
    private void OnDragFellow()
    {
        Vector2 delta = UIEventTriggerListener.currentEventData.delta;
        if (delta.x > 2f || delta.x < -2f)
        {
            if (mPlatForm == null)
            {
                return;
            }
            Vector3 euler = mPlatForm.transform.eulerAngles;
            mPlatForm.transform.eulerAngles = new Vector3(euler.x, euler.y - delta.x / 5, euler.z);
        }
    }

    /// <summary>
    /// Fills one fellow cell and names it "actor" + idx for OnClickPlayer; the highlight follows
    /// mCurActor, and the red point is added only during a timed red point refresh.
    /// </summary>
    private void OnUpdateFellowCellData(GameObject item, int idx)
    {
        if (idx < 0 || idx >= mPlayers.Count)
        {
            return;
        }

        PlayerActor actor = mPlayers[idx];

        item.name = "actor" + idx;

        Button btn = item.GetComponent<Button>();
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickPlayer);

        GameObject figure = FindElementGo(item, "GrpFellow");
        if (figure != null && figure.transform.childCount > 0)
        {
            figure = figure.transform.GetChild(0).gameObject;
            UIUtility.FillFellowSkin(actor, figure, true, true);
        }
        GameObject imgBar = FindElementGo(item, "ImgBar");
        if (actor.PrepareFight)
        {
            ActiveGo(imgBar);
        }
        else
        {
            DisActiveGo(imgBar);
        }

        GameObject imgLight = FindElementGo(item, "ImgLight");
        if (mCurActor.ID == actor.ID)
        {
            ActiveGo(imgLight);
            mLightedImgLight = imgLight;
            mHighLightPos = idx;
        }
        else
        {
            DisActiveGo(imgLight);
        }

        if (mWaitTime > mNeedWaitTime)
        {
            RedPointMgr.Instance.AddRedPoint(item, figure.GetComponent<RectTransform>(), ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW, ERedPointIDs.ERD_FELLOW_ITEM_IN_GREW, actor.ID);
        }
    }

    /// <summary>
    /// Captures either the main attributes or the secondary list, plus combat power, as the
    /// baseline for later deltas.
    /// </summary>
    private void SetOldAttr(bool mainAttr = false)
    {
        showMainAttr = mainAttr;
        oldAttrDic.Clear();
        if (showMainAttr)
        {
            foreach (int attId in EnumInfo.PlayerActor12AttrInfo.MainAttr1List)
            {
                oldAttrDic.Add(attId, (int)mCurActor.GetAttr(attId));
            }
        }
        else
        {
            foreach (int attId in EnumInfo.PlayerActor12AttrInfo.NextAttr2List)
            {
                oldAttrDic.Add(attId, (int)mCurActor.GetAttr(attId));
            }
        }
        deltaFightForce = mCurActor.CompareCombatPower;
    }

    /// <summary>
    /// Queues a floating label for each captured attribute that rose; an ID absent from the
    /// snapshot counts from 0. Also turns deltaFightForce into the power gain.
    /// </summary>
    private void SetDeltaAttr()
    {
        if (showMainAttr)
        {
            foreach (int attId in EnumInfo.PlayerActor12AttrInfo.MainAttr1List)
            {
                int curAttr = (int)mCurActor.GetAttr(attId);
                int oldAttr = 0;
                if (oldAttrDic.TryGetValue(attId, out oldAttr))
                {
                    if (curAttr <= oldAttr)
                    {
                        continue;
                    }
                }
                int delta = curAttr - oldAttr;
                DeltaAttr da = new DeltaAttr();
                da.id = attId;
                da.delta = delta;
                attrQueue.Enqueue(da);
            }
        }
        else
        {
            foreach (int attId in EnumInfo.PlayerActor12AttrInfo.NextAttr2List)
            {
                int curAttr = (int)mCurActor.GetAttr(attId);
                int oldAttr = 0;
                if (oldAttrDic.TryGetValue(attId, out oldAttr))
                {
                    if (curAttr <= oldAttr)
                    {
                        continue;
                    }
                }
                int delta = curAttr - oldAttr;
                DeltaAttr da = new DeltaAttr();
                da.id = attId;
                da.delta = delta;
                attrQueue.Enqueue(da);
            }
        }
        deltaFightForce = mCurActor.CompareCombatPower - deltaFightForce;
    }

    /// <summary>
    /// Gain since SetOldAttr, clamped at 0; IDs not in the snapshot give 0.
    /// </summary>
    private int GetDeltaAttr(int attrId)
    {
        int delta = 0;
        int cur = (int)mCurActor.GetAttr(attrId);
        int old = 0;
        if (oldAttrDic.TryGetValue(attrId, out old))
        {
            delta = Mathf.Max(0, cur - old);
        }

        return delta;
    }

    /// <summary>
    /// Queues the gains since the last snapshot and starts AttrFly unless it is already running, so
    /// labels from back-to-back upgrades share one sequence.
    /// </summary>
    private void ShowAttrChange()
    {
        SetDeltaAttr();

        if (origeAttrGo == null)
        {
            origeAttrGo = FindElementGo(mGrpMid, "GrpChange/ImgPropertyBG");
        }
        if (origeAttrGo == null)
        {
            return;
        }

        if (attrFlyCor == null)
        {
            attrFlyCor = StartCoroutine(AttrFly());
        }
    }
    /// <summary>
    /// Shows queued gains one at a time, each a clone of the template for one second. Example:
    /// three gains take about three seconds.
    /// </summary>
    IEnumerator AttrFly()
    {
        while (attrQueue.Count > 0)
        {
            GameObject item = GameObject.Instantiate(origeAttrGo) as GameObject;
            item.transform.SetParent(origeAttrGo.transform.parent);
            ActiveGo(item);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;

            DeltaAttr deltaAttr = attrQueue.Dequeue();

            Text lbl = FindElement<Text>(item, "LblContent");
            FillText(lbl, string.Format("{0}:+{1}", PlayerActorUtil.GetAttrName(deltaAttr.id), deltaAttr.delta));

            yield return new WaitForSeconds(1f);
            GameObject.DestroyImmediate(item);
        }
        attrFlyCor = null;
    }

    /// <summary>
    /// Drops labels still waiting and hides the avatar while the page is hidden.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        attrQueue.Clear();
        if (mFellowInstance != null)
        {
            mFellowInstance.SetActive(false);
        }
    }

    private void OnClickResetData()
    {
        JSONObject jso = new JSONObject();
        jso.AddField("fellowID", mCurActor.ID);
        jso.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RESET, jso);
    }

    private void OnClickShowRelation()
    {
        JSONObject jso = new JSONObject();
        jso.AddField("ID", mCurActor.ID);
        jso.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION, jso);
    }

    /// <summary>
    /// Closes each loading popup whose handle is above 0 and marks it closed with -1.
    /// </summary>
    private void CleanAnimLoading()
    {
        if (mIndexPlayerActor > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexPlayerActor);
            mIndexPlayerActor = -1;
        }
        if (mIndexRolePotentialData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexRolePotentialData);
            mIndexRolePotentialData = -1;
        }
        if (mAnimActionId > 0)
        {
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
            mAnimActionId = -1;
        }
    }
}
