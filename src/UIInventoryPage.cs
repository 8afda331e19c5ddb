/*
 * Shows the local player's inventory as a tabbed, scrolling grid, with a detail panel for the
 * selected entry and a quantity dialog for selling, using boxes or combining fragments.
 * InitializePage finds the UI, registers event listeners and asks for the item list. When
 * OnRequestItemList arrives, FreshItems and FillContent build the grid from mCacheItems, which
 * GetConentItems gathers for the current tab and which is cleared on every tab switch or refresh.
 * Only rows from the first one reaching the viewport down to its bottom get cell objects: other
 * cells go back to mItemPool, and mActiveItemPool maps each list index to the cell showing it.
 * Clicking a cell fills the info panel, whose buttons open other pages or send sell, use, melt and
 * combine requests. Server replies come back as events that clear the loading animation and
 * refresh the grid, and mSellOrUse (1 sell, 2 use or combine) decides the dialog's labels, limits
 * and success message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIInventoryPage : UIBasePage
{   
    /// <summary>
    /// Cap on the quantity in use or combine mode. FillInfoBottom sets mMaxNum to the smaller of
    /// this and the available count, so 120 boxes allow at most 50 per request while 7 boxes allow
    /// 7.
    /// </summary>
    public const int MAX_USE_BOX_NUM = 50;
    /// <summary>
    /// Root of the loaded prefab. Every other element lookup starts from here or from a child of
    /// it.
    /// </summary>
    private GameObject mRoot;
    /// <summary>
    /// Local player data, re-read from GameMgr in InitializePage and in ConnectionLost. mInventory
    /// and mEquip are taken from it.
    /// </summary>
    private LocalPlayerInfoData mLocal;
    private InventoryData mInventory;
    private EquipDataNew mEquip;
    /// <summary>
    /// The seven tab toggles. Index i maps to a type in every switch of this class: 0 All, 1 Item,
    /// 2 Fellow, 3 Equip, 4 Props, 5 Badge, 6 Gem.
    /// </summary>
    private Toggle[] mToggList;

    /// <summary>
    /// Label shown in place of the grid when the current tab has no entries.
    /// </summary>
    private GameObject mNoItem;
    private GameObject mInventoryContent;
    /// <summary>
    /// Hidden template cloned for grid cells. Its name is also the prefix that FillItem appends the
    /// list index to and that OnBtnItem strips off to recover the index.
    /// </summary>
    private GameObject mInstanceItem;
    private GameObject mItemContainer;
    /// <summary>
    /// Hidden template for the empty background slots, which FillInventoryBG names "ImgNothing"
    /// plus a slot number.
    /// </summary>
    private GameObject mInstanceBg;
    /// <summary>
    /// Blocker shown while a sell, use or combine request is in flight. DeleteCover hides it one
    /// second after a successful refresh; mCoverFlag mirrors whether it is up.
    /// </summary>
    private GameObject mBgCover;
    private bool mCoverFlag;

    private RectTransform mItemScrollView;
    private GridLayoutGroup mItemGrid;

    /// <summary>
    /// The quantity dialog (GrpSell), shared by sell, use and combine modes. Each opener rewires
    /// its confirm button.
    /// </summary>
    private GameObject mCommonInfoGo;
    private InputField mInput;
    private Text mBuyNumLbl;
    /// <summary>
    /// Quantity sent with sell, use and combine requests. FillInfoBottom re-reads it from
    /// mBuyNumLbl each time and falls back to 1 when the label holds no number.
    /// </summary>
    private int mSellNum;
    /// <summary>
    /// Upper limit for the plus buttons and the held-button repeat in Update. FillInfoBottom
    /// recomputes it for the current mode.
    /// </summary>
    private int mMaxNum = 1;
    /// <summary>
    /// Material put on a plus or minus button image once the quantity reaches that button's limit.
    /// mMaterial, taken from the minus image at init, puts the normal look back.
    /// </summary>
    private Material mGreyMaterial;
    private Material mMaterial;

    /// <summary>
    /// Hidden cells kept for reuse. PopItemGo takes from here before cloning a new one, and
    /// PushItemGo puts cells back.
    /// </summary>
    private Queue<GameObject> mItemPool = new Queue<GameObject>();
    /// <summary>
    /// List index to the cell currently showing that entry. Only indexes inside the visible rows
    /// have an entry here.
    /// </summary>
    private Dictionary<int, GameObject> mActiveItemPool = new Dictionary<int, GameObject>();

    private GameObject mInfoPanel;
    /// <summary>
    /// Entry whose details fill the info panel. The dialog, OnClickFindWay and OnClickUse with a
    /// null parameter act on it.
    /// </summary>
    private InventoryItem mCurItem;
    /// <summary>
    /// Cell that currently carries the ImgSelectMark selection marker.
    /// </summary>
    private GameObject mCurChooseItemGo;
    /// <summary>
    /// Number of empty-slot names created so far. It never goes down, so FillInventoryBG keeps
    /// visiting every earlier name and hands those objects back to the pool.
    /// </summary>
    private int mBgCount;

    /// <summary>
    /// Button of the selected cell. While it is null no entry has been chosen since the last tab
    /// switch, and PressBtnFirstItem is then free to select the first entry.
    /// </summary>
    private Button mCursorButton;
    /// <summary>
    /// Index into mCacheItems of the selected entry. It survives refreshes, and FreshItems clamps
    /// it when the list has shrunk.
    /// </summary>
    private int mCurrentSelectItemIndex;
    /// <summary>
    /// Tab whose content is on screen. OnScrollMove refills with it.
    /// </summary>
    private int mCurrentTabIndex;
    /// <summary>
    /// Entries of the current tab in display order. GetConentItems builds it only while it is
    /// empty, so whoever changes the tab or refreshes must clear it first; cell indexes and cell
    /// names index into it.
    /// </summary>
    private List<InventoryItem> mCacheItems = new List<InventoryItem>();

    private bool mIsSell;

    /// <summary>
    /// Fellow ID of the last add-fellow request. OnMsgFellowGet passes it on to the fellow-get
    /// page.
    /// </summary>
    private int mRequestFellowID;
    private bool mOpening;

    /// <summary>
    /// Layout cursor left after FillContent places the last visible cell. FillInventoryBG continues
    /// placing empty slots from this point.
    /// </summary>
    private float mItemPosX;
    private float mItemPosY;

    /// <summary>
    /// Dialog mode: 0 none, 1 sell, 2 use or combine. It is set when the dialog opens, read by
    /// FillInfoBottom, OnRefresh, DoAni and the limit messages, and reset to 0 on exit or after a
    /// successful refresh.
    /// </summary>
    private int mSellOrUse;
    /// <summary>
    /// IDs sold through OnClickSell are recorded in this list and in mBadgeSellRemind.
    /// </summary>
    private List<int> mSellRemind;
    private List<int> mEquipSellRemind;
    /// <summary>
    /// Equipment IDs in this list melt without the confirmation dialog; mGemMeltRemind does the
    /// same for gems.
    /// </summary>
    private List<long> mEquipMeltRemind;

    private List<int> mGemSellRemind;
    private List<long> mGemMeltRemind;

    private List<int> mBadgeSellRemind;

    /// <summary>
    /// Gold gained by the last sale. OnBtnSell computes it and OnRefresh shows it as "+N" on
    /// mAniImage.
    /// </summary>
    private int mSellTotalPrice;

    /// <summary>
    /// Currency-gain label in the top menu. It is shown on a sale success and hidden by DoAni half
    /// a second later.
    /// </summary>
    private GameObject mAniImage;
    /// <summary>
    /// Set right before a page is opened from here. When this page is shown again, Show clears the
    /// flag and re-reads the items.
    /// </summary>
    private bool mIsOpenOtherPage = false;
    /// <summary>
    /// Target equipment ID of the last combine request. OnMsgEquipGet uses it to build the reward
    /// popup.
    /// </summary>
    private int mCombineEquipID;

    public UIInventoryPage()
    {
  
    }

    /// <summary>
    /// Factory that adds the page as a component on the UIManager object and sets its page settings
    /// before any init runs. The layout comes from the named asset-bundle prefab and not from
    /// Resources, and the page pops in and out with the pop animations.
    /// </summary>
    public static UIBasePage Creator()
    {        
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIInventoryPage>();
        page.PageID = UIPageIDs.PAGE_ID_INVENTORY;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.PageAnimInType = (int)EnumInfo.UIPageAnimInType.Pop;
        page.PageAnimOutType = (int)EnumInfo.UIPageAnimOutType.PopOut;
        page.StrAssetBundle = new string[] { "ui/pages:InventoryUIPage.prefab" };

        return page;
    }

    /// <summary>
    /// After the connection drops, the IsRequesting flags of the fellow, item and equipment data
    /// are cleared, so none stays marked as in flight.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mLocal.FellowInventory.IsRequesting = false;
        mLocal.Inventory.IsRequesting = false;
        mLocal.Equip.IsRequesting = false;
    }
    public override void InitOpenParam()
    {
        
        base.InitOpenParam();
    }
    /// <summary>
    /// A second call returns at the guard. Otherwise the method drops references, destroys the
    /// pooled cells, and removes the same nine listeners that InitializePage added, before calling
    /// base.Dispose.
    /// </summary>
    public override void Dispose()
    {
        if (this.IsDisposed)
        {
            return;
        }

        mInventory = null;
        mEquip = null;
        mInventoryContent = null;
        mItemContainer = null;
        mInstanceItem = null;
        mInstanceBg = null;
        mInfoPanel = null;
        if (mSellRemind != null)
        {
            mSellRemind.Clear();
            mSellRemind = null;
        }
        if (mEquipSellRemind != null)
        {
            mEquipSellRemind.Clear();
            mEquipSellRemind = null;
        }
        if (mGemSellRemind != null)
        {
            mGemSellRemind.Clear();
            mGemSellRemind = null;
        }
        if (mBadgeSellRemind != null)
        {
            mBadgeSellRemind.Clear();
            mBadgeSellRemind = null;
        }
        if (mEquipMeltRemind != null)
        {
            mEquipMeltRemind.Clear();
            mEquipMeltRemind = null;
        }
        if (mGemMeltRemind != null)
        {
            mGemMeltRemind.Clear();
            mGemMeltRemind = null;
        }
        mCommonInfoGo = null;
        mBgCover = null;
        mCoverFlag = false;

        // Only the hidden cells waiting in the pool are destroyed here. Active cells stay children
        // of the list container.
        if (mItemPool != null && mItemPool.Count > 0)
        {
            while (mItemPool.Count > 0)
            {
                GameObject.Destroy(mItemPool.Dequeue());
            }
        }
        mItemPool = null;
        if (mActiveItemPool != null)
        {
            foreach (KeyValuePair<int, GameObject> itemPool in mActiveItemPool)
            {
                if (itemPool.Value != null)
                {
                    GameObject go = mActiveItemPool[itemPool.Key];
                    go = null;
                }
            }
            mActiveItemPool.Clear();
            mActiveItemPool = null;
        }

        mItemGrid = null;
        mItemScrollView = null;
        mRoot = null;
        mLocal = null;
        if (mToggList != null)
        {
            for (int i = 0; i < mToggList.Length; ++i)
            {
                mToggList[i] = null;
            }
            mToggList = null;
        }

        mNoItem = null;
        mCommonInfoGo = null;
        mInput = null;
        mBuyNumLbl = null;
        mGreyMaterial = null;
        mMaterial = null;
        mCurItem = null;
        mCurChooseItemGo = null;
        mCursorButton = null;
        mAniImage = null;
        if (mCacheItems != null)
        {
            for (int i = 0; i < mCacheItems.Count; ++i)
            {
                mCacheItems[i] = null;
            }
            mCacheItems.Clear();
            mCacheItems = null;
        }

        // Listeners are removed here so that no later event runs a handler against the fields
        // nulled above.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ITEM_LIST_INFO, OnRequestItemList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_INVENTORY_REFRESH, OnRefresh);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BUY_SPECIAL_ITEM, OnBuySuccess);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_FELLOW_GET, OnMsgFellowGet);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EQUIP_MELT_SUCCESS, OnMeltSuccess);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_MELT_SUCCESS, OnMeltSuccess);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EQUIP_GET, OnMsgEquipGet);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EQUIP_GET_CLOSE, OnMsgEquipGetClose);

        EventMgr.Instance.RemoveEventListener((int)EventTypeEnum.ResetSuccess, OnResetSuccess);
        base.Dispose();
    }
    /// <summary>
    /// Setup runs in this order: remind lists, UI lookups, button wiring, tabs, event listeners,
    /// then the data requests. The grid is filled only when the EID_ITEM_LIST_INFO reply reaches
    /// OnRequestItemList.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        CanPlaySound = false;

        mSellOrUse = 0;

        mSellRemind = new List<int>();
        mEquipSellRemind = new List<int>();
        mGemSellRemind = new List<int>();
        mBadgeSellRemind = new List<int>();
        mEquipMeltRemind = new List<long>();
        mGemMeltRemind = new List<long>();

        mRoot = this.FindElementGo("InventoryUIPage");

        GameObject menu = this.FindElementGo(mRoot, "TopMenu");
        InitMenu(menu);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mEquip = mLocal.Equip;
        mInventory = mLocal.Inventory;
        mInventoryContent = FindElementGo(mRoot, "InventoryContent");
        mItemContainer = FindElementGo(mInventoryContent, "Mask/List");
        // The viewport is the parent of the list container (the Mask). Its rect gives the width
        // used for cells per row and the height used for the visible range.
        mItemScrollView = mItemContainer.transform.parent.GetComponent<RectTransform>();
        mItemGrid = mItemContainer.GetComponent<GridLayoutGroup>();
        ScrollRect scrollRect = mItemScrollView.gameObject.GetComponent<ScrollRect>();
        // Every scroll change rebuilds the set of visible cells through OnScrollMove.
        scrollRect.onValueChanged.AddListener(OnScrollMove);
        mInstanceItem = FindElementGo(mInventoryContent, "Item");
        mInstanceBg = FindElementGo(mInventoryContent, "ImgNothing");
        // Both templates stay hidden; only their clones are shown.
        this.VisibleGO(mInstanceItem, false);
        this.VisibleGO(mInstanceBg, false);
        mInfoPanel = FindElementGo(mRoot, "InventoryInfo");

        mNoItem = FindElementGo(mRoot, "ImgBg/LblName");

        mCursorButton = null;

        mCurItem = null;

        mBgCover = FindElementGo(mRoot, "bgCover");
        DisActiveGo(mBgCover);
        mCoverFlag = false;

        mCommonInfoGo = FindElementGo(mRoot, "GrpSell");
        DisActiveGo(mCommonInfoGo);
        GameObject selectBg = FindElementGo(mCommonInfoGo, "ImgFrame/ImgOperateInfoBG");
        mInput = FindElement<InputField>(selectBg, "ImgSellNumBG");
        mBuyNumLbl = FindElement<Text>(selectBg, "ImgSellNumBG/LblSellNum");
        // The quantity dialog always starts at 1.
        if (mInput != null)
        {
            mInput.text = "1";
            mSellNum = 1;
        }
        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
        Image minus = FindElement<Image>(selectBg, "BtnMinus/Image");
        if (minus != null)
        {
            mMaterial = minus.material;
        }
        Button btn;


        // Each plus or minus button reacts to pointer down and up instead of click. Down sets
        // mDownFlag, up clears it, and Update performs the repeated steps while the flag is set.
        btn = FindElement<Button>(selectBg, "BtnMinus");
        if (btn != null)
        {
            UIEventTriggerListener listener = btn.gameObject.GetComponent<UIEventTriggerListener>();
            if (listener == null)
                listener = btn.gameObject.AddComponent<UIEventTriggerListener>();
            listener.onPointerDown = OnClickMinusOneDown;
            listener.onPointerUp = OnClickUp;
        }
        btn = FindElement<Button>(selectBg, "BtnMinusTen");
        if (btn != null)
        {
            UIEventTriggerListener listener = btn.gameObject.GetComponent<UIEventTriggerListener>();
            if (listener == null)
                listener = btn.gameObject.AddComponent<UIEventTriggerListener>();
            listener.onPointerDown = OnClickMinusTenDown;
            listener.onPointerUp = OnClickUp;
        }
        btn = FindElement<Button>(selectBg, "BtnAdd");
        if (btn != null)
        {
            UIEventTriggerListener listener = btn.gameObject.GetComponent<UIEventTriggerListener>();
            if (listener == null)
                listener = btn.gameObject.AddComponent<UIEventTriggerListener>();
            listener.onPointerDown = OnClickAddOneDown;
            listener.onPointerUp = OnClickUp;
        }
        btn = FindElement<Button>(selectBg, "BtnAddTen");
        if (btn != null)
        {
            UIEventTriggerListener listener = btn.gameObject.GetComponent<UIEventTriggerListener>();
            if (listener == null)
                listener = btn.gameObject.AddComponent<UIEventTriggerListener>();
            listener.onPointerDown = OnClickAddTenDown;
            listener.onPointerUp = OnClickUp;
        }

        // Closing the dialog goes through OnBtnExit, which also resets the dialog mode.
        btn = FindElement<Button>(mCommonInfoGo, "ImgFrame/BtnClose");
        AddButtonEventListener(btn, OnBtnExit);
     
       
        // BtnMore plays the On or Off trigger that opens or closes the extra equipment buttons.
        btn = FindElement<Button>(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/BtnMore");
        AddButtonEventListener(btn, OnClickBtnMore);

        mAniImage = FindElementGo(mRoot, "TopMenu/GrpCurrency/Image");
        DisActiveGo(mAniImage);

        // The tabs are "TabAll/Tab0" to "Tab6", and only Tab0 starts on. The loop index goes along
        // as the listener parameter, so OnToggleChanged knows which tab changed.
        mToggList = new Toggle[7];
        for (int i = 0; i < 7; ++i)
        {
            Toggle tog = FindElement<Toggle>(mRoot, "TabAll/Tab" + i);
            mToggList[i] = tog;
            tog.isOn = (i == 0);
           
            AddToggleEventListener(tog, OnToggleChanged, i);
        }
        // Matches Tab0 being on, so OnToggleChanged ignores Tab0 being switched on again.
        mToggleIndex = 0;

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ITEM_LIST_INFO, OnRequestItemList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_INVENTORY_REFRESH, OnRefresh);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_FELLOW_GET, OnMsgFellowGet);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EQUIP_MELT_SUCCESS, OnMeltSuccess);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_MELT_SUCCESS, OnMeltSuccess);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BUY_SPECIAL_ITEM, OnBuySuccess);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EQUIP_GET, OnMsgEquipGet);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EQUIP_GET_CLOSE, OnMsgEquipGetClose);

        EventMgr.Instance.AddEventListener((int)EventTypeEnum.ResetSuccess, OnResetSuccess);
        FillTopMenu();
        Button btnBack = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        AddButtonEventListener(btnBack, OnBtnBack);
        // The badge list is requested alongside the item list, because badges are merged into the
        // All and Badge tabs.
        BadgeManager.Instance.RequestBadgeList();
        // When the result is 0, the loading animation is shown; OnRequestItemList removes it when
        // the reply arrives.
        int result = mInventory.RequestItemList();
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Sound stays off through InitializePage and is switched on only after this first fill.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        Show();
        CanPlaySound = true;
    }

    /// <summary>
    /// When returning from a page opened by this one, the grid is rebuilt because items may have
    /// been used up there.
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (mIsOpenOtherPage)
        {
            mIsOpenOtherPage = false;
            FreshItems();
        }
    }

    /// <summary>
    /// Hides the selection marker first, because a cell can now be reused for another index;
    /// FillContent re-marks whichever cell holds mCurrentSelectItemIndex if it is visible.
    /// mCacheItems is not cleared here, so only the range of shown rows changes.
    /// </summary>
    private void OnScrollMove(Vector2 delta)
    {
        if (mCurChooseItemGo != null)
        {
            DisActiveGo(FindElementGo(mCurChooseItemGo, "ImgSelectMark"));
        }

        // Same tab-to-type mapping as in OnToggleChanged and FreshItems.
        switch (mCurrentTabIndex)
        {
            case 0:
                FillContent((int)InventoryType.All);
                break;
            case 1:
                FillContent((int)InventoryType.Item);
                break;
            case 2:
                FillContent((int)InventoryType.Fellow);
                break;
            case 3:
                FillContent((int)InventoryType.Equip);
                break;
            case 4:
                FillContent((int)InventoryType.Props);
                break;
            case 5:
                FillContent((int)InventoryType.Badge);
                break;
            case 6:
                FillContent((int)InventoryType.Gem);
                Log.d("已点击宝物");
                break;
        }
    }

    /// <summary>
    /// Reply to the item list request. Event Data is an int result code, and 0 means success.
    /// </summary>
    private void OnRequestItemList(CoreEvent eventData)
    {
        UIManager.Instance.CleanAnimLoading((mAnimActionId));
        int code = (int)eventData.Data;
        if (code == 0)
        {
            // Resets the tabs so only Tab0 is on, and attaches red points: tabs 0 and 1 share one
            // key, and tab 4 uses a key built from the Props type.
            for (int i = 0; i < 7; ++i)
            {
                Toggle tog = mToggList[i];
                if (tog != null)
                {
                    if (i == 0)
                    {
                        tog.isOn = true;
                    }
                    else
                    {
                        tog.isOn = false;
                    }
                    GameObject itg = mToggList[i].gameObject;
                    if (i == 0 || i == 1)
                    {
                        RedPointMgr.Instance.AddRedPoint(itg, this.FindElement<RectTransform>(itg, "ImgUnchecked"), ERedPointIDs.ERD_INVENTORY_TAB, 30);
                    }
                    if (i == 4)
                    {
                        RedPointMgr.Instance.AddRedPoint(itg, this.FindElement<RectTransform>(itg, "ImgUnchecked"), ERedPointIDs.ERD_INVENTORY_TAB, (int)InventoryType.Props);
                    }
                }
            }
            // Tab 0 is on already, so turning it on again raises no toggle callback: the first tab
            // is refilled here from the list just got.
            FreshItems();
        }
        else
        {
            // A non-zero code is handed to the shared server-error display, and the grid stays
            // empty.
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }

    /// <summary>
    /// Returns the index of the first entry whose row reaches into the viewport, and resizes the
    /// container to fit all rows. With a width of 600, cells 100 wide and spacing 20, a row holds
    /// 600/120 = 5 cells. With padding.top 10, row step 120 and a scroll offset of 250, row 0 ends
    /// at 130 and row 1 at 250, both at or under 250, so both are skipped and the result is 10.
    /// </summary>
    private int GetItemIndex(RectTransform scrollRect, GridLayoutGroup grid, int type)
    {
        List<InventoryItem> items = GetConentItems(type);
        RectTransform containerRect = grid.GetComponent<RectTransform>();
        float scrollH = scrollRect.rect.width;
        int itemInRow = (int)(scrollH / (grid.cellSize.x + grid.spacing.x));
        int selItemIdx = 0;
        float viewPos = containerRect.anchoredPosition.y;
        float itemPosY = grid.padding.top + grid.cellSize.y + grid.spacing.y;
        // The loop walks one row per step, adding a row's worth of indexes each time that row's
        // bottom edge is at or above the current scroll offset.
        for (int i = 0; i < items.Count; i += itemInRow)
        {
            if (itemPosY <= viewPos)
            {
                selItemIdx += itemInRow;
            }
            itemPosY += grid.cellSize.y + grid.spacing.y;
        }
        // The height ends as padding.top plus one row step per row plus one more step, then
        // padding.bottom. The container is resized only when this differs from its current height
        // by more than 0.01, and never below the viewport height, so a short list still fills the
        // view.
        itemPosY += grid.padding.bottom;
        if (Mathf.Abs(containerRect.sizeDelta.y - itemPosY) > 0.01f)
        {
            if (itemPosY < scrollRect.rect.height)
                itemPosY = scrollRect.rect.height;
            containerRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, itemPosY);
        }

        return selItemIdx;
    }

    /// <summary>
    /// Builds the entry list only while mCacheItems is empty. Otherwise it returns the cached list
    /// whatever type is passed, so callers clear it when the tab changes. Null sources are skipped,
    /// and an empty result leaves the cache empty, so the next call rebuilds it.
    /// </summary>
    private List<InventoryItem> GetConentItems(int type)
    {
        if (mCacheItems.Count == 0)
        {
            List<InventoryItem> items = null;
            // The All tab concatenates in this order: chests, level boxes, gems, equipment,
            // badges, fellows, items, props. The order decides the indexes that cells and the
            // selection refer to.
            if (type == (int)InventoryType.All)
            {
                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.Chest);
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.LevelBox);
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mLocal.GemMgr.SortGemItemForInventory();
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mEquip.SortEquipItemForInventory();
                if (items != null)
                    mCacheItems.AddRange(items);

                List<BadgeItem> tmpBadgeItems = BadgeManager.Instance.SortAllBadgeItemsForInventory();
                // Each badge becomes a count-1 InventoryItem carrying its BadgeInstanceID. Later
                // code tests that field to treat an entry as a badge and to sell by instance.
                mCacheItems.AddRange(tmpBadgeItems.ConvertAll<InventoryItem>(a => { InventoryItem inventoryBadgeItem = new InventoryItem(a.ID, a.Type, 1, 0L, 0L); inventoryBadgeItem.BadgeInstanceID = a.InstanceId; return inventoryBadgeItem; }));

                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.Fellow);
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.Item);
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.Props);
                if (items != null)
                    mCacheItems.AddRange(items);
            }
            else if (type == (int)InventoryType.Equip)
            {
                items = mEquip.SortEquipItemForInventory();
                if (items != null)
                    mCacheItems.AddRange(items);
            }
            else if (type == (int)InventoryType.Gem)
            {
                items = mLocal.GemMgr.SortGemItemForInventory();
                if (items != null)
                    mCacheItems.AddRange(items);
            }
            else if (type == (int)InventoryType.Badge)
            {
                List<BadgeItem> tmpBadgeItems = BadgeManager.Instance.SortAllBadgeItemsForInventory();
                mCacheItems.AddRange(tmpBadgeItems.ConvertAll<InventoryItem>(a => { InventoryItem inventoryBadgeItem = new InventoryItem(a.ID, a.Type, 1, 0L, 0L); inventoryBadgeItem.BadgeInstanceID = a.InstanceId; return inventoryBadgeItem; }));
            }
            else if (type == (int)InventoryType.Item)
            {
                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.Chest);
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mInventory.GetClassifiedItemsForShow((int)InventoryType.LevelBox);
                if (items != null)
                    mCacheItems.AddRange(items);

                items = mInventory.GetClassifiedItemsForShow(type);
                if (items != null)
                    mCacheItems.AddRange(items);
            }
            else
            {
                items = mInventory.GetClassifiedItemsForShow(type);
                if (items != null)
                    mCacheItems.AddRange(items);
            }
        }
        return mCacheItems;
    }

    /// <summary>
    /// Reuses a pooled cell if one exists. Such a cell keeps the listeners and pointer-event setup
    /// from when it was cloned, and FillItem rebinds its entry. Otherwise a new cell is cloned
    /// under the list container and wired to OnBtnItem. The caller sets the position in both cases.
    /// </summary>
    private GameObject PopItemGo(int index)
    {

        if (mItemPool.Count > 0)
        {
            return mItemPool.Dequeue();
        }
        // The scale is reset after SetParent because reparenting keeps the world transform, which
        // can leave the clone scaled.
        GameObject go = GameObject.Instantiate(mInstanceItem) as GameObject;
        go.transform.SetParent(this.mItemContainer.transform);
        go.transform.localScale = Vector3.one;
        Button btn = go.GetComponent<Button>();
    
        DoubleClickItemPointerEvent pointerEvent = btn.gameObject.GetComponent<DoubleClickItemPointerEvent>();
        if (pointerEvent == null)
        {
            pointerEvent = btn.gameObject.AddComponent<DoubleClickItemPointerEvent>();
        }
        // The double-click handler gets the page, its button and the entry at this index. Reused
        // cells get their entry updated in FillItem instead.
        pointerEvent.mUIPage = this;
        pointerEvent.mButton = btn;
        pointerEvent.mItem = mCacheItems[index];
        pointerEvent.Initialize();
        AddButtonEventListener(btn, OnBtnItem);
            
        return go;
    }

    /// <summary>
    /// Hides the cell and resets its name to the bare template name. OnBtnItem then finds no
    /// numeric suffix on a pooled cell and ignores clicks on it.
    /// </summary>
    private void PushItemGo(GameObject go)
    {
        go.SetActive(false);
        go.name = mInstanceItem.name;
        mItemPool.Enqueue(go);
    }

    /// <summary>
    /// Returns null when no cell is mapped to the index.
    /// </summary>
    private GameObject GetActiveItemGo(int index)
    {
        if (mActiveItemPool.ContainsKey(index))
        {
            return mActiveItemPool[index];
        }
        return null;
    }

    private void SetActiveItemGo(GameObject itemGo, int index)
    {
        mActiveItemPool[index] = itemGo;
    }


    /// <summary>
    /// Lays out only the visible rows of the current tab. Rows above the viewport give their cells
    /// back, rows from the first visible one onward get cells, and layout stops once a row passes
    /// the viewport bottom. After that come the empty background slots, the empty-state switch and
    /// the selection marker.
    /// </summary>
    public void FillContent(int type)
    {
        int fullCol = 0;
        
        List<InventoryItem> items = GetConentItems(type);
        // Also resizes the container, so the height check below compares against the final content
        // size.
        int selectedItemIndex = GetItemIndex(mItemScrollView, mItemGrid, type);

        float rectW = mItemScrollView.rect.width;
        int itemInRow = (int)(rectW / (mItemGrid.cellSize.x + mItemGrid.spacing.x));
        float itemPosX = 0;
        float itemPosY = mItemGrid.padding.top;
        RectTransform gridRect = mItemGrid.GetComponent<RectTransform>();
        GameObject itemGo = null;
        RectTransform rectTrans = null;
        // i steps one row at a time. itemPosY is the top of the current row measured down from the
        // container top.
        for (int i = 0; i < items.Count; i += itemInRow)
        {
            itemPosX = mItemGrid.padding.left;
            if (i >= selectedItemIndex)
            {
                for (int j = i; j < i + itemInRow && j < items.Count; j++)
                {
                    itemGo = GetActiveItemGo(j);
                    if (itemGo == null)
                    {
                        int k = j;
                        itemGo = PopItemGo(k);
                        rectTrans = itemGo.GetComponent<RectTransform>();
                        // Cells are placed by hand at their centre with y negated, because UI y
                        // grows upward. With padding.left 10, cells 100 square and spacing 20, the
                        // cell in row 1, column 2 gets x = 10 + 2*120 + 50 = 300 and y = -(10 +
                        // 120 + 50) = -180. Only a newly mapped cell is positioned; a cell already
                        // mapped to this index keeps its place.
                        rectTrans.anchoredPosition = new Vector2(itemPosX + mItemGrid.cellSize.x * 0.5f, -(itemPosY + mItemGrid.cellSize.y * 0.5f));
                        SetActiveItemGo(itemGo, j);
                    }
                    ActiveGo(itemGo);
                    // FillItem runs for every visible cell on each fill, including every scroll
                    // event.
                    FillItem(itemGo, items[j], j);
                    itemPosX += mItemGrid.cellSize.x + mItemGrid.spacing.x;
                }
            }
            else
            {
                // Cells of rows now above the viewport go back to the pool and lose their index
                // mapping.
                for (int j = i; j < i + itemInRow; j++)
                {
                    itemGo = GetActiveItemGo(j);
                    if (itemGo)
                    {
                        PushItemGo(itemGo);
                        mActiveItemPool.Remove(j);
                    }
                }
            }
            itemPosY += mItemGrid.cellSize.y + mItemGrid.spacing.y;
            // When the finished row already extends past the viewport bottom, mapped cells from
            // the next row onward, up to i plus the number of mapped cells, are pooled and layout
            // stops.
            if (itemPosY > gridRect.anchoredPosition.y + mItemScrollView.rect.height)
            {
                for (int j = i + itemInRow; j < i + mActiveItemPool.Count; j++)
                {
                    itemGo = GetActiveItemGo(j);
                    if (itemGo)
                    {
                        PushItemGo(itemGo);
                        mActiveItemPool.Remove(j);
                    }
                }
                break;
            }
        }
        // The y cursor steps back one row, so it points at the top of the last laid-out row while
        // x sits just past its last cell. FillInventoryBG continues from there.
        mItemPosX = itemPosX;
        mItemPosY = itemPosY - (mItemGrid.cellSize.y + mItemGrid.spacing.y);
        // Counts only entries with a non-zero count; the total sets how many empty slots are
        // added.
        fullCol = CumulativeItemNum(fullCol, items);
        FillInventoryBG(fullCol);

        // An empty tab hides the panel and grid and shows the "no item" label, but only when the
        // panel was visible. A non-empty tab reverses this only when the panel was hidden.
        if (mCacheItems.Count == 0)
        {
		    if (mInfoPanel.activeSelf)
			{
                DisActiveGo(mInfoPanel);
				DisActiveGo(mInventoryContent);
				ActiveGo(mNoItem);
                DeselectItem();
			}
        }
        else
        {
            if(!mInfoPanel.activeSelf)
            {
                ActiveGo(mInfoPanel);
                ActiveGo(mInventoryContent);
                DisActiveGo(mNoItem);
            }
        }

        GameObject _itemGo = null;
        // Puts the marker back if the selected index is on screen. mCursorButton is updated only
        // when it is already set, so after a tab switch it stays null and PressBtnFirstItem can
        // still pick the first entry.
        if(mActiveItemPool.TryGetValue(mCurrentSelectItemIndex, out _itemGo))
        {
            if(mCursorButton != null)
            {
                mCursorButton = _itemGo.GetComponent<Button>();
            }
            if (mCurChooseItemGo != null)
            {
                DisActiveGo(FindElementGo(mCurChooseItemGo, "ImgSelectMark"));
            }
            this.mCurChooseItemGo = _itemGo;
            ActiveGo(FindElementGo(_itemGo, "ImgSelectMark"));
        }
    }

    /// <summary>
    /// Adds one to bgNum for each entry whose count is not zero. Starting at 0 with counts [3, 0,
    /// 1], it returns 2.
    /// </summary>
    private int CumulativeItemNum(int bgNum, List<InventoryItem> items)
    {
        if (items != null)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                if (items[i].Count == 0)
                {
                    continue;
                }
                bgNum++;
            }
        }
        return bgNum;
    }

    /// <summary>
    /// The grid always shows at least 20 slots. Above 20 entries, the total is the next multiple of
    /// 4 strictly above the count: 23 gives 24 slots and 1 empty slot, 24 gives 28 slots and 4
    /// empty ones, 7 gives 20 slots and 13 empty ones.
    /// </summary>
    private void FillInventoryBG(int length)
    {
        int rowNum = length <= 20 ? 20 : (length / 4) * 4 + 4;
        // Loops over the larger of the empty-slot count and all names made so far. For example,
        // after 13 slots (mBgCount 13) and now 23 entries, all 13 old objects are handed back and
        // only ImgNothing0 is fetched again.
        int bgnum = mBgCount <= rowNum - length ? rowNum - length : mBgCount;

        float rectW = this.mItemScrollView.rect.width;
        int itemInRow = (int)(rectW / (mItemGrid.cellSize.x + mItemGrid.spacing.x));
        float withContain = mItemGrid.cellSize.x + mItemGrid.spacing.x;
        float heightContain = mItemGrid.cellSize.y + mItemGrid.spacing.y;
        for (int i = 0; i < bgnum; i++)
        {
            // Every existing slot of this name goes back to the shared pool first, so slots left
            // from a longer empty area disappear.
            GameObject tempGo = FindElementGo(mItemContainer, "ImgNothing" + i);
            if (tempGo != null)
            {
                UIGameObjectPool.GarbageGameObject(mInstanceBg, tempGo);
            }
            if (mBgCount <= i)
            {
                mBgCount++;
            }
            // Only the first rowNum - length slots are fetched and placed after the last entry.
            if (i < (rowNum - length))
            {
                GameObject emptyBgGo = UIGameObjectPool.FetchGameObject(mInstanceBg, this.mItemContainer.transform);
                emptyBgGo.name = "ImgNothing" + i;
                RectTransform rectTrans = emptyBgGo.GetComponent<RectTransform>();
                // Wraps to the start of the next row once x reaches the left padding plus a full
                // row of cells.
                if (mItemPosX >= mItemGrid.padding.left + itemInRow * withContain)
                {
                    mItemPosX = mItemGrid.padding.left;
                    mItemPosY += heightContain;
                }
                rectTrans.anchoredPosition = new Vector2(mItemPosX + mItemGrid.cellSize.x * 0.5f, -(mItemPosY + mItemGrid.cellSize.y * 0.5f));
                mItemPosX += withContain;
                ActiveGo(emptyBgGo);
            }
        }
    }

    /// <summary>
    /// Fills one cell for the entry at index. It sets the cell name, rebinds the double-click
    /// entry, fills icon and frame, badge stars, enchant stars, the count and the New, Full and
    /// strength markers. For index 0 it also starts the coroutine that may select the entry.
    /// </summary>
    private void FillItem(GameObject itemGo, InventoryItem item, int index)
    {
        // With the template named "Item" and index 12, the cell becomes "Item12". OnBtnItem strips
        // "Item" off and parses 12.
        itemGo.name = string.Format("{0}{1}", mInstanceItem.name, index);
        DoubleClickItemPointerEvent itemPointerEvent = itemGo.GetComponent<DoubleClickItemPointerEvent>();
        itemPointerEvent.mItem = item;

        Image icon = FindElement<Image>(itemGo, "ImgIcon");
        Image frame = FindElement<Image>(itemGo, "ImgFrame");
        Text txtNum = FindElement<Text>(itemGo, "LblNumber");
        UIUtility.FillIcon(item, icon);
        UIUtility.FillFrame(item, frame);
        // Shadow and star group are hidden first, because a pooled cell may have shown a badge
        // before.
        UIUtility.SetVisible(itemGo.transform, "ImgShadow", false);
        UIUtility.SetVisible(itemGo.transform, "GrpStar", false);

        if (item.BadgeInstanceID > 0L)
        {
            BadgeItem tBadgeItem = BadgeManager.Instance.GetBadgeItemByInstanceID(item.BadgeInstanceID);
            if (tBadgeItem != null)
            {
                UIUtility.SetVisible(itemGo.transform, "ImgShadow", true);
                UIUtility.SetVisible(itemGo.transform, "GrpStar", true);
                // Six star slots, with slot s shown when s is below the badge's Star; Star 4 shows
                // Star0 to Star3.
                for (int star = 0; star < 6; star++)
                {
                    UIUtility.SetVisible(itemGo.transform, "GrpStar/Star" + star.ToString(), star < tBadgeItem.Star);
                }
            }
        }
        GameObject equipEnchant = FindElementGo(itemGo, "GrpEnchantStar");
        if (item.EquipID > 0)
        {
            EquipItemNew it = mEquip.GetEquipItemByEquipID(item.EquipID);
            if (it != null)
            {
                ActiveGo(equipEnchant);
                GameObject star = null;
                // Four enchant star slots, shown up to the equipment's EnchantStar.
                for (int i = 0; i < 4; i++)
                {
                    star = FindElementGo(equipEnchant, "Star" + i);
                    if (i < it.EnchantData.EnchantStar)
                    {
                        ActiveGo(star);
                    }
                    else
                    {
                        DisActiveGo(star);
                    }
                }
            }
            else
            {
                DisActiveGo(equipEnchant);
            }
        }
        else
        {
            DisActiveGo(equipEnchant);
        }
        FillText(txtNum, string.Format("{0}",item.Count));
        GameObject goNew = FindElementGo(itemGo, "New");
        GameObject goFull = FindElementGo(itemGo, "Full");
        GameObject strengthLevel = FindElementGo(itemGo, "StrengthLevel");
        // Equipment and gems hide the count and the Full marker, and show New when IsNew is set.
        // The strength level appears only for equipment found by EquipID.
        if (item.InventoryType == (int)InventoryType.Equip || item.InventoryType == (int)InventoryType.Gem)
        {
            DisActiveGo(goFull);
            DisActiveGo(txtNum.gameObject);
            if (item.IsNew)
            {
                ActiveGo(goNew);
            }
            else
            {
                DisActiveGo(goNew);
            }
            if (item.EquipID != 0)
            {
                EquipItemNew equipItem = mEquip.GetEquipItemByEquipID(item.EquipID);
                if (equipItem != null && strengthLevel != null)
                {
                    ActiveGo(strengthLevel);
                    FillText(strengthLevel.GetComponent<Text>(), equipItem.EquipLevel);
                    // With equipment data present, the frame is filled a second time from the
                    // equipment item, with the extra flag.
                    UIUtility.FillFrame(equipItem, frame, true);
                }
                else
                {
                    DisActiveGo(strengthLevel);
                }
            }
            else
            {
                DisActiveGo(strengthLevel);
            }
        }
        else
        {
            DisActiveGo(strengthLevel);
            DisActiveGo(goNew);
            // Badges hide the count, since each badge entry stands for one instance.
            if (item.InventoryType == (int)InventoryType.Badge)
            {
                DisActiveGo(txtNum.gameObject);
            }
            else
            {
                ActiveGo(txtNum.gameObject);
            }
            // For fragments, Full appears once the count reaches the combine table's Cnt; with Cnt
            // 30, holding 45 shows it. Without a table entry it stays hidden.
            if (item.Type == (int)DBItemType.ItemType.Chip)
            {
                EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(item.ID);
                if (equipCombin != null)
                {
                    int cnt = equipCombin.Cnt;
                    if (cnt <= item.Count)
                    {
                        ActiveGo(goFull);
                    }
                    else
                    {
                        DisActiveGo(goFull);
                    }
                }
                else
                {
                    DisActiveGo(goFull);
                }
            }
            else
            {
                DisActiveGo(goFull);
            }
        }
        ActiveGo(itemGo);
        // Only the cell at index 0 starts the first-entry coroutine, which acts only while no
        // entry is selected.
        if (index == 0)
        {
            StartCoroutine(PressBtnFirstItem(itemGo.GetComponent<Button>()));
        }
    }

    /// <summary>
    /// Returns every visible cell to the pool and clears the mapping, so the next fill assigns
    /// cells from scratch.
    /// </summary>
    private void CleanContent()
    {
        foreach (GameObject go in mActiveItemPool.Values)
        {
            PushItemGo(go);
        }
        mActiveItemPool.Clear();
    }
    /// <summary>
    /// Tab last handled by OnToggleChanged. Switching the same tab on again is ignored.
    /// </summary>
    private int mToggleIndex;
    private const int COUNT = 7;
    
    /// <summary>
    /// Acts only on a tab being turned on. It clears the cursor so the first entry can be
    /// auto-selected, scrolls the container to the top, empties the cache and the cells, then fills
    /// the new type. The cache must be cleared before FillContent, or GetConentItems would return
    /// the old tab's list.
    /// </summary>
    private void OnToggleChanged(bool IsOn, object index)
    {
        int pageIndex = (int)index;
        if (IsOn)
        {
            if(pageIndex == mToggleIndex)
            {
                return;
            }
            mToggleIndex = pageIndex;
            mCursorButton = null;
            RectTransform containerRect = mItemGrid.GetComponent<RectTransform>();
            containerRect.anchoredPosition = Vector2.zero;
            mCacheItems.Clear();
            mCurrentTabIndex = pageIndex;
            CleanContent();
            switch (pageIndex)
            {
                case 0:
                    FillContent((int)InventoryType.All);
                    break;
                case 1:
                    FillContent((int)InventoryType.Item);
                    break;
                case 2:
                    FillContent((int)InventoryType.Fellow);
                    break;
                case 3:
                    FillContent((int)InventoryType.Equip);
                    break;
                case 4:
                    FillContent((int)InventoryType.Props);
                    break;
                case 5:
                    FillContent((int)InventoryType.Badge);
                    break;
                case 6:
                    FillContent((int)InventoryType.Gem);
                    break;
            }
        }
    }

    /// <summary>
    /// Yields once, which in a Unity coroutine resumes on a later frame. It then selects the first
    /// entry only if nothing has been selected by then.
    /// </summary>
    IEnumerator PressBtnFirstItem(Button btnItem)
    {
        yield return 243069;
        if (mCursorButton == null && btnItem != null)
        {
            DoubleClickItemPointerEvent itemPointerEvent = btnItem.gameObject.GetComponent<DoubleClickItemPointerEvent>();
            if (itemPointerEvent != null)
            {
                OnBtnItem(itemPointerEvent.mButton);
            }
        }
    }

    /// <summary>
    /// Clears the shared object pool, which holds the empty-slot objects, before closing the page.
    /// </summary>
    private void OnBtnBack()
    {
        UIGameObjectPool.Clear();
        Close();
    }
    /// <summary>
    /// Finds the entry from the clicked cell's name suffix, and ignores names with no number, such
    /// as pooled cells. The index is clamped to the list (14 with 12 entries becomes 11), then the
    /// entry is selected and both halves of the info panel are filled.
    /// </summary>
    public void OnBtnItem(Button btn)
    {
        GameObject btnObj = btn.transform.gameObject;
        string itemName = btnObj.name.Substring(mInstanceItem.name.Length);
        int selectedItemIndex = 0;
        if (!int.TryParse(itemName, out selectedItemIndex))
        {
            return;
        }
        if (selectedItemIndex < 0)
        {
            selectedItemIndex = 0;
        }
        else if (selectedItemIndex > mCacheItems.Count - 1)
        {
            selectedItemIndex = mCacheItems.Count - 1;
        }
        InventoryItem item = null;
        if (selectedItemIndex < mCacheItems.Count)
        {
            item = mCacheItems[selectedItemIndex];
        }
        else
        {
            return;
        }
        SelectItem(selectedItemIndex, item);
        FillInfoTop(item);
        FillInfoBottom(item);
        ActiveGo(mInfoPanel);
    }
    /// <summary>
    /// Same as OnBtnItem, but takes the index directly. FreshItems uses it when the selected
    /// entry's cell is off screen.
    /// </summary>
    private void SetBtnItem(int selectedItemIndex)
    {
        if (selectedItemIndex < 0)
        {
            selectedItemIndex = 0;
        }
        else if (selectedItemIndex > mCacheItems.Count - 1)
        {
            selectedItemIndex = mCacheItems.Count - 1;
        }
        InventoryItem item = null;
        if (selectedItemIndex < mCacheItems.Count)
        {
            item = mCacheItems[selectedItemIndex];
        }
        else
        {
            return;
        }
        SelectItem(selectedItemIndex, item);
        FillInfoTop(item);
        FillInfoBottom(item);
        ActiveGo(mInfoPanel);
    }


    /// <summary>
    /// Stores the entry and index and moves the marker. If the cell is off screen, only the index
    /// is recorded, and FillContent marks it once it scrolls into view.
    /// </summary>
    void SelectItem(int selectedItemIdx, InventoryItem item)
    {
        mCurItem = item;
        if (mCurChooseItemGo != null)
        {
            DisActiveGo(FindElementGo(mCurChooseItemGo, "ImgSelectMark"));
        }

        this.mCurrentSelectItemIndex = selectedItemIdx;
        GameObject itemGo = null;
        if (mActiveItemPool.TryGetValue(this.mCurrentSelectItemIndex, out itemGo))
        {
            mCursorButton = itemGo.GetComponent<Button>();
            mCurChooseItemGo = itemGo;
            ActiveGo(FindElementGo(itemGo, "ImgSelectMark"));
        }
    }

    /// <summary>
    /// Hides the marker but keeps mCurChooseItemGo, so later code can still clear it.
    /// </summary>
    void DeselectItem()
    {
        if (mCurChooseItemGo != null)
        {
            DisActiveGo(FindElementGo(mCurChooseItemGo, "ImgSelectMark"));
        }
    }

    /// <summary>
    /// Chooses the trigger from whether GrpButton is active right now.
    /// </summary>
    void OnClickBtnMore()
    {
        Animator anim = FindElement<Animator>(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/ButtonAnim");
        GameObject grpButton = FindElementGo(anim.gameObject, "GrpButton");
        if (grpButton.activeSelf)
        {
            anim.SetTrigger("Off");
        }
        else
        {
            anim.SetTrigger("On");
        }
    }

    /// <summary>
    /// Fills the panel header. By default the name is coloured by quality, where
    /// ColorInfo.rank[Quality - 1] puts quality 1 on the first entry. Equipment uses its FullName,
    /// strength level, frame and four enchant stars. Gems and badges append "+level" when the level
    /// is above 0. Without the strength label the block is skipped and the default name stays.
    /// </summary>
    void FillInfoTop(InventoryItem item)
    {
        GameObject grpItem = FindElementGo(mInfoPanel, "ImgBasicInfoBG/Item");
        Image icon = FindElement<Image>(grpItem, "ImgIcon");
        Image frame = FindElement<Image>(grpItem, "ImgFrame");
        Text lblName = mInfoPanel.transform.Find("ImgBasicInfoBG/ImgNameBG/LblName").GetComponent<Text>();
        var trsEquipStrengthLevel = FindElement<Transform>(grpItem, "StrengthLevel");
        GameObject trstarContainer = FindElementGo(grpItem, "GrpStar");
        string strName = string.Empty;
        strName = strName = string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], item.Name);
        if (trsEquipStrengthLevel != null)
        {
            if (item.EquipID != 0)
            {
                EquipItemNew equipItem = mEquip.GetEquipItemByEquipID(item.EquipID);
                if (equipItem != null)
                {
                    strName = equipItem.FullName;
                    FillText(trsEquipStrengthLevel.GetComponent<Text>(), equipItem.EquipLevel);
                    ActiveGo(trsEquipStrengthLevel.gameObject);
                }
                else
                {
                    DisActiveGo(trsEquipStrengthLevel.gameObject);
                }
                UIUtility.FillFrame(equipItem, frame, true);
                ActiveGo(trstarContainer);
                for (int i = 0; i < 4; i++)
                {
                    var G = FindElementGo(trstarContainer, "Star" + i);
                    if (i < equipItem.EnchantData.EnchantStar)
                    {
                        ActiveGo(G);
                    }
                    else
                    {
                        DisActiveGo(G);
                    }
                }
            }
            else
            {
                if (item.GemID != 0)
                {
                    GemItem gemItem = mLocal.GemMgr.GetGem(item.GemID);
                    if (gemItem != null && gemItem.Level > 0)
                    {
                        // The gem level is appended to the name that is already coloured, and the
                        // result is wrapped in a colour tag once more.
                        strName = strName + "+" + gemItem.Level;
                    }
                    strName = string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], strName);
                }
                else if (item.BadgeInstanceID != 0L)
                {
                    BadgeItem badgeItem = BadgeManager.Instance.GetBadgeItemByInstanceID(item.BadgeInstanceID);
                    if (badgeItem != null && badgeItem.Level > 0)
                    {
                        strName = item.Name + "+" + badgeItem.Level;
                    }
                    strName = string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], strName);
                }
                DisActiveGo(trsEquipStrengthLevel.gameObject);
                UIUtility.FillFrame(item, frame);
                DisActiveGo(trstarContainer);
            }
        }
        UIUtility.FillIcon(item, icon);
        FillText(lblName, strName);
    }

    /// <summary>
    /// Lower panel for equipment and gems. It rewires the action buttons to this entry, then shows
    /// equipment stats, melt rewards and attribute rows, or for a gem its level, power, description
    /// and two attribute rows. Only GrpEquipment is left visible.
    /// </summary>
    void FillInfoEquipBottom(InventoryItem item)
    {
        GameObject grpDesdcribe = FindElementGo(mInfoPanel, "ImgBasicInfoBG/ImgDescribeBG");
        GameObject grpEquipment = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment");
        GameObject grpPiece = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpPiece");
        GameObject grpLevelBox = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpLevelBox");

        Button btnResolve = FindElement<Button>(grpEquipment, "BtnResolve");
        Button btnResolveMore = FindElement<Button>(grpEquipment, "BtnResolveMore");
        Button btnResolveMoreGem = FindElement<Button>(grpEquipment, "BtnResolveMoreGem");
        Button btnReset = FindElement<Button>(grpEquipment, "BtnReset");
        GameObject grpDetails = FindElementGo(grpEquipment, "Mask/GrpDetails");
        Text lblLevelAmount = FindElement<Text>(grpDetails, "Info/LevelAmount");
        Text lblFightAmount = FindElement<Text>(grpDetails, "Info/FightAmount");
        GameObject reward = FindElementGo(grpDetails, "Reward");

        Text description = FindElement<Text>(grpDetails, "GrpDescribe/LblDescribe");
        GameObject listItem = FindElementGo(grpDetails, "List/Item");

        DisActiveGo(listItem);
        // Child count of the attribute list, template included, taken before any rows are cloned
        // below. It bounds the loops that hide rows not needed.
        int attrCount = listItem.transform.parent.childCount;
        int sellPrice = 0;
        if (item.EquipID != 0)
        {
            EquipItemNew equipItem = mEquip.GetEquipItemByEquipID(item.EquipID);
            sellPrice = item.SellPrice;
            EquipSellTable sell = DataTableMgr.Instance.GetEquipSellTable(equipItem.Quality);
            if (sell != null)
            {
                int levelPrice = sell.LevelPrice;
                int enchantPrice = sell.EnchantPrice;
                sellPrice += (equipItem.EquipLevel - 1) * levelPrice + equipItem.EquipRefineCount * enchantPrice;
            }
        }
        else if (item.GemID != 0)
        {
            GemItem gemItem = mLocal.GemMgr.GetGem(item.GemID);
            sellPrice = item.SellPrice;
        }

        Text txtStrengthBtn = FindElement<Text>(grpEquipment, "BtnStrength/Text");
        Button btnStrength = FindElement<Button>(grpEquipment, "BtnStrength");
        // The same buttons serve every selected entry, so old listeners are removed first;
        // otherwise one click would act on every entry selected before.
        RemoveAllButtonListeners(btnStrength);
        AddButtonEventListener(btnStrength, (btn) => OnClickStrength(btn, item));
        RemoveAllButtonListeners(btnResolve);
        AddButtonEventListener(btnResolve, (btn) => OnClickMelt(btn, item));
        RemoveAllButtonListeners(btnResolveMore);
        AddButtonEventListener(btnResolveMore, (btn) => OnClickMeltAll(btn, item));
        
        RemoveAllButtonListeners(btnResolveMoreGem);
        AddButtonEventListener(btnResolveMoreGem, (btn) => OnClickMeltAll(btn, item));
        RemoveAllButtonListeners(btnReset);
        AddButtonEventListener(btnReset, (btn) => OnClickResetEquip(btn, item));

        // Equipment shows the reset and melt-many buttons and hides the gem melt button; the else
        // branch does the opposite for gems.
        if (item.Type == (int)EItemType.EQUIP)
        {
            if (btnResolveMore != null)
            {
                ActiveGo(btnResolveMore.gameObject);
            }
            if (btnReset != null)
            {
                ActiveGo(btnReset.gameObject);
            }
            if (btnResolveMoreGem != null)
            {
                DisActiveGo(btnResolveMoreGem.gameObject);
            }
            FillText(txtStrengthBtn, KeywordsMgr.T("MSG_INVENTORY_STRENGTH"));
            EquipItemNew equipItem = mEquip.GetEquipItemByEquipID(item.EquipID);
            if (equipItem != null)
            {
                FillText(lblLevelAmount, equipItem.EquipLevel);
                FillText(lblFightAmount, equipItem.EquipFight);
                FillText(description, UIUtility.TransformTextColorTag(equipItem.Description, equipItem.Quality));
                List<VirtualItem> meltMt = mEquip.GetMeltMeterials(equipItem);
                // All three reward slots are hidden first, and only those matching a melt material
                // are shown again.
                for (int i = 0; i < 3; i++)
                {
                    GameObject package = FindElementGo(reward, "Item" + i);
                    DisActiveGo(package);
                }
                for (int i = 0; i < meltMt.Count; i++)
                {
                    GameObject battery = null;
                    // Gold fills Item1 and strength points fill Item0. Each refine potion tier
                    // fills Item2 with its own stone icon.
                    if (meltMt[i].ID == (int)EItemID.GOLD)
                    {
                        battery = FindElementGo(reward, "Item1");
                    }
                    else if (meltMt[i].ID == (int)EItemID.EquipStrengthPointId)
                    {
                        battery = FindElementGo(reward, "Item0");
                    }
                    else if (meltMt[i].ID == (int)EItemID.EquipRefinePotionIdMin)
                    {
                        battery = FindElementGo(reward, "Item2");
                        FillImage(FindElement<Image>(battery, "Image"), "res/atlas_common", "icon_Stone0");
                    }
                    else if (meltMt[i].ID == (int)EItemID.EquipRefinePotionIdMid)
                    {
                        battery = FindElementGo(reward, "Item2");
                        FillImage(FindElement<Image>(battery, "Image"), "res/atlas_common", "icon_Stone1");
                    }
                    else if (meltMt[i].ID == (int)EItemID.EquipRefinePotionIdMax)
                    {
                        battery = FindElementGo(reward, "Item2");
                        FillImage(FindElement<Image>(battery, "Image"), "res/atlas_common", "icon_Stone2");
                    }
                    Text amount = FindElement<Text>(battery, "Amount");
                    FillText(amount, meltMt[i].Count);
                    ActiveGo(battery);
                }
                // One row for each visible attribute, then for each hidden one. Row i is "Item"
                // plus i under the list and is cloned from the template when missing. An attribute
                // type already shown earlier leaves its row as it was.
                int attrCountAll = equipItem.AttrCount + equipItem.HideAttrCount;
                List<int> attrRemove = new List<int>();
                GameObject[] tmpGameObjects = new GameObject[attrCountAll];
                for (int i = 0; i < attrCountAll; i++)
                {
                    GameObject attr = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/Mask/GrpDetails/List/Item" + i);
                    if (attr == null)
                    {
                        tmpGameObjects[i] = GameObject.Instantiate(listItem) as GameObject;
                        tmpGameObjects[i].name = listItem.name + i;
                        tmpGameObjects[i].transform.SetParent(listItem.transform.parent);
                        tmpGameObjects[i].transform.localScale = Vector3.one;
                    }
                    else
                    {
                        tmpGameObjects[i] = attr;
                    }
                    string cnName = string.Empty;
                    string units = string.Empty;
                    float value = 0;
                    int type = 0;
                    if (i < equipItem.AttrCount)
                    {
                        type = equipItem.AttrHave[i];
                    }
                    else
                    {
                        type = equipItem.HideAttrHave[i - equipItem.AttrCount];
                    }

                    if (!attrRemove.Contains(type))
                    {
                        attrRemove.Add(type);
                        equipItem.GetTotalAttr(type, out value, out cnName, out units);
                        string F = string.Empty;
                        // Without units the value prints plainly, as "+12". With units it uses two
                        // decimals, so 3.5 prints as "+3.50" followed by the unit.
                        if (units == string.Empty)
                        {
                            F = string.Format("+{0}{1}", value, units);
                        }
                        else
                        {
                            F = string.Format("+{0:F2}{1}", value, units);
                        }
                        FillText(this.FindElement<Text>(tmpGameObjects[i], "Name"), cnName);
                        FillText(this.FindElement<Text>(tmpGameObjects[i], "Value"), F);
                        // Rows whose total value is not above 0 are hidden.
                        if (value > 0)
                        {
                            ActiveGo(tmpGameObjects[i].gameObject);
                        }
                        else
                        {
                            DisActiveGo(tmpGameObjects[i].gameObject);
                        }
                    }
                }

                // Rows past this equipment's attribute count are hidden, up to the child count
                // measured before cloning.
                for (int i = attrCountAll; i < attrCount; ++i)
                {
                    GameObject attr = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/Mask/GrpDetails/List/Item" + i);
                    if (attr != null)
                    {
                        DisActiveGo(attr);
                    }
                }
            }
            ActiveGo(reward);
            ActiveGo(FindElementGo(grpDetails, "Info/Text"));
        }
        else
        {
            if (btnResolveMore != null)
            {
                DisActiveGo(btnResolveMore.gameObject);
            }
            if (btnReset != null)
            {
                DisActiveGo(btnReset.gameObject);
            }
            if (btnResolveMoreGem != null)
            {
                ActiveGo(btnResolveMoreGem.gameObject);
            }
            FillText(txtStrengthBtn, KeywordsMgr.T("MSG_INVENTORY_GEMN_STRENGTH"));
            GemItem gemItem = mLocal.GemMgr.GetGem(item.GemID);
            if (gemItem != null)
            {
                FillText(lblLevelAmount, gemItem.Level);
                FillText(lblFightAmount, gemItem.FightPower);
                FillText(description, UIUtility.TransformTextColorTag(gemItem.Description, gemItem.Quality));
                GameObject attr = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/Mask/GrpDetails/List/Item0");
                if (attr == null)
                {
                    attr = GameObject.Instantiate(listItem) as GameObject;
                    attr.name = "Item0";
                    attr.transform.SetParent(listItem.transform.parent);
                    attr.transform.localScale = Vector3.one;
                }
                Text name = this.FindElement<Text>(attr, "Name");
                FillText(name, string.Format("{0}",PlayerActorUtil.GetAttrName(gemItem.MainAttrType)));
                name = this.FindElement<Text>(attr, "Value");
                FillText(name, PlayerActorUtil.GetAttrValueDes(gemItem.MainAttrType, gemItem.MainAttr, 0));
                ActiveGo(attr);

                GameObject attr1 = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/Mask/GrpDetails/List/Item1");
                if (attr1 == null)
                {
                    attr1 = GameObject.Instantiate(listItem) as GameObject;
                    attr1.name = "Item1";
                    attr1.transform.SetParent(listItem.transform.parent);
                    attr1.transform.localScale = Vector3.one;
                }
                name = this.FindElement<Text>(attr1, "Name");
                FillText(name, string.Format("{0}:",PlayerActorUtil.GetAttrName(gemItem.FightAttrType)));
                name = this.FindElement<Text>(attr1, "Value");
                FillText(name, PlayerActorUtil.GetAttrValueDes(gemItem.FightAttrType, gemItem.FightAttr, 0));
                ActiveGo(attr1);

                // A gem uses only rows 0 and 1, and every further row is hidden.
                for (int i = 2; i < attrCount; ++i)
                {
                    GameObject attrX = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment/Mask/GrpDetails/List/Item" + i);
                    if (attrX != null)
                    {
                        DisActiveGo(attrX);
                    }
                }
            }
            DisActiveGo(reward);
            DisActiveGo(FindElementGo(grpDetails, "Info/Text"));
        }
        DisActiveGo(grpPiece);
        DisActiveGo(grpDesdcribe);
        ActiveGo(grpEquipment);
        DisActiveGo(grpLevelBox);
    }


    /// <summary>
    /// Lower panel for ordinary entries: description, held count, source and crystal buttons, the
    /// front button labelled by kind, and the sell button with the stack's value. Only the describe
    /// group is left visible.
    /// </summary>
    void FillInfoItemBottom(InventoryItem item)
    {
        GameObject grpDesdcribe = FindElementGo(mInfoPanel, "ImgBasicInfoBG/ImgDescribeBG");
        GameObject grpEquipment = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment");
        GameObject grpPiece = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpPiece");
        GameObject grpLevelBox = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpLevelBox");
        Text describe = FindElement<Text>(grpDesdcribe, "LblDescribe");
        FillText(describe, UIUtility.TransformTextColorTag(item.Description, item.Quality));
        Text txtHave = FindElement<Text>(grpDesdcribe, "GrpHold/LblHoldNum");
        FillText(txtHave, item.Count + string.Empty);
        Button btnFront = FindElement<Button>(grpDesdcribe, "BtnFront");
        Button btnBack = FindElement<Button>(grpDesdcribe, "BtnBack");
        GameObject grpSell = FindElementGo(grpDesdcribe, "GrpSellPrice");
        Text txtFront = FindElement<Text>(btnFront.gameObject, "Text");
        ActiveGo(btnFront.gameObject);
        btnFront.interactable = true;
        Button btnWay = FindElement<Button>(grpDesdcribe, "BtnWay");
        Button btnCrystalWay = FindElement<Button>(grpDesdcribe, "BtnCrystalWay");

        Button btnCrystalCombine = FindElement<Button>(grpDesdcribe, "BtnCrystalCombine");
        GameObject goBtnWay = FindElementGo(grpDesdcribe, "BtnWay");
        GameObject goBtnCrystalWay = FindElementGo(grpDesdcribe, "BtnCrystalWay");
        GameObject goBtnCrystalCombine = FindElementGo(grpDesdcribe, "BtnCrystalCombine");




        // Badge crystals swap the normal source button for the crystal source and combine buttons.
        // Combine is offered only below quality IQ_SIX.
        if (item.Type == (int)DBItemType.ItemType.BadgeCrystal)
        {

            DisActiveGo(goBtnWay);
            if (goBtnCrystalWay != null)
            {
                // The source button is shown exactly when the entry has a known location.
                goBtnCrystalWay.SetActive(item.HasLocation);
            }
            if (item.Quality < (int)DBItemType.ItemQuality.IQ_SIX)
            {
                ActiveGo(goBtnCrystalCombine);
            }
            else
            {
                DisActiveGo(goBtnCrystalCombine);
            }
        }
        else
        {
            DisActiveGo(goBtnCrystalWay);
            DisActiveGo(goBtnCrystalCombine);
            if (goBtnWay != null)
            {
                goBtnWay.SetActive(item.HasLocation);
            }
        }

        RemoveAllButtonListeners(btnWay);
        AddButtonEventListener(btnWay, OnClickFindWay);
        RemoveAllButtonListeners(btnCrystalWay);
        AddButtonEventListener(btnCrystalWay, OnClickFindWay);

        RemoveAllButtonListeners(btnCrystalCombine);
        AddButtonEventListener(btnCrystalCombine, OnClickCrystalCombine, item.ID);

        RemoveAllButtonListeners(btnFront);
        // A null parameter makes OnClickUse act on mCurItem.
        AddButtonEventListener(btnFront, OnClickUse, null);

        if (item.InventoryType == (int)InventoryType.Item)
        {
            // Equipment packs and headpieces the player already owns get no front button.
            if (item.Type == (int)DBItemType.ItemType.EquipPackSell)
            {
                DisActiveGo(btnFront.gameObject);
                btnFront.interactable = false;
            }
            else if (item.Type == (int)DBItemType.ItemType.FellowHeadpiece &&
                GameMgr.Instance.LocalPlayerInfo.HasHead(PortraitData.Instance.GetPortraitIdByItemId(item.ID)))
            {//已拥有则隐藏
                DisActiveGo(btnFront.gameObject);
                btnFront.interactable = false;
            }
            else
            {
                FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_USE"));
            }
        }
        else if (item.InventoryType == (int)InventoryType.Chest)
        {
            FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_USE"));
        }
        else if (item.InventoryType == (int)InventoryType.Fellow)
        {
            string idText;
            int itemId = item.ID;
            idText = itemId.ToString();
            // The fellow ID is the item ID's decimal digits after the first: item 12005 gives
            // "2005", so fellow 2005.
            PlayerActor fellow = mLocal.FellowInventory.GetFellow(int.Parse(idText.Substring(1, idText.Length - 1)));
            if (fellow == null)
            {
                FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_COMPOSE"));

            }
            else if (fellow.Star < fellow.MaxStar)
            {
                FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_STARUP"));
            }
            else
            {

                DisActiveGo(btnFront.gameObject);
                FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_ARTIFICE"));
            }
        }
        else if (item.InventoryType == (int)InventoryType.Props)
        {
            FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_USE"));
        }

        // Gem boxes always get the Use label, whichever branch set the text above.
        if (item.Type == (int)DBItemType.ItemType.GemBox)
        {
            FillText(txtFront, KeywordsMgr.T("MSG_INVENTORY_USE"));
        }
        RemoveAllButtonListeners(btnBack);
        // The sell button opens the dialog with isMax false, so the quantity starts at 1.
        AddButtonEventListener(btnBack, OnBtnOpenSell, false);
        // Selling is hidden when the price is 0, or for a headpiece whose portrait the player does
        // not own.
        if (item.SellPrice == 0 || (item.Type == (int)DBItemType.ItemType.FellowHeadpiece &&
                !GameMgr.Instance.LocalPlayerInfo.HasHead(PortraitData.Instance.GetPortraitIdByItemId(item.ID))))
        {
            DisActiveGo(btnBack.gameObject);
            DisActiveGo(grpSell);
        }
        else
        {
            Text sellPriceNum = FindElement<Text>(grpSell, "LblCurrencyNum");
            int sellPrice = 0;
            // Shows the value of the whole stack: price 15 times count 8 shows 120.
            sellPrice = item.SellPrice * item.Count;
            FillText(sellPriceNum, string.Empty + sellPrice);

            ActiveGo(grpSell);
            ActiveGo(btnBack.gameObject);
        }
        ActiveGo(grpDesdcribe);
        DisActiveGo(grpPiece);
        DisActiveGo(grpEquipment);
        DisActiveGo(grpLevelBox);
    }

    /// <summary>
    /// Lower panel for equipment fragments. It shows a progress slider toward one combine, with
    /// use, sell and source buttons; only GrpPiece is left visible.
    /// </summary>
    void FillInfoEquipFragmentBottom(InventoryItem item)
    {
        GameObject grpDesdcribe = FindElementGo(mInfoPanel, "ImgBasicInfoBG/ImgDescribeBG");
        GameObject grpEquipment = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment");
        GameObject grpPiece = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpPiece");
        GameObject grpLevelBox = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpLevelBox");
        Text describe = FindElement<Text>(grpPiece, "LblDescribe");
        FillText(describe, UIUtility.TransformTextColorTag(item.Description, item.Quality));
        Text txtHold = FindElement<Text>(grpPiece, "GrpHold/LblHoldNum");
        FillText(txtHold, item.Count + string.Empty);
        Button btnFront = FindElement<Button>(grpPiece, "BtnFront");
        Button btnBack = FindElement<Button>(grpPiece, "BtnBack");
        Button btnWay = FindElement<Button>(grpPiece, "BtnWay");
        btnWay.gameObject.SetActive(item.HasLocation);
        GameObject grpSell = FindElementGo(grpPiece, "GrpSellPrice");

        Slider fellowStone = FindElement<Slider>(grpPiece, "SliderFellowStone");
        int fullNum = 1;
        EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(item.ID);
        if (equipCombin != null)
        {
            fullNum = equipCombin.Cnt;
        }
        // The need comes from the combine table and defaults to 1 without an entry: holding 12 of
        // 30 gives 0.4 and "12/30".
        FillSlider(fellowStone, (item.Count * 1.0f) / fullNum);
        FillText(this.FindElement<Text>(fellowStone.gameObject, "Amount"),
                    item.Count + "/" + fullNum);

        RemoveAllButtonListeners(btnFront);
        AddButtonEventListener(btnFront, OnClickUse, null);
        RemoveAllButtonListeners(btnBack);
        AddButtonEventListener(btnBack, OnBtnOpenSell, false);
        RemoveAllButtonListeners(btnWay);
        AddButtonEventListener(btnWay, OnClickFindWay);

        if (item.SellPrice == 0)
        {
            DisActiveGo(grpSell);
            DisActiveGo(btnBack.gameObject);
        }
        else
        {
            Text sellPriceNum = FindElement<Text>(grpSell, "LblCurrencyNum");
            int sellPrice = 0;
            sellPrice = item.SellPrice * item.Count;
            FillText(sellPriceNum, string.Empty + sellPrice);

            ActiveGo(grpSell);
            ActiveGo(btnBack.gameObject);
        }
        DisActiveGo(grpDesdcribe);
        ActiveGo(grpPiece);
        DisActiveGo(grpEquipment);
        DisActiveGo(grpLevelBox);
    }

    /// <summary>
    /// Lower panel for level-scaling boxes. The front button is disabled, with the required level
    /// shown, while the player's level is below UseLevel.
    /// </summary>
    void FillInfoLevelBoxBottom(InventoryItem item)
    {
        GameObject grpDesdcribe = FindElementGo(mInfoPanel, "ImgBasicInfoBG/ImgDescribeBG");
        GameObject grpEquipment = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpEquipment");
        GameObject grpPiece = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpPiece");
        GameObject grpLevelBox = FindElementGo(mInfoPanel, "ImgBasicInfoBG/GrpLevelBox");
        Text describe = FindElement<Text>(grpLevelBox, "LblDescribe");
        FillText(describe, UIUtility.TransformTextColorTag(item.Description, item.Quality));
        Text txtHold = FindElement<Text>(grpLevelBox, "GrpHold/LblHoldNum");
        FillText(txtHold, item.Count + string.Empty);
        Text lbltip = null;
        GameObject go = FindElementGo(grpLevelBox, "LblNeed");
        Button btnFront = FindElement<Button>(grpLevelBox, "BtnFront");
        RemoveAllButtonListeners(btnFront);
        AddButtonEventListener(btnFront, OnClickUse, null);
        if (mLocal.Level < item.UseLevel)
        {
            ActiveGo(go);
            lbltip = FindElement<Text>(grpLevelBox, "LblNeed");
            FillText(lbltip, string.Format(KeywordsMgr.T("OPEN_NEED_TEAM_LEVEL"), item.UseLevel));
            if(btnFront != null)
                UIUtility.SetButtonColorAndEnable(btnFront.gameObject, false);
        }
        else
        {
            DisActiveGo(go);
            if (btnFront != null)
                UIUtility.SetButtonColorAndEnable(btnFront.gameObject, true);
        }
        DisActiveGo(grpDesdcribe);
        DisActiveGo(grpPiece);
        DisActiveGo(grpEquipment);
        ActiveGo(grpLevelBox);
    }

    /// <summary>
    /// Picks the lower panel. Entries with an equipment or gem ID are checked first, so they always
    /// get the equipment panel whatever their Type; fragments, level boxes and everything else
    /// follow.
    /// </summary>
    void FillInfoBottom(InventoryItem item)
    {
        if (item.EquipID != 0 || item.GemID != 0)
        {
            FillInfoEquipBottom(item);
        }
        else if (item.Type == (int)DBItemType.ItemType.Chip)
        {
            FillInfoEquipFragmentBottom(item);
        }
        else if (item.Type == (int)DBItemType.ItemType.LevelScalingBox)
        {
            FillInfoLevelBoxBottom(item);
        }
        else
        {
            FillInfoItemBottom(item);
        }
    }

    /// <summary>
    /// Opens the refine part of the strength page for equipment of quality IQ_GOLD or above, or
    /// shows a quality message below that. Gems open their detail page instead.
    /// </summary>
    void OnClickIntensify(Button btn, InventoryItem item)
    {
        if (item.EquipID != 0)
        {
            EquipItemNew equipNew = mEquip.GetEquipItemByEquipID(item.EquipID);
            if (equipNew != null && equipNew.EquipQuality >= (int)DBItemType.ItemQuality.IQ_GOLD)
            {
                mIsOpenOtherPage = true;
                JSONObject jo = new JSONObject();
                jo.AddField("overlp", true);
                jo.AddField("equipID", item.EquipID);
                jo.AddField("openType", (int)EquipStrengthType.BY_EQUIP);
                jo.AddField("openPart", (int)PartType.TYPE_REFINE);
                UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_STRENGTH, jo);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_REFINE_NEED_QUALITY"));
            }
        }
        else
        {
            mIsOpenOtherPage = true;
            JSONObject jo = new JSONObject();
            jo.AddField("overlp", true);
            jo.AddField("id", item.GemID);
            jo.AddField("opentype", (int)GemStrengthType.BY_GEM);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jo);
        }
    }

    /// <summary>
    /// Opens the strength part for equipment. For gems it opens the gem detail page, or shows the
    /// unlock text when the gem function is locked.
    /// </summary>
    void OnClickStrength(Button btn, InventoryItem item)
    {
        if (item.EquipID != 0)
        {
            mIsOpenOtherPage = true;
            JSONObject jo = new JSONObject();
            jo.AddField("overlp", true);
            jo.AddField("equipID", item.EquipID);
            jo.AddField("openType", (int)EquipStrengthType.BY_EQUIP);
            jo.AddField("openPart", (int)PartType.TYPE_STRENGTH);
            UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_STRENGTH, jo);
        }
        else
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Gem))
            {
                mIsOpenOtherPage = true;
                JSONObject jo = new JSONObject();
                jo.AddField("overlp", true);
                jo.AddField("id", item.GemID);
                jo.AddField("opentype", (int)GemStrengthType.BY_STRENGTH);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jo);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Gem));
            }
        }
    }

    void OnClickResetEquip(Button btn, InventoryItem item)
    {
        if (item.EquipID != 0)
        {
            JSONObject jo = new JSONObject();
            jo.AddField("equipid", item.EquipID);
            UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_RESET, jo);
        }
    }

    /// <summary>
    /// Equipment opens the melt-all page. Gems open the gem list on its melt part, subject to the
    /// gem function being unlocked.
    /// </summary>
    void OnClickMeltAll(Button btn, InventoryItem item)
    {
        if (item.EquipID != 0)
        {
            UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_MELT_ALL, null);
        }
        else
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Gem))
            {
                JSONObject jo = new JSONObject();
                jo.AddField("fromInventory", true);
                jo.AddField("openPart", (int)GemPart.TYPE_GEM_MELT);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEMLIST, jo);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Gem));
            }
        }
    }

    /// <summary>
    /// Locked equipment is refused with a message. Otherwise the melt materials are computed and
    /// passed to the confirmation step, which for gems is built from a one-gem list.
    /// </summary>
    void OnClickMelt(Button btn, InventoryItem item)
    {
        if (item.EquipID != 0)
        {
            EquipItemNew tempEquipItem = mEquip.GetEquipItemByEquipID(item.EquipID);
            if (tempEquipItem.LockState)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_LOCKED_MELT"));
            }
            else
            {
                List<VirtualItem> mMaterial = mEquip.GetMeltMeterials(tempEquipItem);
                OnClickDecideMelt(tempEquipItem, mMaterial);
            }
        }
        else if (item.GemID != 0)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Gem))
            {
                GemItem gemItem = mLocal.GemMgr.GetGem(item.GemID);
                if (gemItem != null)
                {
                    List<GemItem> siger = new List<GemItem>();
                    siger.Add(gemItem);
                    List<VirtualItem> mMaterial = mLocal.GemMgr.GetMeltMeterials(siger);
                    OnClickDecideMelt(gemItem, mMaterial);
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Gem));
            }
        }
    }

    /// <summary>
    /// Builds a red "Name*Count" list joined with "、", for example "A*2、B*5". Equipment whose ID is
    /// in mEquipMeltRemind is melted at once; any other opens a confirm dialog whose answer goes to
    /// OnClickDoMelt.
    /// </summary>
    void OnClickDecideMelt(EquipItemNew equip, List<VirtualItem> mMaterial)
    {
        string materialText = string.Empty;
        for (int i = 0; i < mMaterial.Count; i++)
        {
            materialText += string.Format("<color={0}>{1}</color>", ColorInfo.red, mMaterial[i].Name + "*" + mMaterial[i].Count);
            if (i < mMaterial.Count - 1)
            {
                materialText += string.Format("<color={0}>{1}</color>", ColorInfo.red, "、");
            }
        }

        if (!mEquipMeltRemind.Contains(equip.EquipID))
        {
            UIManager.Instance.MessageDialog
                        (string.Format(KeywordsMgr.T("MSG_EQUIP_IN_BAG_MELT"), equip.Name, materialText, ColorInfo.rank[equip.Quality - 1]),
                         KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"),
                         (x) => { OnClickDoMelt(x, equip, mMaterial); }, true);
        }
        else
        {
            List<EquipItemNew> idlist = new List<EquipItemNew>() { equip };
            int result = mEquip.RequestEquipItemMelt(idlist, mMaterial);
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }

    }
    /// <summary>
    /// The gem variant uses the materials only for the message. The request carries just the gem
    /// ID.
    /// </summary>
    void OnClickDecideMelt(GemItem gem, List<VirtualItem> mMaterial)
    {
        string materialText = string.Empty;
        for (int i = 0; i < mMaterial.Count; i++)
        {
            materialText += string.Format("<color={0}>{1}</color>", ColorInfo.red, mMaterial[i].Name + "*" + mMaterial[i].Count);
            if (i < mMaterial.Count - 1)
            {
                materialText += string.Format("<color={0}>{1}</color>", ColorInfo.red, "、");
            }
        }
        if (!mGemMeltRemind.Contains(gem.GemID))
        {
            UIManager.Instance.MessageDialog
                        (string.Format(KeywordsMgr.T("MSG_EQUIP_IN_BAG_MELT"), gem.Name, materialText, ColorInfo.rank[gem.Quality - 1]),
                         KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"),
                         (x) => { OnClickDoMelt(x, gem, mMaterial); }, true);
        }
        else
        {
            List<long> silders = new List<long>() { gem.GemID };
            int result = mLocal.GemMgr.RequestGemItemMelt(silders);
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// Only btnCode 1 sends the melt request; any other answer does nothing.
    /// </summary>
    void OnClickDoMelt(int btnCode, EquipItemNew equip, List<VirtualItem> mMaterial)
    {
        if (btnCode == 1)
        {
            List<EquipItemNew> idlist = new List<EquipItemNew>() { equip };
            int result = mEquip.RequestEquipItemMelt(idlist, mMaterial);
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    void OnClickDoMelt(int btnCode, GemItem gem, List<VirtualItem> mMaterial)
    {
        if (btnCode == 1)
        {
            List<long> silders = new List<long>() { gem.GemID };
            int result = mLocal.GemMgr.RequestGemItemMelt(silders);
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// Opens the source-finder page for mCurItem. Fragments add the combine count as needCount.
    /// Fellow entries whose fellow (looked up at item ID minus 10000) is not owned add the soul
    /// count needed for that fellow.
    /// </summary>
    void OnClickFindWay(Button btn)
    {
        InventoryItem item = null;
        item = mCurItem;

        JSONObject jObject = new JSONObject();
        jObject.AddField("ID", item.ID);
        jObject.AddField("overlap", true);
        if (item.Type == (int)DBItemType.ItemType.Chip)
        {
            int equipCombinNum = 1;
            EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(item.ID);
            if (equipCombin != null)
            {
                equipCombinNum = equipCombin.Cnt;
                jObject.AddField("needCount", equipCombinNum);
            }
        }
        else if (item.Type == (int)EItemType.FELLOW)
        {
            PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(item.ID - 10000);

            if (fellow == null)
            {
                fellow = PlayerActor.CreatePlayerActor(item.ID);
                jObject.AddField("needCount", fellow.SoulToFellow);
            }
        }
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jObject);
    }

    /// <summary>
    /// Front-button action, on the passed entry or on mCurItem when the parameter is null.
    /// Selective boxes and horns are handled first. Gem boxes, badge materials and crystal pieces
    /// fall to the final else, which uses them like chests. Every other type dispatches on
    /// InventoryType, with most branches checking UseLevel against the player's level first.
    /// </summary>
    public void OnClickUse(Button btn, object param)
    {
        InventoryItem item = null;
        if (param == null)
        {
            item = mCurItem;
        }
        else
        {
            item = param as InventoryItem;
        }

        if (item.Type == (int)DBItemType.ItemType.SEASILVERPOINT)
        {
            if (item.UseLevel > mLocal.Level)
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                 KeywordsMgr.T("BTN_OK"));
                return;
            }
            // A single selective box opens the choice page. Several open the quick page, which
            // also gets the count.
            if (item.Count == 1)
            {
                JSONObject jo = new JSONObject();
                jo.AddField("overlap", true);
                jo.AddField("boxID", item.ID);
                jo.AddField("title", item.Name);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SELECTIVE_BOX, jo);
            }else
            {
                JSONObject jo = new JSONObject();
                jo.AddField("overlap", true);
                jo.AddField("boxID", item.ID);
                jo.AddField("title", item.Name);
                jo.AddField("count",item.Count);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SELECTIVE_BOX_QUICK,jo);
            }
        }else if (item.Type == (int)DBItemType.ItemType.Horn)
        {
            mIsOpenOtherPage = true;
            JSONObject jo = new JSONObject();
            jo.AddField("itemID", item.ID);
            jo.AddField("itemType", item.Type);
            if (this.mLocal.Level >= item.UseLevel)
            {
                // Horns close every page first, then open the horn page as an overlap.
                UIManager.Instance.CloseAllPage();
                UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_HORN, jo);
            }
            else
            {
                UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HORN_LEVEL_DONTENOUGH"), item.UseLevel));
            }
        }
        else if (item.Type != (int)DBItemType.ItemType.GemBox && item.Type != (int)DBItemType.ItemType.BadgeMaterial && item.Type != (int)DBItemType.ItemType.CrystalPiece)
        {
            if (item.InventoryType == (int)InventoryType.Item)
            {
                // Hire-count items are used one at a time with no page.
                if (item.Type == (int)DBItemType.ItemType.IncreaseHireCount && item.IsUsable)
                {
                    int result = mInventory.RequestUseItem(item.Type, item.ID, 1, 0);
                    if (result == 0)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                }
                else if (item.Type == (int)DBItemType.ItemType.ClimbTower && item.IsUsable)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    mIsOpenOtherPage = true;
                    JSONObject jo = new JSONObject();
                    jo.AddField("overlap", true);
                    jo.AddField("itemId", item.ID);
                    UIManager.Instance.OpenPage(UIPageID.PAGE_INVENTORY_TOWER_ADD_COUNT, jo);
                }
                else if ((item.Type == (int)DBItemType.ItemType.Gift || item.Type == (int)DBItemType.ItemType.ItemBoxSell) && item.IsUsable)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Stamina gifts are compared against 10000. At or above it the use is refused.
                    // If the gift would pass it (stamina 9950 with a use value of 120 passes
                    // 9880), a confirm dialog routes through OnConfirmUseItem; otherwise one is
                    // used directly.
                    if (item.Type == (int)DBItemType.ItemType.Gift)
                    {
                        if (mLocal.CurrentStamina >= 10000)
                        {
                            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_USE_STAMINA_ITEM_OVERFLOW") + item.Name,
                                                             KeywordsMgr.T("BTN_OK"));
                            return;
                        }
                        if (mLocal.CurrentStamina > (10000 - item.UseValue))
                        {
                            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_USE_STAMINA_ITEM_OVERFLOW"),
                                                             KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"),
                                                             (x) => OnConfirmUseItem(x, item), true);
                            return;
                        }
                    }
                    int result = mInventory.RequestUseItem(item.Type, item.ID, 1, 0);
                    if (result == 0)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                }
                else if (item.ID == (int)DBItemType.ItemBoxID.CRYSTAL_PIECE_UPGRADE_STONE)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    else
                    {
                        UIManager.Instance.OpenPage(UIPageID.PAGE_INVENTORY_ENHANCE_CRYSTAL_PIECE, null);
                    }
                }
                else if (item.ID == (int)DBItemType.ItemBoxID.ITEM_ID_EXP_BOX)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    var jsobj = new JSONObject();
                    jsobj.AddField("shopType", (int)SupermarketTableEnum.SupermarketShopType.Tab_Other_Shop);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, jsobj);
                }
                else if (item.ID == (int)DBItemType.ItemBoxID.HELLO_FUN_CARD_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    var jo = new JSONObject();
                    jo.AddField("shopType", (int)SupermarketTableEnum.SupermarketShopType.Tab_Active_Shop);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, jo);
                }
                else if (item.ID == (int)DBItemType.ItemBoxID.STRENGTHEN_SCROLL_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }


                    if (UIManager.Instance.CheckFunction(FunctionID.Ship))
                    {
                        if (GameMgr.Instance.LocalPlayerInfo.Ship == null || GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip == null)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_NO_ACTIVE_SHIP"));
                            return;
                        }
                        // Once the sea battle data refreshes, UpdateSeaBattleActivity picks the
                        // page to show.
                        SeaBattleManager.Instance.RequestRefresh(-1, (res) =>
                        {
                            UpdateSeaBattleActivity();
                        });
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Ship));
                    }
                }
                else if (item.ID >= (int)DBItemType.ItemBoxID.FELLOW_RANK_ID_MIN
                    && item.ID <= (int)DBItemType.ItemBoxID.FELLOW_RANK_ID_MAX)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Looks for the first owned fellow whose quality-up materials include this ID
                    // and falls back to the first fellow. A null fellow list shows the "no fellow"
                    // message.
                    PlayerActor fellow = null;
                    bool bFind = false;
                    List<PlayerActor> fellows = mLocal.FellowInventory.GetAllFellow();
                    if (fellows != null)
                    {
                        fellow = fellows[0];
                        for (int i = 0; i < fellows.Count && !bFind; i++)
                        {
                            List<VirtualItem> evol_material_list = fellows[i].QualityData.Materials;
                            for (int j = 0; j < evol_material_list.Count && !bFind; j++)
                            {
                                if (evol_material_list[j].ID == item.ID)
                                {
                                    bFind = true;
                                    fellow = fellows[i];
                                }
                            }
                        }
                    }
                    if (fellow != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("ID", fellow.ID);
                        jo.AddField("opentype", (int)ActorDescribe.BY_QUALITY);
                        jo.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FELLOW_NOT_GO"));
                    }
                }
                else if (item.ID == (int)DBItemItemBox.IDENTITY_RESET_CARD_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Looks for the first gem whose quality-up materials at its current level
                    // include this ID, then opens that gem's strength view.
                    List<GemItem> gemItems = mLocal.GemMgr.AllGems;
                    GemItem curGemItem = null;
                    for (int i = 0; i < gemItems.Count; i++)
                    {
                        curGemItem = gemItems[i];
                        bool bFind = false;
                        List<VirtualItem> qualityUpMaterials = GemItem.GetQualityUpMaterial(curGemItem.ID, curGemItem.Level);
                        for (int j = 0; qualityUpMaterials != null && j < qualityUpMaterials.Count; j++)
                        {
                            if (qualityUpMaterials[j].ID == item.ID)
                            {
                                bFind = true;
                                curGemItem = gemItems[i];
                                break;
                            }
                        }
                        if (bFind)
                        {
                            break;
                        }
                    }
                    if (curGemItem != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlp", true);
                        jo.AddField("id", curGemItem.GemID);
                        jo.AddField("opentype", (int)GemStrengthType.BY_STRENGTH);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_GEM_NOT_GO"));
                    }

                }
                else if (item.ID == (int)DBItemItemBox.UPGRADE_POSITION_STONE_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Same search using the bless materials for each gem's level, then opens the
                    // gem view.
                    List<GemItem> gemItems = mLocal.GemMgr.AllGems;
                    GemItem curGemItem = null;
                    for (int i = 0; i < gemItems.Count; i++)
                    {
                        curGemItem = gemItems[i];
                        bool bFind = false;
                        List<VirtualItem> blessMaterials = GemItem.GetBlessMaterial(curGemItem.Level);
                        for (int j = 0; j < blessMaterials.Count; j++)
                        {
                            if (blessMaterials[j].ID == item.ID)
                            {
                                bFind = true;
                                curGemItem = gemItems[i];
                                break;
                            }
                            curGemItem = null;
                        }
                        if (bFind)
                        {
                            break;
                        }
                    }
                    if (curGemItem != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlp", true);
                        jo.AddField("id", curGemItem.GemID);
                        jo.AddField("opentype", (int)GemStrengthType.BY_GEM);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_GEM_NOT_GO"));
                    }

                }
                else if (item.ID == (int)DBItemItemBox.MATERIAL_EQUIP_GEM1_ID || item.ID == (int)DBItemItemBox.MATERIAL_EQUIP_GEM2_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    JSONObject jo = new JSONObject();
                    jo.AddField("opentype", 3);
                    UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_FORGE, jo);
                }
                else if (item.ID == (int)DBItemItemBox.ITEM_MATERIAL_WHITE_ID)
                {

                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Picks the first equipment whose strength materials include this ID, falling
                    // back to the first equipment, and opens its strength part.
                    List<EquipItemNew> equipItems = mEquip.AllEquipItem;
                    EquipItemNew equip = null;
                    if (equipItems.Count > 0)
                    {
                        equip = equipItems[0];
                    }
                    bool bFind = false;
                    for (int i = 0; i < equipItems.Count && !bFind; i++)
                    {
                        List<VirtualItem> strengthMt = equipItems[i].StrengthMaterials;
                        for (int j = 0; j < strengthMt.Count && !bFind; j++)
                        {
                            if (strengthMt[j].ID == item.ID)
                            {
                                bFind = true;
                                equip = equipItems[i];
                            }
                        }
                    }
                    if (equip != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlap", true);
                        jo.AddField("equipID", equip.EquipID);
                        jo.AddField("opentype", (int)EquipStrengthType.BY_EQUIP);
                        jo.AddField("openPart", (int)PartType.TYPE_STRENGTH);
                        UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_STRENGTH, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_EQUIP_NOT_GO"));
                    }
                }
                else if (item.ID >= DBItemItemBox.ITEM_ID_EQUIP_MAIN_BRONZE_STRENGTH_ID
                    && item.ID <= DBItemItemBox.ITEM_ID_EQUIP_MAIN_GOLD_STRENGTH_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    List<EquipItemNew> equipItems = mEquip.AllEquipItem;
                    EquipItemNew equip = null;
                    if (equipItems.Count > 0)
                    {
                        equip = equipItems[0];
                    }
                    bool bFind = false;
                    for (int i = 0; i < equipItems.Count && !bFind; i++)
                    {
                        List<VirtualItem> refineMt = equipItems[i].RefineMaterials;
                        for (int j = 0; j < refineMt.Count && !bFind; j++)
                        {
                            if (refineMt[j].ID == item.ID)
                            {
                                bFind = true;
                                equip = equipItems[i];
                            }
                        }
                    }
                    // Refine materials need a found piece with EquipQuality of at least 3 and the
                    // refine function unlocked; otherwise a message is shown.
                    if (equip != null && equip.EquipQuality >= 3 &&
                        UIManager.Instance.CheckFunction(FunctionID.EquipRefine))
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlap", true);
                        jo.AddField("equipID", equip.EquipID);
                        jo.AddField("opentype", (int)EquipStrengthType.BY_EQUIP);
                        jo.AddField("openPart", (int)PartType.TYPE_REFINE);
                        UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_STRENGTH, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_EQUIP_NOT_REFINE_GO"));
                    }
                }
                else if (item.ID >= DBItemItemBox.ITEM_ENCHANT_PREMIUM_STAR_ID_MIN
                    && item.ID <= DBItemItemBox.ITEM_ENCHANT_PREMIUM_STAR_ID_MAX)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Enchant star items open the team selection page on the enchant tab.
                    mIsOpenOtherPage = true;
                    JSONObject jo = new JSONObject();
                    jo.AddField("openIndex", (int)TabType.ENCHANT);
                    jo.AddField("skipCloseAnimation", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jo);
                }
                else if (item.ID >= DBItemItemBox.ITEM_ID_EQUIP_ESSENSECRYSTAL_MIN
                    && item.ID <= DBItemItemBox.ITEM_ID_EQUIP_ESSENSECRYSTAL_MAX)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    mIsOpenOtherPage = true;
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE, null);
                }
                else if (item.ID == DBItemItemBox.ITEM_MATERIAL_HEROEXP_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    // Picks the first fellow whose potential is not all at maximum, falling back
                    // to the first fellow. The detail page opens only while the promote function
                    // is unlocked.
                    PlayerActor fellow = null;
                    List<PlayerActor> fellows = mLocal.FellowInventory.GetAllFellow();
                    if (fellows != null && fellows.Count > 0)
                    {
                        fellow = fellows[0];
                        for (int i = 0; i < fellows.Count; i++)
                        {
                            if (!fellows[i].PotentialData.IsAllAttrMax())
                            {
                                fellow = fellows[i];
                                break;
                            }
                        }
                    }
                    if (fellow != null && UIManager.Instance.CheckFunction(UIPageID.PAGE_PROMOTE))
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("ID", fellow.ID);
                        jo.AddField("opentype", 3);
                        jo.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FELLOW_NOT_GO"));
                    }
                }
                else if (item.ID == (int)DBItemItemBox.TOP_UP_CARD_ID)
                {
                    // Top-up cards open the forge page only when the ship function is unlocked,
                    // and otherwise do nothing.
                    if (UIManager.Instance.CheckFunction(FunctionID.Ship))
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_FORGE, jo);
                    }
                }
				else if (item.Type == (int)DBItemType.ItemType.BadgeTreasure)
                {
                    if (!UIManager.Instance.CheckFunction(FunctionID.BadgeSystem))
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_NO_OPEN_BADGE"));
                        return;
                    }
                    // Takes the active team, or the first preset when none is active, and looks
                    // for team badges with at least 4 stars; the first one without an enchant
                    // opens the badge detail on the one-key enchant tab. Without a 4-star team
                    // badge, the whole badge list is searched for one.
                    BadgeItem targetBadgeItem = null;
                    FightTeamData fightTeamData = mLocal.FightTeamData;
                    FightTeamPrefab fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
                    if (null == fightTeamPrefab)
                    {
                        fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
                    }
                    PlayerActor[] actorList = fightTeamPrefab.Actors;
                    if (actorList != null && actorList.Length > 0)
                    {
                        BadgeItem strong4BI = null;
                        for (int i = 0; i < actorList.Length; ++i)
                        {
                            PlayerActor actor = actorList[i];
                            targetBadgeItem = actor == null ? null : BadgeManager.Instance.GetEquipBadgeItemByFellowID(actor.ID);
                            if (targetBadgeItem != null && targetBadgeItem.Star >= 4)
                            {
                                if (strong4BI == null)
                                {
                                    strong4BI = targetBadgeItem;
                                }
                                if (targetBadgeItem.EnchantId == 0)
                                {
                                    JSONObject jo = new JSONObject();
                                    jo.AddField("item", targetBadgeItem.InstanceId);
                                    jo.AddField("tab", (int)EBadgeEnchant.OneKeyEnchant);
                                    UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_DETAIL, jo);
                                    break;
                                }
                            }
                        }
                        if (strong4BI != null)
                        {
                            var jo = new JSONObject();
                            jo.AddField("item", strong4BI.InstanceId);
                            jo.AddField("tab", (int)EBadgeEnchant.OneKeyEnchant);
                            UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_DETAIL, jo);
                        }
                        else
                        {
                            List<BadgeItem> allBadgeItems = BadgeManager.Instance.BadgeItems;
                            for (int i = 0; i < allBadgeItems.Count; ++i)
                            {
                                if (allBadgeItems[i].Star >= 4)
                                {
                                    var jo = new JSONObject();
                                    jo.AddField("item", allBadgeItems[i].InstanceId);
                                    jo.AddField("tab", (int)EBadgeEnchant.OneKeyEnchant);
                                    UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BADGE_DETAIL, jo);
                                    break;
                                }
                            }
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_BADGE_IS_NULL"));
                        }
                    }
                }
                else if (item.ID == (int)DBItemItemBox.ITEM_ID_EQUIP_STONE_ADD_CONSUMPTION)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    var jsobj = new JSONObject();
                    jsobj.AddField("shopType", (int)SupermarketTableEnum.SupermarketShopType.Decoration_Shop);
                    jsobj.AddField("showTab",(int)SupermarketTableEnum.DecorationShopType.Magic_Block);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, jsobj);
                }
                // Checked after the chain above, whichever branch ran. Equipment packs open the
                // sell dialog at the full count, and headpieces are used directly.
                if (item.Type == (int)DBItemType.ItemType.EquipPackSell)
                {
                    OnBtnOpenSell(true);
                }
                else if (item.Type == (int)DBItemType.ItemType.FellowHeadpiece)
                {
                    int result = mInventory.RequestUseItem(item.Type, item.ID, 1, 0);
                    if (result == 0)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                }
            }
            else if (item.InventoryType == (int)InventoryType.Fellow)
            {
                string idText;
                int itemId = item.ID;
                idText = itemId.ToString();
                // Same ID rule as in FillInfoItemBottom: the digits after the first give the
                // fellow ID.
                int fellowId = int.Parse(idText.Substring(1, idText.Length - 1));
                PlayerActor fellow = mLocal.FellowInventory.GetFellow(fellowId);
                // A fellow not yet owned is requested when CanAddFellow allows it, and its ID is
                // kept for OnMsgFellowGet. An owned fellow below 18 stars opens the soul view, and
                // at 18 stars a full message shows instead.
                if (fellow == null)
                {
                    if (PlayerActorUtil.CanAddFellow(fellowId))
                    {
                        int result = mLocal.FellowInventory.RequestAddFellow(fellowId);
                        if (result == 0)
                        {
                            mAnimActionId = UIManager.Instance.PopupAnimLoading();
                        }
                        mRequestFellowID = fellowId;
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SOUL_NOT_ENOUGH"));
                    }
                }
                else if (fellow.Star < 18)
                {
                    mIsOpenOtherPage = true;
                    JSONObject jo = new JSONObject();
                    jo.AddField("ID", fellow.ID);
                    jo.AddField("opentype", (int)ActorDescribe.BY_SOUL);
                    jo.AddField("skipCloseAnimation", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jo);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FELLOW_STAR_FULL"));
                }
            }
            else if (item.InventoryType == (int)InventoryType.Equip)
            {
                // Scans the first five team slots of the active or first preset. It stops at a
                // member missing this piece's slot or at an empty slot, and opens the team page at
                // the resulting index.
                bool bEmpetyPlace = false;
                int index = 0;
                FightTeamData fightTeamData = mLocal.FightTeamData;
                FightTeamPrefab fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
                if (null == fightTeamPrefab)
                {
                    fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
                }
                TeamMember[] teamMembers = fightTeamPrefab.TeamActors;
                for (int i = 0; i < 5 && !bEmpetyPlace; i++)
                {
                    TeamMember tm = teamMembers[i];
                    if (tm != null && tm.Actor != null)
                    {
                        if (item.Type == (int)InventoryType.Equip)
                        {
                            // A temporary equipment object is built from the item ID only to read
                            // its EquipSeq. Seq 1 maps to EquipmentNew[0].
                            EquipItemNew equip = new EquipItemNew(item.ID, 1);
                            if (tm.Actor.EquipmentNew[equip.EquipSeq - 1] == null)
                            {
                                bEmpetyPlace = true;
                                index = i;
                            }
                        }
                    }
                    else
                    {
                        bEmpetyPlace = true;
                    }
                }
                mIsOpenOtherPage = true;
                JSONObject jo = new JSONObject();
                jo.AddField("openIndex", index);
                jo.AddField("skipCloseAnimation", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jo);
            }
            else if (item.InventoryType == (int)InventoryType.Gem)
            {
                bool bEmpetyPlace = false;
                int index = 0;
                FightTeamData fightTeamData = mLocal.FightTeamData;
                FightTeamPrefab fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
                if (null == fightTeamPrefab)
                {
                    fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
                }
                TeamMember[] teamMembers = fightTeamPrefab.TeamActors;
                for (int i = 0; i < 5 && !bEmpetyPlace; i++)
                {
                    TeamMember tm = teamMembers[i];
                    if (tm != null && tm.Actor != null)
                    {
                        // Gems use the same scan, testing whether the member has no gem.
                        if (item.Type == (int)EItemType.GEM)
                        {
                            if (tm.Actor.Gem == null)
                            {
                                bEmpetyPlace = true;
                                index = i;
                            }
                        }
                    }
                    else
                    {
                        bEmpetyPlace = true;
                    }
                }
                mIsOpenOtherPage = true;
                JSONObject jo = new JSONObject();
                jo.AddField("openIndex", index);
                jo.AddField("skipCloseAnimation", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jo);
            }
            else if (item.InventoryType == (int)InventoryType.Badge)
            {
                if (item.UseLevel > mLocal.Level)
                {
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                     KeywordsMgr.T("BTN_OK"));
                    return;
                }
                // Badges open the team page at the first member without an equipped badge. The
                // badge-system check comes after the search and blocks the page when the function
                // is locked.
                int index = 0;
                FightTeamData fightTeamData = mLocal.FightTeamData;
                FightTeamPrefab fightTeamPrefab = fightTeamData.CurrentActiveTeamPrefab;
                if (null == fightTeamPrefab)
                {
                    fightTeamPrefab = fightTeamData.FightTeamPrefabs[0];
                }
                if (null != fightTeamPrefab)
                {
                    PlayerActor[] actorList = fightTeamPrefab.Actors;
                    if (actorList != null && actorList.Length > 0)
                    {
                        for (int i = 0; i < actorList.Length; ++i)
                        {
                            PlayerActor actor = actorList[i];
                            BadgeItem targetBadgeItem = actor == null ? null : BadgeManager.Instance.GetEquipBadgeItemByFellowID(actor.ID);
                            if (targetBadgeItem == null)
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                }
                if (!UIManager.Instance.CheckFunction(FunctionID.BadgeSystem))
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_NO_OPEN_BADGE"));
                    return;
                }
                mIsOpenOtherPage = true;
                var jo = new JSONObject();
                jo.AddField("openIndex", index);
                jo.AddField("skipCloseAnimation", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jo);

            }
            else if (item.InventoryType == (int)InventoryType.Props)
            {
                // Fragments open the combine dialog. The other props branches follow the same
                // redirects as in the Item branch.
                if (item.Type == (int)DBItemType.ItemType.Chip)
                {
                    OnBtnEquipPiece();
                }
                else if (item.ID == (int)DBItemType.ItemBoxID.CRYSTAL_PIECE_UPGRADE_STONE)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    UIManager.Instance.OpenPage(UIPageID.PAGE_INVENTORY_ENHANCE_CRYSTAL_PIECE, null);
                }
                else if (item.ID == (int)DBItemType.ItemBoxID.ITEM_ID_EXP_BOX)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    var shopObj = new JSONObject();
                    shopObj.AddField("shopType", (int)SupermarketTableEnum.SupermarketShopType.Tab_Other_Shop);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SHOP, shopObj);
                }
                else if (item.ID >= (int)DBItemType.ItemBoxID.FELLOW_RANK_ID_MIN
                    && item.ID <= (int)DBItemType.ItemBoxID.FELLOW_RANK_ID_MAX)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    PlayerActor rankFellow = null;
                    List<PlayerActor> allFellows = mLocal.FellowInventory.GetAllFellow();
                    if (allFellows != null && allFellows.Count > 0)
                    {
                        rankFellow = allFellows[0];
                        for (int i = 0; i < allFellows.Count; i++)
                        {
                            bool found = false;
                            List<VirtualItem> qualityMaterials = allFellows[i].QualityData.Materials;
                            for (int j = 0; j < qualityMaterials.Count; j++)
                            {
                                if (qualityMaterials[j].ID == item.ID)
                                {
                                    found = true;
                                    rankFellow = allFellows[i];
                                    break;
                                }
                            }
                            if (found)
                            {
                                break;
                            }
                        }
                    }
                    if (rankFellow != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("ID", rankFellow.ID);
                        jo.AddField("opentype", (int)ActorDescribe.BY_QUALITY);
                        jo.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FELLOW_NOT_GO"));
                    }
                }
                else if (item.ID == (int)DBItemItemBox.IDENTITY_RESET_CARD_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    List<GemItem> allGems = mLocal.GemMgr.AllGems;
                    GemItem targetGem = null;
                    for (int i = 0; i < allGems.Count; i++)
                    {
                        targetGem = allGems[i];
                        bool found = false;
                        List<VirtualItem> upMaterials = GemItem.GetQualityUpMaterial(targetGem.ID, targetGem.Level);
                        for (int j = 0; j < upMaterials.Count; j++)
                        {
                            if (upMaterials[j].ID == item.ID)
                            {
                                found = true;
                                targetGem = allGems[i];
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                    if (targetGem != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlp", true);
                        jo.AddField("id", targetGem.GemID);
                        jo.AddField("opentype", (int)GemStrengthType.BY_STRENGTH);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_GEM_NOT_GO"));
                    }
                }
                else if (item.ID == (int)DBItemItemBox.UPGRADE_POSITION_STONE_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    List<GemItem> allGems = mLocal.GemMgr.AllGems;
                    GemItem targetGem = null;
                    for (int i = 0; i < allGems.Count; i++)
                    {
                        targetGem = allGems[i];
                        bool found = false;
                        List<VirtualItem> blessMaterials = GemItem.GetBlessMaterial(targetGem.Level);
                        for (int j = 0; j < blessMaterials.Count; j++)
                        {
                            if (blessMaterials[j].ID == item.ID)
                            {
                                found = true;
                                targetGem = allGems[i];
                                break;
                            }
                            targetGem = null;
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                    if (targetGem != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlp", true);
                        jo.AddField("id", targetGem.GemID);
                        jo.AddField("opentype", (int)GemStrengthType.BY_GEM);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_DETAIL_INFO, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_GEM_NOT_GO"));
                    }
                }
                else if (item.ID == (int)DBItemItemBox.MATERIAL_EQUIP_GEM1_ID || item.ID == (int)DBItemItemBox.MATERIAL_EQUIP_GEM2_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    PlayerActor skillFellow = null;
                    List<PlayerActor> allFellows = mLocal.FellowInventory.GetAllFellow();
                    if (allFellows != null && allFellows.Count > 0)
                    {
                        skillFellow = allFellows[0];
                        for (int i = 0; i < allFellows.Count; i++)
                        {
                            bool found = false;
                            // Only fellows whose role mark is "S" are checked for skill materials
                            // at their ultra-skill level.
                            if (allFellows[i].RoleMarkStr == "S")
                            {
                                List<ItemData> skillMaterials = SkillInfo.Instance.GetSkillUpMaterials(allFellows[i].RoleMark, allFellows[i].UltraSkill.Level, 3);
                                for (int j = 0; skillMaterials != null && j < skillMaterials.Count; j++)
                                {
                                    if (skillMaterials[j].ID == item.ID)
                                    {
                                        found = true;
                                        skillFellow = allFellows[i];
                                        break;
                                    }
                                }
                            }
                            if (found)
                            {
                                break;
                            }
                        }
                    }
                    if (skillFellow != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("ID", skillFellow.ID);
                        jo.AddField("opentype", 2);
                        jo.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FELLOW_NOT_GO"));
                    }
                }
                else if (item.ID == (int)DBItemItemBox.ITEM_MATERIAL_WHITE_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    List<EquipItemNew> allEquips = mEquip.AllEquipItem;
                    EquipItemNew targetEquip = null;
                    if (allEquips.Count > 0)
                    {
                        targetEquip = allEquips[0];
                    }
                    bool found = false;
                    for (int i = 0; i < allEquips.Count && !found; i++)
                    {
                        List<VirtualItem> strengthMaterials = allEquips[i].StrengthMaterials;
                        for (int j = 0; j < strengthMaterials.Count && !found; j++)
                        {
                            if (strengthMaterials[j].ID == item.ID)
                            {
                                found = true;
                                targetEquip = allEquips[i];
                            }
                        }
                    }
                    if (targetEquip != null)
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlap", true);
                        jo.AddField("equipID", targetEquip.EquipID);
                        jo.AddField("opentype", (int)EquipStrengthType.BY_EQUIP);
                        jo.AddField("openPart", (int)PartType.TYPE_STRENGTH);
                        UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_STRENGTH, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_EQUIP_NOT_GO"));
                    }
                }
                else if (item.ID >= DBItemItemBox.ITEM_ID_EQUIP_MAIN_BRONZE_STRENGTH_ID
                    && item.ID <= DBItemItemBox.ITEM_ID_EQUIP_MAIN_GOLD_STRENGTH_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    List<EquipItemNew> allEquips = mEquip.AllEquipItem;
                    EquipItemNew targetEquip = null;
                    if (allEquips.Count > 0)
                    {
                        targetEquip = allEquips[0];
                    }
                    bool found = false;
                    for (int i = 0; i < allEquips.Count && !found; i++)
                    {
                        List<VirtualItem> refineMaterials = allEquips[i].RefineMaterials;
                        for (int j = 0; j < refineMaterials.Count && !found; j++)
                        {
                            if (refineMaterials[j].ID == item.ID)
                            {
                                found = true;
                                targetEquip = allEquips[i];
                            }
                        }
                    }
                    if (targetEquip != null && targetEquip.EquipQuality >= 3 &&
                        UIManager.Instance.CheckFunction(FunctionID.EquipRefine))
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("overlap", true);
                        jo.AddField("equipID", targetEquip.EquipID);
                        jo.AddField("opentype", (int)EquipStrengthType.BY_EQUIP);
                        jo.AddField("openPart", (int)PartType.TYPE_REFINE);
                        UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_STRENGTH, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_EQUIP_NOT_REFINE_GO"));
                    }
                }
                else if (item.ID == DBItemItemBox.ITEM_MATERIAL_HEROEXP_ID)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    PlayerActor potentialFellow = null;
                    List<PlayerActor> allFellows = mLocal.FellowInventory.GetAllFellow();
                    if (allFellows != null && allFellows.Count > 0)
                    {
                        potentialFellow = allFellows[0];
                        for (int i = 0; i < allFellows.Count; i++)
                        {
                            if (!allFellows[i].PotentialData.IsAllAttrMax())
                            {
                                potentialFellow = allFellows[i];
                                break;
                            }
                        }
                    }
                    if (potentialFellow != null && UIManager.Instance.CheckFunction(UIPageID.PAGE_PROMOTE))
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        jo.AddField("ID", potentialFellow.ID);
                        jo.AddField("opentype", 3);
                        jo.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jo);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FELLOW_NOT_GO"));
                    }
                }
                else if (item.Type == (int)DBItemType.ItemType.GemMaterial)
                {
                    if (item.UseLevel > mLocal.Level)
                    {
                        UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                         KeywordsMgr.T("BTN_OK"));
                        return;
                    }
                    if (UIManager.Instance.CheckFunction(FunctionID.Gem))
                    {
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEMLIST, null);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
                    }
                }
                else if (item.Type == (int)DBItemType.ItemType.ShipMaterial)
                {
                    if (UIManager.Instance.CheckFunction(FunctionID.Ship))
                    {
                        mIsOpenOtherPage = true;
                        JSONObject jo = new JSONObject();
                        UIManager.Instance.OpenPage(UIPageID.PAGE_EQUIP_FORGE, jo);
                    }
                    else
                    {
                        string lockDes = mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Ship) + KeywordsMgr.T("MSG_SHIPYARD");
                        UIManager.Instance.MessagePopUp(lockDes);
                    }
                }
            }
            else if (item.InventoryType == (int)InventoryType.LevelBox && mLocal.Level >= item.UseLevel)
            {
                mInventory.RequestUseLevelBox(item.ID);
            }
        }
        else
        {
            // Gem boxes, badge materials and crystal pieces: several open the quantity dialog in
            // use mode, and a single one is used at once.
            if (item.UseLevel > mLocal.Level)
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_FELLOWEXP_PAGE_PERMISSION_DENIED"),
                                                 KeywordsMgr.T("BTN_OK"));
                return;
            }
            if (item.Count > 1)
            {
                OnBtnOpenUse();
            }
            else
            {
                int result = mInventory.RequestUseChestItem(item.Type, item.ID, 1);
                if (result == 0)
                {
                    this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
        }
    }

    /// <summary>
    /// The parameter is the crystal's item ID, bound when FillInfoItemBottom wired the button.
    /// </summary>
    void OnClickCrystalCombine(object param)
    {
        var jsobj = new JSONObject();
        jsobj.AddField("crystalID", (int)param);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE, jsobj);
    }
    /// <summary>
    /// Confirm callback of the stamina warning; only btnCode 1 uses one item.
    /// </summary>
    void OnConfirmUseItem(int btnCode, InventoryItem item)
    {
        if (btnCode == 1)
        {
            int result = mInventory.RequestUseItem(item.Type, item.ID, 1, 0);
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// Continues a running activity that is at the ExchangeShip step, and otherwise opens the sea
    /// battle page. The page is then opened again with an empty JSON object in both cases.
    /// </summary>
    public void UpdateSeaBattleActivity()
    {
        if (SeaBattleManager.Instance.ActivityId == 0 ||
            SeaBattleManager.Instance.Step != (int)E_SeaBattleStep.ExchangeShip)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE, null);
        }
        else
        {
            SeaBattleManager.Instance.ContinueActivity();
        }
        var jsobj = new JSONObject();
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE, jsobj);
    }

    /// <summary>
    /// On success the grid is refreshed before the fellow-get page opens for mRequestFellowID.
    /// </summary>
    void OnMsgFellowGet(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading((mAnimActionId));
        var result = (int)evt.Data;
        if (result == 0)
        {
            FreshItems();
            JSONObject jo = new JSONObject();
            jo.AddField("overlap", true);
            jo.AddField("fellowID", mRequestFellowID);
            UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, jo);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }
    void OnMsgEquipGetClose(CoreEvent evt)
    {
    }
    /// <summary>
    /// Combine reply. On the All tab the saved selection index moves one place forward before the
    /// refresh. On success a popup shows the combined equipment with the equipment's
    /// EquipCombineNum as its count.
    /// </summary>
    void OnMsgEquipGet(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        var result = (int)evt.Data;
        if (result == 0)
        {
            if (mCurrentTabIndex == 0)
            {
                mCurrentSelectItemIndex++;
            }
            FreshItems();
            EquipTable equipItem = DataTableMgr.Instance.GetEquipTable(mCombineEquipID);
            if (equipItem != null)
            {
                var item = VirtualItem.Creator(mCombineEquipID);
                if (item != null)
                {
                    item.Count = mEquip.EquipCombineNum;
                    Log.d("装备有" + item.Count);
                    UIMessage.Instance.MessagePopUp(item);
                }
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    /// <summary>
    /// A successful melt refreshes the currency menu and the grid.
    /// </summary>
    void OnMeltSuccess(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading((mAnimActionId));
        var result = (int)evt.Data;
        if (result == 0)
        {
            FillTopMenu();
            FreshItems();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    /// <summary>
    /// Opens the dialog in sell mode. The boxed bool says whether to start at the full count.
    /// </summary>
    void OnBtnOpenSell(object param)
    {
        mSellOrUse = 1;
        bool isMax = (bool)param;
        ActiveGo(mCommonInfoGo);
        FillSellItemInfo(isMax);
    }

    /// <summary>
    /// Opens the dialog in combine mode for the selected fragment. It shows how many combines the
    /// held count allows (65 held with Cnt 30 gives 2 times, 30 gives 1 time) and wires confirm to
    /// OnBtnCombineEquip.
    /// </summary>
    void OnBtnEquipPiece()
    {
        ActiveGo(mCommonInfoGo);
        mSellOrUse = 2;
        mSellNum = 1;
        if (mInput != null)
        {
            mInput.text = "1";
        }

        GameObject itemGo = FindElementGo(mCommonInfoGo, "ImgFrame/GrpItem");
        Image icon = FindElement<Image>(itemGo, "Item/ImgIcon");
        Image frame = FindElement<Image>(itemGo, "Item/ImgFrame");
        UIUtility.FillIcon(this.mCurItem, icon);
        UIUtility.FillFrame(this.mCurItem, frame);
        if (icon != null)
        {
            icon.raycastTarget = true;
            Button btnIcon = icon.GetComponent<Button>();
            if (btnIcon == null)
            {
                btnIcon = icon.gameObject.AddComponent<Button>();
            }
            RemoveAllButtonListeners(btnIcon);
            AddButtonEventListener(btnIcon, OnClickIcon, this.mCurItem);
        }

        Text name = FindElement<Text>(itemGo, "Name");
        FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurItem.Quality - 1], mCurItem.Name));

        Text amountText = FindElement<Text>(itemGo, "Amount");
        if (amountText != null)
        {
            ActiveGo(amountText.gameObject);
            int itemNum = mLocal.Inventory.GetItemQuantity(mCurItem.ID);
            EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(mCurItem.ID);
            int needCount = 0;
            if (equipCombin != null)
            {
                needCount = equipCombin.Cnt;
            }
            if (needCount == 0)
            {
                FillText(amountText, KeywordsMgr.T("MSG_SHOP_HAVE") + itemNum);
            }
            else
            {
                int useTime = itemNum / needCount;
                if (useTime == 1)
                {
                    FillText(amountText, "Can be composed " + useTime + " time");
                }
                else
                {
                    FillText(amountText, "Can be composed " + useTime + " times");
                }
            }

        }

        GameObject price = FindElementGo(itemGo, "Item/LblNumber");
        DisActiveGo(price);
        GameObject cost = FindElementGo(itemGo, "GrpOneCost");
        DisActiveGo(cost);

        GameObject inventoryDesc = FindElementGo(itemGo, "Tips");
        ActiveGo(inventoryDesc);
        Text inventoryDescText = FindElement<Text>(itemGo, "Tips");
        FillText(inventoryDescText, mCurItem.Description);

        Button btnOK = FindElement<Button>(mCommonInfoGo, "ImgFrame/BtnBuy");
        RemoveAllButtonListeners(btnOK);
        AddButtonEventListener(btnOK, OnBtnCombineEquip);

        // Applies the mode layout. In combine mode this sets the Compound label and a limit of
        // min(50, count / Cnt).
        FillInfoBottom();
    }

    /// <summary>
    /// Shows the cover, then returns at once if a UIEquipGetPage object exists under GameUIRoot.
    /// Otherwise it sends a combine of mSellNum when the held count reaches the table's Cnt,
    /// remembers the target for the popup, and closes the dialog.
    /// </summary>
    void OnBtnCombineEquip()
    {
        ActiveGo(mBgCover);
        this.mCoverFlag = true;

        var ge = GameObject.Find("GameUIRoot").transform.Find("UIEquipGetPage");
        InventoryItem item = null;
        item = mCurItem;
        if (ge != null)
        {
            return;
        }
        int ID = item.ID;
        int needCount = 0;
        EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(ID);
        if (equipCombin != null)
        {
            needCount = equipCombin.Cnt;
            if (item.Count >= needCount)
            {
                mCombineEquipID = equipCombin.CombineTargetID;
                int result = mEquip.RequestEquipCombine(ID, mSellNum);
                if (result == 0)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SOUL_NOT_ENOUGH"));
            }
        }
        DisActiveGo(mCommonInfoGo);
    }

    /// <summary>
    /// Opens the dialog in use mode for boxes, showing the held count, and wires confirm to
    /// OnBtnUseBox.
    /// </summary>
    void OnBtnOpenUse()
    {
        ActiveGo(mCommonInfoGo);
        mSellOrUse = 2;
        mSellNum = 1;
        if (mInput != null)
        {
            mInput.text = "1";
        }

        GameObject itemGo = FindElementGo(mCommonInfoGo, "ImgFrame/GrpItem");
        Image icon = FindElement<Image>(itemGo, "Item/ImgIcon");
        Image frame = FindElement<Image>(itemGo, "Item/ImgFrame");
        UIUtility.FillIcon(this.mCurItem, icon);
        UIUtility.FillFrame(this.mCurItem, frame);
        if (icon != null)
        {
            icon.raycastTarget = true;
            Button btnIcon = icon.GetComponent<Button>();
            if (btnIcon == null)
            {
                btnIcon = icon.gameObject.AddComponent<Button>();
            }
            RemoveAllButtonListeners(btnIcon);
            AddButtonEventListener(btnIcon, OnClickIcon, this.mCurItem);
        }

        Text name = FindElement<Text>(itemGo, "Name");
        FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurItem.Quality - 1], mCurItem.Name));

        Text amountText = FindElement<Text>(itemGo, "Amount");
        if (amountText != null)
        {
            ActiveGo(amountText.gameObject);
            int itemNum = mLocal.Inventory.GetItemQuantity(mCurItem.ID);
            FillText(amountText, KeywordsMgr.T("MSG_SHOP_HAVE") + itemNum);
        }

        GameObject price = FindElementGo(itemGo, "Item/LblNumber");
        DisActiveGo(price);
        GameObject cost = FindElementGo(itemGo, "GrpOneCost");
        DisActiveGo(cost);

        GameObject inventoryDesc = FindElementGo(itemGo, "Tips");
        ActiveGo(inventoryDesc);
        Text inventoryDescText = FindElement<Text>(itemGo, "Tips");
        FillText(inventoryDescText, mCurItem.Description);

        Button btnOK = FindElement<Button>(mCommonInfoGo, "ImgFrame/BtnBuy");
        RemoveAllButtonListeners(btnOK);
        AddButtonEventListener(btnOK, OnBtnUseBox);

        FillInfoBottom();
    }

    /// <summary>
    /// Shows the cover, clears the level-box front button's listeners, then requests mSellNum uses
    /// of the current box and closes the dialog.
    /// </summary>
    void OnBtnUseBox()
    {
        ActiveGo(mBgCover);
        this.mCoverFlag = true;

        Button btnOK = FindElement<Button>(mInfoPanel, "ImgBasicInfoBG/GrpLevelBox/BtnFront");
        RemoveAllButtonListeners(btnOK);
        int result = mInventory.RequestUseChestItem(mCurItem.Type, mCurItem.ID, mSellNum);
        if (result == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        DisActiveGo(mCommonInfoGo);
    }

    /// <summary>
    /// Shows the detail tooltip at the icon for the entry bound when the dialog was filled.
    /// </summary>
    void OnClickIcon(Button btn, object param)
    {
        VirtualItem entry = (VirtualItem)param;
        UIMessage.Instance.ShowDetailInfo(entry, btn.GetComponent<RectTransform>());

    }

    /// <summary>
    /// Fills the dialog for a sale, starting at the full count or at 1. The unit price shows with a
    /// gold icon. The held-count line is hidden for equipment, gems and badges.
    /// </summary>
    void FillSellItemInfo(bool isMax)
    {
        int max = 1;
        if (isMax)
        {
            max = mCurItem.Count;
        }
        if (mInput != null)
        {
            mInput.text = string.Empty + max;
            mSellNum = max;
        }

        GameObject itemGo = FindElementGo(mCommonInfoGo, "ImgFrame/GrpItem");
        Image icon = FindElement<Image>(itemGo, "Item/ImgIcon");
        Image frame = FindElement<Image>(itemGo, "Item/ImgFrame");
        Text name = FindElement<Text>(itemGo, "Name");
        GameObject price = FindElementGo(itemGo, "Item/LblNumber");
        Text amountText = FindElement<Text>(itemGo, "Amount");
        Text cost = FindElement<Text>(itemGo, "GrpOneCost/Amount");
        Image coin = FindElement<Image>(itemGo, "GrpOneCost/Coin");
        FillImage(coin, "res/atlas_common", "icon_gold");

        UIUtility.FillIcon(this.mCurItem, icon);
        UIUtility.FillFrame(this.mCurItem, frame);
        if (icon != null)
        {
            icon.raycastTarget = true;
            Button btnIcon = icon.GetComponent<Button>();
            if (btnIcon == null)
            {
                btnIcon = icon.gameObject.AddComponent<Button>();
            }
            RemoveAllButtonListeners(btnIcon);
            AddButtonEventListener(btnIcon, OnClickIcon, this.mCurItem);
        }
        GameObject sellPrice = FindElementGo(itemGo, "GrpOneCost");
        ActiveGo(sellPrice);
        GameObject inventoryDesc = FindElementGo(itemGo, "Tips");
        DisActiveGo(inventoryDesc);

        FillText(cost, mCurItem.SellPrice);
        FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurItem.Quality - 1], mCurItem.Name));
        if (price != null)
        {
            DisActiveGo(price);
        }
        if (amountText != null)
        {
            if (mCurItem.Type == (int)EItemType.EQUIP || mCurItem.Type == (int)EItemType.GEM || mCurItem.Type == (int)EItemType.BADGE_ITEM)
            {
                DisActiveGo(amountText.gameObject);
            }
            else
            {
                ActiveGo(amountText.gameObject);
                int itemNum = mLocal.Inventory.GetItemQuantity(mCurItem.ID);
                int needCount = 0;
                if (mCurItem.Type == (int)DBItemType.ItemType.Chip)
                {
                    EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(mCurItem.ID);
                    if (equipCombin != null)
                    {
                        needCount = equipCombin.Cnt;
                    }
                }
                else if (mCurItem.Type == (int)EItemType.FELLOW
                    && GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurItem.ID - 10000) == null)
                {
                    PlayerActor fellow = PlayerActor.CreatePlayerActor(mCurItem.ID);
                    needCount = fellow.SoulToFellow;
                }
                if (needCount == 0)
                {
                    FillText(amountText, KeywordsMgr.T("MSG_SHOP_HAVE") + itemNum);
                }
                else
                {
                    // With a need count, the held amount turns red while short: 12 held of 30
                    // shows a red 12, then "/30".
                    if (needCount <= itemNum)
                    {
                        FillText(amountText, KeywordsMgr.T("MSG_SHOP_HAVE") + itemNum + "/" + needCount);
                    }
                    else
                    {
                        FillText(amountText, KeywordsMgr.T("MSG_SHOP_HAVE")
                        + string.Format("<color={0}>{1}</color>", ColorInfo.red, itemNum) + "/" + needCount);

                    }
                }
            }
        }
        Button btnSellItem = FindElement<Button>(mCommonInfoGo, "ImgFrame/BtnBuy");
        RemoveAllButtonListeners(btnSellItem);
        AddButtonEventListener(btnSellItem, OnBtnSell);
        FillInfoBottom();
    }


    /// <summary>
    /// Shared layout for the dialog's current mode, run after every quantity change. It sets the
    /// button label, the total price, mMaxNum and which plus or minus buttons look greyed.
    /// </summary>
    void FillInfoBottom()
    {
        GameObject GrpCost = FindElementGo(mCommonInfoGo, "ImgFrame/GrpCost");
        GameObject most = FindElementGo(mCommonInfoGo, "ImgFrame/Most");
        Text btnText = FindElement<Text>(mCommonInfoGo, "ImgFrame/BtnBuy/Text");
        if (mSellOrUse == 2)
        {
            DisActiveGo(GrpCost);
            ActiveGo(most);
            FillText(btnText, KeywordsMgr.T("MSG_INVENTORY_USE"));
        }
        else
        {
            DisActiveGo(most);
            ActiveGo(GrpCost);
            FillText(btnText, KeywordsMgr.T("MSG_INVENTORY_SELL"));
        }
        Text cost = FindElement<Text>(GrpCost, "Amount");
        int totalPrice = 0;
        // The quantity comes from the label under the input: price 15 with "4" gives 60. Text that
        // is not a number resets mSellNum to 1 and leaves the total at 0.
        if (int.TryParse(mBuyNumLbl.text, out mSellNum))
        {
            totalPrice = mCurItem.SellPrice * mSellNum;
        }
        else
        {
            mSellNum = 1;
        }
        Image coin = FindElement<Image>(GrpCost, "Coin");
        FillImage(coin, "res/atlas_common", "icon_gold");

        Image btnImage = FindElement<Image>(mCommonInfoGo, "ImgFrame/BtnBuy");
        FillText(cost, totalPrice);

        if (mSellOrUse == 2)
        {
            if (mCurItem.Type == (int)DBItemType.ItemType.Chip)
            {
                EquipCombineNewTable equipCombin = DataTableMgr.Instance.GetEquipCombineNewTable(mCurItem.ID);
                int fullNum = 1;
                if (equipCombin != null)
                {
                    fullNum = equipCombin.Cnt;
                }
                FillText(btnText, ("Compound"));
                // Combine mode limits by whole combines: 95 fragments with Cnt 30 give min(50, 3)
                // = 3. Sell mode allows the whole count.
                mMaxNum = Mathf.Min(MAX_USE_BOX_NUM, mCurItem.Count / fullNum);
            }
            else
            {
                mMaxNum = Mathf.Min(MAX_USE_BOX_NUM, mCurItem.Count);
            }
        }
        else
        {
            mMaxNum = mCurItem.Count;
        }

        GameObject selectBg = FindElementGo(mCommonInfoGo, "ImgFrame/ImgOperateInfoBG");
        Image btnAdd = FindElement<Image>(selectBg, "BtnAdd/Image");
        Image btnAddTen = FindElement<Image>(selectBg, "BtnAddTen/Image");
        Image btnMinus = FindElement<Image>(selectBg, "BtnMinus/Image");
        Image btnMinusTen = FindElement<Image>(selectBg, "BtnMinusTen/Image");

        int _num = 1;
        if (mInput != null && int.TryParse(mInput.text, out _num))
        {
            // Minus buttons grey out at 1 or below, and plus buttons at mMaxNum or above. Nothing
            // changes while the input holds no number.
            if (_num <= 1)
            {
                btnMinusTen.material = mGreyMaterial;
                btnMinus.material = mGreyMaterial;
            }
            else
            {
                btnMinus.material = mMaterial;
                btnMinusTen.material = mMaterial;
            }

            if (_num >= mMaxNum)
            {
                btnAddTen.material = mGreyMaterial;
                btnAdd.material = mGreyMaterial;
            }
            else
            {
                btnAddTen.material = mMaterial;
                btnAdd.material = mMaterial;
            }
        }
    }

    /// <summary>
    /// Adds one up to mMaxNum. At the limit it shows the mode's max message instead.
    /// </summary>
    void OnBtnAddOne()
    {
        int inputNum = 1;
        if (mInput != null && int.TryParse(mInput.text, out inputNum))
        {
            if (inputNum >= mMaxNum)
            {
                if (mSellOrUse == 2)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                }
                return;
            }
            mInput.text = string.Empty + (inputNum + 1);
            FillInfoBottom();
        }
    }
    /// <summary>
    /// Adds ten, stopping at the limit: 45 with a maximum of 50 becomes 50.
    /// </summary>
    void OnBtnAddTen()
    {
        int inputNum = 1;
        if (mInput != null && int.TryParse(mInput.text, out inputNum))
        {
            if (inputNum + 10 > mMaxNum)
            {
                mInput.text = string.Empty + mMaxNum;
            }
            else
            {
                mInput.text = string.Empty + (inputNum + 10);
            }
            FillInfoBottom();
        }
    }

    /// <summary>
    /// Removes one down to 1. At 1 it shows the mode's min message instead.
    /// </summary>
    void OnBtnMinusOne()
    {
        int inputNum = 1;
        if (mInput != null && int.TryParse(mInput.text, out inputNum))
        {
            if (inputNum <= 1)
            {
                if (mSellOrUse == 2)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                }
                return;
            }
            mInput.text = string.Empty + (inputNum - 1);
            FillInfoBottom();
        }
    }
    /// <summary>
    /// Removes ten, never going under 1: 7 becomes 1.
    /// </summary>
    void OnBtnMinusTen()
    {
        int inputNum = 1;
        if (mInput != null && int.TryParse(mInput.text, out inputNum))
        {
            if (inputNum - 10 < 1)
            {
                mInput.text = "1";
            }
            else
            {
                mInput.text = string.Empty + (inputNum - 10);
            }
            FillInfoBottom();
        }
    }

    /// <summary>
    /// Equipment is priced at SellPrice + (level - 1) * LevelPrice + refines * EnchantPrice from
    /// its quality row: 100 + 4*20 + 2*50 = 280. Gems use SellPrice, and other entries use quantity
    /// times price. Only entries that are neither equipment nor gems send a sell request, and
    /// badges send their instance ID as the item ID.
    /// </summary>
    void OnBtnSell(Button btn)
    {
        InventoryItem item = null;
        item = mCurItem;

        if (item.EquipID != 0)
        {
            EquipItemNew equipItem = mEquip.GetEquipItemByEquipID(item.EquipID);
            mSellTotalPrice = item.SellPrice;
            EquipSellTable sell = DataTableMgr.Instance.GetEquipSellTable(equipItem.Quality);
            if (sell != null)
            {
                int levelPrice = sell.LevelPrice;
                int enchantPrice = sell.EnchantPrice;
                mSellTotalPrice += (equipItem.EquipLevel - 1) * levelPrice + equipItem.EquipRefineCount * enchantPrice;
            }
        }
        else if (item.GemID != 0)
        {
            GemItem gemItem = mLocal.GemMgr.GetGem(item.GemID);
            mSellTotalPrice = item.SellPrice;
        }
        else
        {
            mSellTotalPrice = mSellNum * mCurItem.SellPrice;
        }
        if (item.EquipID == 0 && item.GemID == 0)
        {
            ActiveGo(mBgCover);
            this.mCoverFlag = true;
            mSellOrUse = 1;
            int result = 0;
            if (item.BadgeInstanceID != 0)
            {
                ItemData tItemData = new ItemData((int)item.BadgeInstanceID, item.Type, mSellNum);
                List<ItemData> idlist = new List<ItemData>() { tItemData };
                result = mInventory.RequestSellItem(idlist);
            }
            else
            {
                ItemData tItemData = new ItemData(item.ID, item.Type, mSellNum);
                List<ItemData> idlist = new List<ItemData>() { tItemData };
                result = mInventory.RequestSellItem(idlist);
            }
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            DisActiveGo(mCommonInfoGo);
        }
    }

    /// <summary>
    /// Confirm-dialog form of a sale. It sends on btnCode 1 and records the sold ID in mSellRemind
    /// or mBadgeSellRemind.
    /// </summary>
    void OnClickSell(int btnCode, InventoryItem item)
    {
        if (btnCode == 1)
        {
            mSellOrUse = 1;
            int result = 0;
            if (item.BadgeInstanceID != 0)
            {
                ItemData tItemData = new ItemData((int)item.BadgeInstanceID, item.Type, mSellNum);
                List<ItemData> idlist = new List<ItemData>() { tItemData };
                result = mInventory.RequestSellItem(idlist);
                mBadgeSellRemind.Add((int)item.BadgeInstanceID);
            }
            else
            {
                ItemData tItemData = new ItemData(item.ID, item.Type, mSellNum);
                List<ItemData> idlist = new List<ItemData>() { tItemData };
                mSellRemind.Add(item.ID);
                result = mInventory.RequestSellItem(idlist);
            }
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            DisActiveGo(mCommonInfoGo);
        }
    }

    void OnClickSellBack()
    {
        GameObject grpEquipmentSell = FindElementGo(mRoot, "GrpEquipmentSell");
        DisActiveGo(grpEquipmentSell);
    }

    /// <summary>
    /// Closing the dialog also puts the mode back to none.
    /// </summary>
    void OnBtnExit()
    {
        mSellOrUse = 0;
        DisActiveGo(mCommonInfoGo);
    }

    /// <summary>
    /// StartCoroutine runs this body up to the first yield immediately, so the sell-mode test runs
    /// before OnRefresh resets mSellOrUse. In sell mode the gain label hides after 0.5 s, and the
    /// currency menu is refreshed in every mode.
    /// </summary>
    IEnumerator DoAni()
    {
        if (mSellOrUse == 1)
        {
            yield return new WaitForSeconds(0.5f);
            DisActiveGo(mAniImage);
        }
        FillTopMenu();
        yield return 1;
    }

    /// <summary>
    /// Keeps the cover up for one more second after a successful refresh, then hides it and
    /// refreshes the menu.
    /// </summary>
    IEnumerator DeleteCover()
    {
        yield return new WaitForSeconds(1f);
        DisActiveGo(mBgCover);
        mCoverFlag = false;
        FillTopMenu();
        yield return 1;
    }

    /// <summary>
    /// Reply to a sell or use. On success it shows the mode's message (fragment combines get none
    /// here), rebuilds the grid, starts the two coroutines and only then resets the mode they read.
    /// </summary>
    void OnRefresh(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading((mAnimActionId));
        if ((int)evt.Data == 0)
        {
            if (mSellOrUse == 1)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_SUCCESS"));
                Text addLabel = FindElement<Text>(mAniImage, "LblAdd");
                FillText(addLabel, "+" + mSellTotalPrice);
                ActiveGo(mAniImage);
            }
            else if (mSellOrUse == 2)
            {
                if (mCurItem.Type != (int)DBItemType.ItemType.Chip)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_SUCCESS"));
                }
            }
            FreshItems();
            StartCoroutine(DoAni());
            StartCoroutine(DeleteCover());
            mSellOrUse = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Attaches the shared red point to tabs 0 and 1 again after each refresh.
    /// </summary>
    void CheckLevelBoxRedPoint()
    {
        if (mToggList == null)
        {
            return;
        }
        for (int i = 0; i < mToggList.Length; ++i)
        {
            Toggle tog = mToggList[i];
            if (i == 0 || i == 1)
            {
                RedPointMgr.Instance.AddRedPoint(tog.gameObject, this.FindElement<RectTransform>(tog.gameObject, "ImgUnchecked"), ERedPointIDs.ERD_INVENTORY_TAB, 30);
            }
        }
    }

    /// <summary>
    /// Rebuilds the tab that is on and restores the selection. An index equal to the new count, as
    /// when the last entry was used up, steps back by one: 9 with 9 entries becomes 8. A visible
    /// cell is clicked, and an off-screen one is selected through SetBtnItem; an index past the
    /// count selects nothing.
    /// </summary>
    void FreshItems()
    {
        for (int i = 0; i < mToggList.Length; ++i)
        {
            Toggle tog = mToggList[i];
            if (tog.isOn)
            {
                mCacheItems.Clear();
                CleanContent();
                switch (i)
                {
                    case 0:
                        FillContent((int)InventoryType.All);
                        // Tabs 0 and 4 also refresh the red point keyed by the Props type.
                        RedPointMgr.Instance.AddRedPoint(mToggList[4].gameObject, this.FindElement<RectTransform>(tog.gameObject, "ImgUnchecked"), ERedPointIDs.ERD_INVENTORY_TAB, (int)InventoryType.Props);
                        break;
                    case 1:
                        FillContent((int)InventoryType.Item);
                        break;
                    case 2:
                        FillContent((int)InventoryType.Fellow);
                        break;
                    case 3:
                        FillContent((int)InventoryType.Equip);
                        break;
                    case 4:
                        FillContent((int)InventoryType.Props);
                        RedPointMgr.Instance.AddRedPoint(tog.gameObject, this.FindElement<RectTransform>(tog.gameObject, "ImgUnchecked"), ERedPointIDs.ERD_INVENTORY_TAB, (int)InventoryType.Props);
                        break;
                    case 5:
                        FillContent((int)InventoryType.Badge);
                        break;
                    case 6:
                        FillContent((int)InventoryType.Gem);
                        break;

                }
                if (mCurrentSelectItemIndex >= 0 && mCurrentSelectItemIndex <= mCacheItems.Count && mCacheItems.Count > 0)
                {
                    if (mCurrentSelectItemIndex == mCacheItems.Count)
                    {
                        mCurrentSelectItemIndex = mCacheItems.Count - 1;
                    }
                    GameObject go = null;
                    if (mActiveItemPool.TryGetValue(mCurrentSelectItemIndex, out go))
                    {
                        mCursorButton = mActiveItemPool[mCurrentSelectItemIndex].GetComponent<Button>();
                        DoubleClickItemPointerEvent itemPointerEvent = mCursorButton.gameObject.GetComponent<DoubleClickItemPointerEvent>();
                        if (itemPointerEvent != null)
                        {
                            OnBtnItem(itemPointerEvent.mButton);
                        }
                    }
                    else
                    {
                        SetBtnItem(mCurrentSelectItemIndex);
                    }
                }
                break;
            }
        }
        CheckLevelBoxRedPoint();
    }

    /// <summary>
    /// A successful purchase only refreshes the currency menu.
    /// </summary>
    void OnBuySuccess(CoreEvent evt)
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
    /// A successful equipment reset rebuilds the grid.
    /// </summary>
    void OnResetSuccess(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FreshItems();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    void FillTopMenu()
    {
        GameObject menu = FindElementGo(mRoot, "TopMenu");
        FillMenu(menu);
    }


    /// <summary>
    /// Seconds the current plus or minus button has been held, the countdown to its next step, and
    /// which button is down (0 for none), compared against the constants below.
    /// </summary>
    private float mDownTime;
    private float mDoTime;
    private float mDownFlag = 0;
    public const int POINT_MINUS_ONE = 1;
    public const int POINT_MINUS_TEN = 2;
    public const int POINT_ADD_ONE = 3;
    public const int POINT_ADD_TEN = 4;

    /// <summary>
    /// Releasing a button clears all three, so the next press steps on the first Update because the
    /// countdown starts at 0.
    /// </summary>
    void OnClickUp()
    {
        mDownTime = 0;
        mDownFlag = 0;
        mDoTime = 0;
    }
    /// <summary>
    /// Each pointer-down only records its button; Update performs the steps.
    /// </summary>
    void OnClickMinusOneDown()
    {
        mDownFlag = POINT_MINUS_ONE;
    }
    void OnClickMinusTenDown()
    {
        mDownFlag = POINT_MINUS_TEN;
    }
    void OnClickAddOneDown()
    {
        mDownFlag = POINT_ADD_ONE;
    }
    void OnClickAddTenDown()
    {
        mDownFlag = POINT_ADD_TEN;
    }

    private bool isstop = false;

    /// <summary>
    /// Held-button auto-repeat for the quantity dialog. A step repeats every 0.1 s during the first
    /// second and every 0.01 s after that. For the ten-step buttons, after 4 seconds the value
    /// jumps straight to the limit. While the input holds no number (cleared), nothing steps, as
    /// with the buttons' clicks.
    /// </summary>
    void Update()
    {
        if (mCommonInfoGo != null && mCommonInfoGo.activeSelf &&
            mInput != null && mDownFlag != 0 && int.TryParse(mInput.text, out _))
        {
            if (mDownFlag == POINT_ADD_ONE)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    // Parsing here cannot fail, because the guard above has already parsed the
                    // same text.
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum < mMaxNum)
                    {
                        // The delay is chosen from the time held: 0.4 s gives 0.1 s to the next
                        // step, and 1.2 s gives 0.01 s.
                        float offset = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = offset;
                        inputNum += 1;
                        mInput.text = inputNum.ToString();
                        FillInfoBottom();
                    }
                    else
                    {
                        if (mSellOrUse == 2)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                        }
                        else
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                        }
                        return;
                    }
                }

            }
            else if (mDownFlag == POINT_ADD_TEN)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum < mMaxNum)
                    {
                        float offset = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = offset;

                        if (mDownTime >= 4)
                        {
                            inputNum = mMaxNum;
                        }
                        else
                        {
                            inputNum += 10;
                        }
                        mInput.text = inputNum.ToString();
                        // An overshoot is pulled back to the limit with the max message: 45 + 10 =
                        // 55 with a limit of 50 shows 50.
                        if (inputNum >= mMaxNum)
                        {
                            if (mSellOrUse == 2)
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                            }
                            else
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                            }
                            mInput.text = string.Empty + mMaxNum;
                        }
                        FillInfoBottom();
                    }
                    else
                    {
                        if (mSellOrUse == 2)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MAX"));
                        }
                        else
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));
                        }
                        return;
                    }
                }
            }
            else if (mDownFlag == POINT_MINUS_ONE)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum > 1)
                    {
                        float offset = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = offset;
                        inputNum -= 1;
                        mInput.text = inputNum.ToString();
                        FillInfoBottom();
                    }
                    else
                    {
                        if (mSellOrUse == 2)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                        }
                        else
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                        }
                        return;
                    }
                }
            }
            else if (mDownFlag == POINT_MINUS_TEN)
            {
                mDownTime += Time.deltaTime;
                mDoTime -= Time.deltaTime;
                if (mDoTime <= 0)
                {
                    string inputText = mInput.text;
                    int inputNum = int.Parse(inputText);
                    if (inputNum > 1)
                    {
                        float offset = (1 - mDownTime) > 0 ? 0.1f : 0.01f;
                        mDoTime = offset;
                        if (mDownTime >= 4)
                        {
                            inputNum = 1;
                        }
                        else
                        {
                            inputNum -= 10;
                        }
                        mInput.text = inputNum.ToString();
                        // An undershoot is raised to 1 with the min message: 7 - 10 = -3 shows 1.
                        if (inputNum <= 1)
                        {
                            if (mSellOrUse == 2)
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                            }
                            else
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                            }
                            mInput.text = "1";
                        }
                        FillInfoBottom();
                    }
                    else
                    {
                        if (mSellOrUse == 2)
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_USE_MIN"));
                        }
                        else
                        {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));
                        }
                        return;
                    }
                }
            }
        }
    }
}
