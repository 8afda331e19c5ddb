/*
 * Shows the local player's fellows in one vertically scrolling page: an owned section, then a
 * not-owned section. Rows are laid out by hand and only the items that intersect the viewport
 * exist as GameObjects. InitVirtualScrollView precomputes one anchored position per header and
 * item slot into mScrollVirtualView. FillFellowHave and FillFellowNotHave walk the player lists in
 * the same order, keeping a running index into those positions, and create, reuse or pool each
 * item depending on whether it overlaps the viewport. Server results arrive through EventMgr
 * events, which rebuild the lists, recompute the layout and refill the visible items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFellowListPage : UIBasePage
{
    /// <summary>
    /// Inventory taken from the local player in InitOpenParam; it supplies every list below and
    /// carries the IsRequesting flag used to avoid stacking loading popups.
    /// </summary>
    private FellowData mFellowData;
    /// <summary>
    /// Owned fellows, after FilterInvalidPlayers has removed those whose role table Life is
    /// negative.
    /// </summary>
    private List<PlayerActor> mPlayers;
    /// <summary>
    /// Fellows not owned yet, filtered the same way; FillFellowNotHave shows only those whose Soul
    /// is below SoulToFellow.
    /// </summary>
    private List<PlayerActor> mNPlayers;

    /// <summary>
    /// Not-owned fellows that already have enough soul; they are drawn first in the owned section
    /// with the not-owned item prefab.
    /// </summary>
    private List<PlayerActor> mPlayersToFellow;
    private GameObject mUnlockListGo;
    private GameObject mLockListGo;
    /// <summary>
    /// Hidden prototype items cloned by PopFellowGo and PopNFellowGo; their LayoutElement sizes
    /// also set the row sizes of the virtual layout.
    /// </summary>
    private GameObject mOrigeFellowGo;
    private GameObject mOrigeNFellowGo;
    /// <summary>
    /// Scene object used as the pool key when fetching and returning red-point markers through
    /// UIGameObjectPool.
    /// </summary>
    private GameObject mRedPoint;    

    /// <summary>
    /// Free lists of detached, inactive item clones; reused items keep the click listeners added
    /// when they were first created.
    /// </summary>
    private Queue<GameObject> mFelloGoPool = new Queue<GameObject>();
    private Queue<GameObject> mNFelloGoPool = new Queue<GameObject>();

    private GameObject GrpGrid;

    private ScrollRect mScrollView;
    /// <summary>
    /// Reused buffer for RectTransform.GetWorldCorners, which fills it as bottom-left, top-left,
    /// top-right, bottom-right.
    /// </summary>
    readonly private Vector3[] mWorldCorners = new Vector3[4];
    /// <summary>
    /// World-space rect of the scroll viewport, captured at the end of InitVirtualScrollView; items
    /// whose world rect misses it are pooled.
    /// </summary>
    private Rect mScrollViewRect;
    private int mOrigFellowItemWidth;
    private int mOrigFellowItemHeight;
    private int mOrigNFellowItemWidth;
    private int mOrigNFellowItemHeight;
    /// <summary>
    /// World units per local unit of the scroll view, used to turn item pixel sizes into world
    /// sizes for the overlap test.
    /// </summary>
    private float mPointScale = 1.0f;

    /// <summary>
    /// Effect found in the lock list on each FillFellowHave; FillNHaveFellowItem clones it onto
    /// items whose soul is full.
    /// </summary>
    private GameObject mBaseEffect;
    /// <summary>
    /// False until the first Show, so only later Show calls repeat the fill that FillContent has
    /// already done.
    /// </summary>
    private bool HasShowed;
    /// <summary>
    /// ID of the fellow whose unlock was last requested from this page; zero means no request is
    /// pending.
    /// </summary>
    private int mRequestFellowID;
    /// <summary>
    /// While true, items that are already visible get their data filled again, not only newly
    /// created ones.
    /// </summary>
    private bool mbNeedFreshFellow;
    /// <summary>
    /// Handle returned by PopupAnimLoading; OnMsgFellowGet clears the popup only when the handle is
    /// greater than zero.
    /// </summary>
    private int mLoadingIndexFellowData = -1;
    
    public UIFellowListPage()
    {
    }

    /// <summary>
    /// Factory for the page: it adds the page as a component on the UIManager object, loads its
    /// layout from the asset bundle entry and marks it to be disposed automatically.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIFellowListPage page = UIManager.Instance.gameObject.AddComponent<UIFellowListPage>();
        page.PageID = UIPageIDs.PAGE_ID_FELLOW;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new[] { "ui/fellow:NewFellowUIPage" };
		page.IsShow3DBackground = false;
        return page;
    }

    /// <summary>
    /// Clears the inventory's pending-request flag so that the next unlock click opens a loading
    /// popup again.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        if (mFellowData != null)
        {
            mFellowData.IsRequesting = false;
        }
    }

    /// <summary>
    /// Sorts both owned and unowned fellows before copying the lists, so item order and layout
    /// order match from the first fill on.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;       
        mFellowData.Sort();
        mFellowData.SortUnHaveFellow();
        mPlayers = mFellowData.GetAllFellow();  //排好序的EX
        mNPlayers = mFellowData.GetAllFellowNotHave(0);     
        mPlayersToFellow = mFellowData.GetFellowsNotHavaButSoulEnough();

        FilterInvalidPlayers();
    }

    /// <summary>
    /// Removes fellows whose role table Life is below zero from mPlayers and mNPlayers;
    /// mPlayersToFellow is left unchanged. New lists are built, so the lists returned by the
    /// inventory are not modified.
    /// </summary>
    void FilterInvalidPlayers()
    {
        // filter invalid players 
        List<PlayerActor> validPlayers = new List<PlayerActor>(mPlayers);
        validPlayers.RemoveAll(a => (int)DataTableMgr.Instance.GetRoleTable(a.ID).Life < 0);
        mPlayers = validPlayers;

        validPlayers = new List<PlayerActor>(mNPlayers);
        validPlayers.RemoveAll(a => (int)DataTableMgr.Instance.GetRoleTable(a.ID).Life < 0);
        mNPlayers = validPlayers;
    }

    /// <summary>
    /// Caches the containers and prototypes, wires the buttons and subscribes to five global
    /// events; Dispose removes those same five listeners. InitVirtualScrollView must run after the
    /// prototypes are found and after InitOpenParam has filled the lists.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        // find red point prefab
        mRedPoint = UnityEngine.GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;

        // 查找和缓存GrpGrid对应的GameObject
        GrpGrid = FindElementGo("NewFellowUIPage/GrpChangeFrame/ScrollRectContent/VerticalContent");

        // 查找GrpGrid对应的解锁容器
        mUnlockListGo = FindElementGo(GrpGrid, "UnlockGridContent");

        // 查找一个解锁Item的原型
        mOrigeFellowGo = FindElementGo("NewFellowUIPage/GrpChangeFrame/UnlockItem");

        // 查找GrpGrid对应的未解锁容器
        mLockListGo = FindElementGo(GrpGrid, "LockGridContent");

        // 查找一个未解锁Item的原型
        mOrigeNFellowGo = FindElementGo("NewFellowUIPage/GrpChangeFrame/LockItem");

        // 先隐藏对应的游戏物体
        VisibleGO(mOrigeFellowGo, false);
        VisibleGO(mOrigeNFellowGo, false);
        DisActiveGo(mOrigeFellowGo);    //NOTES: 这个要控制起来，否则会出现闪烁的问题.

        // 整个页面的返回按钮
        Button backButton = FindElement<Button>("NewFellowUIPage/TopMenu/BtnBack");
        // Closing clears the shared red-point pool before the page closes.
        AddButtonEventListener(backButton, OnClickClose);

        // NOTES: 必须要在FillContent()之前初始化菜单
        GameObject menuGo = FindElementGo("NewFellowUIPage/TopMenu");
        InitMenu(menuGo);

        mScrollView = FindElement<ScrollRect>("NewFellowUIPage/GrpChangeFrame/ScrollRectContent");
        // Every scroll movement runs both fill passes again, which adds items entering the
        // viewport and pools those that leave it.
        mScrollView.onValueChanged.AddListener(OnScrollMove);

        // Also fixes the content height and mPointScale, which the fill passes depend on.
        InitVirtualScrollView();

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_FELLOW_GET, OnMsgFellowGet);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.AddEventListener((int)GameEvent.INVENTORY_HERO_FRESH, OnRefresh);
        EventMgr.Instance.AddEventListener((int)GameEvent.UI_LEVELUP, OnMoneyChage);
        EventMgr.Instance.AddEventListener((int)GameEvent.INVENTORY_SOUL_ADD, OnRefresh);
    }
    /// <summary>
    /// Anchored positions in list order: the owned header, one entry per item in mPlayersToFellow
    /// followed by mPlayers, the not-owned header, then the not-owned slots.
    /// </summary>
    List<Vector2> mScrollVirtualView = new List<Vector2>();

    /// <summary>
    /// Builds the virtual layout top-down from y = 0 with y going negative. Items sit two per row,
    /// at x = 0 and x = item width, and each row lowers y by the item height. A slot position is
    /// its top-left corner shifted by the pivot; for example, a 300x250 item with pivot (0.5, 0.5)
    /// at (0, -80) is stored as (150, -205). If the scroll view, the owned header or its
    /// LayoutElement is missing, the method returns and the positions and sizes keep their earlier
    /// values.
    /// </summary>
    void InitVirtualScrollView()
    {
        // 壳.
        if (mScrollView == null)
        {
            return;
        }

        // 计算虚拟滚动区域.
        GameObject singleGameObject = null;
        LayoutElement layoutElement = null;
        RectTransform rectTransform = null;

        //任何时候都有.
        singleGameObject = FindElementGo(mScrollView.gameObject, "VerticalContent/ImgUnlockBG");
        if (singleGameObject)
        {
            layoutElement = singleGameObject.GetComponent<LayoutElement>();
            rectTransform = singleGameObject.GetComponent<RectTransform>();
        }
        else
        {
            return;
        }

        if (layoutElement == null)
        {
            return;
        }

        // Rebuilt from scratch, because OnMsgFellowGet calls this again after the lists change.
        mScrollVirtualView.Clear();
        int x = 0;
        int y = 0;

        // 拥有的精灵区域标题.
        mScrollVirtualView.Add(new Vector2(x + layoutElement.preferredWidth * rectTransform.pivot.x, y - layoutElement.preferredHeight * rectTransform.pivot.y));

        // Moves below the header; for example, an 80-high header leaves y at -80 for the first
        // row.
        y -= Mathf.RoundToInt(layoutElement.preferredHeight);

        // 注意layoutElement和rectTransform是一组，只能成对取，否则会有问题.
        layoutElement = mOrigeFellowGo.GetComponent<LayoutElement>();
        rectTransform = mOrigeFellowGo.GetComponent<RectTransform>();

        // The owned prototype size is used only as the culling size in FillFellowHave, while row
        // spacing below uses the not-owned prototype.
        mOrigFellowItemWidth = Mathf.RoundToInt(layoutElement.preferredWidth);
        mOrigFellowItemHeight = Mathf.RoundToInt(layoutElement.preferredHeight);

        layoutElement = mOrigeNFellowGo.GetComponent<LayoutElement>();
        rectTransform = mOrigeNFellowGo.GetComponent<RectTransform>();

        mOrigNFellowItemWidth = Mathf.RoundToInt(layoutElement.preferredWidth);
        mOrigNFellowItemHeight = Mathf.RoundToInt(layoutElement.preferredHeight);

        // Covers mPlayersToFellow followed by mPlayers, one slot per item. Each pass fills a row
        // by taking j and, when one remains, j+1. For example, five items give rows (0,1), (2,3)
        // and (4), so y drops by three item heights.
        for (int i = mPlayersToFellow.Count + mPlayers.Count, j = 0; j < i; ++j)
        {
            x = 0;
            mScrollVirtualView.Add(new Vector2(x + layoutElement.preferredWidth * rectTransform.pivot.x, y - layoutElement.preferredHeight * rectTransform.pivot.y));
            x += mOrigNFellowItemWidth;

            // The inner increment consumes the second item of the row, so the loop's own ++j moves
            // on to the next row.
            if (++j < i)
            {
                mScrollVirtualView.Add(new Vector2(x + layoutElement.preferredWidth * rectTransform.pivot.x, y - layoutElement.preferredHeight * rectTransform.pivot.y));
            }

            // The row advances after one or two slots, so a trailing single item still takes a
            // full row height.
            y -= mOrigNFellowItemHeight;
        }

        // 未拥有的精灵区域标题.
        singleGameObject = FindElementGo(mScrollView.gameObject, "VerticalContent/ImgLockBG");
        if (singleGameObject)
        {
            layoutElement = singleGameObject.GetComponent<LayoutElement>();
            rectTransform = singleGameObject.GetComponent<RectTransform>();
        }
        else
        {
            return;
        }

        x = 0;
        // The not-owned header is placed right below the last owned row.
        mScrollVirtualView.Add(new Vector2(x + layoutElement.preferredWidth * rectTransform.pivot.x, y - layoutElement.preferredHeight * rectTransform.pivot.y));

        y -= Mathf.RoundToInt(layoutElement.preferredHeight);

        // 注意layoutElement和rectTransform是一组，只能成对取，否则会有问题.
        layoutElement = mOrigeNFellowGo.GetComponent<LayoutElement>();
        rectTransform = mOrigeNFellowGo.GetComponent<RectTransform>();

        // For not-owned fellows with enough soul, no row is started here, matching
        // FillFellowNotHave, which skips the same fellows. A row started here takes the current
        // fellow and, through ++i, the next one without checking that one's soul.
        for (int i = 0; i < mNPlayers.Count; ++i)
        {
            if (mNPlayers[i].Soul >= mNPlayers[i].SoulToFellow)
            {
                continue;
            }

            x = 0;
            mScrollVirtualView.Add(new Vector2(x + layoutElement.preferredWidth * rectTransform.pivot.x, y - layoutElement.preferredHeight * rectTransform.pivot.y));
            x += mOrigNFellowItemWidth;

            if (++i < mNPlayers.Count)
            {
                mScrollVirtualView.Add(new Vector2(x + layoutElement.preferredWidth * rectTransform.pivot.x, y - layoutElement.preferredHeight * rectTransform.pivot.y));
            }

            y -= mOrigNFellowItemHeight;
        }

        // 1.内容层的大小就是总尺寸，后面所有单品的尺寸由它计算出来.
        singleGameObject = FindElementGo(mScrollView.gameObject, "VerticalContent");
        if (singleGameObject)
        {
            rectTransform = singleGameObject.GetComponent<RectTransform>();
            // The content height becomes the total height laid out; for example, a final y of -830
            // gives a height of 830, which lets the ScrollRect scroll across the whole virtual
            // list.
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, - y);
        }

        // 2.独立处理计算ScrollRect窗口的位置和尺寸.
        rectTransform = mScrollView.GetComponent<RectTransform>();
        mScrollViewRect = GetWorldRect(rectTransform);
        // Example: a viewport 540 world units wide with a local width of 1080 gives 0.5.
        mPointScale = mScrollViewRect.width / rectTransform.sizeDelta.x;
    }

    /// <summary>
    /// Runs the fill passes on every scroll offset change; both passes skip items that are already
    /// present unless mbNeedFreshFellow is set.
    /// </summary>
    private void OnScrollMove(Vector2 data)
    {
        FillFellowHave();
        FillFellowNotHave();
    }

    /// <summary>
    /// First full fill after the page opens; the Show call at the end only marks HasShowed, because
    /// HasShowed is still false here.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        FillTopMenu();
        FillFellowHave();
        FillFellowNotHave();       
        Show();
    }

    private void FillTopMenu()
    {
        GameObject menuGo = FindElementGo("NewFellowUIPage/TopMenu");
        FillMenu(menuGo);
    }

    /// <summary>
    /// Returns a pooled owned-item clone when one is available. Otherwise it clones the prototype
    /// and binds its portrait and way buttons once; reused clones keep those bindings.
    /// </summary>
    GameObject PopFellowGo()
    {
        if (mFelloGoPool.Count > 0)
        {
            return mFelloGoPool.Dequeue();
        }

        GameObject go = UnityEngine.GameObject.Instantiate(mOrigeFellowGo) as GameObject;

        //GrpPortrait
        Button portraitButtonPup = FindElement<Button>(go, "GrpPortrait");
        AddButtonEventListener(portraitButtonPup, OnClickPlayerUp);

        Button btnFellowWayButtonUp = FindElement<Button>(go, "GrpPortrait/BtnWay");
        AddButtonEventListener(btnFellowWayButtonUp, OnClickBtnHaveFellowWay); 

        return go;
    }
    /// <summary>
    /// Detaching matters: the fill passes look items up by name under the list containers, so a
    /// pooled clone is no longer found and will be popped and renamed instead.
    /// </summary>
    void PushFellowGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);

        mFelloGoPool.Enqueue(go);
    }

    GameObject PopNFellowGo()
    {
        if (mNFelloGoPool.Count > 0)
        {
            return mNFelloGoPool.Dequeue();
        }

        GameObject go = UnityEngine.GameObject.Instantiate(mOrigeNFellowGo) as GameObject;

        //GrpPortrait
        Button portraitButtonPno = FindElement<Button>(go, "GrpPortrait");
        AddButtonEventListener(portraitButtonPno, OnClickNPlayerGet);

        //1.加入Way Button
        Button btnNFellowWayButton = FindElement<Button>(go, "GrpPortrait/BtnWay");
        AddButtonEventListener(btnNFellowWayButton, OnClickBtnNoHaveFellowWay);

        return go;
    }
    void PushNFellowGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);

        mNFelloGoPool.Enqueue(go);
    }    

    /**
     * 世界偏移.
     */
    Rect GetWorldRect(RectTransform rtTrans)
    {
        // Builds the rect from the bottom-left corner (index 0) and the top-right corner (index
        // 2), giving the world-space position and size.
        rtTrans.GetWorldCorners(mWorldCorners);
        return new Rect(mWorldCorners[0].x, mWorldCorners[0].y, mWorldCorners[2].x - mWorldCorners[0].x, mWorldCorners[2].y - mWorldCorners[0].y);
    }

    /// <summary>
    /// Returns a world rect of size w x h, scaled by mPointScale, centred on the local point (cx,
    /// cy) of the parent. For example, 200x250 at scale 0.5 gives 100x125, starting 50 and 62.5
    /// units left and below the centre.
    /// </summary>
    Rect GetWorldRect(Transform parentTrans, int cx, int cy, int w, int h)
    {
        Vector3 worldPos = parentTrans.localToWorldMatrix.MultiplyPoint(new Vector3(cx, cy));
        {
            Vector2 pos = new Vector2(worldPos.x, worldPos.y);
            Vector2 size = new Vector2(w * mPointScale, h * mPointScale);

            // Subtracting half the size makes the point the centre of the rect rather than its
            // corner.
            return new Rect(pos - size / 2, size);
        }
    }

    /// <summary>
    /// Walks the owned section in the same order as InitVirtualScrollView, keeping i in step with
    /// mScrollVirtualView. i starts at the header slot, then advances once per item whether the
    /// item is visible or not. Items out of view are returned to the right pool by type. Visible
    /// items are created if missing, or refilled only when mbNeedFreshFellow is set.
    /// </summary>
    private void FillFellowHave()
    {
        if (mOrigeFellowGo == null)
        {
            return;
        }

        // 临时保存, 以便下次获得精灵时播放特效
        GameObject effect = FindElementGo(mLockListGo, "UI_suipian_shandong_prefab");
        // The sorting order is raised by one over the page so that clones made from this effect
        // draw above the items.
        if (effect != null)
        {
            EffectUtility.Instance.SetEffectSortingOrder(effect.transform, SortingOrder, 1);
        }
        mBaseEffect = effect;

        // 开始遍历
        GameObject itemGo = null;
        Button buttonUp;
        // The header is repositioned on every pass, because the layout can be rebuilt after an
        // unlock.
        GameObject singleGo = FindElementGo(GrpGrid, "ImgUnlockBG");
        RectTransform rectTransform = singleGo.GetComponent<RectTransform>();
        int i = 0;

        //拥有的精灵区域标题.
        rectTransform.anchoredPosition = mScrollVirtualView[i++];
        if (mPlayers == null && mPlayers.Count <= 0)
        {
			VisibleGO(singleGo, false);
            return;
        }

        Rect worldRect = GetWorldRect(rectTransform);
        // The header is hidden whenever it scrolls out of the viewport.
        VisibleGO(singleGo, mScrollViewRect.Overlaps(worldRect));

        string itemName = string.Empty;
        // Indices below mPlayersToFellow.Count are full-soul not-owned fellows, named
        // "actorN{ID}". Later indices are owned fellows at j minus that count, named "actor{ID}".
        // The prefix decides which pool the item uses and how its click handler parses the ID.
        for (int count = mPlayersToFellow.Count + mPlayers.Count, j = 0; j < count; j++)
        {
            // The slot position is rounded to whole units before the overlap test.
            worldRect = GetWorldRect(mUnlockListGo.transform, Mathf.RoundToInt(mScrollVirtualView[i].x), Mathf.RoundToInt(mScrollVirtualView[i].y), mOrigFellowItemWidth, mOrigFellowItemHeight);
            
            if (j < mPlayersToFellow.Count)
            {
                itemName = string.Format("actorN{0}", mPlayersToFellow[j].ID);
            }
            else
            {
                itemName = string.Format("actor{0}", mPlayers[j - mPlayersToFellow.Count].ID);
            }
                      
            // Out-of-view items are pooled only if they currently exist; the slot index still
            // advances so later items keep their positions.
            if (!mScrollViewRect.Overlaps(worldRect))
            {
                itemGo = FindElementGo(mUnlockListGo, itemName);
                if (itemGo)
                {
                    if (j < mPlayersToFellow.Count)
                    {
                        PushNFellowGo(itemGo);
                    }
                    else
                    {
                        PushFellowGo(itemGo);                        
                    }                    
                }
                ++i;
            }
            else
            {
                itemGo = FindElementGo(mUnlockListGo, itemName);
                // No item exists yet under this name, so a clone is taken from a pool and prepared
                // for this fellow.
                if (itemGo == null)
                {
                    if (j < mPlayersToFellow.Count)
                    {
                        itemGo = PopNFellowGo();
                    }
                    else
                    {
                        itemGo = PopFellowGo();                        
                    }
                    
                    // 设置基础属性
                    itemGo.name = itemName;
                    itemGo.transform.SetParent(mUnlockListGo.transform as Transform);
                    // Scale is copied from the owned prototype for both item types, because
                    // SetParent keeps the world scale rather than the local scale.
                    itemGo.transform.localScale = mOrigeFellowGo.transform.localScale;

                    // Child 0 carries the Button; it is renamed "Btn{ID}", and the fill methods
                    // search below it.
                    buttonUp = itemGo.transform.GetChild(0).GetComponent<Button>();
                    if (j < mPlayersToFellow.Count)
                    {
                        buttonUp.name = string.Format("Btn{0}", mPlayersToFellow[j].ID);
                    }
                    else
                    {
                        buttonUp.name = string.Format("Btn{0}", mPlayers[j - mPlayersToFellow.Count].ID);
                    }

                    // 设置列表位置
                    rectTransform = itemGo.GetComponent<RectTransform>();
                    // Pooled clones keep their previous position, so the slot position must be
                    // applied every time a clone is reused.
                    rectTransform.anchoredPosition = mScrollVirtualView[i];                    

                    //激活仅仅为了显示容器里面具体数量
                    ActiveGo(itemGo);
                    if (j < mPlayersToFellow.Count)
                    {
                        FillNHaveFellowItem(buttonUp.gameObject, mPlayersToFellow[j]);
                    }
                    else
                    {
                        FillHaveFellowItem(buttonUp.gameObject, mPlayers[j - mPlayersToFellow.Count]);
                    }                    
                }
                else if (mbNeedFreshFellow)
                {
                    // 设置列表位置.
                    rectTransform = itemGo.GetComponent<RectTransform>();
                    // A refresh reapplies the position as well, because the rows can shift after
                    // InitVirtualScrollView is run again.
                    rectTransform.anchoredPosition = mScrollVirtualView[i];

                    buttonUp = itemGo.transform.GetChild(0).GetComponent<Button>();

                    if (j < mPlayersToFellow.Count)
                    {
                        FillNHaveFellowItem(buttonUp.gameObject, mPlayersToFellow[j]);
                    }
                    else
                    {
                        FillHaveFellowItem(buttonUp.gameObject, mPlayers[j - mPlayersToFellow.Count]);
                    }
                }

                // Visible items advance the slot index just as out-of-view ones do.
                ++i;
            }
        }
    }

    /// <summary>
    /// Fills an owned item: shared attributes, skin, the way button (shown only when
    /// PlayerActorUtil.HasLocation is true for ID + 10000), the deploy bar, combat power, the new
    /// tag and a red point.
    /// </summary>
    private void FillHaveFellowItem(GameObject itemGo, PlayerActor player)
    {
        if (itemGo == null || player == null)
        {
            return;
        }
        GameObject preItem = itemGo;

        FillFellowCommonAttr(itemGo, player);

        Transform spiriteContainer = itemGo.transform.Find("Item/GrpFellow");

        if (spiriteContainer != null && spiriteContainer.childCount > 0 )
        {
            // The skin goes into the first child of Item/GrpFellow; if the container is missing or
            // empty, nothing is drawn.
            UIUtility.FillFellowSkin(player, spiriteContainer.GetChild(0).gameObject, true, true, 0);
        }
                                
        Image btnWayImg = FindElement<Image>(itemGo, "BtnWay");
        // 若无精灵获得途径则隐藏获取按钮
        if(!PlayerActorUtil.HasLocation(player.ID + 10000))
        {
            btnWayImg.gameObject.SetActive(false);
        }
        else
        {
            btnWayImg.gameObject.SetActive(true); 
        }

        // 出战
        GameObject preMapBar = FindElementGo(itemGo, "Item/ImgBar");        
        // The bar is shown only for fellows with PrepareFight set.
        if(player.PrepareFight)
        {
            UIBasePage.ActiveGo(preMapBar);
        }
        else
        {
            UIBasePage.DisActiveGo(preMapBar);
        }

        //战力
        Text fightText = FindElement<Text>(itemGo, "LblFight");
        UIBasePage.FillText(fightText, string.Format("{0}", player.CompareCombatPower));

        // 新
        GameObject newGo = FindElementGo(itemGo, "New");
        if (player.IsNew)
        {
            UIBasePage.ActiveGo(newGo);
        }
        else
        {
            UIBasePage.DisActiveGo(newGo);
        }
        
        // 增加一个红点
        if (mRedPoint != null)
        {
            // The marker is found by its fixed clone name, so repeated fills reuse one marker
            // instead of adding another.
            GameObject redPointGo = FindElementGo(preItem, "PointUIPage(Clone)");
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW, player.ID))
            {
                if (redPointGo == null)
                {
                    // Markers come from the shared UIGameObjectPool keyed by mRedPoint;
                    // OnClickClose clears that pool.
                    redPointGo = UIGameObjectPool.FetchGameObject(mRedPoint);
                    redPointGo.name = "PointUIPage(Clone)";
                    redPointGo.transform.SetParent(preItem.transform);
                    RectTransform rectRedPoint = redPointGo.transform.GetComponent<RectTransform>();
                    RectTransform rectBase = (RectTransform)preItem.transform;
                    // Placed at half the item's width and height from its local origin, plus the
                    // offset the red-point manager gives for this red-point type.
                    rectRedPoint.localPosition = new Vector3(rectBase.rect.width / 2, rectBase.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_FELLOW_ITEM_LIST_GREW);
                    rectRedPoint.localScale = Vector3.one;
                }


            }
            else
            {
                // When the status is off, the marker goes back to the shared pool.
                UIGameObjectPool.GarbageGameObject(mRedPoint, redPointGo);
            }

        }
    }

    /// <summary>
    /// Walks the not-owned section, starting just after the owned items: 1 + mPlayers.Count +
    /// mPlayersToFellow.Count is the index of the not-owned header. It culls and fills like
    /// FillFellowHave, but uses only the not-owned pool and skips fellows whose soul is already
    /// full.
    /// </summary>
    private void FillFellowNotHave()
    {
        if (mOrigeNFellowGo == null)
        {
            return;
        }

        // 开始遍历
        GameObject itemGo = null;

        GameObject singleGo = FindElementGo(GrpGrid, "ImgLockBG");
        RectTransform rectTransform = singleGo.GetComponent<RectTransform>();
        int i = 1 + mPlayers.Count + mPlayersToFellow.Count;

        // 未拥有的精灵区域标题.
        rectTransform.anchoredPosition = mScrollVirtualView[i++];
        // With no not-owned fellows, the header is positioned but its visibility is left as it
        // was.
        if (mNPlayers == null || mNPlayers.Count == 0)
        {
            return;
        }

        Rect worldRect = GetWorldRect(rectTransform);
        VisibleGO(singleGo, mScrollViewRect.Overlaps(worldRect));

        string itemName = string.Empty;
        for (int j = 0; j < mNPlayers.Count; j++)
        {
            // Full-soul fellows are shown in the owned section, so they take no slot here and i
            // does not advance.
            if (mNPlayers[j].Soul >= mNPlayers[j].SoulToFellow)
            {
                continue;
            }

            // Each item is tested against the viewport at the not-owned item size, scaled to world
            // units.
            worldRect = GetWorldRect(mLockListGo.transform, Mathf.RoundToInt(mScrollVirtualView[i].x), Mathf.RoundToInt(mScrollVirtualView[i].y), mOrigNFellowItemWidth, mOrigNFellowItemHeight);

            itemName = string.Format("actorN{0}", mNPlayers[j].ID);
            if (!mScrollViewRect.Overlaps(worldRect))
            {
                itemGo = FindElementGo(mLockListGo, itemName);
                if (itemGo)
                {
                    PushNFellowGo(itemGo);
                }
                ++i;
            }
            else
            {
                itemGo = FindElementGo(mLockListGo, itemName);
                if (itemGo == null)
                {
                    // Newly visible items are taken from the not-owned pool, named "actorN{ID}"
                    // and parented under the lock list.
                    itemGo = PopNFellowGo();

                    // 设置基础属性
                    itemGo.name = itemName;
                    itemGo.transform.SetParent(mLockListGo.transform as Transform);
                    itemGo.transform.localScale = mOrigeNFellowGo.transform.localScale;

                    Button btn = itemGo.transform.GetChild(0).GetComponent<Button>();
                    btn.name = string.Format("Btn{0}", mNPlayers[j].ID);

                    // 设置列表位置
                    rectTransform = itemGo.GetComponent<RectTransform>();
                    rectTransform.anchoredPosition = mScrollVirtualView[i];

                    //激活仅仅为了显示容器里面具体数量
                    ActiveGo(itemGo);
                    // The clone is activated before filling, so lookups of inactive children
                    // inside the fill do not miss.
                    FillNHaveFellowItem(btn.gameObject, mNPlayers[j]);
                }
                else if (mbNeedFreshFellow)
                {
                    // 设置列表位置.
                    rectTransform = itemGo.GetComponent<RectTransform>();
                    // Same refresh path as in FillFellowHave: reposition, then refill, only when
                    // mbNeedFreshFellow is set.
                    rectTransform.anchoredPosition = mScrollVirtualView[i];

                    Button btn = itemGo.transform.GetChild(0).GetComponent<Button>();
                    FillNHaveFellowItem(btn.gameObject, mNPlayers[j]);
                }

                ++i;
            }
        }
    }

    /// <summary>
    /// Fills a not-owned item. The soul progress drives a slider and the way button, which reads
    /// compose when the soul is full and path otherwise. A red point is added or returned for the
    /// combine status.
    /// </summary>
    private void FillNHaveFellowItem(GameObject itemGo, PlayerActor player)
    {
        GameObject preItem = itemGo;
        FillFellowCommonAttr(itemGo, player, false);

        Transform spiriteContainer = itemGo.transform.Find("Item/GrpFellow");
        if (spiriteContainer != null && spiriteContainer.childCount > 0)
        {
            // The two false arguments render the skin differently from owned items, which pass
            // true, true.
            UIUtility.FillFellowSkin(player, spiriteContainer.GetChild(0).gameObject, false, false, 0);
        }

        Text numText = FindElement<Text>(itemGo, "SliderFellowStone/Amount");
        UIBasePage.FillText(numText, string.Format("{0}/{1}", player.Soul, player.SoulToFellow));

        Image btnWayImg = FindElement<Image>(itemGo, "BtnWay");
        Text btnWayText = FindElement<Text>(itemGo, "BtnWay/Text");

        Slider slider = FindElement<Slider>(itemGo, "SliderFellowStone");
        if (slider != null)
        {
            // The cast gives a fractional value; for example, Soul 30 with SoulToFellow 50 sets
            // 0.6.
            slider.value = player.Soul / (float)player.SoulToFellow;
        }

        if (slider != null)
        {
            GameObject choosedImageGo = FindElementGo(slider.gameObject, "OK");
            GameObject choosedTextGo = FindElementGo(slider.gameObject, "Amount");
            // With full soul the amount text gives way to the OK image, and a clone of mBaseEffect
            // is attached once per slider (looked up by its name) if an effect is available.
            if (player.Soul >= player.SoulToFellow)
            {
                UIBasePage.DisActiveGo(choosedTextGo);
                UIBasePage.ActiveGo(choosedImageGo);
                GameObject effectGo = FindElementGo(slider.gameObject, "UI_suipian_shandong_prefab");
                // A cloned effect keeps its source's name plus "(Clone)", and Instantiate keeps
                // the active state of its source, hence the explicit SetActive(true).
                if (effectGo == null && mBaseEffect != null)
                {
                    effectGo = UnityEngine.Object.Instantiate(mBaseEffect);
                    effectGo.transform.SetParent(slider.gameObject.transform);
                    effectGo.transform.localScale = Vector3.one;
                    effectGo.transform.localPosition = Vector3.zero;
                    effectGo.SetActive(true);
                }

                // The compose label and yellow image always show the button, even when HasLocation
                // would hide it.
                UIBasePage.FillText(btnWayText, KeywordsMgr.T("MSG_INVENTORY_COMPOSE"));
                UIBasePage.FillImage(btnWayImg, "res/atlas_newcommon", "btn_yellow");

                btnWayImg.gameObject.SetActive(true);
            }
            else
            {
                // Below full soul, the button is shown only when a location exists for ID + 10000.
                if (!PlayerActorUtil.HasLocation(player.ID + 10000))
                {
                    btnWayImg.gameObject.SetActive(false);
                }
                else
                {
                    btnWayImg.gameObject.SetActive(true);
                }

                UIBasePage.FillText(btnWayText, KeywordsMgr.T("MSG_INVENTORY_PATH"));
                UIBasePage.FillImage(btnWayImg, "res/atlas_newcommon", "btn_normal");

                UIBasePage.ActiveGo(choosedTextGo);
                UIBasePage.DisActiveGo(choosedImageGo);
            }

        }

        // 红点
        if (mRedPoint != null)
        {
            GameObject redPointGo = FindElementGo(preItem, "PointUIPage(Clone)");
            // Uses the same marker name and pool as owned items, but the combine status and its
            // offset.
            if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE, player.ID))
            {
                if (redPointGo == null)
                {
                    redPointGo = UIGameObjectPool.FetchGameObject(mRedPoint);
                    redPointGo.name = "PointUIPage(Clone)";
                    redPointGo.transform.SetParent(preItem.transform);
                    RectTransform rectRedPoint = redPointGo.transform.GetComponent<RectTransform>();
                    RectTransform rectBase = (RectTransform)preItem.transform;
                    rectRedPoint.localPosition = new Vector3(rectBase.rect.width / 2, rectBase.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE);
                    rectRedPoint.localScale = Vector3.one;
                }
            }
            else
            {
                UIGameObjectPool.GarbageGameObject(mRedPoint, redPointGo);
            }
        }
    }

    /// <summary>
    /// Fills the mark, position, camp and name images shared by both item types; the have flag is
    /// not read here.
    /// </summary>
    private void FillFellowCommonAttr(GameObject item, PlayerActor player, bool have = true)
    {
        // 填充小标志
        Image foregroundImg = FindElement<Image>(item, "ImgBG/ImgKind");
        UIUtility.FillFellowMark(player, foregroundImg);

        // 填充职业
        foregroundImg = FindElement<Image>(item, "ImgBG/Kind");
        UIUtility.FillFellowPosition(player, foregroundImg);

        // 填充阵营
        foregroundImg = FindElement<Image>(item, "ImgBG/GrpCamp");
        UIUtility.FillFellowMainCamp(player, foregroundImg);

        // 填充名称
        Text nameText = FindElement<Text>(item, "ImgBG/LblName");
        UIUtility.FillFellowName(player, nameText);
    }

    /// <summary>
    /// Opens the detail page for an owned fellow. The item is named "actor{ID}", so dropping five
    /// characters leaves the ID; for example, "actor123" gives 123. If parsing fails, an error is
    /// logged and nothing opens.
    /// </summary>
    private void OnClickPlayerUp(Button btn)
    {
        string name = btn.transform.parent.name;
        string playerIDStr = name.Substring(5, -5 + btn.transform.parent.name.Length);

        int conID;
        if (int.TryParse(playerIDStr, out conID))
        {
            Log.d("OnClickPlayerUp");

            JSONObject jsonData = new JSONObject();
            jsonData.AddField("ID", conID);
            jsonData.AddField("skipCloseAnimation", true);
            // skipCloseAnimation is passed to the detail page along with the ID.
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, jsonData);
        }
        else
        {
            Log.e("up cast error in fellowlist page: OnClickPlayerUp:" + playerIDStr);
        }
    }

    /// <summary>
    /// Way button on a not-owned item. The grandparent is the "actorN{ID}" item, so six characters
    /// are dropped. A full-soul fellow is unlocked through the server; otherwise the material path
    /// page opens with the required soul count.
    /// </summary>
    private void OnClickBtnNoHaveFellowWay(Button btn)
    {
        if (mNPlayers == null)
        {
            return;
        }
        string name = btn.transform.parent.parent.name;
        string playerIDStr = name.Substring(6, -6 + name.Length);

        int conID;
        if (int.TryParse(playerIDStr, out conID))
        {
            PlayerActor player = null;
            // The loop keeps the last matching entry; if the ID is not in the list, the click is
            // ignored.
            for (int i = 0; i < mNPlayers.Count; i++)
            {
                if (mNPlayers[i].ID == conID)
                {
                    player = mNPlayers[i];
                }
            }
            if (player == null)
            {
                return;
            }

            if (player.Soul >= player.SoulToFellow )
            {
                // 解锁英雄
                if (!mFellowData.IsRequesting)
                {
                    // The loading popup opens only when no request is already pending, but
                    // RequestAddFellow is still sent.
                    mLoadingIndexFellowData = UIManager.Instance.PopupAnimLoading();
                }
                mFellowData.RequestAddFellow(player.ID);
                mRequestFellowID = player.ID;
                // The item is removed right away. OnMsgFellowGet rebuilds the lists and layout
                // once the server answers, and mRequestFellowID tells it to open the get page.
                btn.transform.parent.parent.gameObject.SetActive(false);
                btn.transform.parent.parent.gameObject.Destroy();
            }
            else
            {
                JSONObject jsonData = new JSONObject();
                // The ID sent is "1" followed by the fellow ID; for example, 23 becomes 123.
                jsonData.AddField("ID", int.Parse("1" + conID));
                jsonData.AddField("needCount", player.SoulToFellow);
                jsonData.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jsonData);
            }
        }
    }

    /// <summary>
    /// Way button on an owned item ("actor{ID}", five characters dropped); it opens the material
    /// path page without a needed count, and only when the ID is found in mPlayers.
    /// </summary>
    private void OnClickBtnHaveFellowWay(Button btn)
    {
        if (mPlayers == null)
        {
            return;
        }

        string name = btn.transform.parent.parent.name;
        string playerIDStr = name.Substring(5, -5 + name.Length);

        int conID;
        if (int.TryParse(playerIDStr, out conID))
        {
            PlayerActor player = null;
            for (int i = 0; i < mPlayers.Count; i++)
            {
                if (mPlayers[i].ID == conID)
                {
                    player = mPlayers[i];
                }
            }
            if (player == null)
            {
                return;
            }

            JSONObject jsonData = new JSONObject();
            jsonData.AddField("ID", int.Parse("1" + conID));
            jsonData.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, jsonData);

        }
    }

    /// <summary>
    /// Portrait click on an "actorN{ID}" item, in either section. During a tutorial, a full-soul
    /// fellow is unlocked directly; in every other case the public fellow info page opens.
    /// </summary>
    private void OnClickNPlayerGet(Button btn)
    {
        if (mNPlayers == null)
        {
            return;
        }
        string name = btn.transform.parent.name;
        string playerIDStr = name.Substring(6, -6 + btn.transform.parent.name.Length);

        int conID;
        if (int.TryParse(playerIDStr, out conID))
        {
            PlayerActor player = null;
            for (int i = 0; i < mNPlayers.Count; i++)
            {
                if (mNPlayers[i].ID == conID)
                {
                    player = mNPlayers[i];
                }
            }
            if (player == null)
            {
                return;
            }

            Log.d("OnClickNPlayerGet");
            // Both conditions must hold; outside the tutorial, even a full-soul fellow opens the
            // info page.
            if (player.Soul >= player.SoulToFellow && GameMgr.Instance.DoingTutorial)
            {
                // 解锁英雄
                if (!mFellowData.IsRequesting)
                {
                    mLoadingIndexFellowData = UIManager.Instance.PopupAnimLoading();
                }
                mFellowData.RequestAddFellow(player.ID);
                mRequestFellowID = player.ID;
                btn.transform.parent.gameObject.SetActive(false);
                btn.transform.parent.gameObject.Destroy();
            }
            else
            {
                JSONObject jsonData = new JSONObject();
                jsonData.AddField("ID", conID);
                jsonData.AddField("overlap", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, jsonData);
            }
        }
        else
        {
            Log.e("upcast error in fellowlist page: OnClickNPlayerGet");
        }
    }

    /// <summary>
    /// Handles the close event of the get scroll: on success it opens the get page for the pending
    /// request once, then clears mRequestFellowID; other codes go to the shared server error
    /// handler.
    /// </summary>
    private void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        if ((int)evt.Data == (int)ErrorCode.ERR_SUCCEED)
        {
            if (mRequestFellowID != 0)
            {
                JSONObject jsonData = new JSONObject();
                jsonData.AddField("overlap", true);
                jsonData.AddField("fellowID", mRequestFellowID);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, jsonData);
                mRequestFellowID = 0;
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Handles the server's answer to an unlock. It clears the loading popup, rebuilds the lists
    /// and the layout, refills every visible item and opens the get page when the request came from
    /// this page.
    /// </summary>
    private void OnMsgFellowGet(CoreEvent evt)
    {
        if (mLoadingIndexFellowData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mLoadingIndexFellowData);
        }

        int result = (int)evt.Data;
        if (result == (int)ErrorCode.ERR_SUCCEED)
        {
            // Fetched without sorting again, so the inventory's existing order is reused.
            mPlayers = mFellowData.GetAllFellow();
            mNPlayers = mFellowData.GetAllFellowNotHave(0);
            FilterInvalidPlayers();
            // Rebuilt from mNPlayers. Any existing lock-list item for a full-soul fellow is
            // destroyed, because those fellows now belong to the owned section.
            mPlayersToFellow.Clear();
            for (int i = 0; i < mNPlayers.Count; i++)
            {
                if (mNPlayers[i].Soul >= mNPlayers[i].SoulToFellow)
                {
                    mPlayersToFellow.Add(mNPlayers[i]);
                    GameObject preGo = FindElementGo(mLockListGo, string.Format("actorN{0}", mNPlayers[i].ID));
                    if (preGo != null)
                    {
                        preGo.Destroy();
                    }
                }
            }

            Log.d("over here ********* get fellow");
            // Recomputes the positions and content height for the new list sizes before refilling.
            InitVirtualScrollView();
            // Set only for these two fills, so every visible item, including reused ones at
            // shifted rows, is repositioned and refilled.
            mbNeedFreshFellow = true;
            FillFellowHave();
            FillFellowNotHave();
            mbNeedFreshFellow = false;
            // mRequestFellowID is not cleared here; OnFellowGetScrollCloseEvt clears it after
            // opening the get page again.
            if (mRequestFellowID != 0)
            {
                JSONObject jsonData = new JSONObject();
                jsonData.AddField("overlap", true);
                jsonData.AddField("fellowID", mRequestFellowID);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, jsonData);
            }
            else
            {
                // With no pending request from this page, the unlock list item for the last added
                // actor is destroyed.
                GameObject preNgo = FindElementGo(mUnlockListGo, string.Format("actorN{0}", mFellowData.LastAddedActorID));
                if (preNgo != null)
                {
                    preNgo.Destroy();
                }
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    /// <summary>
    /// Tears the page down once. It destroys pooled clones, drops references and removes the same
    /// five listeners that InitializePage added. Clones still parented under the lists are not in
    /// the pools.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed) { return; }

        mRedPoint = null;

        // Only detached pooled clones are destroyed here.
        if (mFelloGoPool.Count > 0)
        {
            while (mFelloGoPool.Count > 0)
            {
                UnityEngine.Object.Destroy(mFelloGoPool.Dequeue());
            }
        }
        if (mNFelloGoPool.Count > 0)
        {
            while (mNFelloGoPool.Count > 0)
            {
                UnityEngine.Object.Destroy(mNFelloGoPool.Dequeue());
            }
        }
        
        // The pools are set to null after draining, so Pop and Push calls after Dispose would
        // fail.
        mFelloGoPool = null;
        mNFelloGoPool = null;
        mScrollView = null;

        if (mScrollVirtualView != null)
        {
            mScrollVirtualView.Clear();
            mScrollVirtualView = null;
        }
        if (mPlayersToFellow != null)
        {
            mPlayersToFellow.Clear();
            mPlayersToFellow = null;
        }

        mFellowData = null;
        mPlayers = null;
        mNPlayers = null;
        mUnlockListGo = null;
        mLockListGo = null;
        mOrigeFellowGo = null;
        mOrigeNFellowGo = null;

        GrpGrid = null;
        mBaseEffect = null;

        // remove global event listener
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_FELLOW_GET, OnMsgFellowGet);
        // Every removal must match an add in InitializePage with the same handler, or the event
        // manager would keep calling into the disposed page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.RemoveEventListener((int)GameEvent.INVENTORY_HERO_FRESH, OnRefresh);
        EventMgr.Instance.RemoveEventListener((int)GameEvent.UI_LEVELUP, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener((int)GameEvent.INVENTORY_SOUL_ADD, OnRefresh);
        base.Dispose();
    }

    /// <summary>
    /// Sorts the inventory again and marks items for refill, but refreshes only the top menu now.
    /// The items are redrawn on the next fill pass, from scrolling or Show, and scroll fills keep
    /// refilling until a Show or unlock fill clears the flag.
    /// </summary>
    private void OnRefresh(CoreEvent evt)
    {
        GameMgr.Instance.LocalPlayerInfo.FellowInventory.Sort();
        mbNeedFreshFellow = true;
        FillTopMenu();
    }

    /// <summary>
    /// After the first showing, each Show sorts unowned fellows again and refills the visible
    /// items, then clears the refresh flag.
    /// </summary>
    public override void Show()
    {
        base.Show();
        // The first call only sets the flag, because FillContent fills just before calling Show.
        if (HasShowed)
        {
            mFellowData.SortUnHaveFellow();
            FillFellowHave();
            FillFellowNotHave();
            mbNeedFreshFellow = false;
        }
        else
        {
            HasShowed = true;
        }
    }

    private void OnClickClose()
    {
        // Clears the shared pool that red-point markers are drawn from before the page closes.
        UIGameObjectPool.Clear();
        Close();
    }

    /// <summary>
    /// A level-up refreshes only the top menu.
    /// </summary>
    private void OnMoneyChage(CoreEvent evt)
    { 
		FillTopMenu();
	}
}
