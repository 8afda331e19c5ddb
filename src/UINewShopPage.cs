/*
 * Runs a shop page. On open it reads the shop type and sub-tab from the open parameters and builds
 * one top tab per shop entry the player can reach. It lists the chosen shop's items two per row in
 * a scroll grid, reusing pooled rows, and draws them from cached ShopData lists or requests them
 * from the server and redraws in OnRequestShopList. Clicking an item either buys it at once or
 * opens a quantity popup, whose +/- buttons are pressed and released through handlers and repeated
 * in Update while FillInfoBottom recomputes the cost and the maximum. Update also counts down to
 * the next timed refresh and requests the list again once it passes. Many methods share mShopType,
 * mCurrentShowTabIndex, mRefreshIndex and mNeedItemDic, and several of them rewrite mShopType as a
 * side effect, so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class UINewShopPage : UIBasePage
{
    /// <summary>
    /// Category codes 1 to 5 match the values GetItemShowType returns and the codes the mark-image
    /// branches test, although those methods compare against literal numbers rather than these
    /// constants.
    /// </summary>
    public const int TypeExclusive = 1;
    public const int TypeGroup = 2;
    public const int TypeRelation_A = 3;
    public const int TypeRelation_S = 4;
    public const int TypeTeam = 5;

    /// <summary>
    /// Values stored in mDownFlag by the four press handlers. Update reads them to decide which
    /// repeating step to apply. Zero means no +/- button is held.
    /// </summary>
    public const int POINT_MINUS_ONE = 1;
    public const int POINT_MINUS_TEN = 2;
    public const int POINT_ADD_ONE = 3;
    public const int POINT_ADD_TEN = 4;
    private int mShopType = 0;
    /// <summary>
    /// mDownTime adds up hold time, but it grows only by one frame's deltaTime at each step Update
    /// applies. It selects the repeat interval (0.1s before it reaches 1, then 0.01s).
    /// </summary>
    private float mDownTime = 0.0f;
    /// <summary>
    /// Countdown to the next repeated +/- step. While it is zero or below, the next Update frame
    /// applies a step at once, so a fresh press acts right away.
    /// </summary>
    private float mDoTime = 0.0f;
    private int mDownFlag = 0;
    /// <summary>
    /// Interval in seconds between refresh-time checks in Update. mUpdateFrames gathers
    /// Time.deltaTime toward it and is reset to zero after each check.
    /// </summary>
    private float mUpdateSeconds = 2.0f;
    private LocalPlayerInfoData mLocal;
    private ShopData mShopData;
    private GuildItem mGuildData;
    private GameObject mRoot = null;
    private float mUpdateFrames = 0.0f;

    private List<ShopItem> mShopItems = null;
    private List<ShopItem> mTempList = new List<ShopItem>();
    private ShopItem mCurShopItem = null;

    private GameObject mCommonInfoGo = null;
    private GameObject mSpecialInfoGo = null;
    /// <summary>
    /// Highest quantity the popup input may reach. FillInfoBottom recomputes it from owned currency
    /// and purchase limits, and Update clamps the + steps to it.
    /// </summary>
    private int mMaxNum = 1;
    private UnityEngine.UI.InputField mInput = null;
    private UnityEngine.UI.Text mBuyNumLbl = null;
    private UnityEngine.UI.Button mBtnRefresh = null;
    /// <summary>
    /// Set once Update has loaded mNextRefreshTime for the current shop. It is cleared after a
    /// timed refresh fires, so the next check loads the new time first.
    /// </summary>
    private bool mbGotNextRefreshTime = false;
    /// <summary>
    /// Next refresh moment in seconds. It is turned into DateTime ticks by multiplying by
    /// TicksPerSecond, so it is read as seconds since DateTime's zero point.
    /// </summary>
    private long mNextRefreshTime = 0L;
    private DateTime mRefreshTime;
    private UnityEngine.UI.Text mLblRefreshTime = null;
    private GameObject mCurPartGo = null;
    private string mRefreshTypeDes = string.Empty;
    private UnityEngine.Canvas mInfoCanvas = null;

    private PlayerActor[] mActors = null;
    private string mExclusiveFellowName;
    private string mGroupName;
    private string mRelationName;
    private string mTeamFellowName;
    private string mShopItemName;
    /// <summary>
    /// Lowest non-zero show type (1 to 5) found among unsold items during the last fill, or 0 if
    /// none. OnBtnRefresh uses it to pick which confirmation dialog warns before a refresh.
    /// </summary>
    private int mRefreshIndex = 0;
    private int mAnimActionId2;
    private int mAnimActionId3;
    /// <summary>
    /// Maps a list index to the pooled row GameObject that shows it. FillShopItemData stores rows
    /// under indices 0 to n-1, which FillItems relies on when it releases them by position.
    /// </summary>
    private Dictionary<int, GameObject> mItemGoDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Item IDs whose top-bar buttons FillBarGo turned on last time, kept so it can turn them off
    /// before it picks a new set.
    /// </summary>
    private List<EItemID> mTipGos = new List<EItemID>();
    private UnityEngine.Material mGreyMaterial = null;
    private UnityEngine.Material mMaterial = null;
    /// <summary>
    /// Quantity parsed from the popup label in FillInfoBottom. OnBtnBuy sends it as the amount for
    /// quantity-popup shops.
    /// </summary>
    private int mBuyNum;
    /// <summary>
    /// Number of grid rows, at two items per row, for example 7 items give 4 rows. The scroll and
    /// arrow arithmetic uses it.
    /// </summary>
    private int mTotalCount;
    /// <summary>
    /// Fractional row position of the view, 1 at the top. The arrow buttons and scroll events move
    /// it, and FillArrow clamps it and uses it to show the arrows.
    /// </summary>
    private float mPosIndex;
    private bool mSellRefresh = false;
    private string mItemSoldName;
    private GameObject mInstanceItem = null;
    private GameObject mInstanceContanier = null;
    private UnityEngine.UI.ScrollRect mScroll = null;
    private GameObject mUpArrow = null;
    private GameObject mDownArrow = null;
    private GameObject mItemSold = null;
    /// <summary>
    /// Item ID to the count still needed for unlocked ship parts and the active team's quality,
    /// refine and gem upgrades. Rows and the popup show the "needed" mark for any ID present, and
    /// purchases lower the counts.
    /// </summary>
    private Dictionary<int, int> mNeedItemDic = new Dictionary<int, int>();

    /// <summary>
    /// Sub-tab index 0 to 2. For guild and normal shop families, GetCurrentShowList maps it to a
    /// concrete shop type, and for ADVENTURE it selects an item filter.
    /// </summary>
    private int mCurrentShowTabIndex = 0;
    private List<GameObject> mTabGos;
    private List<UnityEngine.UI.Text> mTabUpLbls;
    private List<UnityEngine.UI.Text> mTabDownLbls;

    private ItemData mBuyItem;
    /// <summary>
    /// Step size for the +/- buttons and the divisor in the popup's total cost. It is the listing's
    /// item count for NORMAL and 1 elsewhere.
    /// </summary>
    private int mUnits = 1;
    /// <summary>
    /// Set by CheckInventory when a gold-type item is held. FillContent consumes it once to open
    /// the gold-selling overlay.
    /// </summary>
    private bool mIsNeedShowSellGoldPage = false;

    private List<ShopInfoStruct> mShopInfoList;
    private GameObject mTabParent;

    /// <summary>
    /// Shop types in the group being shown. FillShowTabs shows tabs whose type is in this list and
    /// hides the rest.
    /// </summary>
    private List<int> mCurShopTypes;
    /// <summary>
    /// Group index that cycles from 1 to 3. The group button's sprite is "btn_shift_" plus this
    /// number.
    /// </summary>
    private int mCurrentGroupID = 0;

    public static UIBasePage Creator ()
    {
        // The page is added as a component on the UIManager's GameObject, and the settings below
        // set its ID, lifetime, layering and open/close animations before the manager uses it.
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UINewShopPage>();

        page.PageID = UIPageIDs.PAGE_ID_SHOP;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;

        page.StrAssetBundle = new string[] { "ui/pages:ShopUIPage" };

        return page;
    }

    public override void ConnectionLost (int type)
    {
        // After the base handling, the shop's IsRequesting flag is cleared when the connection
        // drops.
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.Shop.IsRequesting = false;
    }

    public override void InitOpenParam ()
    {
        base.InitOpenParam();

        // Both parameters are optional. Without "shopType" the page keeps shop type 0, and without
        // "showTab" it keeps sub-tab 0.
        if (OpenPara.HasField("shopType"))
        {
            mShopType = (int)OpenPara["shopType"].n;
        }

        if (OpenPara.HasField("showTab"))
        {
            mCurrentShowTabIndex = (int)OpenPara["showTab"].n;
        }

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShopData = mLocal.Shop;
        mGuildData = mLocal.GuildMgr.CurGuildItem;

        mShopInfoList = mShopData.ShopInfoList;
        // The shop types listed with the opening type decide which top tabs FillShowTabs shows
        // during InitializePage.
        mCurShopTypes = mShopData.GetShopTypesByShopType(mShopType);
    }

    public override void InitializePage ()
    {
        base.InitializePage();
        // Dispose removes these same four listeners, so any listener added here needs a matching
        // removal there.
        EventMgr.Instance.AddEventListener(EventID.ITEM_SHOP_GET_LIST, OnRequestShopList);
        EventMgr.Instance.AddEventListener(EventID.LOCAL_PLAYER_MONEY_CHANGE, OnMoneyChange);
        EventMgr.Instance.AddEventListener(EventID.LEAVE_GUILD, OnLeaveGuildEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST, OnGetSceneList);

        mRoot = FindElementGo("ShopUIPage");

        mCanvasGroup = PageBody.GetComponent<UnityEngine.CanvasGroup>();

        ShopTable shopTable = DataTableMgr.Instance.GetShopTable(mShopType);
        if (shopTable != null)
        {
            // The table's group is raised to at least 1 so the sprite name below always ends in 1
            // to 3, even when the table holds 0.
            mCurrentGroupID = Mathf.Max(shopTable.ShowGroupId, 1);
        }

        UnityEngine.UI.Image btnBgImge = this.FindElement<UnityEngine.UI.Image>(mRoot, "ContentPanel/GrpGroup/BtnBg");
        MLManager.SetImage(btnBgImge, "btn_shift_" + mCurrentGroupID);

        GameObject topMenuGo = FindElementGo(mRoot, "TopMenu");
        InitAutoRefreshTopMenu(topMenuGo);
        GameObject closeBtnGo = FindElementGo(topMenuGo, "GrpCurrency/GrpHeroCoin/ButAdd");
        
        if (closeBtnGo != null)
        {
            // The currency add button is hidden only when both the HERO_STORE and HERO pages are
            // found open, and shown otherwise.
            closeBtnGo.SetActive(!(UIManager.Instance.FindPage((int)UIConfig.PageID.HERO_STORE)
                                   && UIManager.Instance.FindPage((int)UIConfig.PageID.HERO)));
        }

        FightTeamData fightTeam = mLocal.FightTeamData;
        FightTeamPrefab prefab = fightTeam.CurrentActiveTeamPrefab;
        // When no team is active, the first saved team is used. mActors must be filled before
        // GetNeedDic runs below, because GetNeedDic and GetItemShowType read the team from it.
        if (prefab == null)
        {
            prefab = fightTeam.FightTeamPrefabs[0];
        }

        if (prefab != null)
        {
            mActors = prefab.Actors;
        }

        GetNeedDic();

        GameObject contentPanelGo = FindElementGo(mRoot, "ContentPanel");

        mTabParent = FindElementGo(contentPanelGo, "GrpTap");

        // On screens that are not wide, the top tab bar is moved up by 90 units.
        if (!DeviceInfo.bWideScreen)
        {
            RectTransform tabRect = mTabParent.GetComponent<RectTransform>();
            Vector3 pos = tabRect.localPosition;
            pos.y += 90f;
            tabRect.localPosition = pos;
        }

        GameObject tabGo = FindElementGo(mTabParent, "Tab");

        // Builds one top tab per shop entry. Entries whose opening function is locked are skipped,
        // and so is the guild shop when the player has no guild. An existing child named "Tab"
        // plus the shop type is reused, and otherwise the template tab is cloned.
        for (int i = 0; i < mShopInfoList.Count; i++)
        {
            ShopInfoStruct info = mShopInfoList[i];

            if (!UIManager.Instance.CheckFunction(info.shopOpenFunctionID))
            {
                continue;
            }

            if (info.shopType == (int)EShopType.GUILD && mLocal.GuildID == 0)
            {
                continue;
            }

            GameObject tabObj = FindElementGo(mTabParent, "Tab" + info.shopType);
            if (tabObj == null)
            {
                tabObj = Instantiate(tabGo);
                tabObj.name = "Tab" + info.shopType;
                tabObj.transform.SetParent(mTabParent.transform);
                tabObj.transform.localScale = tabGo.transform.localScale;
            }

            ActiveGo(tabObj);

            UnityEngine.UI.Text upLabel = this.FindElement<UnityEngine.UI.Text>(tabObj, "LblUp");
            FillText(upLabel, info.shopName);
            upLabel = this.FindElement<UnityEngine.UI.Text>(tabObj, "LblDown");
            FillText(upLabel, info.shopName);

            if (tabObj != null)
            {
                UnityEngine.UI.Toggle toggle = tabObj.GetComponent<UnityEngine.UI.Toggle>();

                // GetTabType maps sub-shop types to their parent tab and also sets
                // mCurrentShowTabIndex. For example, opening with GUILD_WAR turns on the GUILD tab
                // and sets the sub-tab to 2.
                if (GetTabType(mShopType) == info.shopType)
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }

                // The shop type is copied into a local inside the loop so each toggle's lambda
                // keeps its own value.
                int type = info.shopType;

                AddToggleEventListener(toggle, (IsOn) => { OnToggleChanged(IsOn, type); });
            }
        }

        // The template is hidden only after all clones have been made from it.
        DisActiveGo(tabGo);

        mTabGos = new List<GameObject>();
        mTabDownLbls = new List<UnityEngine.UI.Text>();
        mTabUpLbls = new List<UnityEngine.UI.Text>();

        GameObject tabRoot = FindElementGo(contentPanelGo, "GrpTapAdventure");

        // Three fixed sub-tab toggles. Only Tab0 starts on and visible. FillShopInfo later shows
        // Tab1 and Tab2 depending on the shop family.
        for (int i = 0; i < 3; i++)
        {
            UnityEngine.UI.Toggle toggle = this.FindElement<UnityEngine.UI.Toggle>(tabRoot, "Tab" + i);

            if (i == 0)
            {
                toggle.isOn = true;
            }
            else
            {
                toggle.isOn = false;
                toggle.gameObject.SetActive(false);
            }

            // The loop index is copied so each lambda passes its own sub-tab number to OnClickTab.
            int index = i;

            AddToggleEventListener(toggle, (IsOn) => { OnClickTab(IsOn, index); });

            mTabGos.Add(toggle.gameObject);
            mTabUpLbls.Add(this.FindElement<UnityEngine.UI.Text>(toggle.gameObject, "LblUp"));
            mTabDownLbls.Add(this.FindElement<UnityEngine.UI.Text>(toggle.gameObject, "LblDown"));
        }

        // With both flags true, tabs whose type is in mCurShopTypes are shown and all others
        // hidden.
        FillShowTabs(true, true);

        mInstanceContanier = FindElementGo(contentPanelGo, "ScrollRectContent/GridItemContent");
        mInstanceItem = FindElementGo(contentPanelGo, "ItemTemplate");

        mScroll = this.FindElement<UnityEngine.UI.ScrollRect>(contentPanelGo, "ScrollRectContent");
        // Scrolling updates mPosIndex through OnScrollMove, which keeps the up/down arrow
        // visibility in step with dragging.
        mScroll.onValueChanged.AddListener(OnScrollMove);

        UnityEngine.UI.Button btn = this.FindElement<UnityEngine.UI.Button>(contentPanelGo, "BtnArrow");
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickArrowUp);

        UnityEngine.UI.Button downBtn = this.FindElement<UnityEngine.UI.Button>(contentPanelGo, "BtnArrowLeft");
        RemoveAllButtonListeners(downBtn);
        AddButtonEventListener(downBtn, OnClickArrowDown);

        UnityEngine.UI.Button groupBefore = this.FindElement<UnityEngine.UI.Button>(contentPanelGo, "GrpGroup/BtnArrowLeft");
        AddButtonEventListener(groupBefore, OnClickGroupBefore);
        UnityEngine.UI.Button groupNext = this.FindElement<UnityEngine.UI.Button>(contentPanelGo, "GrpGroup/BtnArrowRight");
        AddButtonEventListener(groupNext, OnClickGroupNext);
        groupNext = this.FindElement<UnityEngine.UI.Button>(contentPanelGo, "GrpGroup/BtnBg");
        AddButtonEventListener(groupNext, OnClickGroupNext);

        mUpArrow = FindElementGo(contentPanelGo, "BtnArrow");
        mDownArrow = FindElementGo(contentPanelGo, "BtnArrowLeft");

        mCommonInfoGo = FindElementGo(mRoot, "GrpSell");
        mSpecialInfoGo = FindElementGo(mRoot, "GrpSellSpecial");

        DisActiveGo(mCommonInfoGo);
        DisActiveGo(mSpecialInfoGo);

        GameObject gop = FindElementGo(mCommonInfoGo, "ImgFrame/ImgOperateInfoBG");

        // mInput is the text the +/- steps in Update change, while FillInfoBottom reads mBuyNumLbl
        // for the cost total. Both sit under the same ImgSellNumBG node and start at "1".
        mInput = this.FindElement<UnityEngine.UI.InputField>(gop, "ImgSellNumBG");
        mBuyNumLbl = this.FindElement<UnityEngine.UI.Text>(gop, "ImgSellNumBG/LblSellNum");
        if (mInput != null)
        {
            mInput.text = "1";
        }

        UnityEngine.UI.Button closeButton = this.FindElement<UnityEngine.UI.Button>(mCommonInfoGo, "ImgFrame/BtnClose");
        RemoveAllButtonListeners(closeButton);
        AddButtonEventListener(closeButton, OnBtnExit);

        closeButton = this.FindElement<UnityEngine.UI.Button>(mSpecialInfoGo, "ImgFrame/BtnClose");
        RemoveAllButtonListeners(closeButton);
        AddButtonEventListener(closeButton, OnBtnExit);

        // The four quantity buttons use pointer down/up instead of click, so a held button keeps
        // stepping in Update until OnClickUp clears mDownFlag. A trigger component is added when
        // missing, and assigning the delegates replaces any earlier handlers.
        UnityEngine.UI.Button minusButton = this.FindElement<UnityEngine.UI.Button>(gop, "BtnMinus");
        if (minusButton != null)
        {
            UIEventTriggerListener trigger = minusButton.gameObject.GetComponent<UIEventTriggerListener>();
            if (trigger == null)
            {
                trigger = minusButton.gameObject.AddComponent<UIEventTriggerListener>();
            }

            trigger.onPointerDown = OnClickMinusOneDown;
            trigger.onPointerUp = OnClickUp;
        }

        UnityEngine.UI.Button minusTenButton = this.FindElement<UnityEngine.UI.Button>(gop, "BtnMinusTen");
        if (minusTenButton != null)
        {
            UIEventTriggerListener trigger = minusTenButton.gameObject.GetComponent<UIEventTriggerListener>();
            if (trigger == null)
            {
                trigger = minusTenButton.gameObject.AddComponent<UIEventTriggerListener>();
            }

            trigger.onPointerDown = OnClickMinusTenDown;
            trigger.onPointerUp = OnClickUp;
        }

        UnityEngine.UI.Button addButton = this.FindElement<UnityEngine.UI.Button>(gop, "BtnAdd");
        if (addButton != null)
        {
            UIEventTriggerListener trigger = addButton.gameObject.GetComponent<UIEventTriggerListener>();
            if (trigger == null)
            {
                trigger = addButton.gameObject.AddComponent<UIEventTriggerListener>();
            }

            trigger.onPointerDown = OnClickAddOneDown;
            trigger.onPointerUp = OnClickUp;
        }

        UnityEngine.UI.Button addTenButton = this.FindElement<UnityEngine.UI.Button>(gop, "BtnAddTen");
        if (addTenButton != null)
        {
            UIEventTriggerListener trigger = addTenButton.gameObject.GetComponent<UIEventTriggerListener>();
            if (trigger == null)
            {
                trigger = addTenButton.gameObject.AddComponent<UIEventTriggerListener>();
            }

            trigger.onPointerDown = OnClickAddTenDown;
            trigger.onPointerUp = OnClickUp;
        }

        GameObject refreshObj = FindElementGo(mRoot, "ImgRefreshBG");
        ActiveGo(refreshObj);

        mLblRefreshTime = this.FindElement<UnityEngine.UI.Text>(refreshObj, "LblRefreshTime");
        FillText(mLblRefreshTime, string.Empty);

        mBtnRefresh = this.FindElement<UnityEngine.UI.Button>(refreshObj, "BtnRefresh");
        RemoveAllButtonListeners(mBtnRefresh);
        AddButtonEventListener(mBtnRefresh, OnBtnRefresh);

        // The grey material marks +/- buttons that cannot be used. mMaterial keeps the minus
        // image's normal material so FillInfoBottom can put it back.
        mGreyMaterial = UnityEngine.Resources.Load<UnityEngine.Material>("Res/UI/Material/SpritesGreyMaterial");
        UnityEngine.UI.Image img = this.FindElement<UnityEngine.UI.Image>(gop, "BtnMinus/Image");
        if (img != null)
        {
            mMaterial = img.material;
        }

        // Only sets mIsNeedShowSellGoldPage. The overlay itself opens later in FillContent.
        CheckInventory();
    }

    public override void Dispose ()
    {
        // Guards against a second Dispose. Everything below runs once, and base.Dispose is last so
        // the page's own references are released first.
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(EventID.ITEM_SHOP_GET_LIST, OnRequestShopList);
        EventMgr.Instance.RemoveEventListener(EventID.LOCAL_PLAYER_MONEY_CHANGE, OnMoneyChange);
        EventMgr.Instance.RemoveEventListener(EventID.LEAVE_GUILD, OnLeaveGuildEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_THE_WORLD_OF_ADVENTURE_GET_SCENE_LIST, OnGetSceneList);

        // Releases the shared row pool that FillItems fetches from and returns rows to.
        UIGameObjectPool.Clear();

        mShopInfoList = null;

        mNeedItemDic = null;

        mRoot = null;

        mCommonInfoGo = null;
        mSpecialInfoGo = null;
        mInput = null;
        mBuyNumLbl = null;
        mBtnRefresh = null;
        mLblRefreshTime = null;
        mCurPartGo = null;
        mInfoCanvas = null;
        mGreyMaterial = null;
        mMaterial = null;

        // The dictionary is emptied and set to null. FillItems creates a new one if it is asked to
        // fill again.
        if (mItemGoDic != null)
        {
            var iter = mItemGoDic.GetEnumerator();
            while (iter.MoveNext())
            {
                KeyValuePair<int, GameObject> kv = iter.Current;
                if (kv.Value != null)
                {
                    GameObject go = iter.Current.Value;
                    go = null;
                }
            }
            mItemGoDic.Clear();
            mItemGoDic = null;
        }

        mInstanceItem = null;
        mInstanceContanier = null;
        mScroll = null;
        mUpArrow = null;
        mDownArrow = null;
        mItemSold = null;

        if (mTipGos != null)
        {
            mTipGos.Clear();
            mTipGos = null;
        }

        if (mTabGos != null)
        {
            for (int i = 0; i < mTabGos.Count; i++)
            {
                mTabGos[i] = null;
            }
            mTabGos.Clear();
            mTabGos = null;
        }

        if (mTabUpLbls != null)
        {
            for (int i = 0; i < mTabUpLbls.Count; i++)
            {
                mTabUpLbls[i] = null;
            }
            mTabUpLbls.Clear();
            mTabUpLbls = null;
        }

        if (mTabDownLbls != null)
        {
            for (int i = 0; i < mTabDownLbls.Count; i++)
            {
                mTabDownLbls[i] = null;
            }
            mTabDownLbls.Clear();
            mTabDownLbls = null;
        }

        mLocal = null;
        mShopData = null;
        mGuildData = null;

        mShopItems = null;

        if (mTempList != null)
        {
            for (int i = 0; i < mTempList.Count; i++)
            {
                mTempList[i] = null;
            }
            mTempList.Clear();
            mTempList = null;
        }

        mCurShopItem = null;

        mActors = null;

        base.Dispose();
    }

    public override void FillContent ()
    {
        // Show runs before FillItemList, so the list is drawn on a visible page. The effect
        // sorting orders are set afterwards so the top-menu effects render relative to this page's
        // SortingOrder.
        base.FillContent();

        Show();

        FillItemList();

        GameObject topMenuGo = FindElementGo(mRoot, "TopMenu");
        GameObject effectGo = FindElementGo(topMenuGo, "Sao1");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
        effectGo = FindElementGo(topMenuGo, "Sao2");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
        effectGo = FindElementGo(topMenuGo, "Star1");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
        effectGo = FindElementGo(topMenuGo, "Star2");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);
        effectGo = FindElementGo(topMenuGo, "Star3");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder, 1);

        // The flag is cleared before the overlay opens, so the gold-selling page opens at most
        // once per page instance.
        if (mIsNeedShowSellGoldPage)
        {
            mIsNeedShowSellGoldPage = false;
            UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_SHOP_SELL_GOLD, null);
        }
    }

    /// <summary>
    /// Maps sub-shop types to the top tab that holds them and sets mCurrentShowTabIndex to the
    /// matching sub-tab as a side effect. For example, CROSS_SERVICE_ARENA_LOW_COIN returns NORMAL
    /// and sets the sub-tab to 1. Any other type returns itself and leaves the index as it is.
    /// </summary>
    private int GetTabType (int shopType)
    {
        if (shopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN)
        {
            mCurrentShowTabIndex = 2;
            return (int)EShopType.NORMAL;
        }
        else if (shopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN)
        {
            mCurrentShowTabIndex = 1;
            return (int)EShopType.NORMAL;
        }
        else if (shopType == (int)EShopType.GUILD_BATTLE)
        {
            mCurrentShowTabIndex = 1;
            return (int)EShopType.GUILD;
        }
        else if (shopType == (int)EShopType.GUILD_WAR)
        {
            mCurrentShowTabIndex = 2;
            return (int)EShopType.GUILD;
        }
        return shopType;
    }

    /// <summary>
    /// 显示货币商店
    /// </summary>
    /// <param name="isAll">是否所有游戏商店都显示</param>
    /// <param name="state">是否显示</param>
    private void FillShowTabs (bool isAll, bool state)
    {
        // The flags combine as follows. (true, true) shows in-group tabs and hides the rest.
        // (false, true) only shows in-group tabs. (false, false) only hides tabs outside the
        // group. FillGroupTabs calls the last two with a toggle change in between.
        for (int i = 0; i < mShopInfoList.Count; i++)
        {
            int index;
            ShopInfoStruct shopInfo = mShopInfoList[i];
            index = shopInfo.shopType;

            GameObject tabGo = FindElementGo(mTabParent, "Tab" + index);

            if (mCurShopTypes.Contains(index))
            {
                if (isAll || state)
                {
                    ActiveGo(tabGo);
                }
            }

            if (!mCurShopTypes.Contains(index))
            {
                if (isAll || !state)
                {
                    DisActiveGo(tabGo);
                }
            }
        }
    }

    private void FillGroupTabs ()
    {
        if (mCurShopTypes != null)
        {
            mCurShopTypes.Clear();
        }

        // The new group's type list replaces the old one before any tabs are shown. The old list
        // is cleared first.
        mCurShopTypes = mShopData.GetShopTypesByGroupType(mCurrentGroupID);

        FillShowTabs(false, true);

        if (mCurShopTypes.Count > 0)
        {
            // The last type in the group becomes the selection. Its toggle is switched on before
            // mShopType is assigned. OnToggleChanged returns early when the type already equals
            // mShopType, so assigning first would stop it from switching and refilling the list.
            UnityEngine.UI.Toggle change = this.FindElement<UnityEngine.UI.Toggle>(mTabParent, "Tab" + mCurShopTypes[mCurShopTypes.Count - 1]);
            if (change != null)
            {
                change.isOn = true;
            }

            mShopType = mCurShopTypes[mCurShopTypes.Count - 1];
        }

        // Out-of-group tabs are hidden only after the new tab is on. The sprite name again forces
        // the group to at least 1.
        FillShowTabs(false, false);
        UnityEngine.UI.Image btnBgImge = this.FindElement<UnityEngine.UI.Image>(mRoot, "ContentPanel/GrpGroup/BtnBg");
        MLManager.SetImage(btnBgImge, "btn_shift_" + (mCurrentGroupID <= 0 ? 1 : mCurrentGroupID));
    }

    private void CheckInventory ()
    {
        // Stops at the first gold-type item. An empty or null inventory leaves the flag false.
        List<VirtualItem> itemList = mLocal.Inventory.GetAllItems();
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].Type == (int)EItemType.GOLD_ITEM)
                {
                    mIsNeedShowSellGoldPage = true;
                    return;
                }
            }
        }
    }

    private void OnToggleChanged (bool IsOn, int type)
    {
        // Re-selecting the current shop and toggles switching off are both ignored. Only the newly
        // selected tab does any work.
        if (mShopType == type)
        {
            return;
        }

        if (IsOn)
        {
            mShopType = type;

            // The sub-tab is put back to Tab0 and mCurrentShowTabIndex to 0 so the new shop opens
            // on its first sub-list. Switching the toggle may also run OnClickTab for index 0.
            UnityEngine.UI.Toggle change =
                this.FindElement<UnityEngine.UI.Toggle>
                    (mRoot, "ContentPanel/GrpTapAdventure/Tab" + 0);
            if (change != null)
            {
                change.isOn = true;
            }

            mCurrentShowTabIndex = 0;

            // The countdown text is blanked so the old shop's timer is not shown until Update
            // writes the new one.
            FillText(mLblRefreshTime, string.Empty);

            // A null list means ShopData has nothing cached for this type, so it is requested. The
            // loading popup appears only when the request is accepted, and OnRequestShopList draws
            // the rows when the answer arrives.
            if (GetCurrentShowList() == null)
            {
                int ret = mShopData.RequestShopList(mShopType);
                if (ret == (int)ErrorCode.NONE)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }

                // The adventure shop also needs the scene list, because row unlock checks depend
                // on scene progress. OnGetSceneList redraws the rows once it arrives.
                if (mShopType == (int)EShopType.ADVENTURE)
                {
                    mLocal.TheWorldOfAdventureData.RequestSceneList();
                }
            }
            else
            {
                FillItemList();
            }
        }
    }

    private void GetNeedDic ()
    {
        // For ship parts, extension parts use their first extension cost and other parts their
        // level-up cost. Only the two ship material IDs are counted.
        List<ShipItem> currentShips = mLocal.Ship.UnlockShips;
        for (int i = 0; i < currentShips.Count; i++)
        {
            ShipItem ship = currentShips[i];
            List<ShipPartItem> parts = ship.ShipParts;
            for (int j = 0; j < parts.Count; j++)
            {
                ShipPartItem part = parts[j];
                ItemData data = null;
                bool isExtension = part.IsExtension();
                if (isExtension)
                {
                    data = part.ExtensionCost[0];
                }
                else
                {
                    data = part.NeedLevelUpFame;
                }

                if (data != null)
                {
                    // The first time an ID is seen, its value is the required count minus the
                    // amount owned. Later hits add only their required count, so the amount owned
                    // is subtracted once. For example, needing 30 with 10 owned gives 20, and
                    // another part needing 15 gives 35. Entries stay even at zero or below, and
                    // the marks check only whether the ID is present.
                    if (data.ID == (int) EItemID.ShipMaterial1 || data.ID == (int) EItemID.ShipMaterial2)
                    {
                        if (!mNeedItemDic.ContainsKey(data.ID))
                        {
                            mNeedItemDic.Add(data.ID, data.Count - mLocal.GetItemCount(data.ID));
                        }
                        else
                        {
                            mNeedItemDic[data.ID] += data.Count;
                        }
                    }
                }
            }
        }

        // Team members add their quality materials, the refine materials of each equipped item,
        // and their gem's quality-up materials, all with the same first-hit and later-hit rule as
        // the ship parts.
        if (mActors != null)
        {
            for (int i = 0; i < mActors.Length; i++)
            {
                PlayerActor actor = mActors[i];
                List<VirtualItem> materials = actor.QualityData.Materials;
                if (materials != null)
                {
                    for (int j = 0; j < materials.Count; j++)
                    {
                        int id = materials[j].ID;
                        if (!mNeedItemDic.ContainsKey(id))
                        {
                            mNeedItemDic.Add(id, materials[j].Count - mLocal.GetItemCount(id));
                        }
                        else
                        {
                            mNeedItemDic[id] += materials[j].Count;
                        }
                    }
                }
                
                foreach (EquipItemNew equip in actor.EquipmentNew.CurEquipItem)
                {
                    if (equip != null)
                    {
                        materials = equip.RefineMaterials;
                        if (materials != null)
                        {
                            for (int j = 0; j < materials.Count; j++)
                            {
                                int id = materials[j].ID;
                                if (!mNeedItemDic.ContainsKey(id))
                                {
                                    mNeedItemDic.Add(id, materials[j].Count - mLocal.GetItemCount(id));
                                }
                                else
                                {
                                    mNeedItemDic[id] += materials[j].Count;
                                }
                            }
                        }
                    }
                }

                {
                    GemItem gemInfo = actor.Gem;
                    if (gemInfo != null)
                    {
                        materials = GemItem.GetQualityUpMaterial(gemInfo.ID, gemInfo.Level);
                        if (materials != null)
                        {
                            for (int j = 0; j < materials.Count; j++)
                            {
                                int id = materials[j].ID;
                                if (!mNeedItemDic.ContainsKey(id))
                                {
                                    mNeedItemDic.Add(id, materials[j].Count - mLocal.GetItemCount(id));
                                }
                                else
                                {
                                    mNeedItemDic[id] += materials[j].Count;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void FillItemList ()
    {
        // On a cached list, the row count is recomputed and the scroll is reset to the top
        // (normalized position 1). With 7 items, mTotalCount becomes ceil(3.5) = 4.
        mShopItems = GetCurrentShowList();
        if (mShopItems != null)
        {
            mTotalCount = (int)(Math.Ceiling(mShopItems.Count / 2f));
            mPosIndex = 1;
            // mRefreshIndex goes back to 0 so the GetItemShowType calls made while filling rows
            // find the best refresh warning again from scratch.
            mRefreshIndex = 0;

            FillItems();

            FillShopInfo();

            mScroll.verticalNormalizedPosition = 1;
        }
        else
        {
            // When nothing is cached, the list is requested and drawn later by OnRequestShopList.
            int ret = mShopData.RequestShopList(mShopType);
            if (ret == (int)ErrorCode.NONE)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    private void OnClickTab (bool isOn, object index)
    {
        // Only the toggle that turns on acts, and choosing the sub-tab already shown does nothing.
        // Indices 1 and 2 are kept, and any other value becomes 0, before the list is rebuilt for
        // that sub-tab.
        if (isOn)
        {
            int tabIndex = (int)index;

            if (tabIndex == mCurrentShowTabIndex)
            {
                return;
            }

            if (tabIndex == 1)
            {
                mCurrentShowTabIndex = 1;

                FillItemList();
            }
            else if (tabIndex == 2)
            {
                mCurrentShowTabIndex = 2;

                FillItemList();
            }
            else
            {
                mCurrentShowTabIndex = 0;

                FillItemList();
            }
        }
    }

    /// <summary>
    /// Returns the items to show for mShopType and the current sub-tab, or null when ShopData is
    /// missing or has not loaded that shop. For the guild and normal families it also rewrites
    /// mShopType to the concrete sub-shop type.
    /// </summary>
    private List<ShopItem> GetCurrentShowList ()
    {
        if (mShopData == null)
        {
            return null;
        }

        if (mShopType == (int)EShopType.ADVENTURE)
        {
            List<ShopItem> shopItemsTemp = mShopData.GetShopItems(mShopType);

            if (shopItemsTemp == null)
            {
                return null;
            }

            // mTempList is reused on every call. The list returned for ADVENTURE is the same
            // object each time and is refilled by the next call.
            mTempList.Clear();

            if (shopItemsTemp != null)
            {
                for (int i = 0; i < shopItemsTemp.Count; i++)
                {
                    ShopItem m = shopItemsTemp[i];
                    // Each item keeps its position in the unfiltered list. OnBtnBuy sends that
                    // position to the server, because the row index counts only filtered items.
                    m.ShopItemsIndex = i;

                    // Sub-tab 1 shows combine scrolls and scroll fragments of quality 4, sub-tab 2
                    // the same types at quality 5, and sub-tab 0 everything else. Scrolls of other
                    // qualities appear on no sub-tab.
                    if (mCurrentShowTabIndex == 1)
                    {
                        if (m.Type == (int)EItemType.EQUIP_CONBINE_SCROLL || m.Type == (int)EItemType.SCROLL_FRAGMENT)
                        {
                            if (m.Quality == 4)
                            {
                                mTempList.Add(m);
                            }
                        }
                    }

                    else if (mCurrentShowTabIndex == 2)
                    {
                        if (m.Type == (int)EItemType.EQUIP_CONBINE_SCROLL || m.Type == (int)EItemType.SCROLL_FRAGMENT)
                        {
                            if (m.Quality == 5)
                            {
                                mTempList.Add(m);
                            }
                        }
                    }
                    else
                    {
                        if (m.Type != (int)EItemType.EQUIP_CONBINE_SCROLL
                            && m.Type != (int)EItemType.SCROLL_FRAGMENT)
                        {
                            mTempList.Add(m);
                        }
                    }
                }
            }

            return mTempList;
        }
        else
        {
            // The sub-tab decides the concrete type. For example, with mShopType GUILD and sub-tab
            // 2, mShopType becomes GUILD_WAR and that shop's items are returned.
            if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR)
            {
                if (mCurrentShowTabIndex == 0)
                {
                    mShopType = (int)EShopType.GUILD;
                }
                else if (mCurrentShowTabIndex == 1)
                {
                    mShopType = (int)EShopType.GUILD_BATTLE;
                }
                else if (mCurrentShowTabIndex == 2)
                {
                    mShopType = (int)EShopType.GUILD_WAR;
                }
            }
            else if (mShopType == (int)EShopType.NORMAL || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN)
            {
                if (mCurrentShowTabIndex == 0)
                {
                    mShopType = (int)EShopType.NORMAL;
                }
                else if (mCurrentShowTabIndex == 1)
                {
                    mShopType = (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN;
                }
                else if (mCurrentShowTabIndex == 2)
                {
                    mShopType = (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN;
                }
            }
        }

        return mShopData.GetShopItems(mShopType);
    }

    private void FillShopInfo ()
    {
        // Draws the header and the refresh area for mShopType, then reloads the next refresh time.
        // It runs after FillItems so mShopType has already been remapped by GetCurrentShowList.
        FillBarGo();

        GameObject refreshGo = FindElementGo(mRoot, "ImgRefreshBG");
        GameObject refreshBtnGo = FindElementGo(refreshGo, "BtnRefresh");
        GameObject innerGo = FindElementGo(mRoot, "ContentPanel/GrpTapAdventure");
        // The sub-tab bar is shown only for the guild and normal families. Guild sub-tabs use the
        // "MSG_SHOP_GUILD_TAB" keys 0 to 2 with Tab1 hidden, and normal sub-tabs use the
        // "MSG_SHOP_COMMON_TAB" keys with Tab1 shown.
        if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR ||
           mShopType == (int)EShopType.NORMAL || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN)
        {
            if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR)
            {
                ActiveGo(mTabGos[2]);

                for (int i = 0; i < 3; i++)
                {
                    FillText(mTabUpLbls[i], KeywordsMgr.T("MSG_SHOP_GUILD_TAB" + i));
                    FillText(mTabDownLbls[i], KeywordsMgr.T("MSG_SHOP_GUILD_TAB" + i));
                }

                GameObject go = FindElementGo(innerGo, "Tab1");
                DisActiveGo(go);
            }
            else if (mShopType == (int)EShopType.NORMAL || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN)
            {
                ActiveGo(mTabGos[2]);

                for (int i = 0; i < 3; i++)
                {
                    FillText(mTabUpLbls[i], KeywordsMgr.T("MSG_SHOP_COMMON_TAB" + i));
                    FillText(mTabDownLbls[i], KeywordsMgr.T("MSG_SHOP_COMMON_TAB" + i));
                }

                ActiveGo(FindElementGo(innerGo, "Tab1"));
            }
            else
            {
                ActiveGo(mTabGos[2]);

                for (int i = 0; i < 3; i++)
                {
                    FillText(mTabUpLbls[i], KeywordsMgr.T("MSG_SHOP_ADVENTURE_TAB" + i));
                    FillText(mTabDownLbls[i], KeywordsMgr.T("MSG_SHOP_ADVENTURE_TAB" + i));
                }
            }
            ActiveGo(innerGo);
        }
        else
        {
            DisActiveGo(innerGo);
        }

        // These shop types never show the refresh area. The other types show it unless their VIP
        // refresh limit is 0.
        if (mShopType == (int)EShopType.NORMAL ||
            mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN ||
            mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN ||
            mShopType == (int)EShopType.GUILD_BATTLE)
        {
            DisActiveGo(refreshGo);
        }
        else
        {
            int freeFreshCnt = mShopData.GetFreeFreshCnt(mShopType);
            int totalRefreshCnt = mShopData.GetHaveFreeCnt(mShopType);
            int refreshDelivery = mLocal.Inventory.GetItemQuantity((int) EItemID.ShopRefreshItem);

            string strRefresDelivery = string.Empty;
            UnityEngine.UI.Image image = this.FindElement<UnityEngine.UI.Image>(refreshBtnGo, "Image");
            UnityEngine.UI.Text maxText = this.FindElement<UnityEngine.UI.Text>(refreshBtnGo, "Times");
            ActiveGo(maxText.gameObject);

            // The VIP row sets the refresh limit per shop type. It defaults to 20 when there is no
            // VIP row or the type has no column, and a limit of 0 hides the refresh area.
            int maxTimes = 20;
            RoleVipLevelTable vip = DataTableMgr.Instance.GetRoleVipLevelTable(mLocal.VIPLv);
            if (vip != null)
            {
                if (mShopType == (int)EShopType.PVP_TREASURE)
                {
                    maxTimes = vip.TreasureShopCnt;
                }
                else if (mShopType == (int)EShopType.GLOBAL_SNATCH)
                {
                    maxTimes = vip.GobalArenaShopCnt;
                }
                else if (mShopType == (int)EShopType.ADVENTURE)
                {
                    maxTimes = vip.AdventureShopCnt;
                }
                else if (mShopType == (int)EShopType.NORMAL)
                {
                    maxTimes = vip.NormalShopCnt;
                }
                else if (mShopType == (int)EShopType.HERO)
                {
                    maxTimes = vip.HeroShopCnt;
                }
                else if (mShopType == (int)EShopType.ARENA)
                {
                    maxTimes = vip.ArenaShopCnt;
                }
                else if (mShopType == (int)EShopType.GUILD)
                {
                    maxTimes = vip.AllianceShopCnt;
                }
                else if (mShopType == (int)EShopType.GUILD_WAR)
                {
                    maxTimes = vip.AllianceWarShopCnt;
                }
                else if (mShopType == (int)EShopType.GLOBAL_ARENA)
                {
                    maxTimes = vip.GobalYuanzhengShopCnt;
                }
            }

            if (maxTimes == 0)
            {
                DisActiveGo(refreshGo);
            }
            else
            {
                ActiveGo(refreshGo);
            }

            // While free refreshes remain, the button reads as free and shows remaining/total, for
            // example 3 free with 1 used gives "(2/3)". Otherwise it shows a cost of one refresh
            // item with the amount owned, or a coloured "1" with the amount hidden when none are
            // owned.
            if (freeFreshCnt > totalRefreshCnt)
            {
                strRefresDelivery = KeywordsMgr.T("DESCRIBE_FREE");
                FillText(this.FindElement<UnityEngine.UI.Text>(refreshBtnGo, "Amount"), strRefresDelivery);
                DisActiveGo(image.gameObject);
                FillText(maxText, $"({freeFreshCnt - totalRefreshCnt}/{freeFreshCnt})");
            }
            else
            {
                ActiveGo(image.gameObject);
                UIUtility.FillSpesialIcon((int) EItemID.ShopRefreshItem, image);
                if (refreshDelivery > 0)
                {
                    FillText(this.FindElement<UnityEngine.UI.Text>(refreshBtnGo, "Amount"), "1");
                    FillText(maxText, $"({refreshDelivery})");
                }
                else
                {
                    FillText(this.FindElement<UnityEngine.UI.Text>(refreshBtnGo, "Amount"), $"<color={"#f43e35"}>{1}</color>");
                    DisActiveGo(maxText.gameObject);
                }
            }
        }

        // The next refresh time is the earlier of ShopData's value and the one stored in
        // NextRefreshTimeDic. It is stored when the dictionary has no entry for this type.
        mNextRefreshTime = mShopData.GetNextRefreshTime(mShopType);
        long refreshTime;
        if (mShopData.NextRefreshTimeDic.TryGetValue(mShopType, out refreshTime))
        {
            if (refreshTime < mNextRefreshTime)
            {
                mNextRefreshTime = refreshTime;
            }
        }
        else
        {
            mShopData.NextRefreshTimeDic.Add(mShopType, mNextRefreshTime);
        }

        // Seconds are turned into ticks so Update can compare against TimeSync.LocalDateTime.
        mRefreshTime = new DateTime(mNextRefreshTime * TimeSpan.TicksPerSecond);
    }

    private void FillBarGo ()
    {
        GameObject CurrencyRoot = FindElementGo(mRoot, "TopMenu/GrpCurrency");

        UnityEngine.UI.Text gold = this.FindElement<UnityEngine.UI.Text>(CurrencyRoot, "GrpGold/LblCurrencyNum");
        UnityEngine.UI.Text credit = this.FindElement<UnityEngine.UI.Text>(CurrencyRoot, "GrpDiamond/LblCurrencyNum");
        UnityEngine.UI.Text delivery = this.FindElement<UnityEngine.UI.Text>(CurrencyRoot, "GrpFresh/LblCurrencyNum");

        // The three header labels show gold, credit and the count of refresh items held.
        FillText(gold, mLocal.ShowGold);
        FillText(credit, mLocal.ShowCredit);
        FillText(delivery, mLocal.Inventory.GetItemQuantity((int)EItemID.ShopRefreshItem));

        // The buttons turned on for the previous shop are switched off first, so only the current
        // shop's currencies stay active.
        for (int i = 0; i < mTipGos.Count; i++)
        {
            ChangeTopBtnState(mTipGos[i], false, false);
        }

        mTipGos.Clear();

        switch (mShopType)
        {
            case (int)EShopType.NORMAL:
            case (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN:
            case (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN:
                
                mTipGos.Add(EItemID.ShopRefreshItem);
                break;
            case (int)EShopType.ARENA:
                
                mTipGos.Add(EItemID.MEDAL_OF_HONOUR);
                mTipGos.Add(EItemID.ShopRefreshItem);
                break;
            case (int)EShopType.GUILD:
                mTipGos.Add(EItemID.PRESTIGE);
                mTipGos.Add(EItemID.ShopRefreshItem);
                break;
            case (int)EShopType.GUILD_BATTLE:
                mTipGos.Add(EItemID.PRESTIGE);
                break;
            case (int)EShopType.GUILD_WAR:
                mTipGos.Add(EItemID.GuildFight);
                mTipGos.Add(EItemID.ShopRefreshItem);
                break;
            case (int)EShopType.HERO:
                mTipGos.Add(EItemID.HeroCoin);
                mTipGos.Add(EItemID.ShopRefreshItem);
                break;
            case (int)EShopType.ADVENTURE:
                mTipGos.Add(EItemID.AdventureMap);
                break;
            case (int)EShopType.PVP_TREASURE:
                mTipGos.Add(EItemID.GemLowCoin);
                mTipGos.Add(EItemID.GemHighCoin);
                break;
            case (int)EShopType.GLOBAL_SNATCH:
                mTipGos.Add(EItemID.CrossServiceArenaLowCoin);
                mTipGos.Add(EItemID.CrossServiceArenaHighCoin);
                break;
            case (int)EShopType.GLOBAL_ARENA:
                mTipGos.Add(EItemID.ExpeditionLowCoin);
                mTipGos.Add(EItemID.ExpeditionHighCoin);
                break;
        }

        // The refresh item and both high coins are always dropped again, so for example ARENA ends
        // with only MEDAL_OF_HONOUR and GLOBAL_ARENA only ExpeditionLowCoin.
        mTipGos.Remove(EItemID.ShopRefreshItem);
        mTipGos.Remove(EItemID.ExpeditionHighCoin);
        mTipGos.Remove(EItemID.CrossServiceArenaHighCoin);

        // Each remaining button is switched on, and the last one gets true as its third argument.
        for (int i = 0; i < mTipGos.Count; i++)
        {
            if (i != mTipGos.Count - 1)
            {
                ChangeTopBtnState(mTipGos[i], true, false);
            }
            else
            {
                ChangeTopBtnState(mTipGos[i], true, true);
            }
        }

        GameObject topMenuGo = FindElementGo(mRoot, "TopMenu");
        InitAutoRefreshTopMenu(topMenuGo);
    }

    /// <summary>
    /// Fills the popup's cost rows, buy button and +/- materials for mCurShopItem, and recomputes
    /// mMaxNum and mBuyNum. It returns at once when no item is selected, which makes the
    /// OnMoneyChange call harmless without a popup.
    /// </summary>
    private void FillInfoBottom ()
    {
        if (mCurShopItem == null)
        {
            return;
        }

        bool isBuy = true;

        List<ItemData> itemList = mCurShopItem.Cost;
        mMaxNum = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject part = FindElementGo(mCurPartGo, "ImgFrame/GrpCost" + (i + 1));
            UnityEngine.UI.Text costLbl = this.FindElement<UnityEngine.UI.Text>(part, "Amount");
            int id = itemList[i].ID;
            // Price of one listing, truncated to int, for example 50 × 1 × 8 / 10 = 40. For
            // quantity-popup shops the total scales by the entered quantity over mUnits. For
            // example, a NORMAL listing of 5 priced 100 with 15 entered costs 100 × 15 / 5 = 300.
            int cost = (int)(itemList[i].Count * mCurShopItem.Count * mCurShopItem.Discount / (10.0f));
            int totalCost = 0;
            if (mShopType != (int)EShopType.GUILD_WAR && mShopType != (int)EShopType.GUILD && mShopType != (int)EShopType.GUILD_BATTLE && mShopType != (int)EShopType.NORMAL && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN && mShopType != (int)EShopType.ADVENTURE)
            {
                totalCost = cost;
            }
            else
            {
                if (mShopType == (int)EShopType.NORMAL)
                {
                    mUnits = mCurShopItem.Count;
                }
                else
                {
                    mUnits = 1;
                }

                // mBuyNum changes only when the label parses. Otherwise it keeps its old value and
                // totalCost stays 0 for this entry.
                if (int.TryParse(mBuyNumLbl.text, out mBuyNum))
                {
                    totalCost = cost * mBuyNum / mUnits;
                }
            }
            UnityEngine.UI.Image icon = this.FindElement<UnityEngine.UI.Image>(part, "Coin");
            UIUtility.FillSpesialIcon(id, icon);
            UIUtility.FillCurrencyText(costLbl, id, totalCost);

            int curNum = mLocal.GetItemCount(id);
            // If any currency falls short, mMaxNum becomes 1 and the buy button turns grey.
            // Otherwise the maximum is the smallest over the currencies of whole listings
            // affordable times the listing count. For example, 350 owned at 100 each with count 5
            // gives 3 × 5 = 15.
            if (totalCost > curNum)
            {
                mMaxNum = 1;
                isBuy = false;
            }
            else
            {
                if (mMaxNum == 0)
                {
                    mMaxNum = curNum / cost * mCurShopItem.Count;
                }
                else
                {
                    mMaxNum = Math.Min(mMaxNum, curNum / cost * mCurShopItem.Count);
                }
            }

            // Limited shops also cap the maximum at the remaining purchase allowance. For example,
            // a limit of 10 with 8 bought caps it at 2.
            if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR ||
                mShopType == (int)EShopType.NORMAL || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN ||
                mShopType == (int)EShopType.ADVENTURE)
            {
                mMaxNum = Math.Min(mMaxNum, mCurShopItem.BuyItemMaxNum - mCurShopItem.HasBuyNum);
            }

            ActiveGo(part);
        }

        // The popup has two cost slots. Slots beyond the item's cost count are hidden.
        for (int i = itemList.Count; i < 2; i++)
        {
            GameObject part = FindElementGo(mCurPartGo, "ImgFrame/GrpCost" + (i + 1));
            if (part != null)
            {
                DisActiveGo(part);
            }
        }

        UnityEngine.UI.Image imageBuy = this.FindElement<UnityEngine.UI.Image>(mCurPartGo, "ImgFrame/BtnBuy");
        if (!isBuy)
        {
            FillImage(imageBuy, "res/atlas_newcommon", "btn_grey");
        }
        else
        {
            FillImage(imageBuy, "res/atlas_newcommon", "btn_normal");
        }

        GameObject gofb = FindElementGo(mCommonInfoGo, "ImgFrame/ImgOperateInfoBG");
        UnityEngine.UI.Image add = this.FindElement<UnityEngine.UI.Image>(gofb, "BtnAdd/Image");
        UnityEngine.UI.Image addTen = this.FindElement<UnityEngine.UI.Image>(gofb, "BtnAddTen/Image");
        UnityEngine.UI.Image minus = this.FindElement<UnityEngine.UI.Image>(gofb, "BtnMinus/Image");
        UnityEngine.UI.Image minusTen = this.FindElement<UnityEngine.UI.Image>(gofb, "BtnMinusTen/Image");

        int min;
        // Minus buttons turn grey at a quantity of 1 or less, and plus buttons at mMaxNum or more.
        // Nothing changes when the input does not parse.
        if (mInput != null && int.TryParse(mInput.text, out min))
        {
            if (min <= 1)
            {
                minus.material = mGreyMaterial;
                minusTen.material = mGreyMaterial;
            }
            else
            {
                minus.material = mMaterial;
                minusTen.material = mMaterial;
            }

            if (min >= mMaxNum)
            {
                add.material = mGreyMaterial;
                addTen.material = mGreyMaterial;
            }
            else
            {
                add.material = mMaterial;
                addTen.material = mMaterial;
            }
        }
    }

    /// <summary>
    /// Fills one pooled row for list index idx and records it in mItemGoDic. Out-of-range indices
    /// are ignored. It also calls GetItemShowType, which may update the refresh-warning fields.
    /// </summary>
    private void FillShopItemData (GameObject go, int idx)
    {
        if (idx < 0 || idx >= mShopItems.Count)
        {
            return;
        }

        if (mItemGoDic.ContainsKey(idx))
        {
            mItemGoDic[idx] = go;
        }
        else
        {
            mItemGoDic.Add(idx, go);
        }

        ShopItem itemData = mShopItems[idx];
        go.name = "shopItem" + idx;

        GameObject root = FindElementGo(go, "item");

        Animator anim = this.FindElement<Animator>(root, "GrpAnims");
        if (anim != null)
        {
            anim.enabled = false;
        }
        else
        {
            Log.e("null animator");
        }

        UnityEngine.UI.Image backGroundImage = this.FindElement<UnityEngine.UI.Image>(root, "Image");
        if (backGroundImage != null)
        {
            // The background image shows only on even indices, which alternates it across the
            // list.
            backGroundImage.gameObject.SetActive(idx % 2 == 0);
        }

        UnityEngine.UI.Image iconImage = this.FindElement<UnityEngine.UI.Image>(root, "item/ImgIcon");
        UnityEngine.UI.Button button = iconImage.GetComponent<UnityEngine.UI.Button>();
        if (iconImage != null)
        {
            iconImage.raycastTarget = true;
        }
        if (button == null)
        {
            button = iconImage.gameObject.AddComponent<UnityEngine.UI.Button>();
        }
        else
        {
            RemoveAllButtonListeners(button);
        }

        // Clicking the icon opens item details. The ShopItem is passed as the parameter, and
        // OnClickIcon casts it to VirtualItem.
        AddButtonEventListener(button, OnClickIcon, itemData);

        UnityEngine.UI.Image frameImage = this.FindElement<UnityEngine.UI.Image>(root, "item/ImgFrame");

        UnityEngine.UI.Text countText = this.FindElement<UnityEngine.UI.Text>(root, "item/LblNumber");
        GameObject starGo = FindElementGo(root, "item/GrpStar");

        if (countText != null)
        {
            // The count number shows only outside the limited shop families and only for item
            // types other than portraits, equipment and badges. Badges show their star count
            // instead.
            if (mShopType != (int)EShopType.GUILD
                && mShopType != (int)EShopType.GUILD_BATTLE
                && mShopType != (int)EShopType.GUILD_WAR
                && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN
                && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN
                && mShopType != (int)EShopType.ADVENTURE
                && itemData.Type != (int)EItemType.PORTRAIT_ITEM
                && itemData.Type != (int)EItemType.EQUIP
                && itemData.Type != (int)EItemType.BADGE_ITEM)
            {
                ActiveGo(countText.gameObject);
                FillText(countText, string.Empty + itemData.Count);
                DisActiveGo(starGo);
            }
            else
            {
                DisActiveGo(countText.gameObject);

                if (itemData.Type == (int)EItemType.BADGE_ITEM) //徽章指引
                {
                    ActiveGo(starGo);
                    FillStar(starGo, itemData);
                } else {
                    DisActiveGo(starGo);
                }
            }
        }

        UnityEngine.UI.Text nameLabel = this.FindElement<UnityEngine.UI.Text>(root, "LblItemName");

        GameObject discountBar = FindElementGo(root, "ImgSaleBar");
        UnityEngine.UI.Text discountText = this.FindElement<UnityEngine.UI.Text>(discountBar, "LblSale");
        // A discount below 10 is shown as 10 × (10 − Discount) followed by the discount text, for
        // example Discount 8 shows 20. At 10 or above the bar is hidden.
        if (itemData.Discount < 10f)
        {
            FillText(discountText, 10f * (10f - itemData.Discount) + KeywordsMgr.T("MSG_VIP_DISCOUNT"));
            ActiveGo(discountBar);
        }
        else
        {
            DisActiveGo(discountBar);
        }

        UnityEngine.UI.Image markImage = this.FindElement<UnityEngine.UI.Image>(root, "item/ImgCorner");

        // Show type 0 shows the "needed" mark only for IDs in mNeedItemDic. Types 1 to 5 select
        // the exclusive, set, relation S, relation A and team marks.
        int showType = GetItemShowType(itemData);
        if (showType == 0)
        {
            if (markImage != null)
            {
                if (mNeedItemDic.ContainsKey(itemData.ID))
                {
                    MLManager.SetImage(markImage, "mark_text_xuqiu");
                    ActiveGo(markImage.gameObject);
                }
                else
                {
                    DisActiveGo(markImage.gameObject);
                }
            }
        }
        else
        {
            if (markImage != null)
            {
                ActiveGo(markImage.gameObject);
            }

            if (showType == 1)
            {
                MLManager.SetImage(markImage, "mark_text_zhuanshu");
            }
            else if (showType == 2)
            {
                MLManager.SetImage(markImage, "mark_text_taozhuang");
            }
            else if (showType == 4)
            {
                MLManager.SetImage(markImage, "mark_text_jibanS");
            }
            else if (showType == 3)
            {
                MLManager.SetImage(markImage, "mark_text_jibanA");
            }
            else if (showType == 5)
            {
                MLManager.SetImage(markImage, "mark_text_zhenzhong");
            }
        }

        GameObject GoOrder = FindElementGo(go, "fx_ShopUIPage_prefab");
        DisActiveGo(GoOrder);
        GameObject goBuyType = FindElementGo(root, "GrpNormal");
        List<ItemData> itemList = itemData.Cost;
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject part = FindElementGo(goBuyType, "GrpCost" + (i + 1));
            UnityEngine.UI.Text costLbl = this.FindElement<UnityEngine.UI.Text>(part, "LblPrice");
            int id = itemList[i].ID;
            int cost = (int)(itemList[i].Count * itemData.Count * itemData.Discount / (10.0f));
            UnityEngine.UI.Image icon = this.FindElement<UnityEngine.UI.Image>(part, "ImgCurrencyIcon");
            UIUtility.FillSpesialIcon(id, icon);
            UIUtility.FillCurrencyText(costLbl, id, cost);

            ActiveGo(part);

            // The first cost slot sits lower when it is the only cost (y −20) than when a second
            // cost follows (y −1.5).
            if (i == 0)
            {
                RectTransform rt = part.GetComponent<RectTransform>();
                if (rt != null)
                {
                    if (itemList.Count == 1)
                    {
                        rt.anchoredPosition = new Vector2(-19.5f, -20f);
                    }                    
                    else
                    {
                        rt.anchoredPosition = new Vector2(-19.5f, -1.5f);
                    }
                }
            }
        }

        for (int i = itemList.Count; i < 2; i++)
        {
            GameObject part = FindElementGo(goBuyType, "GrpCost" + (i + 1));
            if (part != null)
            {
                DisActiveGo(part);
            }
        }

        GameObject goAdvencture = FindElementGo(root, "GrpAdventure");
        GameObject goLock = FindElementGo(goAdvencture, "Lock");
        GameObject goLockText = FindElementGo(goAdvencture, "Unlock");
        if (mShopType == (int)EShopType.ADVENTURE)
        {
            ActiveGo(goAdvencture);
            bool unlcok = false;
            AdventureShopTable adventureShop = DataTableMgr.Instance.GetAdventureShopTable(itemData.ID);
            // An item with no adventure table row or scene 0 counts as unlocked. Otherwise it is
            // unlocked once the player has passed that dungeon and scene. adventureShop is
            // therefore non-null in the locked branch below.
            if (adventureShop == null || adventureShop.SceneID == 0)
            {
                unlcok = true;
            }
            else
            {
                unlcok = mLocal.TheWorldOfAdventureData.IsAdventurePassedByDungeonId(adventureShop.DungeonID, adventureShop.SceneID);
            }
            if (unlcok)
            {
                ActiveGo(goBuyType);
                DisActiveGo(goLock);
                // The remaining-purchases text is hidden for the 9999 limit and when the limit is
                // used up, and otherwise shows limit minus bought, for example 5 − 2 = 3.
                if (itemData.BuyItemMaxNum == 9999 || itemData.BuyItemMaxNum <= itemData.HasBuyNum)
                {
                    DisActiveGo(goLockText);
                }
                else
                {
                    ActiveGo(goLockText);
                    FillText(goLockText.GetComponent<UnityEngine.UI.Text>(), string.Format(KeywordsMgr.T("MSG_SHOP_REST_NUM"), itemData.BuyItemMaxNum - itemData.HasBuyNum));
                }
            }
            else
            {
                DisActiveGo(goBuyType);
                DisActiveGo(goLockText);
                ActiveGo(goLock);
                SceneSettingTable sceneSet = DataTableMgr.Instance.GetSceneSettingTable(adventureShop.SceneID);
                if (sceneSet != null)
                {
                    FillText(this.FindElement<UnityEngine.UI.Text>(goLock, "Text"), string.Format(KeywordsMgr.T("MSG_UNLOCK_BY_PASS"), sceneSet.Name));
                }
            }
        }
        else if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR)
        {
            ActiveGo(goAdvencture);
            bool bUnlock = false;
            // Guild items lock on guild achievement level first, then on the member hall level,
            // each with its own message. Items without a condition row unlock only in GUILD_WAR.
            AllianceShopItemConditionTable alianceShop = DataTableMgr.Instance.GetAllianceShopItemConditionTable(itemData.ShopItemID);
            if (alianceShop != null)
            {
                if (mGuildData.AchievementLevel < alianceShop.AchievementLevel)
                {
                    string achievementName = string.Empty;
                    AllianceAchievementTable achievement = DataTableMgr.Instance.GetAllianceAchievementTable(alianceShop.AchievementLevel);
                    if (achievement != null)
                    {
                        achievementName = achievement.Name;
                    }
                    FillText(this.FindElement<UnityEngine.UI.Text>(goLock, "Text"), string.Format(KeywordsMgr.T("MSG_SHOP_GUILD_ACHIEVEMENT_LEVEL_LIMIT"), achievementName));
                }
                else if (mGuildData.BuildingData.GetBuild(GuildBuildingItem.Building_MemberHall).Level < alianceShop.ShopBuildLevel)
                {
                    FillText(this.FindElement<UnityEngine.UI.Text>(goLock, "Text"), string.Format(KeywordsMgr.T("MSG_SHOP_GUILD_SHOP_LEVEL_LIMIT"), alianceShop.ShopBuildLevel));
                }
                else
                {
                    bUnlock = true;
                }
            }
            else if (mShopType == (int)EShopType.GUILD_WAR)
            {
                bUnlock = true;
            }

            if (bUnlock)
            {
                ActiveGo(goBuyType);
                DisActiveGo(goLock);

                if (itemData.BuyItemMaxNum == 9999 || itemData.BuyItemMaxNum <= itemData.HasBuyNum)
                {
                    DisActiveGo(goLockText);
                }
                else
                {
                    ActiveGo(goLockText);
                    FillText(goLockText.GetComponent<UnityEngine.UI.Text>(), string.Format(KeywordsMgr.T("MSG_SHOP_REST_NUM"), itemData.BuyItemMaxNum - itemData.HasBuyNum));
                }
            }
            else
            {
                DisActiveGo(goBuyType);
                DisActiveGo(goLockText);
                ActiveGo(goLock);
            }
        }
        else if (mShopType == (int)EShopType.NORMAL || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN)
        {
            ActiveGo(goAdvencture);
            ActiveGo(goBuyType);
            DisActiveGo(goLock);
            if (itemData.BuyItemMaxNum == 9999 || itemData.BuyItemMaxNum <= itemData.HasBuyNum)
            {
                DisActiveGo(goLockText);
            }
            else
            {
                ActiveGo(goLockText);
                FillText(goLockText.GetComponent<UnityEngine.UI.Text>(), string.Format(KeywordsMgr.T("MSG_SHOP_REST_NUM"), itemData.BuyItemMaxNum - itemData.HasBuyNum));
            }
        }
        else
        {
            ActiveGo(goBuyType);
            DisActiveGo(goAdvencture);
        }

        UIUtility.FillIcon(itemData, iconImage);
        UIUtility.FillFrame(itemData, frameImage);
        // Name colour is indexed by Quality − 1, so Quality starts at 1.
        FillText(nameLabel, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[itemData.Quality - 1], itemData.Name));
        GameObject goHave = FindElementGo(root, "lblhave");
        DisActiveGo(goHave);
        UnityEngine.UI.Text lblAmout = this.FindElement<UnityEngine.UI.Text>(root, "lblAmout");
        if (lblAmout != null)
        {
            // Owned/needed is shown only for combine scrolls, fellows and ship fragments. The need
            // comes from the combine table, the ship's soul maximum, or the fellow soul cost,
            // whichever applies, with the item ID offset by a fixed amount to find the ship or
            // fellow. A need of 0 shows the maxed text, and an owned count below the need is red.
            if (itemData.Type != (int) EItemType.EQUIP_CONBINE_SCROLL
                && itemData.Type != (int) EItemType.FELLOW
                && itemData.Type != (int)EItemType.SHIP_UP_FRAGMENT)
            {
                DisActiveGo(lblAmout.gameObject);
            }
            else
            {
                ActiveGo(lblAmout.gameObject);
                int amount = mLocal.GetItemCount(itemData.ID, itemData.Type);
                int need = 0;
                if (itemData.Type == (int) EItemType.EQUIP_CONBINE_SCROLL)
                {
                    EquipCombineNewTable table = DataTableMgr.Instance.GetEquipCombineNewTable(itemData.ID);
                    if (table != null)
                    {
                        need = table.Cnt;
                    }
                }
                else if (itemData.Type == (int)EItemType.SHIP_UP_FRAGMENT)
                {
                    ShipItem ship = mLocal.Ship.GetShipItemByItemID(itemData.ID - 5000);
                    if (ship != null)
                    {
                        if (ship.SoulMax != null)
                        {
                            need = ship.SoulMax.Count;
                        }
                        else
                        {
                            need = 0;
                        }
                    }
                }
                else
                {
                    PlayerActor actor = mLocal.FellowInventory.GetFellow(itemData.ID - 10000);
                    if (actor == null)
                    {
                        need = PlayerActorUtil.GetSoulToFellow(itemData.ID - 10000);
                    }
                    else
                    {
                        need = SoulInfo.Instance.GetSoul(actor.ID, actor.Star);
                    }
                }

                if (need == 0)
                {
                    FillText(lblAmout, KeywordsMgr.T("MSG_SHOP_STAR_MAX"));
                }
                else
                {
                    if (need <= amount)
                    {
                        FillText(lblAmout, string.Empty + amount + "/" + need);
                    }
                    else
                    {
                        FillText(lblAmout, string.Format("<color={0}>{1}</color>", ColorInfo.red, amount) + "/" + need);
                    }
                }                
            }
        }

        UnityEngine.UI.Button btn = this.FindElement<UnityEngine.UI.Button>(goBuyType, "BtnBuy");
        RemoveAllButtonListeners(btn);
        // The lambda captures this row's item and index, so the buy button acts on the row it
        // belongs to even after the list is refilled.
        AddButtonEventListener(btn, () => { OnBtnItem(itemData, idx); });

        GameObject animObj = FindElementGo(root, "GrpAnims");
        // In limited shops a row counts as sold out when its allowance is used up. In other shops
        // it uses IsSold, and the sold overlay replaces the buy button. mItemSoldName is cleared
        // once the bought row is drawn as sold.
        if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR ||
            mShopType == (int)EShopType.NORMAL ||
            mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN ||
            mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN ||
            mShopType == (int)EShopType.ADVENTURE)
        {
            if (itemData.BuyItemMaxNum - itemData.HasBuyNum <= 0)
            {
                ActiveGo(animObj);
                DisActiveGo(btn.gameObject);
            }
            else
            {
                DisActiveGo(animObj);
                ActiveGo(btn.gameObject);
            }
        }
        else
        {
            if (itemData.IsSold)
            {
                ActiveGo(animObj);

                if (mItemSoldName == go.name)
                {
                    mItemSoldName = string.Empty;
                }

                DisActiveGo(btn.gameObject);
            }
            else
            {
                DisActiveGo(animObj);
                ActiveGo(btn.gameObject);
                ActiveGo(goBuyType);
            }
        }
    }

    private void FillItems ()
    {
        // Interaction is blocked while rows are torn down and rebuilt, and turned back on at the
        // end.
        mCanvasGroup.interactable = false;
        GameObject go = null;
        if (mItemGoDic == null)
        {
            mItemGoDic = new Dictionary<int, GameObject>();
        }
        else
        {
            // Rows go back to the pool by position. This works because FillShopItemData stored
            // them under the consecutive keys 0 to n-1.
            for (int i = 0; i < mItemGoDic.Count; i++)
            {
                go = mItemGoDic[i];
                UIGameObjectPool.GarbageGameObject(mInstanceItem, go);
            }
            mItemGoDic.Clear();
        }

        FillArrow();

        int index = 0;
        for (int i = 0; i < mShopItems.Count; i++)
        {
            ShopItem item = mShopItems[i];
            // One pooled row per item is placed under the grid container. FillShopItemData fills
            // it and registers it under its index.
            go = UIGameObjectPool.FetchGameObject(mInstanceItem, mInstanceContanier.transform);
            FillShopItemData(go, i);
            if (item.IsSold && mShopType != (int)EShopType.ADVENTURE)
            {
                index++;
            }
        }
        mCanvasGroup.interactable = true;
    }

    private void InitPopUpBuyObj (GameObject infoGo)
    {
        // The refresh button is disabled while the popup is open. OnBtnExit, OnBtnBuy and
        // OnLeaveGuildEvt enable it again.
        if (mBtnRefresh)
        {
            mBtnRefresh.enabled = false;
        }
        ActiveGo(infoGo);

        // The popup gets its own Canvas with override sorting 3 above the page, plus a
        // GraphicRaycaster so it takes clicks. Because mInfoCanvas is set back to null at the end,
        // this block runs on every call, and GetComponent finds the components added earlier.
        if (mInfoCanvas == null)
        {
            mInfoCanvas = infoGo.GetComponent<UnityEngine.Canvas>();
            if (mInfoCanvas == null)
            {
                mInfoCanvas = infoGo.AddComponent<UnityEngine.Canvas>();
            }

            UnityEngine.UI.GraphicRaycaster raycaster = infoGo.GetComponent<UnityEngine.UI.GraphicRaycaster>();
            if (raycaster == null)
            {
                raycaster = infoGo.AddComponent<UnityEngine.UI.GraphicRaycaster>();
            }

            mInfoCanvas.overrideSorting = true;
            mInfoCanvas.sortingOrder = SortingOrder + 3;

            mInfoCanvas = null;
        }

        // Moving the popup to last sibling draws it above the other children of its parent.
        infoGo.transform.SetAsLastSibling();
    }

    #region Refresh Type and Info Fill

    /// <summary>
    /// Returns the item's category: 1 exclusive to a team member, 2 part of an equipment set a
    /// member is wearing, 3 or 4 relation, 5 team member's fellow, 0 otherwise. It also fills the
    /// name fields the popup shows. For unsold items it updates mRefreshIndex, mRefreshTypeDes and
    /// mShopItemName when the new code is allowed to replace the current one.
    /// </summary>
    private int GetItemShowType (ShopItem item)
    {
        // The name fields are cleared on every call, so they describe only the last item checked.
        mExclusiveFellowName = string.Empty;
        mGroupName = string.Empty;
        mRelationName = string.Empty;
        mTeamFellowName = string.Empty;

        if (item.Type == (int)EItemType.EQUIP_CONBINE_SCROLL)
        {
            EquipCombineNewTable table = DataTableMgr.Instance.GetEquipCombineNewTable(
                item.ID);
            if (table != null)
            {
                int eqId = table.CombineTargetID;
                // A level-1 equipment object is built from the combine target only to read its
                // exclusive owner, set and quality.
                EquipItemNew equip = new EquipItemNew(eqId, 1);
                if (mActors != null && equip != null)
                {
                    for (int i = 0; i < mActors.Length; i++)
                    {
                        PlayerActor actor = mActors[i];
                        if (actor.ID == equip.ExclusiveFellowID)
                        {
                            mExclusiveFellowName = actor.Name;
                            // An exclusive item replaces the stored warning when none is stored or
                            // the stored code is higher than 1. Over a full list the lowest code
                            // wins, for example codes 5 then 1 leave mRefreshIndex at 1.
                            if (mRefreshIndex > 1 || mRefreshIndex == 0)
                            {
                                if (!item.IsSold)
                                {
                                    mRefreshTypeDes = mExclusiveFellowName;
                                    mRefreshIndex = 1;
                                    mShopItemName = string.Format("<color={0}>{1}</color>",
                                        EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                                }
                            }
                            return 1;
                        }
                        else
                        {
                            int wornPieces = 0;
                            if (equip.GroupID != 0 && actor.EquipmentNew.GroupNum.TryGetValue(equip.GroupID, out wornPieces))
                            {
                                EquipGroupTable groupTable = DataTableMgr.Instance.GetEquipGroupTable(equip.GroupID);
                                if (groupTable != null)
                                {
                                    // A set counts when the item's quality is above 4 and the
                                    // member wears at least one piece, or when the member wears
                                    // more than 3 pieces. The first matching member ends the
                                    // search.
                                    if ((equip.Quality > 4 && wornPieces > 0) || wornPieces > 3)
                                    {
                                        mGroupName = groupTable.EquipGroupName;
                                        if (mRefreshIndex > 2 || mRefreshIndex == 0)
                                        {
                                            if (!item.IsSold)
                                            {
                                                mRefreshTypeDes = mGroupName;
                                                mRefreshIndex = 2;
                                                mShopItemName = string.Format("<color={0}>{1}</color>",
                                                    EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                                            }
                                        }
                                        return 2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (item.Type == (int)EItemType.EQUIP)
        {
            EquipItemNew equip = new EquipItemNew(item.ID, 1);
            if (mActors != null)
            {
                for (int i = 0; i < mActors.Length; i++)
                {
                    PlayerActor actor = mActors[i];
                    if (actor.ID == equip.ExclusiveFellowID)
                    {
                        mExclusiveFellowName = actor.Name;
                        if (mRefreshIndex > 1 || mRefreshIndex == 0)
                        {
                            if (!item.IsSold)
                            {
                                mRefreshTypeDes = mExclusiveFellowName;
                                mRefreshIndex = 1;
                                mShopItemName = string.Format("<color={0}>{1}</color>",
                                    EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                            }
                        }
                        return 1;
                    }
                    else
                    {
                        int wornPieces = 0;
                        if (equip.GroupID != 0 && actor.EquipmentNew.GroupNum.TryGetValue(equip.GroupID, out wornPieces))
                        {
                            EquipGroupTable groupTable = DataTableMgr.Instance.GetEquipGroupTable(equip.GroupID);
                            if (groupTable != null)
                            {
                                if ((equip.Quality > 4 && wornPieces > 0) || wornPieces > 3)
                                {
                                    mGroupName = groupTable.EquipGroupName;
                                    if (mRefreshIndex > 2 || mRefreshIndex == 0)
                                    {
                                        if (!item.IsSold)
                                        {
                                            mRefreshTypeDes = mGroupName;
                                            mRefreshIndex = 2;
                                            mShopItemName = string.Format("<color={0}>{1}</color>",
                                                EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                                        }
                                    }
                                    return 2;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (item.Type == (int)EItemType.FELLOW)
        {
            if (mActors != null)
            {
                // Fellow items count when a team member has an unactivated relation with that
                // fellow. Member names are joined with "、", and the category is the largest of A
                // and the relation class + 2 of the last match.
                int index = (int) RelationType.A;
                for (int i = 0; i < mActors.Length; i++)
                {
                    PlayerActor actor = mActors[i];
                    List<RelationItem> relations = actor.FellowRelation.CurRelationItems;
                    for (int j = 0; j < relations.Count; j++)
                    {
                        if (relations[j].RelationItemID == item.ID - 10000 &&
                            !relations[j].IsActivated)
                        {
                            if (mRelationName != string.Empty)
                            {
                                mRelationName += "、";
                            }

                            mRelationName += actor.Name;
                            index = Mathf.Max((int) RelationType.A, relations[j].Class + 2);
                        }
                    }
                }

                if (mRelationName != string.Empty)
                {
                    // Relation categories replace a stored warning only when it is 0 or 5.
                    if (mRefreshIndex > 4 || mRefreshIndex == 0)
                    {
                        if (!item.IsSold)
                        {
                            mRefreshTypeDes = mRelationName;
                            mRefreshIndex = index;
                            mShopItemName = string.Format("<color={0}>{1}</color>",
                                EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                        }
                    }
                    return index;
                }

                // If no relation matched, a fellow already in the team gives category 5, which
                // replaces only an empty warning.
                for (int i = 0; i < mActors.Length; i++)
                {
                    PlayerActor actor = mActors[i];
                    if (actor.ID == item.ID - 10000)
                    {
                        mTeamFellowName = actor.Name;
                        if (mRefreshIndex > 5 || mRefreshIndex == 0)
                        {
                            if (!item.IsSold)
                            {
                                mRefreshTypeDes = mTeamFellowName;
                                mRefreshIndex = 5;
                                mShopItemName = string.Format("<color={0}>{1}</color>",
                                    EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                            }
                        }
                        return 5;
                    }
                }
            }
        }
        else if (item.Type == (int)EItemType.PORTRAIT_ITEM && mActors != null)
        {
            // Portrait items match any relation with that item ID, activated or not, and default
            // to category 3.
            int index = 3;
            for (int i = 0; i < mActors.Length; i++)
            {
                PlayerActor actor = mActors[i];
                List<RelationItem> relations = actor.FellowRelation.CurRelationItems;
                for (int j = 0; j < relations.Count; j++)
                {
                    if (relations[j].RelationItemID == item.ID)
                    {
                        if (mRelationName != string.Empty)
                        {
                            mRelationName += "、";
                        }

                        mRelationName += actor.Name;
                        index = Mathf.Max((int)RelationType.A, relations[j].Class + 2);
                    }
                }
            }

            if (mRelationName != string.Empty)
            {
                if (mRefreshIndex > 4 || mRefreshIndex == 0)
                {
                    if (!item.IsSold)
                    {
                        mRefreshTypeDes = mRelationName;
                        mRefreshIndex = index;
                        mShopItemName = string.Format("<color={0}>{1}</color>",
                            EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name);
                    }
                }

                return index;
            }
        }

        return 0;
    }
    #endregion

    private void OnBtnItem (ShopItem item, int index)
    {
        // Adventure rows stop when their allowance is used up, and other rows when marked sold.
        if (mShopType == (int)EShopType.ADVENTURE)
        {
            if (item.BuyItemMaxNum - item.HasBuyNum <= 0)
            {
                return;
            }
        }
        else
        {
            if (item.IsSold)
            {
                return;
            }
        }

        mCurShopItem = item;
        // Shops outside the limited families buy the listing at once. The limited families open
        // the quantity popup first.
        if (mShopType != (int)EShopType.GUILD && mShopType != (int)EShopType.GUILD_BATTLE && mShopType != (int)EShopType.GUILD_WAR
            && mShopType != (int)EShopType.NORMAL
            && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN
            && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN
            && mShopType != (int)EShopType.ADVENTURE)
        {
            OnBtnBuy(mCurShopItem, index);
        }
        else
        {
            FillShopItemInfo(index);
        }
    }

    private void OnClickIcon (UnityEngine.UI.Button btn, object param)
    {
        // The cast relies on the ShopItem registered as the parameter being a VirtualItem.
        VirtualItem vitem = (VirtualItem)param;
        UIMessage.Instance.ShowDetailInfo(vitem, btn.GetComponent<RectTransform>(), 1f);
    }

    private void OnBtnRefresh ()
    {       
        int maxTimes = 20;
        RoleVipLevelTable vip = DataTableMgr.Instance.GetRoleVipLevelTable(mLocal.VIPLv);
        if (vip != null)
        {
            if (mShopType == (int)EShopType.PVP_TREASURE)
            {
                maxTimes = vip.TreasureShopCnt;
            }
            else if (mShopType == (int)EShopType.GLOBAL_SNATCH)
            {
                maxTimes = vip.GobalArenaShopCnt;
            }
            else if (mShopType == (int)EShopType.ADVENTURE)
            {
                maxTimes = vip.AdventureShopCnt;
            }
            else if (mShopType == (int)EShopType.NORMAL)
            {
                maxTimes = vip.NormalShopCnt;
            }
            else if (mShopType == (int)EShopType.HERO)
            {
                maxTimes = vip.HeroShopCnt;
            }
            else if (mShopType == (int)EShopType.ARENA)
            {
                maxTimes = vip.ArenaShopCnt;
            }
            else if (mShopType == (int)EShopType.GUILD)
            {
                maxTimes = vip.AllianceShopCnt;
            }
            else if (mShopType == (int)EShopType.GUILD_WAR)
            {
                maxTimes = vip.AllianceWarShopCnt;
            }
            else if (mShopType == (int)EShopType.GLOBAL_ARENA)
            {
                maxTimes = vip.GobalYuanzhengShopCnt;
            }
        }

        // A free refresh is used when available. Otherwise a paid refresh uses a refresh item. In
        // both paths a stored warning (mRefreshIndex 1 to 5) asks for confirmation first, naming
        // what would be lost, and the trailing arguments are offsets from the inserted strings'
        // lengths.
        int refreshType = (int)EShopRefreshType.USE_FREE_COUNT;
        if (mShopData.CanFreeFresh(mShopType))
        {
            refreshType = (int)EShopRefreshType.USE_FREE;
            if (mRefreshIndex == 1)
            {
                UIManager.Instance.MessageDialog(
                    string.Format(KeywordsMgr.T("MSG_SHOP_EXCLUSIVE_CONFIRM"), mRefreshTypeDes, mShopItemName),
                    KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                    delegate(int btnCode)
                    {
                        // refreshType is a captured local, so the callback sends the value it
                        // holds when the dialog returns.
                        RefreshShopConfirm(btnCode, refreshType);
                    }, true, 5 + mRefreshTypeDes.Length, 5 + mRefreshTypeDes.Length + mShopItemName.Length);
            }
            else if (mRefreshIndex == 2)
            {
                UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_SHOP_GROUP_CONFIRM"), mRefreshTypeDes, mShopItemName),
                      KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                      delegate (int btnCode)
                      {
                          RefreshShopConfirm(btnCode, refreshType);
                      }, true, 3 + mRefreshTypeDes.Length, 3 + mRefreshTypeDes.Length + mShopItemName.Length);
            }
            else if (mRefreshIndex == 4 || mRefreshIndex == 3)
            {
                UIManager.Instance.MessageDialog(
                string.Format(KeywordsMgr.T("MSG_SHOP_RELATION_CONFIRM"), mRefreshTypeDes, mShopItemName),
                KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                delegate(int btnCode)
                {
                    RefreshShopConfirm(btnCode, refreshType);
                }, true, 7 + mRefreshTypeDes.Length, 7 + mRefreshTypeDes.Length + mShopItemName.Length);
            }
            else if (mRefreshIndex == 5)
            {
                UIManager.Instance.MessageDialog(
                string.Format(KeywordsMgr.T("MSG_SHOP_TEAM_CONFIRM"), mShopItemName),
                KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                delegate(int btnCode)
                {
                    RefreshShopConfirm(btnCode, refreshType);
                }, true, 9, 9 + mShopItemName.Length);
            }
            else
            {
                int ret = mShopData.RequestShopRefresh(mShopType, refreshType);
                if (ret == (int)ErrorCode.NONE)
                {
                    mAnimActionId3 = UIManager.Instance.PopupAnimLoading();
                }
            }
        }
        else
        {
            int remainingTime, recoverTime;
            if (mShopData.CanRefresh(mShopType, out remainingTime, out recoverTime, true))
            {
                int refreshDelivery = mLocal.Inventory.GetItemQuantity((int)EItemID.ShopRefreshItem);

                // The paid path stops with a message when the total refresh count is at 9999 or no
                // refresh item is held.
                if (mShopData.GetTotalRefreshCount(mShopType) >= 9999)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_NOT_COUNT_REFRESH"));
                    return;
                }

                if (refreshDelivery == 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_NOT_CREDITS_REFRESH"));
                    return;
                }

                refreshType = (int)EShopRefreshType.USE_MERIT;
                if (mRefreshIndex == 1)
                {
                    UIManager.Instance.MessageDialog(
                    string.Format(KeywordsMgr.T("MSG_SHOP_EXCLUSIVE_CONFIRM"), mRefreshTypeDes, mShopItemName),
                    KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                    delegate(int btnCode)
                    {
                        RefreshShopConfirm(btnCode, refreshType);
                    }, true, 5 + mRefreshTypeDes.Length, 5 + mRefreshTypeDes.Length + mShopItemName.Length);
                }
                else if (mRefreshIndex == 2)
                {
                    UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_SHOP_GROUP_CONFIRM"), mRefreshTypeDes, mShopItemName),
                          KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                          delegate (int btnCode)
                          {
                              RefreshShopConfirm(btnCode, refreshType);
                          }, true, 3 + mRefreshTypeDes.Length, 3 + mRefreshTypeDes.Length + mShopItemName.Length);
                }
                else if (mRefreshIndex == 4 || mRefreshIndex == 3)
                {
                    UIManager.Instance.MessageDialog(
                string.Format(KeywordsMgr.T("MSG_SHOP_RELATION_CONFIRM"), mRefreshTypeDes, mShopItemName),
                KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                delegate (int btnCode)
                {
                    RefreshShopConfirm(btnCode, refreshType);
                }, true, 7 + mRefreshTypeDes.Length, 7 + mRefreshTypeDes.Length + mShopItemName.Length);
                }
                else if (mRefreshIndex == 5)
                {
                    UIManager.Instance.MessageDialog(
                    string.Format(KeywordsMgr.T("MSG_SHOP_TEAM_CONFIRM"), mShopItemName),
                    KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                    delegate (int btnCode)
                    {
                        RefreshShopConfirm(btnCode, refreshType);
                    }, true, 9, 9 + mShopItemName.Length);
                }
                else
                {
                    int ret = mShopData.RequestShopRefresh(mShopType, refreshType);
                    if (ret == (int)ErrorCode.NONE)
                    {
                        mAnimActionId3 = UIManager.Instance.PopupAnimLoading();
                    }
                }
            }
        }
    }

    private void RefreshShopConfirm(int btnCode, int type)
    {
        // Only the OK button sends the refresh. Any other button just closes the dialog.
        if (btnCode == UIDialogPage.BUTTON_OK)
        {
            int ret = mShopData.RequestShopRefresh(mShopType, type);
            if (ret == (int)ErrorCode.NONE)
            {
                mAnimActionId3 = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    private void OnBtnBuy (ShopItem item, int index)
    {
        int cost = 0;
        int currencyType = 0;
        // Each cost currency is checked against the one-listing price realCost, with the same
        // formula as the row. The first shortfall shows that currency's prompt and stops the
        // purchase.
        for (int j = 0; j < item.Cost.Count; j++)
        {
            cost = item.Cost[j].Count;
            currencyType = item.Cost[j].ID;
            string costName = string.Empty;
            ItemTable costItem = DataTableMgr.Instance.GetItemTable(currencyType);
            if (costItem != null)
            {
                costName = costItem.Name;
            }

            int realCost = (int)(cost * item.Count * item.Discount / (10.0f));
            if (currencyType == (int)EItemID.GOLD)
            {
                if (mLocal.Gold < realCost)
                {
                    UITipsMgr.Instance.ShowBuyGoldDlg(true);
                    return;
                }
            }
            else if (currencyType == (int)EItemID.DIAMOND)
            {
                if (mLocal.Credit < realCost)
                {
                    UITipsMgr.Instance.ShowPayDlg((int)PAY_FROM_TYPE.COMMON_PAY_ID, -1, (int)ActionType.PAY_TYPE_ONLY);
                    return;
                }
            }
            else if (currencyType == (int)EItemID.MEDAL_OF_HONOUR)
            {
                if (mLocal.ArenaCoin < realCost)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.HONOUR_NOT_ENOUGH, null);
                    return;
                }
            }
            else if (currencyType == (int)EItemID.PRESTIGE)
            {
                if (mLocal.AlliCoin < realCost)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.PRESTIGE_NOT_ENOUGH, null);
                    return;
                }
            }
            else if (currencyType == (int)EItemID.WAKE_DUST)
            {
                if (mLocal.WakeDust < realCost)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.WAKE_DUST_NOT_ENOUGH, null);
                    return;
                }
            }
            else if (currencyType == (int)EItemID.AdventureMap)
            {
                if (mLocal.Inventory.GetItemQuantity((int)EItemID.AdventureMap) < realCost)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ADVENTURE_MAP_NOT_ENOUGH, null);
                    return;
                }
            }
            else if (currencyType == (int)EItemID.HeroCoin)
            {
                if (mLocal.Inventory.GetItemQuantity((int)EItemID.HeroCoin) < realCost)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.HERO_COIN_NOT_ENOUGH, null);
                    return;
                }
            }
            else if (currencyType == (int) EItemID.GemLowCoin)
            {
                if (mLocal.TreasureLowCoin < realCost)
                {
                    VirtualItem treasureLow = VirtualItem.Creator(item.Cost[j].ID);
                    UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("CURRENCY_TREASURE_COIN_NOT_ENOUGH"), treasureLow.Name));
                    return;
                }
            }
            else if (currencyType == (int)EItemID.GemHighCoin)
            {
                if (mLocal.TreasureHighCoin < realCost)
                {
                    VirtualItem treasureLHighCoin = VirtualItem.Creator(item.Cost[j].ID);
                    UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("CURRENCY_TREASURE_COIN_NOT_ENOUGH"), treasureLHighCoin.Name));
                    return;
                }
            }
            else
            {
                if (mLocal.Inventory.GetItemQuantity(currencyType) < realCost)
                {
                    UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), costName));
                    return;
                }
            }
        }

        // The bought row is remembered before the request. OnRequestShopList then treats the next
        // list answer as a purchase and keeps the scroll position.
        mItemGoDic.TryGetValue(index, out mItemSold);

        MusicMgr.Instance.PlayUISound("Audio_Coin", false);
        if (mShopType == (int)EShopType.NORMAL || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN || mShopType == (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN ||
            mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR ||
            mShopType == (int)EShopType.ADVENTURE)
        {
            // Limited shops send mBuyNum from FillInfoBottom. Adventure sends the item's position
            // in the unfiltered list instead of the filtered row index.
            if (mShopType == (int)EShopType.ADVENTURE)
            {
                index = item.ShopItemsIndex;
            }
            int ret = mShopData.SellItem(mShopType, index, mBuyNum);
            if (ret == (int)ErrorCode.NONE)
            {
                // The bought item and amount are kept so OnRequestShopList can lower mNeedItemDic.
                mBuyItem = new ItemData(item.ID, item.Type, mBuyNum);
                mAnimActionId2 = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            int ret = mShopData.SellItem(mShopType, index, item.Count);
            if (ret == (int)ErrorCode.NONE)
            {
                mBuyItem = new ItemData(item.ID, item.Type, item.Count);
                mAnimActionId2 = UIManager.Instance.PopupAnimLoading();
            }
        }

        // The popup closes and the refresh button is enabled again whatever the request returned.
        DisActiveGo(mCommonInfoGo);
        DisActiveGo(mSpecialInfoGo);

        if (mBtnRefresh)
        {
            mBtnRefresh.enabled = true;
        }
    }

    private void OnScrollMove (Vector2 data)
    {
        if (mShopItems != null && mShopItems.Count > 0)
        {
            float dif = 1 - mScroll.verticalNormalizedPosition;
            // Maps the normalized scroll to a row position: 1 + (1 − pos) × (mTotalCount − 3). For
            // example, 10 rows at pos 0.5 give 1 + 0.5 × 7 = 4.5.
            mPosIndex = 1 + dif / (1f / (mTotalCount - 3));
            FillArrow();
        }
    }

    private void OnClickArrowUp ()
    {
        if (mShopItems != null && mShopItems.Count > 0)
        {
            mPosIndex -= 3.0f;
            // Moves up three rows. Each row is 1 / (mTotalCount − 3) of the normalized range, so
            // with 10 rows the step is 3/7 ≈ 0.43, clamped at the top (1).
            float dif = mScroll.verticalNormalizedPosition + 3f / (mTotalCount - 3);
            if (dif > 1f)
            {
                dif = 1f;
            }
            if (mPosIndex <= 1f)
            {
                mPosIndex = 1f;
            }

            mScroll.verticalNormalizedPosition = dif;

            FillArrow();
        }
    }

    private void OnClickArrowDown ()
    {
        if (mShopItems != null && mShopItems.Count > 0)
        {
            mPosIndex += 3.0f;
            // Moves down three rows, clamped at 0. The row position is capped at mTotalCount − 2.
            float dif = mScroll.verticalNormalizedPosition - 3f / (mTotalCount - 3);
            if (dif < 0f)
            {
                dif = 0f;
            }

            if (mPosIndex >= mTotalCount - 2)
            {
                mPosIndex = mTotalCount - 2;
            }

            mScroll.verticalNormalizedPosition = dif;

            FillArrow();
        }

    }

    private void OnClickGroupBefore()
    {
        // Steps back through groups 1 to 3, wrapping from 1 to 3.
        mCurrentGroupID--;
        if (mCurrentGroupID <= 0)
        {
            mCurrentGroupID = 3;
        }

        FillGroupTabs();
    }

    private void OnClickGroupNext()
    {
        // Steps forward to the next group that has at least one shop type, wrapping after 3. It
        // stops without change if it comes back to the starting group.
        int oldGroupID = mCurrentGroupID;
        mCurrentGroupID++;
        if (mCurrentGroupID > 3)
        {
            mCurrentGroupID = 1;
        }

        while (oldGroupID != mCurrentGroupID)
        {
            mCurShopTypes = mShopData.GetShopTypesByGroupType(mCurrentGroupID);
            if (mCurShopTypes.Count > 0)
            {
                FillGroupTabs();
                break;
            }

            mCurrentGroupID++;
            if (mCurrentGroupID > 3)
            {
                mCurrentGroupID = 1;
            }
        }
    }
    private void FillArrow ()
    {
        // The down arrow hides once the position is within 2.5 rows of the end, and the up arrow
        // hides at 1.5 or less. Each check also clamps mPosIndex into the range 1 to mTotalCount −
        // 2.
        if (mPosIndex >= mTotalCount - 2.5f)
        {
            if (mPosIndex > mTotalCount - 2)
            {
                mPosIndex = mTotalCount - 2;
            }

            DisActiveGo(mDownArrow);
        }
        else
        {
            ActiveGo(mDownArrow);
        }

        if (mPosIndex <= 1.5f)
        {
            if (mPosIndex < 1f)
            {
                mPosIndex = 1f;
            }

            DisActiveGo(mUpArrow);
        }
        else
        {
            ActiveGo(mUpArrow);
        }
    }

    private void FillShopItemInfo (int index)
    {
        // Called for the popup's side effects too. It fills the names shown in the special label
        // and may update the refresh-warning fields.
        int itemType = GetItemShowType(mCurShopItem);
        mCurPartGo = mCommonInfoGo;
        GameObject gopart1 = FindElementGo(mCurPartGo, "ImgFrame/GrpCost1");
        GameObject gopart2 = FindElementGo(mCurPartGo, "ImgFrame/GrpCost2");
        GameObject gopf = FindElementGo(mCurPartGo, "ImgFrame/ImgOperateInfoBG");

        float pos1x = gopart1.GetComponent<RectTransform>().anchoredPosition.x;
        float pos2x = gopart2.GetComponent<RectTransform>().anchoredPosition.x;

        // Shops without the quantity controls hide that area and raise the cost slots to y −73.
        // Quantity shops keep them at y −102 below the controls.
        if (mShopType != (int)EShopType.NORMAL &&
            mShopType != (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN &&
            mShopType != (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN &&
            mShopType != (int)EShopType.GUILD &&
            mShopType != (int)EShopType.GUILD_BATTLE && 
            mShopType != (int)EShopType.GUILD_WAR &&
            mShopType != (int)EShopType.ADVENTURE)
        {
            DisActiveGo(gopf);
            gopart1.GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector3(pos1x, -73);
            gopart2.GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector3(pos2x, -73);
        }
        else
        {
            ActiveGo(gopf);
            gopart1.GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector3(pos1x, -102);
            gopart2.GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector3(pos2x, -102);
        }
        InitPopUpBuyObj(mCurPartGo);

        if (mInput != null)
        {
            // The input starts at one listing, which is the item count for NORMAL and 1 elsewhere.
            // This matches the mUnits step the +/- handlers use.
            if (mShopType == (int)EShopType.NORMAL)
            {
                mInput.text = string.Empty + mCurShopItem.Count;
            }
            else
            {
                mInput.text = "1";
            }
        }

        GameObject goop = FindElementGo(mCurPartGo, "ImgFrame/GrpItem");
        UnityEngine.UI.Image iconImage = this.FindElement<UnityEngine.UI.Image>(goop, "Item/ImgIcon");
        UnityEngine.UI.Image frameImage = this.FindElement<UnityEngine.UI.Image>(goop, "Item/ImgFrame");
        UnityEngine.UI.Image markImage = this.FindElement<UnityEngine.UI.Image>(goop, "Item/ImgCorner");
        UnityEngine.UI.Text specialLabel = this.FindElement<UnityEngine.UI.Text>(goop, "LblDescribeSpecial");

        UnityEngine.UI.Text nameLabel = this.FindElement<UnityEngine.UI.Text>(goop, "Name");

        UnityEngine.UI.Text countText = this.FindElement<UnityEngine.UI.Text>(goop, "Item/LblNumber");
        GameObject starGo = FindElementGo(goop, "Item/GrpStar");
        UnityEngine.UI.Text lblAmout = this.FindElement<UnityEngine.UI.Text>(goop, "Amount");
        UnityEngine.UI.Text descriptionLabel = this.FindElement<UnityEngine.UI.Text>(goop, "Mask/LblDescribe");

        UIUtility.FillIcon(mCurShopItem, iconImage);
        UIUtility.FillFrame(mCurShopItem, frameImage);
        if (iconImage != null)
        {
            iconImage.raycastTarget = true;
            UnityEngine.UI.Button button = iconImage.GetComponent<UnityEngine.UI.Button>();
            if (button == null)
            {
                button = iconImage.gameObject.AddComponent<UnityEngine.UI.Button>();
            }
            else
            {
                RemoveAllButtonListeners(button);
            }
            AddButtonEventListener(button, OnClickIcon, mCurShopItem);
        }

        FillText(nameLabel, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurShopItem.Quality - 1], mCurShopItem.Name));
        FillText(descriptionLabel, UIUtility.TransformTextColorTag(mCurShopItem.Description, mCurShopItem.Quality));

        if (countText != null)
        {
            if (
                mShopType != (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN &&
                mShopType != (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN &&
                mShopType != (int)EShopType.GUILD &&
                mShopType != (int)EShopType.GUILD_BATTLE && 
                mShopType != (int)EShopType.GUILD_WAR &&
                mShopType != (int)EShopType.ADVENTURE && 
                mCurShopItem.Type != (int)EItemType.PORTRAIT_ITEM &&
                mCurShopItem.Type != (int)EItemType.EQUIP &&
                mCurShopItem.Type != (int)EItemType.BADGE_ITEM)
            {
                ActiveGo(countText.gameObject);
                FillText(countText, string.Empty + mCurShopItem.Count);
                DisActiveGo(starGo);
            }
            else
            {
                DisActiveGo(countText.gameObject);

                if (mCurShopItem.Type == (int)EItemType.BADGE_ITEM) //徽章指引
                {
                    ActiveGo(starGo);
                    FillStar(starGo, mCurShopItem);
                }
                else
                {
                    DisActiveGo(starGo);
                }
            }
        }

        if (lblAmout != null)
        {
            if (mCurShopItem.Type != (int)EItemType.EQUIP_CONBINE_SCROLL
                && mCurShopItem.Type != (int)EItemType.FELLOW
                && mCurShopItem.Type != (int)EItemType.SHIP_UP_FRAGMENT)
            {
                DisActiveGo(lblAmout.gameObject);
            }
            else
            {
                ActiveGo(lblAmout.gameObject);
                int amount = mLocal.Inventory.GetItemQuantity(mCurShopItem.ID);
                int need = 0;
                if (mCurShopItem.Type == (int)EItemType.EQUIP_CONBINE_SCROLL)
                {
                    EquipCombineNewTable table = DataTableMgr.Instance.GetEquipCombineNewTable(mCurShopItem.ID);
                    if (table != null)
                    {
                        need = table.Cnt;
                    }
                }
                else if (mCurShopItem.Type == (int)EItemType.SHIP_UP_FRAGMENT)
                {
                    ShipItem ship = mLocal.Ship.GetShipItemByItemID(mCurShopItem.ID - 5000);
                    if (ship != null)
                    {
                        if (ship.SoulMax != null)
                        {
                            need = ship.SoulMax.Count;
                        }
                        else
                        {
                            need = 0;
                        }
                    }
                }
                else
                {
                    PlayerActor actor = mLocal.FellowInventory.GetFellow(mCurShopItem.ID - 10000);
                    if (actor == null)
                    {
                        need = PlayerActorUtil.GetSoulToFellow(mCurShopItem.ID - 10000);
                    }
                    else
                    {
                        need = SoulInfo.Instance.GetSoul(actor.ID, actor.Star);
                    }
                }

                if (need == 0)
                {
                    FillText(lblAmout, KeywordsMgr.T("MSG_SHOP_STAR_MAX"));
                }
                else
                {
                    if (need <= amount)
                    {
                        FillText(lblAmout, KeywordsMgr.T("MSG_SHOP_HAVE") + string.Empty + amount + "/" + need);
                    }
                    else
                    {
                        FillText(lblAmout, KeywordsMgr.T("MSG_SHOP_HAVE") + string.Format("<color={0}>{1}</color>", ColorInfo.red, amount) + "/" + need);
                    }
                }
            }            
        }

        // The mark matches the row's, and the special label adds the exclusive owner or relation
        // member names. Set and team categories leave the label empty.
        if (itemType == 0)
        {
            if (markImage != null)
            {
                if (mNeedItemDic.ContainsKey(mCurShopItem.ID))
                {
                    FillImage(markImage, "res/atlas_newcommon", "mark_text_xuqiu");
                    ActiveGo(markImage.gameObject);
                }
                else
                {
                    DisActiveGo(markImage.gameObject);
                }
            }

            if (specialLabel != null)
            {
                DisActiveGo(specialLabel.gameObject);
            }
        }
        else
        {
            if (markImage != null)
            {
                ActiveGo(markImage.gameObject);
            }
            if (specialLabel != null)
            {
                ActiveGo(specialLabel.gameObject);
            }

            if (itemType == 1)
            {
                FillImage(markImage, "res/atlas_newcommon", "mark_text_zhuanshu");
                FillText(specialLabel, KeywordsMgr.T("MSG_SHOP_EXCLUSIVE") + mExclusiveFellowName);
            }
            else if (itemType == 2)
            {
                FillImage(markImage, "res/atlas_newcommon", "mark_text_taozhuang");
                FillText(specialLabel, string.Empty);
            }
            else if (itemType == 4)
            {
                FillImage(markImage, "res/atlas_newcommon", "mark_text_jibanS");
                FillText(specialLabel, KeywordsMgr.T("MSG_SHOP_RELATION") + mRelationName);
            }
            else if (itemType == 3)
            {
                FillImage(markImage, "res/atlas_newcommon", "mark_text_jibanA");
                FillText(specialLabel, KeywordsMgr.T("MSG_SHOP_RELATION") + mRelationName);
            }
            else if (itemType == 5)
            {
                FillImage(markImage, "res/atlas_newcommon", "mark_text_zhenzhong");
                FillText(specialLabel, string.Empty);
            }
        }

        UnityEngine.UI.Button btn = this.FindElement<UnityEngine.UI.Button>(mCurPartGo, "ImgFrame/BtnBuy");
        RemoveAllButtonListeners(btn);
        // The popup's buy button is rebound to the current item and index every time it opens.
        AddButtonEventListener(btn, () => { OnBtnBuy(mCurShopItem, index); });

        // Runs last because it reads mCurPartGo and the input value set above.
        FillInfoBottom();
    }

    private void FillStar (GameObject go, ShopItem itemData)
    {
        // The badge's star count comes from its table entry at level 0. Star0 to Star5 are shown
        // up to that count, so at most 6 stars appear.
        int star = DataTableMgr.Instance.GetBadgeTableItem(itemData.ID, 0).Star;

        for (int i = 0; i < 6; i++)
        {
            GameObject child = FindElementGo(go, "Star" + i);
            if (i < star)
            {
                ActiveGo(child);
            }
            else
            {
                DisActiveGo(child);
            }
        }
    }

    private void OnBtnExit ()
    {
        if (mBtnRefresh)
        {
            mBtnRefresh.enabled = true;
        }
        DisActiveGo(mCommonInfoGo);
        DisActiveGo(mSpecialInfoGo);
    }

    private void OnClickUp ()
    {
        // Releasing any +/- button stops repeating and resets the timers, so the next press steps
        // at once.
        mDownTime = 0;
        mDownFlag = 0;
        mDoTime = 0;
    }

    private void OnClickMinusOneDown ()
    {
        // Each press handler only sets the step unit and the flag. Update applies the change on
        // the next frame while the popup is open.
        if (mShopType == (int)EShopType.NORMAL)
        {
            mUnits = mCurShopItem.Count;
        }
        else
        {
            mUnits = 1;
        }
        mDownFlag = POINT_MINUS_ONE;
    }

    private void OnClickMinusTenDown ()
    {
        if (mShopType == (int)EShopType.NORMAL)
        {
            mUnits = mCurShopItem.Count;
        }
        else
        {
            mUnits = 1;
        }
        mDownFlag = POINT_MINUS_TEN;
    }

    private void OnClickAddOneDown ()
    {
        if (mShopType == (int)EShopType.NORMAL)
        {
            mUnits = mCurShopItem.Count;
        }
        else
        {
            mUnits = 1;
        }
        mDownFlag = POINT_ADD_ONE;
    }

    private void OnClickAddTenDown ()
    {
        if (mShopType == (int)EShopType.NORMAL)
        {
            mUnits = mCurShopItem.Count;
        }
        else
        {
            mUnits = 1;
        }
        mDownFlag = POINT_ADD_TEN;
    }

    private void OnRequestShopList (CoreEvent eventData)
    {
        // On success the list is re-read for the current sub-tab. After a purchase (mItemSold
        // set), the refresh warning is recomputed and the bought amount is taken off mNeedItemDic.
        // For example, a need of 20 with 5 bought leaves 15, and 25 bought removes the entry.
        // Without a purchase, the scroll goes back to the top.
        UIManager.Instance.CleanAllAnimLoading();

        if ((int)eventData.Data == (int)E_RESPONSE_CODE.SUCCESSFUL_REQUEST)
        {
            mShopItems = GetCurrentShowList();
            if (mItemSold != null)
            {
                mItemSoldName = mItemSold.name;

                mRefreshIndex = 0;
                for (int i = 0; i < mShopItems.Count; i++)
                {
                    ShopItem item = mShopItems[i];
                    GetItemShowType(item);
                }

                if (mBuyItem != null)
                {
                    if (mNeedItemDic.ContainsKey(mBuyItem.ID))
                    {
                        int count = mNeedItemDic[mBuyItem.ID] - mBuyItem.Count;
                        if (count <= 0)
                        {
                            mNeedItemDic.Remove(mBuyItem.ID);
                        }
                        else
                        {
                            mNeedItemDic[mBuyItem.ID] = count;
                        }
                    }

                    mBuyItem = null;
                }
            }
            else
            {
                mPosIndex = 1f;
                mScroll.verticalNormalizedPosition = 1;
            }

            if (mShopItems != null)
            {
                mTotalCount = (int)(Math.Ceiling(mShopItems.Count / 2f));

                // mRefreshIndex is reset again so FillItems finds the warning afresh through
                // FillShopItemData.
                mRefreshIndex = 0;

                FillItems();

                FillShopInfo();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)eventData.Data);
        }

        // Cleared in every case, so a later list answer is not taken for a purchase.
        mItemSold = null;
    }

    private void OnMoneyChange (CoreEvent evt)
    {
        if ((int)evt.Data == (int)E_RESPONSE_CODE.SUCCESSFUL_REQUEST)
        {
            if (mShopItems != null)
            {
                // A money change redraws the rows, header and popup costs. FillInfoBottom does
                // nothing when no item is selected.
                FillItems();

                FillShopInfo();

                FillInfoBottom();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnLeaveGuildEvt (CoreEvent evt)
    {
        if ((int)evt.Data == (int)E_RESPONSE_CODE.SUCCESSFUL_REQUEST)
        {
            GameObject tabRoot = FindElementGo(mRoot, "ContentPanel/GrpTap");
            // After leaving a guild, a guild-family page closes the popup and switches to the
            // NORMAL tab. The toggle goes on before mShopType is set, so OnToggleChanged still
            // sees a change. The guild tab is hidden in every case.
            if (mShopType == (int)EShopType.GUILD || mShopType == (int)EShopType.GUILD_BATTLE || mShopType == (int)EShopType.GUILD_WAR)
            {
                if (mBtnRefresh)
                {
                    mBtnRefresh.enabled = true;
                }
                DisActiveGo(mCommonInfoGo);
                DisActiveGo(mSpecialInfoGo);
                UnityEngine.UI.Toggle item = this.FindElement<UnityEngine.UI.Toggle>(
                    tabRoot, "Tab" + (int)EShopType.NORMAL);
                if (item != null)
                {
                    item.isOn = true;
                }
                mShopType = (int)EShopType.NORMAL;
            }
            GameObject tabGo = FindElementGo(tabRoot, "Tab" + (int)EShopType.GUILD);
            DisActiveGo(tabGo);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnGetSceneList (CoreEvent evt)
    {
        object[] param = (object[])evt.Data;
        int ret = (int)param[0];

        if (ret == (int)ErrorCode.NONE)
        {
            // Rows are redrawn so adventure unlock states reflect the new scene progress.
            FillItems();
        }
    }

    private void Update ()
    {
        // Nothing runs until the current shop's list is loaded.
        if (mShopData == null || !mShopData.GetShopListState(mShopType))
        {
            return;
        }

        if (mCommonInfoGo != null && mCommonInfoGo.activeSelf)
        {
            if (mInput != null)
            {
                if (mDownFlag != 0)
                {
                    if (mDownFlag == POINT_ADD_ONE)
                    {
                        mDoTime -= Time.deltaTime;
                        if (mDoTime <= 0)
                        {
                            mDownTime += Time.deltaTime;

                            string countStr = mInput.text;
                            int count = int.Parse(countStr);
                            if (count < mMaxNum)
                            {
                                // A step fires whenever mDoTime has run out. The interval is 0.1s
                                // while mDownTime is below 1 and 0.01s after. Adding stops at
                                // mMaxNum with a message, for example maximum 15, count 10, +10
                                // gives 15. Each early return also skips the countdown below for
                                // that frame.
                                float time = (1f - mDownTime) > 0 ? 0.1f : 0.01f;
                                mDoTime = time;
                                count += mUnits;
                                if (count > mMaxNum)
                                {
                                    count = mMaxNum;
                                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                                }

                                mInput.text = count.ToString();
                                FillInfoBottom();
                            }
                            else
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                                return;
                            }
                        }
                    }
                    else if (mDownFlag == POINT_ADD_TEN)
                    {
                        mDoTime -= Time.deltaTime;
                        if (mDoTime <= 0)
                        {
                            mDownTime += Time.deltaTime;

                            string countStr = mInput.text;
                            int count = int.Parse(countStr);
                            if (count < mMaxNum)
                            {
                                float time = (1f - mDownTime) > 0 ? 0.1f : 0.01f;
                                mDoTime = time;
                                count += (10 * mUnits);
                                if (count > mMaxNum)
                                {
                                    count = mMaxNum;
                                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                                }

                                mInput.text = count.ToString();
                                FillInfoBottom();
                            }
                            else
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                                return;
                            }
                        }
                    }
                    else if (mDownFlag == POINT_MINUS_ONE)
                    {
                        mDoTime -= Time.deltaTime;
                        if (mDoTime <= 0)
                        {
                            mDownTime += Time.deltaTime;

                            string countStr = mInput.text;
                            int count = int.Parse(countStr);
                            // Subtracting is allowed only while the count is above one unit. For
                            // example, with unit 5 and count 30, −10 units gives −20, which is
                            // reset to "5" with the minimum message.
                            if (count > mUnits)
                            {
                                float time = (1f - mDownTime) > 0 ? 0.1f : 0.01f;
                                mDoTime = time;
                                count -= mUnits;
                                mInput.text = count.ToString();
                                FillInfoBottom();
                            }
                            else
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                                return;
                            }
                        }
                    }
                    else if (mDownFlag == POINT_MINUS_TEN)
                    {
                        mDoTime -= Time.deltaTime;
                        if (mDoTime <= 0)
                        {
                            mDownTime += Time.deltaTime;

                            string countStr = mInput.text;
                            int count = int.Parse(countStr);
                            if (count > mUnits)
                            {
                                float time = (1f - mDownTime) > 0 ? 0.1f : 0.01f;
                                mDoTime = time;
                                count -= (10 * mUnits);
                                mInput.text = count.ToString();
                                if (count < mUnits)
                                {
                                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                                    mInput.text = mUnits + string.Empty;
                                }

                                FillInfoBottom();
                            }
                            else
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                                return;
                            }
                        }
                    }
                }
            }
        }

        mUpdateFrames += Time.deltaTime;
        // Every mUpdateSeconds, shops with timed refresh check their timer. The first check loads
        // the next refresh time. Later checks compare local time against it and, once it has
        // passed, reset and re-request the list and close the popup.
        if (mUpdateFrames > mUpdateSeconds
            && mShopType != (int)EShopType.NORMAL
            && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_HIGH_COIN
            && mShopType != (int)EShopType.CROSS_SERVICE_ARENA_LOW_COIN
            && mShopType != (int)EShopType.GUILD
            && mShopType != (int)EShopType.GUILD_BATTLE
            && mShopType != (int)EShopType.GUILD_WAR)
        {
            if (mbGotNextRefreshTime)
            {
                if (TimeSync.LocalDateTime > mRefreshTime)
                {
                    mShopData.ResetRequest(mShopType);
                    int ret = mShopData.RequestShopList(mShopType);
                    if (ret == (int)ErrorCode.NONE)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }

                    DisActiveGo(mCommonInfoGo);
                    DisActiveGo(mSpecialInfoGo);

                    mbGotNextRefreshTime = false;
                }
            }
            else
            {
                mNextRefreshTime = mShopData.GetNextRefreshTime(mShopType);
                if (mShopData.NextRefreshTimeDic.ContainsKey(mShopType))
                {
                    mShopData.NextRefreshTimeDic[mShopType] = mNextRefreshTime;
                }
                else
                {
                    mShopData.NextRefreshTimeDic.Add(mShopType, mNextRefreshTime);
                }
                mShopData.NextRefreshTimeDic[mShopType] = mNextRefreshTime;

                mbGotNextRefreshTime = true;
                mRefreshTime = new DateTime(mNextRefreshTime * TimeSpan.TicksPerSecond);
            }

            mUpdateFrames = 0;
        }

        // The countdown shows whole hours without wrapping at 24, followed by mm:ss, for example
        // 26h 5m 9s reads "26:05:09". Once the time has passed, the label keeps its last text.
        long time2Refresh = mNextRefreshTime * TimeSpan.TicksPerSecond - TimeSync.LocalDateTime.Ticks;
        if (time2Refresh > 0)
        {
            DateTime date = new DateTime(time2Refresh);
            TimeSpan ts = new TimeSpan(date.Ticks);

            string timeStr = string.Format("{0:00}:", Math.Floor(ts.TotalHours)) + date.ToString("mm:ss");
            FillText(mLblRefreshTime, timeStr);
        }
    }

}
