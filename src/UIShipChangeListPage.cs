/*
 * Lists the local player's ships in two groups, unlocked then locked, inside one scroll view, and
 * builds row objects only for rows that overlap the visible area. InitializePage splits the ships
 * into two lists, then InitVirtualScrollView precomputes one anchored position per header and row,
 * sizes the content and caches the viewport's world rectangle. Show and every scroll change run
 * FillLockShips and FillUnlockShips. These walk that position table, return off-screen rows to two
 * pools, and reuse or clone rows for visible ones. Row buttons request activation, open the ship
 * detail page or open a material path page, and the SHIP_ACTIVATE event closes the page on
 * success.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
public class UIShipChangeListPage : UIBasePage
{
    private GameObject mRoot;
    private LocalPlayerInfoData mLocal=null;
    private ShipData mShipData;

    private Sprite mBrightStar;
    private Sprite mDarkStar;

    /// <summary>
    /// Filled by GetShipList in AllShips order; that order fixes each ship's slot in
    /// mScrollVirtualView, so both lists must not change between InitVirtualScrollView and the fill
    /// passes.
    /// </summary>
    private List<ShipItem> mLockShipList = null;
    private List<ShipItem> mUnlockShipList = null;

    private GameObject mUnlockShipListGo;
    private GameObject mLockShipListGo;
    /// <summary>
    /// Hidden row templates for unlocked and locked ships; their LayoutElement sizes set the row
    /// heights in the position table, and PopHaveGo / PopNoHaveGo clone them when their pools are
    /// empty.
    /// </summary>
    private GameObject mOrigeHaveShipGo;
    private GameObject mOrigeNoHaveShipGo;

    private GameObject mGrpGrid = null;
    public static UIBasePage Creator()
    {

        // The page lives as a component on the UIManager's own GameObject rather than on a new
        // object.
        UIShipChangeListPage _page =UIManager.Instance.gameObject.AddComponent<UIShipChangeListPage>();
        _page.PageID = UIPageIDs.PID_SHIP_CHANGE_LIST;
        _page.IsLoadFromResource = false;
        _page.IsTop = true;
        _page.IsAutoDispose = true;
        _page.PageAnimInType = (int)PageAnimType.Increase100;
        _page.PageAnimOutType = (int)PageAnimType.Decrease100;
        _page.StrAssetBundle = new string[] { "ui/ship:ShipChangeUIPage" };


        return _page;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();

    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    /// <summary>
    /// Pooled rows have no parent after PushHaveGo / PushNoHaveGo, so they are not under the page
    /// root; the two loops below destroy them explicitly, or they would stay in the scene.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
            return;
        if (mHaveGoPool.Count > 0)
        {
            while (mHaveGoPool.Count > 0)
                GameObject.Destroy(mHaveGoPool.Dequeue());
        }
        if (mNoHaveGoPool.Count > 0)
        {
            while (mNoHaveGoPool.Count > 0)
                GameObject.Destroy(mNoHaveGoPool.Dequeue());
        }
        mHaveGoPool = null;
        mNoHaveGoPool = null;

        mUnlockShipListGo = null;
        mLockShipListGo = null;
        mOrigeHaveShipGo = null;
        mOrigeNoHaveShipGo = null;
        mGrpGrid = null;
        mScrollView = null;

        if (mScrollVirtualView != null)
        {
            mScrollVirtualView.Clear();
            mScrollVirtualView = null;
        }

        mRoot = null;
        mBrightStar = null;
        mDarkStar = null;
        if (mLockShipList != null)
        {
            mLockShipList.Clear();
            mLockShipList = null;
        }
        if (mUnlockShipList != null)
        {
            mUnlockShipList.Clear();
            mUnlockShipList = null;
        }
        mLocal = null;
        mShipData = null;
        // Pairs with the AddEventListener call in InitializePage so a disposed page no longer
        // reacts to activation results.
        EventMgr.Instance.RemoveEventListener(EventID.SHIP_ACTIVATE, OnShipRefreshInfo);
        base.Dispose();
    }

    /// <summary>
    /// Order matters here: mRoot must be set before GetShipList looks up NoEquipment, and both the
    /// ship lists and the two templates must exist before InitVirtualScrollView reads their counts
    /// and LayoutElement sizes.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(EventID.SHIP_ACTIVATE, OnShipRefreshInfo);


        mRoot = FindElementGo("ShipChangeUIPage");

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShipData = mLocal.Ship;

        mBrightStar = ResMgr.Instance.LoadSprite("ui/comm/framelib", "icon_star");
        mDarkStar = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "Dungeon_starbg");

        GetShipList();
        var _btnCloseAll = FindElement<Button>(mRoot, "GrpDetail/BtnClose");

        RemoveAllButtonListeners(_btnCloseAll);
        AddButtonEventListener(_btnCloseAll, OnBtnBack);
        

        mGrpGrid = FindElementGo(mRoot,"GrpDetail/ScrollRectContent/VerticalContent");
        mUnlockShipListGo = FindElementGo(mGrpGrid,"UnlockGridContent");
        mLockShipListGo= FindElementGo(mGrpGrid, "LockGridContent");
        mOrigeHaveShipGo=FindElementGo(mRoot,"GrpDetail/UnLockItem");
        mOrigeNoHaveShipGo=FindElementGo(mRoot,"GrpDetail/LockItem");

        // The templates stay hidden so they never show as rows; clones start inactive and are
        // activated by the fill methods.
        VisibleGO(mOrigeHaveShipGo, false);
        VisibleGO(mOrigeNoHaveShipGo, false);

        mScrollView = FindElement<ScrollRect>(mRoot,"GrpDetail/ScrollRectContent");
        // Every scroll offset change re-runs both fill passes against the cached viewport
        // rectangle.
        mScrollView.onValueChanged.AddListener(OnScrollMove);
        InitVirtualScrollView();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Show()
    {
        base.Show();

        FillLockShips();
        FillUnlockShips();
    }


    /// <summary>
    /// Splits AllShips by IsUnLock into the two lists, clearing any earlier contents; when AllShips
    /// is null both lists stay empty and NoEquipment is left as it was.
    /// </summary>
    private void GetShipList()
    {
        List<int> _tempList = new List<int>();
        if (mLockShipList == null) { mLockShipList = new List<ShipItem>(); }
        else { mLockShipList.Clear(); }
        if (mUnlockShipList == null) { mUnlockShipList = new List<ShipItem>(); }
        else { mUnlockShipList.Clear(); }

        List<ShipItem> _list = mShipData.AllShips;
        if (_list == null)
            return;

        for (int i = 0; i < _list.Count; i++)
        {
            var _ship = _list[i];
            if (_ship.IsUnLock)
            {
                
                mUnlockShipList.Add(_ship);
            }
            else
            {
                mLockShipList.Add(_ship);
            }
        }

        // Hidden whenever AllShips exists, even if it holds no ships.
        GameObject _noEquipment = FindElementGo(mRoot, "GrpDetail/NoEquipment");
        DisActiveGo(_noEquipment);
    }

    #region   ScrollView
    private void OnScrollMove(Vector2 data)
    {
        FillLockShips();
        FillUnlockShips();
    }

    /// <summary>
    /// Position table, one anchored position per element from top to bottom. Example with 2
    /// unlocked and 3 locked ships: [0] unlocked header, [1..2] unlocked rows, [3] locked header,
    /// [4..6] locked rows. With no unlocked ships the locked header is [0].
    /// </summary>
    List<Vector2> mScrollVirtualView = new List<Vector2>();
    /// <summary>
    /// World rectangle of the ScrollRect, computed once in InitVirtualScrollView and used as the
    /// visible area by every fill pass.
    /// </summary>
    Rect mScrollViewRect;
    int mOrigHaveShipItemWidth;
    int mOrigHaveShipItemHeight;
    int mOrigNoHaveShipItemWidth;
    int mOrigNoHaveShipItemHeight;
    ScrollRect mScrollView;
    Queue<GameObject> mHaveGoPool = new Queue<GameObject>();
    Queue<GameObject> mNoHaveGoPool = new Queue<GameObject>();
    readonly Vector3[] mWorldCorners = new Vector3[4];
    /// <summary>
    /// World units per local unit of the scroll view width, used to turn row sizes into world
    /// sizes. For example, 540 world wide over a sizeDelta.x of 1080 gives 0.5.
    /// </summary>
    float mPointScale = 1;

    /// <summary>
    /// Stacks elements downward from _cy = 0, storing each element's pivot position as top minus
    /// height times pivot.y. Example: a header of height 60 with pivot y 0.5 gives -30 and moves
    /// _cy to -60; a row of height 200 then gives -60-100 = -160, and the next row gives -360. A
    /// missing header object or LayoutElement stops the build early and leaves the table partial.
    /// </summary>
    void InitVirtualScrollView()
    {
        ScrollRect _scroll = mScrollView;
        if (!_scroll) { return; }

        GameObject _unlockBG = FindElementGo(_scroll.gameObject, "VerticalContent/ImgUnlockBG");
        LayoutElement _unlockBGLayour = null;
        RectTransform _unlockBGTrans = null;
        if (mUnlockShipList == null || mUnlockShipList.Count == 0)
        {
            DisActiveGo(_unlockBG);
        }
        if (_unlockBG) { _unlockBGLayour = _unlockBG.GetComponent<LayoutElement>(); _unlockBGTrans = _unlockBG.GetComponent<RectTransform>(); }
        else { return; }
        if (!_unlockBGLayour) { return; }

        mScrollVirtualView.Clear();

        int _cx = 0;
        int _cy = 0;
        if (mUnlockShipList != null && mUnlockShipList.Count != 0)
        {
            // Header x is its preferred width times pivot x, measured from the left edge; rows use
            // a fixed x of -105 instead.
            mScrollVirtualView.Add(new Vector2(_cx + _unlockBGLayour.preferredWidth * _unlockBGTrans.pivot.x, _cy - _unlockBGLayour.preferredHeight * _unlockBGTrans.pivot.y));
            _cy -= Mathf.RoundToInt(_unlockBGLayour.preferredHeight);
        }

        LayoutElement _haveGoLayour = mOrigeHaveShipGo.GetComponent<LayoutElement>();
        RectTransform _haveTrans = mOrigeHaveShipGo.GetComponent<RectTransform>();
        mOrigHaveShipItemWidth = Mathf.RoundToInt(_haveGoLayour.preferredWidth);
        mOrigHaveShipItemHeight = Mathf.RoundToInt(_haveGoLayour.preferredHeight);

        for (int i = 0; i < mUnlockShipList.Count; i++)
        {
            _cx = 0;
            mScrollVirtualView.Add(new Vector2(-105, _cy - _haveGoLayour.preferredHeight * _haveTrans.pivot.y));
            _cy -= mOrigHaveShipItemHeight;
        }

        // The same variables are reused for the locked header and the locked template.
        _unlockBG = FindElementGo(_scroll.gameObject, "VerticalContent/ImgLockBG");

        if (mLockShipList == null || mLockShipList.Count <= 0)
        {
            DisActiveGo(_unlockBG);
        }

        if (_unlockBG) { _unlockBGLayour = _unlockBG.GetComponent<LayoutElement>(); _unlockBGTrans = _unlockBG.GetComponent<RectTransform>(); }
        else { return; }
        _cx = 0;
        if (mLockShipList != null && mLockShipList.Count != 0)
        {
            mScrollVirtualView.Add(new Vector2(_cx + _unlockBGLayour.preferredWidth * _unlockBGTrans.pivot.x, _cy - _unlockBGLayour.preferredHeight * _unlockBGTrans.pivot.y));
            _cy -= Mathf.RoundToInt(_unlockBGLayour.preferredHeight);
        }

        _haveGoLayour = mOrigeNoHaveShipGo.GetComponent<LayoutElement>();
        _haveTrans = mOrigeNoHaveShipGo.GetComponent<RectTransform>();
        mOrigNoHaveShipItemWidth = Mathf.RoundToInt(_haveGoLayour.preferredWidth);
        mOrigNoHaveShipItemHeight = Mathf.RoundToInt(_haveGoLayour.preferredHeight);

        // Uses the locked template's own height, so the two groups can have different row heights.
        for (int n = mLockShipList.Count, i = 0; i < n; i++)
        {
            _cx = 0;
            mScrollVirtualView.Add(new Vector2(-105, _cy - _haveGoLayour.preferredHeight * _haveTrans.pivot.y));
            _cy -= mOrigNoHaveShipItemHeight;
        }

        // Content height is set to the total stacked height. For example, 60 + 2×200 + 60 + 3×180
        // = 1060, so the ScrollRect can scroll over rows that do not exist yet.
        _unlockBG = FindElementGo(_scroll.gameObject, "VerticalContent");
        if (_unlockBG)
        {
            _haveTrans = _unlockBG.GetComponent<RectTransform>();
            _haveTrans.sizeDelta = new Vector2(_haveTrans.sizeDelta.x, -_cy);
        }
        _haveTrans = _scroll.GetComponent<RectTransform>();
        mScrollViewRect = GetWorldRect(_haveTrans);
        // Assumes the scroll view's sizeDelta.x is nonzero; the scale is fixed at init and is not
        // updated if the view is resized later.
        mPointScale = mScrollViewRect.width / _haveTrans.sizeDelta.x;
    }


    /// <summary>
    /// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so [0] and [2] span
    /// the rectangle; only x and y are used.
    /// </summary>
    Rect GetWorldRect(RectTransform rtTrans)
    {
        rtTrans.GetWorldCorners(mWorldCorners);
        return new Rect(mWorldCorners[0].x, mWorldCorners[0].y, mWorldCorners[2].x - mWorldCorners[0].x, mWorldCorners[2].y - mWorldCorners[0].y);
    }

    /// <summary>
    /// Treats (cx, cy) as the centre in the parent's local space and scales the width and height by
    /// mPointScale instead of by the parent's transform, so the size matches the viewport's scale.
    /// </summary>
    Rect GetWorldRect(Transform parentTrans, int cx, int cy, int w, int h)
    {
        Vector3 _vCenter = parentTrans.localToWorldMatrix.MultiplyPoint(new Vector3(cx, cy, 0));
        Vector2 _vCenter2 = new Vector2(_vCenter.x, _vCenter.y);
        Vector2 _size = new Vector2(w * mPointScale, h * mPointScale);
        return new Rect(_vCenter2 - _size / 2, _size);
    }

    /// <summary>
    /// Index 0 is the unlocked header when there are unlocked ships. Rows are matched to ships only
    /// by the name "GrpPortrait" + ID, so that name is the key that lets a row survive across
    /// scroll events.
    /// </summary>
    void FillUnlockShips()
    {
        GameObject _unlockBG = FindElementGo(mGrpGrid, "ImgUnlockBG");
        if (_unlockBG == null) { return; }
        RectTransform SelfTrans = _unlockBG.GetComponent<RectTransform>();
        int index = 0;
        GameObject _shipGo;
        if (mUnlockShipList == null || mUnlockShipList.Count == 0)
        {
            DisActiveGo(_unlockBG);
            return;
        }
        SelfTrans.anchoredPosition = mScrollVirtualView[index++];
        Rect _worldRect;
        if (mUnlockShipList == null || mUnlockShipList.Count == 0)
        {
            DisActiveGo(_unlockBG);
            return;
        }
        _worldRect = GetWorldRect(SelfTrans);
        // The header is shown or hidden by overlap with the viewport, like the rows.
        VisibleGO(_unlockBG, mScrollViewRect.Overlaps(_worldRect));
        string _unlockItemName = string.Empty;
        for (int i = 0; i < mUnlockShipList.Count; i++)
        {
            _worldRect = GetWorldRect(mUnlockShipListGo.transform, Mathf.RoundToInt(mScrollVirtualView[index].x), Mathf.RoundToInt(mScrollVirtualView[index].y), mOrigHaveShipItemWidth, mOrigHaveShipItemHeight);
            ShipItem _ship = mUnlockShipList[i];
            _unlockItemName = "GrpPortrait" + _ship.ID;
            // For an off-screen row, any existing object with that name goes back to the pool;
            // index still advances so later rows keep their table slots.
            if (!mScrollViewRect.Overlaps(_worldRect))
            {
                _shipGo = FindElementGo(mUnlockShipListGo, _unlockItemName);
                if (_shipGo)
                {
                    PushHaveGo(_shipGo);
                }
                index++;
                continue;
            }
            _shipGo = FindElementGo(mUnlockShipListGo, _unlockItemName);
            // A new row is taken from the pool or cloned, then renamed, reparented and positioned
            // before it is filled.
            if (_shipGo == null)
            {
                _shipGo = PopHaveGo();
                _shipGo.name = _unlockItemName;
                _shipGo.transform.SetParent(mUnlockShipListGo.transform);
                _shipGo.transform.localScale = mOrigeNoHaveShipGo.transform.localScale;
                SelfTrans = _shipGo.GetComponent<RectTransform>();
                SelfTrans.anchoredPosition = mScrollVirtualView[index];
                ActiveGo(_shipGo);
                FillHaveShipItem(_shipGo, _ship);
            }
            else
            {
                SelfTrans = _shipGo.GetComponent<RectTransform>();
                SelfTrans.anchoredPosition = mScrollVirtualView[index];
                FillHaveShipItem(_shipGo, _ship);
            }
            index++;
        }
     }


    /// <summary>
    /// Fills a locked-ship row from its first child. Quality indexes the colour arrays as Quality -
    /// 1, so it starts at 1. The progress bar uses only the first condition item. Example: it needs
    /// 10 and 4 are held, so the slider shows 0.4 and the label reads "4/10".
    /// </summary>
    void FillNoHaveShipItem(GameObject shipGo, ShipItem ship)
    {
        GameObject _itemGo = shipGo.transform.GetChild(0).gameObject;
        Image _targetIcon = FindElement<Image>(_itemGo, "ImgEquipment");
        Image _frameImage = FindElement<Image>(_itemGo, "ImgEquipment/ImgFrame");

        UIUtility.FillIcon(ship, _targetIcon);
        UIUtility.FillFrame(ship, _frameImage);

        Text _textName = FindElement<Text>(_itemGo, "ImgBG/LblName");
        FillText(_textName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[ship.Quality - 1], ship.Name.ToString()));
        Outline _outLine = FindElement<Outline>(_itemGo, "ImgBG/LblName");
        FillOutLine(_outLine, ColorInfo.outLineColor[ship.Quality - 1]);
        DisActiveGo(FindElementGo(_itemGo, "ImgEquipment/GrpStar"));

        Slider _sliderFellow = FindElement<Slider>(_itemGo, "SliderFellowStone");
        Text _fellowAmount = FindElement<Text>(_itemGo, "SliderFellowStone/Amount");

        // Defaults of 1 needed and 0 held mean that with no slider or no condition items, BtnWay
        // is shown rather than BtnUnlock.
        int _needCount = 1;
        int _itemCount = 0;
        if (_sliderFellow != null)
        {
            var _requirement = ship.ConditionItems;
            if (_requirement.Count > 0)
            {
                var _itemParam = _requirement[0];
                _needCount = _itemParam.itemNum;
                _itemCount = mLocal.Inventory.GetItemQuantity(_requirement[0].itemId);
                FillSlider(_sliderFellow, 1.0f * _itemCount / _needCount);
                FillText(_fellowAmount, _itemCount + "/" + _needCount);
            }
            ActiveGo(_sliderFellow.gameObject);
        }
        GameObject _goProperty = FindElementGo(shipGo, "Property");
        Text _textSkillName = FindElement<Text>(_goProperty, "TextTltle");
        // The title here is formatted with the constant 30, while unlocked rows use the ship's
        // level.
        FillText(_textSkillName, string.Format(KeywordsMgr.T("MSG_SHIP_STAT_ATTRIBUTE_TOTAL"), 30));
        var _list = ship.GetCurrentShipAttribute();
        GameObject _temp = FindElementGo(_goProperty, "Text01");
        // Attribute labels are named Text01, Text02 and so on, and missing ones are cloned from
        // Text01; from the tenth entry on the name becomes "Text010".
        for (int i = 0; i < _list.Count; i++)
        {
            Text _textDes = FindElement<Text>(_goProperty, "Text0" + (i + 1));
            if (_textDes == null)
            {
                var _des = Instantiate(_temp) as GameObject;
                _des.name = "Text0" + (i + 1);
                _des.transform.SetParent(_temp.transform.parent);
                _des.transform.localScale = _temp.transform.localScale;
                ActiveGo(_des);
                _textDes = _des.GetComponent<Text>();
            }
            ActiveGo(FindElementGo(_goProperty, "Text0" + (i + 1)));
            FillText(_textDes, _list[i].GetShortDes());
        }
        // Hides labels past the attribute count, up to the number of children under Text01's
        // parent. Example: 5 children and 3 attributes hide Text04 and Text05.
        for (int i = _temp.transform.parent.childCount, j = _list.Count; j < i; j++)
        {
            var _des = FindElementGo(_goProperty, "Text0" + (j + 1));
            if (_des != null)
            {
                DisActiveGo(_des);
            }
        }
        

        GameObject _btnUnlock = FindElementGo(shipGo, "BtnUnlock");
        GameObject _btnToUnlock = FindElementGo(shipGo, "BtnWay");
        // Unlocking is offered once the held count reaches the required count. Listeners are
        // cleared first because rows are reused for other ships.
        if (_itemCount >= _needCount)
        {
            ActiveGo(_btnUnlock);
            DisActiveGo(_btnToUnlock);
            if (_btnUnlock != null)
            {
                Button _btnComponent = _btnUnlock.GetComponent<Button>();
                RemoveAllButtonListeners(_btnComponent);
                object _param = ship.ID;
                AddButtonEventListener(_btnComponent, OnClickUnlockShip, _param);
            }
        }
        else
        {
            DisActiveGo(_btnUnlock);
            ActiveGo(_btnToUnlock);
            if (_btnToUnlock != null)
            {
                Button _btnComponent = _btnToUnlock.GetComponent<Button>();
                RemoveAllButtonListeners(_btnComponent);
                VirtualItem _param = VirtualItem.Creator(ship.ID + 5000);
                _param.Count = _needCount;
                AddButtonEventListener(_btnComponent, OnClickShowPath, _param);
            }
        }
        ActiveGo(shipGo);
    }

    /// <summary>
    /// The null check on mOrigeHaveShipGo lets scroll callbacks that arrive after Dispose return
    /// early. The ImgLockBG header is assumed to exist.
    /// </summary>
    void FillLockShips()
    {
        if (mOrigeHaveShipGo == null)
        {
            return;
        }
        GameObject _unlockBG = FindElementGo(mGrpGrid, "ImgLockBG");
        RectTransform SelfTrans = _unlockBG.GetComponent<RectTransform>();
        GameObject _shipGo;
        int index = 0;
        // The locked header's slot comes after the unlocked header and its rows. With 2 unlocked
        // ships that is 1 + 2 = 3, matching the table layout; with none it is 0.
        if (mLockShipList != null && mLockShipList.Count != 0)
        {
            if (mUnlockShipList.Count != 0)
            {
                index = 1 + mUnlockShipList.Count;
            }
            SelfTrans.anchoredPosition = mScrollVirtualView[index++];
        }
        Rect _worldRect;
        if (mLockShipList == null || mLockShipList.Count <= 0)
        {
            DisActiveGo(_unlockBG);
            return;
        }

        _worldRect = GetWorldRect(SelfTrans);
        VisibleGO(_unlockBG, mScrollViewRect.Overlaps(_worldRect));
        if (mLockShipList == null || mLockShipList.Count <= 0)
        {
            DisActiveGo(_unlockBG);
            return;
        }
        for (int i = 0; i < mLockShipList.Count; i++)
        {
            _worldRect = GetWorldRect(mLockShipListGo.transform, Mathf.RoundToInt(mScrollVirtualView[index].x), Mathf.RoundToInt(mScrollVirtualView[index].y), mOrigNoHaveShipItemWidth, mOrigNoHaveShipItemHeight);
            ShipItem _ship = mLockShipList[i];
            var _unlockItemName = "GrpPortrait" + _ship.ID;
            // Off-screen locked rows go to their own pool, separate from unlocked rows, because
            // the two templates differ.
            if (!mScrollViewRect.Overlaps(_worldRect))
            {
                _shipGo = FindElementGo(mLockShipListGo, _unlockItemName);
                if (_shipGo)
                {
                    PushNoHaveGo(_shipGo);
                }
                index++;
                continue;
            }
            _shipGo = FindElementGo(mLockShipListGo, _unlockItemName);
            if (_shipGo == null)
            {
                _shipGo = PopNoHaveGo();
                _shipGo.name = _unlockItemName;
                _shipGo.transform.SetParent(mLockShipListGo.transform);
                _shipGo.transform.localScale = mOrigeNoHaveShipGo.transform.localScale;
                SelfTrans = _shipGo.GetComponent<RectTransform>();
                SelfTrans.anchoredPosition = mScrollVirtualView[index];
                ActiveGo(_shipGo);
                FillNoHaveShipItem(_shipGo, _ship);
            }
            else
            {
                SelfTrans = _shipGo.GetComponent<RectTransform>();
                SelfTrans.anchoredPosition = mScrollVirtualView[index];
                FillNoHaveShipItem(_shipGo, _ship);
            }
            index++;
        }
    }
    /// <summary>
    /// Fills an unlocked-ship row: icon, frame, stars out of 6, the name coloured by quality, the
    /// first skill if any, the level-based attribute title and the attribute labels. The same
    /// label-cloning scheme as FillNoHaveShipItem is used.
    /// </summary>
    void FillHaveShipItem(GameObject _shipGo, ShipItem _ship)
    {
        GameObject _equipment = FindElementGo(_shipGo, "GrpEquip");
        Image _targetIcon = FindElement<Image>(_equipment, "ImgEquipment");
        var _frameImage = FindElement<Image>(_equipment, "ImgEquipment/ImgFrame");

        UIUtility.FillIcon(_ship, _targetIcon);
        UIUtility.FillFrame(_ship, _frameImage);

        GameObject _goStar = FindElementGo(_equipment, "ImgEquipment/GrpStar");
        UIUtility.FillStarLevel(_goStar, _ship.ShipLevel, 6);

        Text _textName = FindElement<Text>(_equipment, "ImgBG/LblName");
        FillText(_textName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[_ship.Quality - 1], _ship.Name.ToString()));
        Outline _outLine = FindElement<Outline>(_equipment, "ImgBG/LblName");
        FillOutLine(_outLine, ColorInfo.outLineColor[_ship.Quality - 1]);
        if (_ship.ShipSkillList.Count > 0)
        {
            var _skill = _ship.ShipSkillList[0];
            Image _imgSkillIcon = FindElement<Image>(_equipment, "Bullet/Image_icon");
            if (_imgSkillIcon != null)
            {
                _imgSkillIcon.sprite = UIUtility.LoadSkillSprite(_skill.IconName);
            }
            Text _textSkillName = FindElement<Text>(_equipment, "Bullet/LblName");
            FillText(_textSkillName, _skill.Name);
        }
        GameObject _goProperty = FindElementGo(_shipGo, "Property");
        Text _textSkillName2 = FindElement<Text>(_goProperty, "TextTltle");
        FillText(_textSkillName2, string.Format(KeywordsMgr.T("MSG_SHIP_STAT_ATTRIBUTE_TOTAL"), _ship.ShipLevel));
        var _list = _ship.GetCurrentShipAttribute();
        GameObject _temp = FindElementGo(_goProperty, "Text01");
        for (int i = 0; i < _list.Count; i++)
        {
            Text _textDes = FindElement<Text>(_goProperty, "Text0" + (i + 1));
            if (_textDes == null)
            {
                var _des = Instantiate(_temp) as GameObject;
                _des.name = "Text0" + (i + 1);
                _des.transform.SetParent(_temp.transform.parent);
                _des.transform.localScale = _temp.transform.localScale;
                ActiveGo(_des);
                _textDes = _des.GetComponent<Text>();
            }
            var _des2 = FindElementGo(_goProperty, "Text0" + (i + 1));

            ActiveGo(_des2);
            FillText(_textDes, _list[i].GetShortDes());
        }
        for (int i = _temp.transform.parent.childCount, j = _list.Count; j < i; j++)
        {
            var _des = FindElementGo(_goProperty, "Text0" + (j + 1));
            if (_des != null)
            {
                DisActiveGo(_des);
            }
        }
        

        GameObject _goIsBattle = FindElementGo(_shipGo, "GrpOnSail");
        GameObject _btnActive = FindElementGo(_shipGo, "BtnActive");

        // A ship with IsAction set shows GrpOnSail; otherwise BtnActive is bound to ShipID, not to
        // the ID used in the row name.
        if (_ship.IsAction)
        {
            DisActiveGo(_btnActive);
            ActiveGo(_goIsBattle);
        }
        else
        {
            ActiveGo(_btnActive);
            DisActiveGo(_goIsBattle);
            if (_btnActive != null)
            {
                Button _btnComponent = _btnActive.GetComponent<Button>();
                RemoveAllButtonListeners(_btnComponent);
                object _param = _ship.ShipID;
                AddButtonEventListener(_btnComponent, OnBtnActiveShip, _param);
            }
        }
        ActiveGo(_shipGo);
    }

    //看不见的放回池子，隐藏的时候才setparant null
    GameObject PopHaveGo()
    {
        if (mHaveGoPool.Count > 0)
        {
            return mHaveGoPool.Dequeue();
        }
        GameObject _go = GameObject.Instantiate(mOrigeHaveShipGo) as GameObject;
        return _go;
    }
    /// <summary>
    /// Detaching and deactivating the row takes it out of the content, so FindElementGo on the
    /// content no longer finds it by name.
    /// </summary>
    void PushHaveGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);
        mHaveGoPool.Enqueue(go);
    }
    GameObject PopNoHaveGo()
    {
        if (mNoHaveGoPool.Count > 0)
        {
            return mNoHaveGoPool.Dequeue();
        }
        GameObject _go = GameObject.Instantiate(mOrigeNoHaveShipGo) as GameObject;
        return _go;
    }
    void PushNoHaveGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);
        mNoHaveGoPool.Enqueue(go);
    }

    #endregion



    private void OnBtnBack()
    {
        Close(null);
    }

    /// <summary>
    /// The loading popup's id is kept so OnShipRefreshInfo can clear it when the SHIP_ACTIVATE
    /// result arrives; no popup is shown if the request is refused at once.
    /// </summary>
    void OnBtnActiveShip(object param)
    {
        int code = mShipData.RequestShipActive((int)param);
        if (code == (int)ErrorCode.Success)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Opens the ship detail page in unlock mode with the ship's ID, then closes this list.
    /// </summary>
    void OnClickUnlockShip(object param)
    {
        if (UIGameObjectPool.HeroShow != null) { UIGameObjectPool.VisibleHeroShow = false; }
        JSONObject _json = new JSONObject();
        _json.AddField("shipItemID", (int)param);
        _json.AddField("isUnlock", true);
        UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_DETAIL, _json);
        this.Close(null);
    }


    /// <summary>
    /// The event data is an error code; success closes the page, and any other code is passed to
    /// the server error handler after the loading popup is cleared.
    /// </summary>
    private void OnShipRefreshInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)ErrorCode.Success)
        {
            this.Close(null);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Sends the item id and required count from the VirtualItem built in FillNoHaveShipItem to the
    /// material path page.
    /// </summary>
    private void OnClickShowPath(object p)
    {
        VirtualItem _item = (VirtualItem)p;
        JSONObject _json = new JSONObject();
        _json.AddField("ID", _item.ID);
        _json.AddField("needCount", _item.Count);
        _json.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, _json);
    }
}
