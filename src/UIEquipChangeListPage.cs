/*
 * Shows the unequipped items of one equipment kind for one fellow in a scrolling list with two
 * sections: recommended items, which include placeholders for recommended pieces the player lacks,
 * and everything else. The player can put the chosen item on that fellow, open a detail tip, look
 * up where materials come from, or combine fragments into a piece. InitOpenParam reads the kind,
 * the current item and the fellow. InitializePage then builds both lists with GetEquipList, and
 * InitVirtualScrollView stores a position for every header and item slot in mScrollVirtualView.
 * FillRecommendEquips and FillNoWearEquips run from Show and on every scroll move, and they create
 * objects only for slots whose world rectangle overlaps the viewport, reusing objects through two
 * pools. Wear and combine requests show a loading animation that the EID_FTEAM_EQUIPMENTSWITCH or
 * EID_EQUIP_GET handler clears before closing the page or rebuilding the lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The page component lives on the UIManager's GameObject (see Creator), so every per-page
/// reference is held in these fields and released in Dispose.
/// </summary>
public class UIEquipChangeListPage : UIBasePage
{
    private GameObject mRoot;
    /// <summary>
    /// EquipID of the item being replaced, or 0 when the page opened without one. It is passed as
    /// the outgoing item to GetFightChange and SwitchActorEquipment.
    /// </summary>
    private long mCurrentEquipID;

    #region resource go
    private GameObject mNoWearListGo;
    private GameObject mRecommendListGo;
    private GameObject mOrigeHaveEquipGo;
    private GameObject mOrigeNoHaveEquipGo;
    private GameObject mGrpGrid;
    private ScrollRect mScrollView;
    #endregion
    /// <summary>
    /// Anchored positions in display order: the recommended header (only when that list is
    /// non-empty), the recommended items, the no-wear header, then the no-wear items. The two Fill
    /// methods read it by running index.
    /// </summary>
    private List<Vector2> mScrollVirtualView = new List<Vector2>();
    /// <summary>
    /// Viewport rectangle in world space. A slot is materialized only while its own world rectangle
    /// overlaps this one.
    /// </summary>
    private Rect mScrollViewRect;
    /// <summary>
    /// Slot sizes are cached from the templates' LayoutElement preferred sizes and rounded to whole
    /// units. They are used both to step the layout and to build each slot's world rectangle.
    /// </summary>
    private int mOrigHaveEquipItemWidth;
    private int mOrigHaveEquipItemHeight;
    private int mOrigNoHaveEquipItemWidth;
    private int mOrigNoHaveEquipItemHeight;
    /// <summary>
    /// Kept in a field because the confirm dialog's callback, OnClickWear, receives only the button
    /// code and not the item.
    /// </summary>
    private long mChooseEquipID;

    /// <summary>
    /// Fellow whose equipment is being changed. It is compared with ExclusiveFellowID for sorting
    /// and for the exclusive corner mark.
    /// </summary>
    private int mCurrentFellow;
    private List<EquipItemNew> mRecommendEquipList;
    private List<EquipItemNew> mNoWearEquipList;
    /// <summary>
    /// The fellow's recommended IDs, whose order sets the recommended display order. It stays null
    /// when the fellow is not found, which sends every item to the no-wear list.
    /// </summary>
    private List<int> mRecommendEquipIDs;

    private LocalPlayerInfoData mLocal;
    private FellowData mFellowData;
    private int mEquipKind;
    private EquipDataNew mEquip;

    private readonly Vector3[] mWorldCorners = new Vector3[4];
    /// <summary>
    /// World units per local unit of the scroll view. For example, a view 1000 units wide that
    /// spans 10 world units gives 0.01, so a 200-wide slot measures 2 world units.
    /// </summary>
    private float mPointScale = 1f;
    /// <summary>
    /// Hidden, unparented item objects waiting for reuse. This pool holds clones of
    /// mOrigeHaveEquipGo and the next one holds clones of mOrigeNoHaveEquipGo.
    /// </summary>
    private Queue<GameObject> mHaveGoPool = new Queue<GameObject>();
    private Queue<GameObject> mNoHaveGoPool = new Queue<GameObject>();

    /// <summary>
    /// Target of a combine request that is waiting for its reply. OnMsgEquipGet uses it to open the
    /// result page and then resets it to 0.
    /// </summary>
    private int mCombineEquipID = 0;
    public UIEquipChangeListPage()
    {
    }

    /// <summary>
    /// Registers the page on the UIManager object with its ID, top-most and auto-dispose flags,
    /// slide animations and the asset bundle prefab path.
    /// </summary>
    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.gameObject.AddComponent<UIEquipChangeListPage>();
        ui.PageID = UIPageIDs.PID_EQUIP_CHANGE_LIST;
        ui.IsLoadFromResource = false;
        ui.IsTop = true;
        ui.IsAutoDispose = true;
        ui.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        ui.StrAssetBundle = new[] { "ui/equipment:EquipmentChangeUIPage" };
        return ui;
    }

    /// <summary>
    /// When neither equipID nor fellowID is supplied, mCurrentFellow keeps its existing value,
    /// which is 0 on a new page.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("equipKind"))
        {
            mEquipKind = (int)OpenPara["equipKind"].n;
        }
        else
        {
            mEquipKind = 0;
        }
        if (OpenPara != null && OpenPara.HasField("equipID"))
        {
            mCurrentEquipID = (long)OpenPara["equipID"].n;
            // The item must be found and have a WearActor, because the wearer's ID becomes the
            // default fellow. A fellowID given below overrides it, since that field is read last.
            var equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mCurrentEquipID);
            mCurrentFellow = equip.WearActor.ID;
        }
        else
        {
            mCurrentEquipID = 0;
        }
        if (OpenPara != null && OpenPara.HasField("fellowID"))
        {
            mCurrentFellow = (int)OpenPara["fellowID"].n;
        }
    }

    /// <summary>
    /// Clears the in-progress request flags so that a request cut off by the disconnect does not
    /// leave equipment or fight-team data marked as busy.
    /// </summary>
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        GameMgr.Instance.LocalPlayerInfo.Equip.IsRequesting = false;
        mLocal.FightTeamData.Requesting = false;
    }

    /// <summary>
    /// Empties and drops the lists, destroys every object still queued in either pool, and
    /// unregisters the two handlers added in InitializePage before the base cleanup.
    /// </summary>
    public override void Dispose()
    {
        if (mScrollVirtualView != null)
        {
            mScrollVirtualView.Clear();
            mScrollVirtualView = null;
        }

        if (mRecommendEquipIDs != null)
        {
            mRecommendEquipIDs.Clear();
            mRecommendEquipIDs = null;
        }

        if (mRecommendEquipList != null)
        {
            mRecommendEquipList.Clear();
            mRecommendEquipList = null;
        }

        if (mNoWearEquipList != null)
        {
            mNoWearEquipList.Clear();
            mNoWearEquipList = null;
        }

        mRoot = null;
        mLocal = null;
        mFellowData = null;
        mEquip = null;
        mNoWearListGo = null;
        mRecommendListGo = null;
        mOrigeHaveEquipGo = null;
        mOrigeNoHaveEquipGo = null;
        mGrpGrid = null;
        mScrollView = null;
        if (mHaveGoPool.Count > 0)
        {
            while (mHaveGoPool.Count > 0)
            {
                Destroy(mHaveGoPool.Dequeue());
            }
        }

        if (mNoHaveGoPool.Count > 0)
        {
            while (mNoHaveGoPool.Count > 0)
            {
                Destroy(mNoHaveGoPool.Dequeue());
            }
        }
        mNoHaveGoPool = null;
        mHaveGoPool = null;

        mNoWearListGo = null;
        mRecommendListGo = null;
        mOrigeHaveEquipGo = null;
        mOrigeNoHaveEquipGo = null;
        mGrpGrid = null;


        mScrollView = null;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, OnEquipmentSwitch);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EQUIP_GET, OnMsgEquipGet);
        base.Dispose();
    }

    /// <summary>
    /// The order matters: player data and recommended IDs are needed by GetEquipList, the lists are
    /// needed by InitVirtualScrollView, and the templates must be found before
    /// InitVirtualScrollView reads their sizes.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("EquipmentChangeUIPage");
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mEquip = mLocal.Equip;
        mFellowData = mLocal.FellowInventory;
        var fellow = mFellowData.GetFellow(mCurrentFellow);
        if (fellow != null)
        {
            var equip = mEquip.GetEquipItemByEquipID(mCurrentEquipID);
            if (equip != null)
            {
                // The equip's ID (its kind or template ID, not the EquipID instance key) is passed
                // along with the kind. Without a current item, 0 is passed instead.
                mRecommendEquipIDs = fellow.GetRecommendEquipIDs(equip.ID, mEquipKind);
            }
            else
            {
                mRecommendEquipIDs = fellow.GetRecommendEquipIDs(0, mEquipKind);
            }
        }

        // Must run before InitVirtualScrollView, which sizes the layout from the counts of both
        // lists.
        GetEquipList();

        var closeBtn = FindElement<Button>(mRoot, "GrpDetail/BtnClose");
        RemoveAllButtonListeners(closeBtn);
        AddButtonEventListener(closeBtn, OnBtnBack);

        mGrpGrid = FindElementGo(mRoot, "GrpDetail/ScrollRectContent/VerticalContent");
        mNoWearListGo = FindElementGo(mGrpGrid, "UnlockGridContent");
        mRecommendListGo = FindElementGo(mGrpGrid, "LockGridContent");

        mOrigeHaveEquipGo = FindElementGo(mRoot, "GrpDetail/UnlockItem");
        mOrigeNoHaveEquipGo = FindElementGo(mRoot, "GrpDetail/LockItem");
        // The templates stay hidden and serve only as clone sources for the pools.
        VisibleGO(mOrigeHaveEquipGo, false);
        VisibleGO(mOrigeNoHaveEquipGo, false);

        mScrollView = FindElement<ScrollRect>(mRoot, "GrpDetail/ScrollRectContent");
        InitVirtualScrollView();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FTEAM_EQUIPMENTSWITCH, OnEquipmentSwitch);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EQUIP_GET, OnMsgEquipGet);
    }

    /// <summary>
    /// The scroll listener is attached only after the opening animation ends, so scroll events
    /// before then trigger no refills.
    /// </summary>
    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        if (mScrollView != null)
        {
            mScrollView.onValueChanged.AddListener(OnScrollMove);
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    /// <summary>
    /// Both fills are needed because each section places only its own visible slots.
    /// </summary>
    public override void Show()
    {
        base.Show();
        FillRecommendEquips();
        FillNoWearEquips();
    }

    /// <summary>
    /// Rebuilds both lists from scratch on each call, so it is also safe to call again after an
    /// inventory change.
    /// </summary>
    private void GetEquipList()
    {
        var repeatedEquipIds = new List<int>();
        if (mRecommendEquipList == null)
        {
            mRecommendEquipList = new List<EquipItemNew>();
        }
        else
        {
            mRecommendEquipList.Clear();
        }

        if (mNoWearEquipList == null)
        {
            mNoWearEquipList = new List<EquipItemNew>();
        }
        else
        {
            mNoWearEquipList.Clear();
        }

        mEquip.SortAllEquipItem();

        // SortEquipItem has already dropped equipped items and ordered the rest, so each section
        // inherits that order until SortRecommendEquips reorders the recommended one.
        var equipItems = SortEquipItem(mEquip.GetClassifiedEquipItem(mEquipKind));

        if (equipItems == null)
        {
            return;
        }

        for (var i = 0; i < equipItems.Count; i++)
        {
            var equipItem = equipItems[i];
            // Only the first item of each recommended ID goes to the recommended list. For
            // example, with recommended [101] and items 101, 101, 102, the first 101 is
            // recommended and the second 101 and 102 go to the no-wear list.
            if (mRecommendEquipIDs != null && mRecommendEquipIDs.Contains(equipItem.ID) && !repeatedEquipIds.Contains(equipItem.ID))
            {
                repeatedEquipIds.Add(equipItem.ID);
                mRecommendEquipList.Add(equipItem);
            }
            else
            {
                mNoWearEquipList.Add(equipItem);
            }
        }
        // Reorders the recommended list by mRecommendEquipIDs and adds placeholders for any
        // recommended IDs the player does not own.
        SortRecommendEquips();

        var noEquipment = FindElementGo(mRoot, "GrpDetail/NoEquipment");
        // The empty-state marker counts only the unequipped items of this kind, so it can show
        // even while recommended placeholders fill the upper section.
        if (equipItems.Count != 0)
        {
            DisActiveGo(noEquipment);
        }
        else
        {
            ActiveGo(noEquipment);
        }
    }

    private void OnScrollMove(Vector2 data)
    {
        FillRecommendEquips();
        FillNoWearEquips();
    }

    /// <summary>
    /// Lays out every slot without creating objects. The vertical offset totalHeight grows more
    /// negative as each header or row is added, and the content height is set from it at the end.
    /// </summary>
    private void InitVirtualScrollView()
    {
        var scroll = mScrollView;
        if (!scroll)
        {
            return;
        }

        var objToFit = FindElementGo(scroll.gameObject, "VerticalContent/ImgUnlockBG");
        LayoutElement layout = null;
        RectTransform rect = null;
        if (objToFit)
        {
            layout = objToFit.GetComponent<LayoutElement>();
            rect = objToFit.GetComponent<RectTransform>();
        }
        else
        {
            return;
        }

        if (!layout)
        {
            return;
        }

        mScrollVirtualView.Clear();

        var totalWidth = 0;
        var totalHeight = 0;

        if (mRecommendEquipList != null && mRecommendEquipList.Count != 0)
        {
            // Each position is the running offset plus the element's pivot share of its size. For
            // example, pivot (0.5, 0.5) with a 600x80 header at offset 0 gives (300, -40).
            mScrollVirtualView.Add(new Vector2(totalWidth + layout.preferredWidth * rect.pivot.x, totalHeight - layout.preferredHeight * rect.pivot.y));
            totalHeight -= Mathf.RoundToInt(layout.preferredHeight);
        }

        layout = mOrigeHaveEquipGo.GetComponent<LayoutElement>();
        rect = mOrigeHaveEquipGo.GetComponent<RectTransform>();
        mOrigHaveEquipItemWidth = Mathf.RoundToInt(layout.preferredWidth);
        mOrigHaveEquipItemHeight = Mathf.RoundToInt(layout.preferredHeight);

        layout = mOrigeNoHaveEquipGo.GetComponent<LayoutElement>();
        rect = mOrigeNoHaveEquipGo.GetComponent<RectTransform>();
        mOrigNoHaveEquipItemWidth = Mathf.RoundToInt(layout.preferredWidth);
        mOrigNoHaveEquipItemHeight = Mathf.RoundToInt(layout.preferredHeight);

        // The loop advances j twice per pass, so each pass lays out one row of up to two slots.
        // For example, 3 recommended items give rows [0, 1] and [2]: three positions and two row
        // heights subtracted.
        for (int i = mRecommendEquipList.Count, j = 0; j < i; j++)
        {
            totalWidth = 0;
            mScrollVirtualView.Add(new Vector2(totalWidth + layout.preferredWidth * rect.pivot.x, totalHeight - layout.preferredHeight * rect.pivot.y));
            totalWidth += mOrigNoHaveEquipItemWidth;
            if (++j < i)
            {
                mScrollVirtualView.Add(new Vector2(totalWidth + layout.preferredWidth * rect.pivot.x, totalHeight - layout.preferredHeight * rect.pivot.y));
            }
            totalHeight -= mOrigNoHaveEquipItemHeight;
        }

        //为装备
        objToFit = FindElementGo(scroll.gameObject, "VerticalContent/ImgLockBG");
        if (objToFit)
        {
            layout = objToFit.GetComponent<LayoutElement>();
            rect = objToFit.GetComponent<RectTransform>();
        }
        else
        {
            return;
        }

        totalWidth = 0;
        mScrollVirtualView.Add(new Vector2(totalWidth + layout.preferredWidth * rect.pivot.x, totalHeight - layout.preferredHeight * rect.pivot.y));
        totalHeight -= Mathf.RoundToInt(layout.preferredHeight);

        layout = mOrigeNoHaveEquipGo.GetComponent<LayoutElement>();
        rect = mOrigeNoHaveEquipGo.GetComponent<RectTransform>();
        // The no-wear section uses the same two-per-row scheme, stepping by the owned-item
        // template's width and height.
        for (var i = 0; i < mNoWearEquipList.Count; i++)
        {
            totalWidth = 0;
            mScrollVirtualView.Add(new Vector2(totalWidth + layout.preferredWidth * rect.pivot.x, totalHeight - layout.preferredHeight * rect.pivot.y));
            totalWidth += mOrigHaveEquipItemWidth;
            if (++i < mNoWearEquipList.Count)
            {
                mScrollVirtualView.Add(new Vector2(totalWidth + layout.preferredWidth * rect.pivot.x, totalHeight - layout.preferredHeight * rect.pivot.y));
            }
            totalHeight -= mOrigHaveEquipItemHeight;
        }

        objToFit = FindElementGo(scroll.gameObject, "VerticalContent");
        if (objToFit)
        {
            rect = objToFit.GetComponent<RectTransform>();
            // Because totalHeight is negative, its negation is the full content height that lets
            // the ScrollRect scroll the whole virtual list.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x, -totalHeight);
        }

        //计算背包滚动区域
        rect = scroll.GetComponent<RectTransform>();
        mScrollViewRect = GetWorldRect(rect);

        // Compares the viewport's world width with its local width to get the scale used by the
        // second GetWorldRect overload.
        mPointScale = mScrollViewRect.width / rect.sizeDelta.x;
    }

    /// <summary>
    /// 跳过已穿装备，本英雄专属装备优先，其次品质优先，攻击力优先
    /// </summary>
    private List<EquipItemNew> SortEquipItem(List<EquipItemNew> allEquipItems)
    {
        // Equipped items are skipped, and items exclusive to mCurrentFellow form the first group.
        // Each group is ordered by quality and then EquipFight, both descending, using a pairwise
        // swap sort. For example, (quality 3, fight 10), (5, 20), (5, 30) become (5, 30), (5, 20),
        // (3, 10).
        var sortDesList = new List<EquipItemNew>();
        var fellowEquip = new List<EquipItemNew>();
        var normalEquip = new List<EquipItemNew>();
        for (var i = 0; i < allEquipItems.Count; i++)
        {
            if (allEquipItems[i].IsEquipped)
            {
                continue;
            }

            if (allEquipItems[i].ExclusiveFellowID == mCurrentFellow)
            {
                fellowEquip.Add(allEquipItems[i]);
            }
            else
            {
                normalEquip.Add(allEquipItems[i]);
            }
        }

        for (var j = 0; j < fellowEquip.Count - 1; j++)
        {
            for (var i = j + 1; i < fellowEquip.Count; i++)
            {

                if (fellowEquip[j].EquipQuality < fellowEquip[i].EquipQuality)
                {
                    var temp = fellowEquip[j];
                    fellowEquip[j] = fellowEquip[i];
                    fellowEquip[i] = temp;
                }
                else if (fellowEquip[j].EquipQuality == fellowEquip[i].EquipQuality
                         && fellowEquip[j].EquipFight < fellowEquip[i].EquipFight)
                {
                    var temp = fellowEquip[j];
                    fellowEquip[j] = fellowEquip[i];
                    fellowEquip[i] = temp;
                }
            }
        }

        for (var j = 0; j < normalEquip.Count - 1; j++)
        {
            for (var i = j + 1; i < normalEquip.Count; i++)
            {

                if (normalEquip[j].EquipQuality < normalEquip[i].EquipQuality)
                {
                    var temp = normalEquip[j];
                    normalEquip[j] = normalEquip[i];
                    normalEquip[i] = temp;
                }
                else if (normalEquip[j].EquipQuality == normalEquip[i].EquipQuality
                          && normalEquip[j].EquipFight < normalEquip[i].EquipFight)
                {
                    var temp = normalEquip[j];
                    normalEquip[j] = normalEquip[i];
                    normalEquip[i] = temp;
                }
            }
        }

        sortDesList.AddRange(fellowEquip);
        sortDesList.AddRange(normalEquip);

        return sortDesList;
    }

    /// <summary>
    /// Replaces the list with one ordered like mRecommendEquipIDs. When there are no recommended
    /// IDs, the list becomes empty so the recommended section collapses.
    /// </summary>
    private void SortRecommendEquips()
    {
        if (mRecommendEquipList == null || mRecommendEquipIDs == null || mRecommendEquipIDs.Count == 0)
        {
            mRecommendEquipList = new List<EquipItemNew>();
            return;
        }
        var sortedList = new List<EquipItemNew>();
        for (int i = 0; i < mRecommendEquipIDs.Count; i++)
        {
            bool find = false;
            // Every owned item whose ID matches is appended, so the result follows the ID order
            // and not the inventory order.
            for (int j = 0; j < mRecommendEquipList.Count; j++)
            {
                if (mRecommendEquipList[j].ID == mRecommendEquipIDs[i])
                {
                    find = true;
                    sortedList.Add(mRecommendEquipList[j]);
                }
            }
            if(!find)
            {
                // Recommended IDs the player does not own get a new item built from the ID with 0
                // as its second argument. The fill methods treat EquipLevel 0 as not owned.
                var equip = new EquipItemNew(mRecommendEquipIDs[i],0);
                sortedList.Add(equip);
            }
        }
        mRecommendEquipList = sortedList;
    }

    /// <summary>
    /// Unity returns the corners as bottom-left, top-left, top-right, bottom-right, so corners 0
    /// and 2 give the origin and size.
    /// </summary>
    private Rect GetWorldRect(RectTransform rtTrans)
    {
        rtTrans.GetWorldCorners(mWorldCorners);
        return new Rect(mWorldCorners[0].x, mWorldCorners[0].y, mWorldCorners[2].x - mWorldCorners[0].x, mWorldCorners[2].y - mWorldCorners[0].y);
    }

    /// <summary>
    /// Treats (cx, cy) as the slot's centre in the parent's local space and builds a world
    /// rectangle of the slot's size scaled by mPointScale, centred there.
    /// </summary>
    private Rect GetWorldRect(Transform parentTrans, int cx, int cy, int w, int h)
    {
        var worldPos = parentTrans.localToWorldMatrix.MultiplyPoint(new Vector3(cx, cy));
        var pos = new Vector2(worldPos.x, worldPos.y);
        var size = new Vector2(w * mPointScale, h * mPointScale);
        return new Rect(pos - size / 2, size);
    }

    /// <summary>
    /// Places the recommended header and items for the current scroll offset. Slots that overlap
    /// the viewport get an object, found by name or popped from a pool, and slots outside it give
    /// theirs back to a pool.
    /// </summary>
    private void FillRecommendEquips()
    {
        var recommendEquipHeadGo = FindElementGo(mGrpGrid, "ImgUnlockBG");
        if (recommendEquipHeadGo == null)
        {
            return;
        }

        var rtTrans = recommendEquipHeadGo.GetComponent<RectTransform>();

        GameObject go;
        var virtualIndex = 0;
        // Index 0 is the recommended header only when the list is non-empty. Otherwise it belongs
        // to the no-wear header, but the recommended header is hidden on the next line anyway.
        rtTrans.anchoredPosition = mScrollVirtualView[virtualIndex++];
        if (mRecommendEquipList == null || mRecommendEquipList.Count == 0)
        {
            VisibleGO(recommendEquipHeadGo, false);
            return;
        }

        var worldRect = GetWorldRect(rtTrans);
        VisibleGO(recommendEquipHeadGo, mScrollViewRect.Overlaps(worldRect));

        var eqName = string.Empty;
        for (var i = 0; i < mRecommendEquipList.Count; i++)
        {
            // Recommended slots use the unowned-template size for the overlap test, matching the
            // step used in InitVirtualScrollView.
            worldRect = GetWorldRect(mRecommendListGo.transform, Mathf.RoundToInt(mScrollVirtualView[virtualIndex].x), Mathf.RoundToInt(mScrollVirtualView[virtualIndex].y), mOrigNoHaveEquipItemWidth, mOrigNoHaveEquipItemHeight);
            var equip = mRecommendEquipList[i];
            // The object name is the lookup key that links a slot to its live object across scroll
            // refills.
            eqName = "GrpPortrait" + equip.ID;
            if (!mScrollViewRect.Overlaps(worldRect))
            {
                // Pushing detaches the object from the list, so later name lookups under
                // mRecommendListGo find only objects that are on screen.
                go = FindElementGo(mRecommendListGo, eqName);
                if (go)
                {
                    if (equip.EquipLevel == 0)
                        PushNoHaveGo(go);
                    else
                        PushHaveGo(go);
                }
                virtualIndex++;
                continue;
            }
            else
            {
                go = FindElementGo(mRecommendListGo, eqName);
                if (go == null)
                {
                    // EquipLevel 0 selects the unowned template (with combine progress), and any
                    // other level selects the owned template.
                    if (equip.EquipLevel == 0)
                        go = PopNoHaveGo();
                    else
                        go = PopHaveGo();

                    go.name = eqName;
                    go.transform.SetParent(mRecommendListGo.transform);
                    go.transform.localScale = mOrigeNoHaveEquipGo.transform.localScale;
                    rtTrans = go.GetComponent<RectTransform>();
                    rtTrans.anchoredPosition = mScrollVirtualView[virtualIndex];
                    ActiveGo(go);
                    if (equip.EquipLevel == 0)
                        FillNoHaveEquipItem(go, equip);
                    else
                        FillHaveEquipItem(go, equip);
                }
                else
                {
                    rtTrans = go.GetComponent<RectTransform>();
                    rtTrans.anchoredPosition = mScrollVirtualView[virtualIndex];
                    if (equip.EquipLevel == 0)
                        FillNoHaveEquipItem(go, equip);
                    else
                        FillHaveEquipItem(go, equip);
                }
                virtualIndex++;
            }
        }
    }

    /// <summary>
    /// Fills an unowned or placeholder item: icon, frame, a name coloured by quality, the exclusive
    /// corner mark, and either a material-path button or fragment-combine progress.
    /// </summary>
    private void FillNoHaveEquipItem(GameObject EquipGo, EquipItemNew equip)
    {
        var grpEquip = FindElementGo(EquipGo, "GrpEquip");
        var equipIconImg = FindElement<Image>(grpEquip, "ImgEquipment");
        var frameImage = FindElement<Image>(grpEquip, "ImgEquipment/ImgFrame");
        UIUtility.FillIcon(equip, equipIconImg);
        UIUtility.FillFrame(equip, frameImage, true);

        var equipNameText = FindElement<Text>(grpEquip, "ImgBG/LblName");
        // Quality indexes the colour tables from 1, so a quality of 1 uses entry 0.
        FillText(equipNameText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[equip.Quality-1], equip.Name));

        var eqName = FindElement<Outline>(grpEquip, "ImgBG/LblName");
        FillOutLine(eqName, ColorInfo.outLineColor[equip.Quality - 1]);

        var corner = FindElementGo(grpEquip, "ImgEquipment/ImgCorner");
        if (equip.ExclusiveFellowID != mCurrentFellow)
        {
            DisActiveGo(corner);
        }
        else
        {
            ActiveGo(corner);
        }

        var numberLevel = FindElement<Text>(grpEquip, "ImgEquipment/LblNumberLevel");
        var fightText = FindElement<Text>(grpEquip, "LblFight");
        var equipOnHead = FindElementGo(grpEquip, "ImgBar");
        var changeText = FindElement<Text>(grpEquip, "Change");
        
        var quipButton = FindElement<Button>(grpEquip, "ImgEquipment");
        RemoveAllButtonListeners(quipButton);
        AddButtonEventListener(quipButton, OnBtnEquipItemInfo, equip);
        
        //jump
        var btnWayBg = FindElement<Image>(EquipGo, "BtnWay");
        var btnWayText = FindElement<Text>(EquipGo , "BtnWay/Text");

        var sliderFellowStone = FindElement<Slider>(grpEquip, "SliderFellowStone");
        var sliderFellowText = FindElement<Text>(grpEquip, "SliderFellowStone/Amount");
        var btnWay = FindElementGo(EquipGo, "BtnWay");
        if (sliderFellowStone != null)
        {
            // Items of quality 2 or lower show no progress bar or path button here. Higher
            // qualities compare fragments owned with the count their combine table needs.
            if (equip.Quality <= 2)
            {
                FillText(btnWayText, KeywordsMgr.T("MSG_INVENTORY_PATH"));
                FillImage(btnWayBg, "res/atlas_newcommon", "btn_normal");
                DisActiveGo(sliderFellowStone.gameObject);
                DisActiveGo(btnWay);
            }
            else
            {
                var combineId = equip.GetCombineID();
                int needCount = 0;
                int nowCount = mLocal.Inventory.GetItemQuantity(combineId);
                var table = DataTableMgr.Instance.GetEquipCombineNewTable(combineId);
                if (table != null)
                {
                    needCount = table.Cnt;

                    if (nowCount >= needCount)
                    {
                        FillText(btnWayText, KeywordsMgr.T("MSG_INVENTORY_COMPOSE"));
                        FillImage(btnWayBg, "res/atlas_newcommon", "btn_yellow");
                    }
                    else
                    {
                        FillText(btnWayText, KeywordsMgr.T("MSG_INVENTORY_PATH"));
                        FillImage(btnWayBg, "res/atlas_newcommon", "btn_normal");
                    }
                    if (sliderFellowStone != null)
                    {
                        // For example, owning 3 of 10 fragments gives a value of 0.3, the label
                        // 3/10 and a path button. Owning 10 or more gives the compose button.
                        sliderFellowStone.value = 1f * nowCount / needCount;
                        FillText(sliderFellowText, string.Format("{0}/{1}", nowCount, needCount));
                    }
                }
                ActiveGo(sliderFellowStone.gameObject);
                ActiveGo(btnWay);
            }
        }
        // The click handler rechecks quality and fragment count when pressed, so it behaves
        // correctly even if the inventory changed after this fill.
        var jumpBtn = FindElement<Button>(EquipGo, "BtnWay");
        RemoveAllButtonListeners(jumpBtn);
        AddButtonEventListener(jumpBtn, OnClickBtnWay, equip);

        ActiveGo(EquipGo);
    }

    /// <summary>
    /// Works like FillRecommendEquips for the lower section, but always uses the owned-item pool
    /// and template.
    /// </summary>
    private void FillNoWearEquips()
    {
        if (mOrigeHaveEquipGo == null)
        {
            return;
        }

        var noWearHead = FindElementGo(mGrpGrid, "ImgLockBG");
        var rtTrans = noWearHead.GetComponent<RectTransform>();

        GameObject go;

        var virtualIndex = 0;
        // The no-wear header follows the recommended header and its items when those exist. For
        // example, 3 recommended items put it at index 4, and none puts it at index 0.
        if (mRecommendEquipList != null && mRecommendEquipList.Count != 0)
        {
            virtualIndex = 1 + mRecommendEquipList.Count;
        }
        rtTrans.anchoredPosition = mScrollVirtualView[virtualIndex++];

        if (mNoWearEquipList == null || mNoWearEquipList.Count <= 0)
        {
            VisibleGO(noWearHead, false);
            return;
        }

        var worldRect = GetWorldRect(rtTrans);
        VisibleGO(noWearHead, mScrollViewRect.Overlaps(worldRect));

        for (var i = 0; i < mNoWearEquipList.Count; i++)
        {
            worldRect = GetWorldRect(mNoWearListGo.transform, Mathf.RoundToInt(mScrollVirtualView[virtualIndex].x), Mathf.RoundToInt(mScrollVirtualView[virtualIndex].y), mOrigHaveEquipItemWidth, mOrigHaveEquipItemHeight);
            var equipInfo = mNoWearEquipList[i];
            // Keyed by EquipID, unlike the recommended section, which is keyed by ID.
            var eqName = "GrpPortrait" + equipInfo.EquipID;
            if (!mScrollViewRect.Overlaps(worldRect))
            {
                go = FindElementGo(mNoWearListGo, eqName);
                if (go)
                {
                    PushHaveGo(go);
                }
                virtualIndex++;
                continue;
            }
            else
            {
                go = FindElementGo(mNoWearListGo, eqName);
                if (go == null)
                {
                    go = PopHaveGo();
                    go.name = eqName;
                    go.transform.SetParent(mNoWearListGo.transform);
                    go.transform.localScale = mOrigeHaveEquipGo.transform.localScale;
                    rtTrans = go.GetComponent<RectTransform>();
                    rtTrans.anchoredPosition = mScrollVirtualView[virtualIndex];
                    ActiveGo(go);
                    FillHaveEquipItem(go, equipInfo);
                }
                else
                {
                    rtTrans = go.GetComponent<RectTransform>();
                    rtTrans.anchoredPosition = mScrollVirtualView[virtualIndex];
                    FillHaveEquipItem(go, equipInfo);
                }
                virtualIndex++;
            }
        }
    }

    /// <summary>
    /// Fills an owned item: level, full name, fight value, enchant stars, the worn marker, the
    /// exclusive mark, the fight change compared with the current item, and the wear button.
    /// </summary>
    private void FillHaveEquipItem(GameObject EquipGo, EquipItemNew equip)
    {
        // The group is taken by child index rather than by name, because its name is overwritten
        // below with the item ID.
        var grpEquip = EquipGo.transform.GetChild(0).gameObject;
        var equipIconImg = FindElement<Image>(grpEquip, "ImgEquipment");
        var frameImage = FindElement<Image>(grpEquip, "ImgEquipment/ImgFrame");
        UIUtility.FillIcon(equip, equipIconImg);
        UIUtility.FillFrame(equip, frameImage, true);
        var numberLevel = FindElement<Text>(grpEquip, "ImgEquipment/LblNumberLevel"); FillText(numberLevel, equip.EquipLevel.ToString());

        var equipNameText = FindElement<Text>(grpEquip, "ImgBG/LblName");
        FillText(equipNameText, equip.FullName);

        var eqName = FindElement<Outline>(grpEquip, "ImgBG/LblName");
        FillOutLine(eqName, ColorInfo.outLineColor[equip.Quality - 1]);

        var fightText = FindElement<Text>(grpEquip, "LblFight"); FillText(fightText, equip.EquipFight.ToString());
        // Shows stars 0 to 3 up to EnchantStar. For example, 2 enchant stars activate Star0 and
        // Star1 and hide Star2 and Star3.
        for (var i = 0; i < 4; i++)
        {
            var star = FindElementGo(grpEquip, "ImgEquipment/GrpStar/Star" + i);
            if (i < equip.EnchantData.EnchantStar)
            {
                ActiveGo(star);
            }
            else
            {
                DisActiveGo(star);
            }
        }

        var equipOnHead = FindElementGo(grpEquip, "ImgBar");
        if (equip.WearActor == null)
        {
            DisActiveGo(equipOnHead);
        }
        else
        {
            ActiveGo(equipOnHead);
        }

        var corner = FindElementGo(grpEquip, "ImgEquipment/ImgCorner");
        if (equip.ExclusiveFellowID != mCurrentFellow)
        {
            DisActiveGo(corner);
        }
        else
        {
            ActiveGo(corner);
        }

        var changeText = FindElement<Text>(grpEquip, "Change");
        // The difference the fellow would see by swapping the current item for this one. Zero
        // hides the label, a positive value is shown green with a plus sign, and a negative value
        // is shown red with its own minus sign.
        var changeValue = mLocal.FightTeamData.GetFightChange(mCurrentFellow, equip.EquipID, mCurrentEquipID);
        if (changeValue == 0)
        {
            DisActiveGo(changeText.gameObject);
        }
        else if (changeValue > 0)
        {
            FillText(changeText, string.Format("<color={0}>{1}</color>", ColorInfo.green, "+" + changeValue));
            ActiveGo(changeText.gameObject);
        }
        else
        {
            FillText(changeText, string.Format("<color={0}>{1}</color>", ColorInfo.red, changeValue));
            ActiveGo(changeText.gameObject);
        }

        var quipButton = FindElement<Button>(grpEquip, "ImgEquipment");
        RemoveAllButtonListeners(quipButton);
        AddButtonEventListener(quipButton, OnBtnEquipItemInfo, equip);

        var btn = grpEquip.GetComponent<Button>();
        var param = equip.EquipID;
        // Renames the group's GameObject. FillHaveEquipItem finds this child by index, so the
        // rename does not affect later refills.
        btn.name = equip.ID.ToString();
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnBtnEquipItemWear, param);

        ActiveGo(EquipGo);
    }

    /// <summary>
    /// Reuses a pooled object when one exists, otherwise clones the template. The caller must name,
    /// parent, position and activate it.
    /// </summary>
    private GameObject PopHaveGo()
    {
        if (mHaveGoPool.Count > 0)
        {
            return mHaveGoPool.Dequeue();
        }

        var go = Instantiate(mOrigeHaveEquipGo) as GameObject;
        return go;
    }

    /// <summary>
    /// Detaching the object is what takes it out of the name lookups in the Fill methods.
    /// Deactivating it hides it until it is popped again.
    /// </summary>
    private void PushHaveGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);
        mHaveGoPool.Enqueue(go);
    }

    private GameObject PopNoHaveGo()
    {
        if (mNoHaveGoPool.Count > 0)
        {
            return mNoHaveGoPool.Dequeue();
        }

        var go = Instantiate(mOrigeNoHaveEquipGo) as GameObject;
        return go;
    }

    private void PushNoHaveGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);
        mNoHaveGoPool.Enqueue(go);
    }

    /// <summary>
    /// Stores the chosen EquipID, then ignores the tap if the fellow already wears it. If another
    /// wearer has it, a confirmation naming that wearer is asked first; otherwise the swap is
    /// requested at once.
    /// </summary>
    private void OnBtnEquipItemWear(object param)
    {
        var equipInfo = mEquip.GetEquipItemByEquipID((long)param);
        Log.d("------------------equip id:" + equipInfo.EquipSeq);
        mChooseEquipID = (long)param;
        if (equipInfo.IsEquipped)
        {
            if (equipInfo.WearFellow == mCurrentFellow)
            {
                return;
            }
            UIManager.Instance.MessageDialog(String.Format(KeywordsMgr.T("MSG_EQUIP_CHANGE_EQUIP"), equipInfo.WearActor.Name),
                        KeywordsMgr.T("BTN_OK"),
                        KeywordsMgr.T("BTN_CANCEL"),
                        OnClickWear);
        }
        else
        {
            OnClickWearEquip();
        }
    }

    private void OnClickWear(int btnCode)
    {
        // Only button code 1, the OK choice of the dialog, continues with the swap.
        if (btnCode == 1)
        {
            OnClickWearEquip();
        }
    }

    /// <summary>
    /// Sends the swap request. A success code shows the loading animation, which OnEquipmentSwitch
    /// clears when the server answers.
    /// </summary>
    private void OnClickWearEquip()
    {
        var errorCode = mLocal.FightTeamData.SwitchActorEquipment(mCurrentFellow, mChooseEquipID, mCurrentEquipID);
        if (errorCode == (int)MessageErrorCode.MSG_SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// The detail panel is anchored to the tapped button's RectTransform.
    /// </summary>
    private void OnBtnEquipItemInfo(Button btn, object param)
    {
        var equipInfo = (VirtualItem)param;
        UIMessage.Instance.ShowDetailInfo(equipInfo, btn.GetComponent<RectTransform>());
    }

    private void OnBtnBack()
    {
        Close();
    }

    /// <summary>
    /// Quality 2 or lower opens the material path page for the item. Higher qualities either
    /// combine when enough fragments are owned or open the path page for the fragment along with
    /// the needed count.
    /// </summary>
    private void OnClickBtnWay(Button btn, object param)
    {
        var equip = (EquipItemNew)param;
        if (equip == null)
        {
            return;
        }

        if (equip.Quality <= 2)
        {
            var param1 = new JSONObject();
            param1.AddField("ID", equip.ID);
            param1.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, param1);
        }
        else
        {
            var combineId = equip.GetCombineID();
            int needCount = 0;
            int nowCount = mLocal.Inventory.GetItemQuantity(combineId);
            var table = DataTableMgr.Instance.GetEquipCombineNewTable(combineId);
            if (table != null)
            {
                needCount = table.Cnt;
                if (nowCount >= needCount)
                {
                    mCombineEquipID = table.CombineTargetID;
                    var errorCode = mEquip.RequestEquipCombine(combineId, 1);
                    if (errorCode == (int)MessageErrorCode.MSG_SUCCESS)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                    // The button's parent is the item object, which is hidden and destroyed
                    // instead of pooled. The refresh in OnMsgEquipGet then creates fresh objects.
                    btn.transform.parent.gameObject.SetActive(false);
                    UnityEngineExtends.Destroy(btn.transform.parent.gameObject);
                }
                else
                {
                    var param1 = new JSONObject();
                    param1.AddField("ID", combineId);
                    param1.AddField("needCount", needCount);
                    param1.AddField("overlap", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, param1);
                }
            }
        }

    }

    /// <summary>
    /// The event data's first element is the error code. Success closes the page, and any other
    /// code goes to the shared server-error handling.
    /// </summary>
    private void OnEquipmentSwitch(CoreEvent eventData)
    {
        var ret = (object[])eventData.Data;
        var errorCode = (int)ret[0];
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if (errorCode == (int)MessageErrorCode.MSG_SUCCESS)
        {
            Close();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }

    /// <summary>
    /// On success, rebuilds both lists and the layout before refilling, because a combine changes
    /// item and fragment counts.
    /// </summary>
    private void OnMsgEquipGet(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        var errorCode = (int)evt.Data;
        if (errorCode == (int)MessageErrorCode.MSG_SUCCESS)
        {
            GetEquipList();
            InitVirtualScrollView();
            FillNoWearEquips();
            FillRecommendEquips();
            // A pending combine opens the item-received page once for its target and is then
            // cleared.
            if (mCombineEquipID != 0)
            {
                var param = new JSONObject();
                param.AddField("overlap", true);
                param.AddField("equipId", mCombineEquipID);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EQUIP_GET, param);
                mCombineEquipID = 0;
            }
            
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(errorCode);
        }
    }
}
