/*
 * Runs a collection-book page with three tabs: fellows (owned and not yet owned), equipment
 * illustration groups with milestone reward boxes, and badges and enchants shown in two linked
 * looping lists. Creator attaches and configures the page; InitOpenParam builds the filtered
 * fellow lists; InitializePage finds elements, wires buttons and events, and starts the async
 * fetch of claimed reward numbers; FillContent fills every tab and the right-hand panel. Later
 * calls to Show rebuild fellows, equipment and the right panel from fresh data. mCurrentPageNum
 * decides which tab's panels are visible, NoNeedShowAgain decides whether the page animator runs
 * on refills, and Dispose releases the pools and the event listeners that InitializePage added.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using AnimationOrTween;

public class UIBookPage : UIBasePage
{
    /// <summary>
    /// Adds the page as a component on UIManager's own GameObject and returns it as the base type.
    /// The prefab comes from the "ui/fellow:BookUIPage" asset bundle entry rather than Resources.
    /// The page is marked top-level and auto-disposed, opens half-to-full, closes full-to-half, and
    /// shows no 3D background.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage uiPage = UIManager.Instance.gameObject.AddComponent<UIBookPage>();
        uiPage.PageID = UIPageIDs.PAGE_ID_BOOK;
        uiPage.IsLoadFromResource = false;
        uiPage.IsAutoDispose = true;
        uiPage.IsTop = true;
        uiPage.PageAnimInType = EnumPageAnimIn.HalfToFull;
        uiPage.PageAnimOutType = EnumPageAnimOut.FullToHalf;
        uiPage.StrAssetBundle = new string[] { "ui/fellow:BookUIPage" };
        uiPage.IsShow3DBackground = false;
        return uiPage;
    }

    /// <summary>
    /// Clears the inventory's IsRequesting flag when the connection drops. The null check covers a
    /// drop that happens before InitOpenParam has assigned mFellowData.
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
    /// Binds the local player's fellow inventory and builds mPlayers and mNPlayers. FillFellowHave,
    /// FillFellowNotHave and FillBookComplete all read these two lists.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mFellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
        ReadFellows();
    }

    /// <summary>
    /// Reads the owned and missing fellows, sorted, without invalid ones.
    /// </summary>
    void ReadFellows()
    {
        // Both inventory sorts run before the lists are pulled, so the grid order follows them on
        // every call, including the re-reads from Show.
        mFellowData.Sort();
        mFellowData.SortUnHaveFellow();
        mPlayers = mFellowData.GetAllFellow();
        mNPlayers = mFellowData.GetAllFellowNotHave(0);
        FilterInvalidPlayers();
    }

    /// <summary>
    /// Drops every actor whose RoleTable Life, cast to int, is negative. The filter runs on new
    /// List copies, so the lists returned by the inventory keep all of their entries.
    /// </summary>
    void FilterInvalidPlayers()
    {
        // filter actor invalid
        List<PlayerActor> np = new List<PlayerActor>(mPlayers);
        np.RemoveAll(a =>
        {
            RoleTable table = DataTableMgr.Instance.GetRoleTable(a.ID);
            return (int)table.Life < 0;
        });
        mPlayers = np;

        // filter actor invalid
        np = new List<PlayerActor>(mNPlayers);
        np.RemoveAll(a =>
        {
            RoleTable table = DataTableMgr.Instance.GetRoleTable(a.ID);
            return (int)table.Life < 0;
        });
        mNPlayers = np;
    }

    /// <summary>
    /// Runs once per page instance. It finds the tab groups and the two fellow item templates,
    /// wires the six buttons and three global events, stamps PreChangeTime, starts the
    /// reward-number request and builds the badge tab.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        // The red-point object is found through the scene root "GameUIRoot", not through this
        // page's own hierarchy.
        mRedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;

        mBookData = GameMgr.Instance.LocalPlayerInfo.Book;
        // This info object is read by FillEquipRewards, OnClickEquipRewardBox, FillBookComplete
        // and FillEquipGroup.
        mPlayerEquipIllInfo = mBookData.GetPlayerEquipIllInfo();

        GrpFellow = FindElementGo("BookUIPage/GrpChangeFrame/FellowScrollRectContent");
        GrpEquip = FindElementGo("BookUIPage/GrpChangeFrame/EquipScrollRectContent");
        GrpBadge = FindElementGo("BookUIPage/GrpChangeFrame/BadgeContent");
        GrpFellowGrid = FindElementGo("BookUIPage/GrpChangeFrame/FellowScrollRectContent/Mask/List");
        GrpEquipGrid = FindElementGo("BookUIPage/GrpChangeFrame/EquipScrollRectContent/List");
        mRoot = FindElementGo("BookUIPage");
        // The unlocked and locked item templates are hidden here. Grid items are clones of them,
        // obtained through PopFellowGo and PopNFellowGo.
        mOrigeFellowGo = FindElementGo("BookUIPage/GrpChangeFrame/UnlockItem");
        mOrigeNFellowGo = FindElementGo("BookUIPage/GrpChangeFrame/LockItem");

        VisibleGO(mOrigeFellowGo, false);

        VisibleGO(mOrigeNFellowGo, false);

        // Starts on the fellow tab. SwitchPage later applies the same visibility again from
        // mCurrentPageNum, which starts at 1.
        ActiveGo(GrpFellow);
        DisActiveGo(GrpEquip);
        DisActiveGo(GrpBadge);
        DisActiveGo(mOrigeFellowGo);
        // While this is false, FillBookEffect keeps the page animator enabled.
        NoNeedShowAgain = false;

        var button = FindElement<Button>("BookUIPage/TopMenu/BtnBack");
        AddButtonEventListener(button, OnClickClose);

        button = FindElement<Button>("BookUIPage/GrpRight/BtnWholeFamily");
        AddButtonEventListener(button, OnClickWholeFamily);

        button = FindElement<Button>("BookUIPage/GrpRight/BtnEquipReward");
        AddButtonEventListener(button, OnClickEquipReward);

        button = FindElement<Button>("BookUIPage/GrpBtnLeft/List/BtnHero");
        AddButtonEventListener(button, OnClickHero);

        button = FindElement<Button>("BookUIPage/GrpBtnLeft/List/BtnEquip");
        AddButtonEventListener(button, OnClickEquip);

        button = FindElement<Button>("BookUIPage/GrpBtnLeft/List/BtnBadge");
        AddButtonEventListener(button, OnClickBadge);

        var menu = FindElementGo("BookUIPage/TopMenu");
        InitMenu(menu);

        mBookData.PreChangeTime = Time.time;

        // Every listener added here has a matching RemoveEventListener in Dispose. Keep the two
        // lists paired.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        EventMgr.Instance.AddEventListener((int)CoreEvents.CloseToMaincity, OnCloseToMainCity);

        // The claimed list arrives asynchronously. Until it does, mHasGotEquipIlluRewardNumList is
        // empty, so an earlier FillEquipRewards shows every reached milestone as claimable. The
        // callback then redraws the boxes with the real claimed state.
        mBookData.RequestLastEquipIlluRewardNum((numList) =>
        {
            mHasGotEquipIlluRewardNumList = numList;
            FillEquipRewards();
        });

        // Badge and enchant data are built here, not in FillContent. Their caches are filled only
        // once, because the Fetch methods return early when the list already exists.
        FillBadgeContent();
    }

    //FellowList var
    private FellowData mFellowData;
    /// <summary>
    /// Owned fellows after filtering. This list is rebuilt by ReadFellows on every repeat Show.
    /// </summary>
    private List<PlayerActor> mPlayers;
    /// <summary>
    /// Fellows not yet owned, after the same filtering.
    /// </summary>
    private List<PlayerActor> mNPlayers;
    private List<Vector2> mScrollVirtualView = new List<Vector2>();

    /// <summary>
    /// Selects the active tab: 1 is fellows, 2 is equipment, and any other value falls into
    /// SwitchPage's badge branch. The click handlers set it to 3 for badges.
    /// </summary>
    private int mCurrentPageNum = 1;

    private GameObject mRoot;
    private GameObject mBaseEffect;

    /// <summary>
    /// Holds inactive, unparented clones of the unlocked template. PushFellowGo fills it,
    /// PopFellowGo drains it first, and Dispose destroys whatever remains.
    /// </summary>
    private Queue<GameObject> mFelloGoPool = new Queue<GameObject>();
    /// <summary>
    /// Holds pooled clones of the locked-item template. Show fills it with items for fellows that
    /// have since been obtained.
    /// </summary>
    private Queue<GameObject> mNFelloGoPool = new Queue<GameObject>();
    /// <summary>
    /// Milestone keys of equipment rewards already claimed. The async request fills it, and a
    /// successful claim in OnClickEquipRewardBox adds to it.
    /// </summary>
    private List<int> mHasGotEquipIlluRewardNumList = new List<int>();

    private GameObject mOrigeFellowGo;
    private GameObject mOrigeNFellowGo;

    private GameObject mRedPoint;

    private GameObject GrpFellow;
    private GameObject GrpBadge;
    private GameObject GrpEquip;
    private GameObject GrpFellowGrid;
    private GameObject GrpEquipGrid;

    ScrollRect mScrollView;
    private Rect mScrollViewRect;

    private BookData mBookData;
    private BookData.CPlayerEquipIllInfo mPlayerEquipIllInfo;

    readonly Vector3[] mWorldCorners = new Vector3[4];
    private float mPointScale = 1.0f;
    private int mLoadingIndexFellowData = -1;

    /// <summary>
    /// Set to true before a child page is opened from this one. The Show refill after returning
    /// then calls FillBookEffect, which disables the animator instead of replaying it.
    /// </summary>
    bool NoNeedShowAgain = false;

    /// <summary>
    /// The first Show only sets this flag, because FillContent has already filled everything just
    /// before calling Show. Every later Show re-reads data and refills.
    /// </summary>
    bool HasShowed = false;
    /// <summary>
    /// An ID of 0 means no fellow is pending. OnFellowGetScrollCloseEvt consumes a non-zero ID and
    /// resets it to 0.
    /// </summary>
    int mRequestFellowID = 0;
    /// <summary>
    /// Buttons that already carry a click listener. Pooled and reused items keep their listener, so
    /// they are not bound a second time.
    /// </summary>
    private HashSet<GameObject> mBoundFellowButtons = new HashSet<GameObject>();

    /// <summary>
    /// Refills the top menu. It runs from FillContent and again on every EID_UI_REFRESH event
    /// through OnMoneyChage.
    /// </summary>
    void FillTopMenu()
    {
        GameObject menu = FindElementGo("BookUIPage/TopMenu");
        FillMenu(menu);
    }
    /// <summary>
    /// Takes a pooled object before cloning the template. The result is inactive and unparented
    /// either way, so the caller must name it, parent it and activate it, as FillFellowHave does.
    /// </summary>
    GameObject PopFellowGo()
    {
        if (mFelloGoPool.Count > 0)
        {
            GameObject g = mFelloGoPool.Dequeue();
            return g;
        }
        var go = GameObject.Instantiate(mOrigeFellowGo);

        return go;
    }

    /// <summary>
    /// Detaching the item from the grid means FindElementGo on GrpFellowGrid no longer finds it by
    /// name. The next fill therefore creates or pops a fresh item for that name.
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
            GameObject g = mNFelloGoPool.Dequeue();
            return g;
        }
        var go = GameObject.Instantiate(mOrigeNFellowGo);

        return go;
    }
    void PushNFellowGo(GameObject go)
    {
        go.transform.SetParent(null);
        go.SetActive(false);
        mNFelloGoPool.Enqueue(go);
    }

    /// <summary>
    /// SwitchPage runs first, so panel visibility and the completion label match mCurrentPageNum
    /// before the lists are built. On the first show, Show only sets HasShowed, and the coroutine
    /// then positions both scroll views.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        SwitchPage();
        FillTopMenu();
        FillGrpRight();
        FillFellowHave();
        FillFellowNotHave();
        FillEquips();
        Show();

        StartCoroutine(SetPos());
    }

    /// <summary>
    /// Yielding a value that is not a yield instruction resumes on the next frame. The positions
    /// are therefore set after the items created during this frame's fills. A value of 0.01 places
    /// both lists just right of their left edge.
    /// </summary>
    IEnumerator SetPos()
    {
        yield return 1;
        var bookContent = FindElement<ScrollRect>(mRoot, "GrpChangeFrame/FellowScrollRectContent");
        bookContent.horizontalNormalizedPosition = 0.01f;
        bookContent = FindElement<ScrollRect>(mRoot, "GrpChangeFrame/EquipScrollRectContent");
        bookContent.horizontalNormalizedPosition = 0.01f;
    }

    /// <summary>
    /// Rebuilds the right-hand panel: animator state, fellow attributes and scales, equipment
    /// reward boxes and the completion text.
    /// </summary>
    void FillGrpRight()
    {
        FillBookEffect();
        FillAttrValue();
        FillAttrScale();

        FillEquipRewards();
        FillBookComplete();
    }

    /// <summary>
    /// The animator runs only while NoNeedShowAgain is false. If the page root has no Animator,
    /// nothing changes.
    /// </summary>
    void FillBookEffect()
    {
        var subWindow = FindElementGo("BookUIPage");
        var animator = subWindow.GetComponent<Animator>();
        if (animator != null && !NoNeedShowAgain)
        {
            animator.enabled = true;
        }
        else if (animator != null)
        {
            animator.enabled = false;
        }
    }

    /// <summary>
    /// Draws one reward box for each row of equip_illustrations_reward. Rows are sorted by key, the
    /// largest key is max, the slider shows equipCount/max, and each box sits at x = 15 + (width −
    /// 30) * key / max. For example, with a width of 630, max 40 and key 10, the box is at 15 +
    /// 600*10/40 = 165. With 12 equipment the slider reads 0.3.
    /// </summary>
    void FillEquipRewards()
    {
        var equipCount = mPlayerEquipIllInfo.mEquipNum;
        var table = DataTableMgr.Instance.GetTableByName("equip_illustrations_reward");

        List<KeyValuePair<int, TableBase>> mSectionBoxList = new List<KeyValuePair<int, TableBase>>();
        foreach (KeyValuePair<int, TableBase> kv in table)
        {
            mSectionBoxList.Add(kv);
        }
        mSectionBoxList.Sort((a, b) =>
        {
            return a.Key - b.Key;
        });
        // Keys are sorted ascending, so the last entry holds the largest milestone and serves as
        // the 100% point of the slider.
        int max = mSectionBoxList[mSectionBoxList.Count - 1].Key;

        var contentGo = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpEquipAttributeDetail/Mask/Content");
        var sliderGo = FindElementGo(contentGo, "Slider");
        RectTransform contentRectTransform = sliderGo.transform as RectTransform;
        var slider = sliderGo.GetComponent<Slider>();
        slider.value = (equipCount * 1.0f) / max;
        float sliderWidth = contentRectTransform.sizeDelta.x;

        float realWidth = sliderWidth - 30;
        var rewardGo = FindElementGo(contentGo, "reward");
        // The "reward" child is only a template. Boxes are clones named "reward_<key>" and are
        // found by that name again on later refills, so repeated calls reuse the boxes instead of
        // duplicating them.
        rewardGo.SetActive(false);
        int firstRewardUnClaimed = -1;
        int firstRewardDisable = -1;
        foreach (var kv in mSectionBoxList)
        {
            int i = kv.Key;
            GameObject go = null;
            if (contentGo.transform.Find("reward_" + i) != null)
            {
                go = contentGo.transform.Find("reward_" + i).gameObject;
            }
            else
            {
                go = GameObject.Instantiate(rewardGo, contentGo.transform);
                go.name = "reward_" + i;
            }

            RectTransform goTransform = go.GetComponent<RectTransform>();
            if (goTransform == null)
            {
                goTransform = go.AddComponent<RectTransform>();
            }
            // Takes a 15-unit inset on each side of the slider, so the range of 0..max maps onto
            // the inner width.
            goTransform.anchoredPosition = goTransform.anchoredPosition.SetX(15 + realWidth * i / max);

            UIUtility.FillText(go.transform, "LblNum",
                i.ToString(), true);
            var button = go.GetComponent<Button>();
            if (button == null)
            {
                button = go.AddComponent<Button>();
            }
            // Each box has three states. It is claimed if its key is in the claimed list,
            // claimable if the key is at most equipCount, and locked otherwise. The button's
            // target graphic follows whichever image is visible.
            if (mHasGotEquipIlluRewardNumList.Contains(i))
            {
                UIUtility.SetVisible(go.transform, "ImageNormal", false);
                UIUtility.SetVisible(go.transform, "ImageOpened", true);
                UIUtility.SetVisible(go.transform, "ImageCanGet", false);
                button.targetGraphic = UIUtility.GetComponentByPath<Image>(go, "ImageOpened");
            }
            else if (i <= equipCount)
            {
                UIUtility.SetVisible(go.transform, "ImageNormal", false);
                UIUtility.SetVisible(go.transform, "ImageOpened", false);
                UIUtility.SetVisible(go.transform, "ImageCanGet", true);
                button.targetGraphic = UIUtility.GetComponentByPath<Image>(go, "ImageCanGet");
                // Remembers the smallest claimable key. Keys arrive in ascending order, so the
                // first match stays the minimum.
                if (firstRewardUnClaimed < 0 || firstRewardUnClaimed > i)
                {
                    firstRewardUnClaimed = i;
                }
            }
            else
            {
                UIUtility.SetVisible(go.transform, "ImageNormal", true);
                UIUtility.SetVisible(go.transform, "ImageOpened", false);
                UIUtility.SetVisible(go.transform, "ImageCanGet", false);
                button.targetGraphic = UIUtility.GetComponentByPath<Image>(go, "ImageNormal");
                if (firstRewardDisable < 0 || firstRewardDisable > i)
                {
                    firstRewardDisable = i;
                }
            }
            // i is declared inside the loop, so each closure captures its own milestone key.
            SetButtonEventListener(button, () =>
            {
                OnClickEquipRewardBox(i);
            });
            go.SetActive(true);
        }
        // 设置滚动条状态
        if (firstRewardUnClaimed >= 0)
        {
            var scrollView = this.FindElement<ScrollRect>("BookUIPage/GrpRight/Mask/List/GrpEquipAttributeDetail/Mask");
            if (scrollView != null)
            {
                scrollView.normalizedPosition = scrollView.normalizedPosition.SetX(firstRewardUnClaimed * 1.0f / max);
            }
        }
        else
        if (firstRewardDisable >= 0)
        {
            var scrollView = this.FindElement<ScrollRect>("BookUIPage/GrpRight/Mask/List/GrpEquipAttributeDetail/Mask");
            if (scrollView != null)
            {
                scrollView.normalizedPosition = scrollView.normalizedPosition.SetX(firstRewardDisable * 1.0f / max);
            }
        }
    }

    /// <summary>
    /// A box above the current equipment count opens a preview of that box's contents from the same
    /// table. A box that has been reached and not yet claimed sends a claim request, and its
    /// callback records the key and redraws all boxes. A box that is reached and already claimed
    /// does nothing.
    /// </summary>
    void OnClickEquipRewardBox(int num)
    {
        if (num > mPlayerEquipIllInfo.mEquipNum)
        {
            JSONObject obj = new JSONObject();
            obj.AddField("overlap", true);
            obj.AddField("title", KeywordsMgr.T("TITLE_EQUIP_ILLU_REWORD"));
            obj.AddField("boxId", num);
            obj.AddField("tableName", "equip_illustrations_reward");
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, obj);
        }
        else
        {
            if (!mHasGotEquipIlluRewardNumList.Contains(num))
            {
                mBookData.RequestGetEquipIlluReward(num, () =>
                {
                    mHasGotEquipIlluRewardNumList.Add(num);
                    FillEquipRewards();
                });
            }
        }
    }

    /// <summary>
    /// Rebuilds merged equipment attributes under Right. It walks the children from last to first,
    /// removing every child except the "Item" template, then adds one clone per entry. Each entry
    /// holds the attribute id in [0], a flag in [1] (0 means a flat value, anything else adds "%")
    /// and the amount in [2].
    /// </summary>
    void FillEquipIllAttrs()
    {
        var attrs = mPlayerEquipIllInfo.GetMergedAttrs();

        GameObject rightGo = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpEquipAttributeDetail/Right");
        var rightTransform = rightGo.transform;
        var itemTransform = rightTransform.Find("Item");
        itemTransform.gameObject.SetActive(false);
        for (int i = rightTransform.childCount - 1; i >= 0; i--)
        {
            if (rightTransform.GetChild(i) != itemTransform)
            {
                UnityEngine.UnityEngineExtends.Destroy(rightTransform.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < attrs.Count; i++)
        {
            var itemGo = GameObject.Instantiate(itemTransform.gameObject, rightTransform);
            UIUtility.FillText(itemGo.transform, "LblName", EquipAttributeDate.GetAttrName(attrs[i][0]), true);
            if (attrs[i][1] == 0)
                UIUtility.FillText(itemGo.transform, "LblValue", ("+" + attrs[i][2]), true);
            else
                UIUtility.FillText(itemGo.transform, "LblValue", ("+" + attrs[i][2] + "%"), true);
            itemGo.SetActive(true);
        }
    }

    /// <summary>
    /// Rows are named Item0, Item1 and so on, and are reused by name on later refills. Only missing
    /// rows are cloned from the "Item" template, which is hidden at the end. Each entry holds an
    /// attribute id in [0] and an amount in [1].
    /// </summary>
    void FillAttrValue()
    {
        var datas = mBookData.getAllHeroIlluBaseAttr();

        GameObject go = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/Right/Item");
        GameObject parent = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/Right");
        for (int i = 0; i < datas.Count; i++)
        {
            var data = datas[i];
            GameObject item = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/Right/Item" + i);
            if (item == null)
            {
                item = GameObject.Instantiate(go);
                item.name = "Item" + i;
                item.transform.SetParent(parent.transform);
                item.transform.localScale = go.transform.localScale;
                ActiveGo(item);
            }

            var lblName = FindElement<Text>(item, "LblName");
            FillText(lblName, EquipAttributeDate.GetAttrName(data[0]));

            var lblValue = FindElement<Text>(item, "LblValue");
            // Attribute ids in this list are printed with a "%" suffix, and all others as a plain
            // "+value".
            if (data[0] == 10 || data[0] == 11 || data[0] == 12 || data[0] == 13 || data[0] == 14 || data[0] == 16 || data[0] == 17)
            {
                FillText(lblValue, "+" + data[1] + "%");
            }
            else
            {
                FillText(lblValue, "+" + data[1]);
            }
        }
        DisActiveGo(go);
    }
    /// <summary>
    /// Works like FillAttrValue, but rows are named Scale0, Scale1 and so on. The value in [1] is a
    /// fraction, shown as a percentage rounded up: 0.123 becomes 12.3 and is printed as "+13%".
    /// </summary>
    void FillAttrScale()
    {
        var datas = mBookData.getAllHeroIlluBaseScale();

        GameObject go = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/Right/Item");
        GameObject parent = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/Right");
        for (int i = 0; i < datas.Count; i++)
        {
            var data = datas[i];
            GameObject item = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/Right/Scale" + i);
            if (item == null)
            {
                item = GameObject.Instantiate(go);
                item.name = "Scale" + i;
                item.transform.SetParent(parent.transform);
                item.transform.localScale = go.transform.localScale;
                ActiveGo(item);
            }

            var lblName = FindElement<Text>(item, "LblName");
            FillText(lblName, EquipAttributeDate.GetAttrName((int)data[0]));

            var lblValue = FindElement<Text>(item, "LblValue");
            FillText(lblValue, "+" + Mathf.CeilToInt(data[1] * 100) + "%");
        }
        DisActiveGo(go);
    }

    /// <summary>
    /// On the fellow tab the label shows owned fellows against the table total. On the equipment
    /// tab it shows collected equipment against the illustration maximum. The two counts fill
    /// arguments 0 and 1 of the localized format string.
    /// </summary>
    void FillBookComplete()
    {
        int complete = 0;
        int total = 0;
        Text lblValue = null; ;
        if (mCurrentPageNum == 1)
        {
            lblValue = FindElement<Text>("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail/LblValue");
            complete = mPlayers.Count;
            total = mFellowData.GetAllFellowCountFromTable();
        }
        else if (mCurrentPageNum == 2)
        {
            lblValue = FindElement<Text>("BookUIPage/GrpRight/Mask/List/GrpEquipAttributeDetail/LblValue");
            complete = mPlayerEquipIllInfo.mEquipNum;
            total = mBookData.GetMaxEquipIllustrationsCount();
        }
        FillText(lblValue, string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_COMPLETE_INFO"), complete, total));
    }

    /// <summary>
    /// Items are named "actor&lt;ID&gt;". An existing child with that name is refilled in place,
    /// and a missing one is popped from the pool. This method never removes items; Show handles
    /// moving stale locked items out of the grid.
    /// </summary>
    void FillFellowHave()
    {
        if (mOrigeFellowGo == null)
            return;

        GameObject item;
        string child_name = string.Empty;

        int count = mPlayers.Count;
        for (int i = 0; i < count; i++)
        {
            child_name = string.Format("actor{0}", mPlayers[i].ID);

            item = FindElementGo(GrpFellowGrid, child_name);
            if (item == null)
            {
                item = PopFellowGo();
                item.name = child_name;
                item.transform.SetParent(GrpFellowGrid.transform);
                item.transform.localScale = mOrigeFellowGo.transform.localScale;
                ActiveGo(item);
            }

            FillHaveFellowItem(item, mPlayers[i]);
        }
    }

    /// <summary>
    /// The portrait skin goes on the first child of Item/GrpFellow, and the click target is that
    /// group's parent, "Item". Its parent, in turn, is the item root named "actor&lt;ID&gt;", and
    /// OnClickFellowButton reads the ID from that name.
    /// </summary>
    void FillHaveFellowItem(GameObject itemGo, PlayerActor player)
    {
        if (itemGo == null || player == null)
            return;
        
        GameObject parent = itemGo;

        Transform portraitGroup = itemGo.transform.Find("Item/GrpFellow");
        if (portraitGroup != null && portraitGroup.childCount > 0)
        {
            UIUtility.FillFellowSkin(player, portraitGroup.GetChild(0).gameObject);
        }

        var button = portraitGroup.parent.gameObject;
        if (button != null)
        {
            var uiClick = button.GetComponent<Button>();
            if (uiClick == null)
            {
                uiClick = button.AddComponent<Button>();
            }

            // FillFellowHave reuses items, so the handler and red point are attached only once
            // per button.
            if (mBoundFellowButtons.Add(button))
            {
                AddButtonEventListener(uiClick, OnClickFellowButton);
                // The red point is keyed to the ID of the player bound on the first fill. It is
                // not re-registered when the item is reused.
                RedPointMgr.Instance.AddRedPoint(button, button.GetComponent<RectTransform>(), ERedPointIDs.ERD_BOOK_FELLOW, player.ID);
            }
        }
    }

    /// <summary>
    /// Strips the 5-character "actor" prefix from the item root's name, so "actor1203" yields 1203.
    /// The ID is read at click time, so a reused button still opens the fellow its item is
    /// currently named after.
    /// </summary>
    void OnClickFellowButton(UnityEngine.UI.Button btn)
    {
        string childname = btn.transform.parent.name.Substring(5, btn.transform.parent.name.Length - 5);
        int ID;
        if (int.TryParse(childname, out ID))
        {
            NoNeedShowAgain = true; // 修复BUG20044
            Log.d("OnClickFellowButton");
            JSONObject data = new JSONObject();
            data.AddField("ID", ID);

            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_FELLOW_INFO, data);
        }
        else
        {
            Log.e("up cast error in fellowlist page: OnClickFellowButton:" + childname);
        }
    }

    /// <summary>
    /// Strips the 6-character "actorN" prefix. It opens the get-fellow page only if that ID is
    /// still in mNPlayers; otherwise it returns silently.
    /// </summary>
    void OnClickNoFellowButton(UnityEngine.UI.Button btn)
    {
        if (mNPlayers == null)
            return;

        string childname = btn.transform.parent.name.Substring(6, btn.transform.parent.name.Length - 6);
        int ID;
        if (int.TryParse(childname, out ID))
        {
            PlayerActor player = null;
            for (int i = 0; i < mNPlayers.Count; i++)
            {
                if (mNPlayers[i].ID == ID)
                {
                    player = mNPlayers[i];
                }
            }
            if (player == null)
            {
                return;
            }

            NoNeedShowAgain = true;
            JSONObject data = new JSONObject();
            data.AddField("ID", ID);
            data.AddField("overlap", true);

            UIManager.Instance.OpenPage((int)UIPageIds.UIGETFELLOWPAGE, data);
        }
        else
        {
            Log.e("upcast error in fellowlist page: OnClickNoFellowButton");
        }
    }

    /// <summary>
    /// Mirrors FillFellowHave for locked fellows, using "actorN&lt;ID&gt;" names and the locked
    /// pool. It does nothing when the list is null or empty.
    /// </summary>
    void FillFellowNotHave()
    {
        if (mOrigeNFellowGo == null)
            return;

        if (mNPlayers == null || mNPlayers.Count == 0)
            return;

        GameObject item;
        string child_name = string.Empty;

        for (int i = 0; i < mNPlayers.Count; i++)
        {
            child_name = string.Format("actorN{0}", mNPlayers[i].ID);

            item = FindElementGo(GrpFellowGrid, child_name);
            if (item == null)
            {
                item = PopNFellowGo();
                item.name = child_name;
                item.transform.SetParent(GrpFellowGrid.transform);
                item.transform.localScale = mOrigeNFellowGo.transform.localScale;
                ActiveGo(item);
            }

            FillNHaveFellowItem(item, mNPlayers[i]);
        }
    }

    /// <summary>
    /// Same structure as FillHaveFellowItem, but the skin call passes two false flags and no red
    /// point is registered.
    /// </summary>
    void FillNHaveFellowItem(GameObject itemGo, PlayerActor player)
    {
        GameObject parent = itemGo;

        Transform portraitGroup = itemGo.transform.Find("Item/GrpFellow");
        if (portraitGroup != null && portraitGroup.childCount > 0)
        {
            UIUtility.FillFellowSkin(player, portraitGroup.GetChild(0).gameObject, false, false);
        }

        var button = portraitGroup.parent.gameObject;
        if (button != null)
        {
            var uiClick = button.GetComponent<UnityEngine.UI.Button>();
            if (uiClick == null)
            {
                uiClick = button.AddComponent<Button>();
            }

            if (mBoundFellowButtons.Add(button))
            {
                AddButtonEventListener(uiClick, OnClickNoFellowButton);
            }
        }
    }

    /// <summary>
    /// evt.Data carries an error id. A value of 0 means success, and if a fellow ID is pending, the
    /// fellow-get page opens as an overlay and the pending ID is cleared. Any other value goes to
    /// the server error handler.
    /// </summary>
    void OnFellowGetScrollCloseEvt(CoreEvent evt)
    {
        var errorID = (int)evt.Data;
        if (errorID == 0)
        {
            // 有新守护降临
            if (mRequestFellowID != 0)
            {
                NoNeedShowAgain = true;
                JSONObject obj = new JSONObject();
                obj.AddField("overlap", true);
                obj.AddField("fellowID", mRequestFellowID);
                UIManager.Instance.OpenPage(UIPageIDs.PID_FELLOW_GET, obj);
                mRequestFellowID = 0;
            }
        }
        else
        {
            // 报错
            UIManager.Instance.DealServerErrorMessage(errorID);
        };
    }

    /// <summary>
    /// The IsDisposed check makes repeat calls return early. Pooled objects are destroyed,
    /// references are cleared, and the three listeners from InitializePage are removed before the
    /// base dispose runs.
    /// </summary>
    public override void Dispose()
    {
        if (this.IsDisposed == true)
            return;

        mRedPoint = null;

        if (mFelloGoPool.Count > 0)
        {
            while (mFelloGoPool.Count > 0)
            {
                Destroy(mFelloGoPool.Dequeue());

            }
        }

        if (mNFelloGoPool.Count > 0)
        {
            while (mNFelloGoPool.Count > 0)
            {
                Destroy(mNFelloGoPool.Dequeue());
            }
        }

        mFelloGoPool = null;
        mNFelloGoPool = null;

        mScrollView = null;

        if (mScrollVirtualView != null)
        {
            mScrollVirtualView.Clear();
            mScrollVirtualView = null;
        }

        mFellowData = null;
        mPlayers = null;

        mNPlayers = null;

        mOrigeFellowGo = null;
        mOrigeNFellowGo = null;

        GrpFellow = null;
        GrpEquip = null;
        GrpBadge = null;
        GrpFellowGrid = null;
        GrpEquipGrid = null;
        mBaseEffect = null;


        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FELLOW_GET_SCROLL_CLOSE, OnFellowGetScrollCloseEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChage);
        EventMgr.Instance.RemoveEventListener((int)CoreEvents.CloseToMaincity, OnCloseToMainCity);
        base.Dispose();
    }

    /// <summary>
    /// On a repeat show, the lists are re-read first. Any fellow that is now owned may still have
    /// an "actorN" item in the grid, so that item is pushed back to the locked pool. For example,
    /// if fellow 1203 was obtained while away, "actorN1203" is pooled and FillFellowHave then
    /// creates "actor1203".
    /// </summary>
    public override void Show()
    {
        base.Show();
        if (HasShowed)
        {
            ReadFellows();
            foreach (var p in mPlayers)
            {
                GameObject stale = FindElementGo(GrpFellowGrid, string.Format("actorN{0}", p.ID));
                if (stale != null)
                {
                    PushNFellowGo(stale);
                }
            }
            FillFellowHave();
            FillFellowNotHave();
            FillEquips();
            FillGrpRight();
        }
        else
        {
            HasShowed = true;
        }
    }

    /// <summary>
    /// Works only on the fellow tab. It passes SortingOrder + 1 so the detail page sorts above this
    /// one.
    /// </summary>
    void OnClickWholeFamily()
    {
        if (mCurrentPageNum != 1)
            return;
        NoNeedShowAgain = true;
        JSONObject obj = new JSONObject();
        obj.AddField("sortingOrder", SortingOrder + 1);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_DETAIL, obj);
    }

    void OnClickEquipReward()
    {
        if (mCurrentPageNum != 2)
            return;

    }

    /// <summary>
    /// Each tab button sets the page number and then lets SwitchPage apply visibility, title and
    /// completion.
    /// </summary>
    void OnClickHero()
    {
        mCurrentPageNum = 1;
        SwitchPage();
    }

    void OnClickEquip()
    {
        mCurrentPageNum = 2;
        SwitchPage();
    }

    void OnClickBadge()
    {
        mCurrentPageNum = 3;
        SwitchPage();
    }

    /// <summary>
    /// Each branch shows exactly one content group and at most one right-hand detail panel, sets
    /// the Yes/No images on the three tab buttons, hides ImgNotCome, and sets the title. The final
    /// else branch handles the badge tab and any page number other than 1 or 2.
    /// </summary>
    void SwitchPage()
    {
        var lblTitle = FindElement<Text>("BookUIPage/GrpRight/Image/LblValue");
        var rightWindow = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpFellowAttributeDetail");
        var rightEquipWindow = FindElementGo("BookUIPage/GrpRight/Mask/List/GrpEquipAttributeDetail");

        GameObject imgBtnHeroYes = FindElementGo("BookUIPage/GrpBtnLeft/List/BtnHero/ImageYes");
        GameObject imgBtnHeroNo = FindElementGo("BookUIPage/GrpBtnLeft/List/BtnHero/ImageNo");
        GameObject imgBtnEquipYes = FindElementGo("BookUIPage/GrpBtnLeft/List/BtnEquip/ImageYes");
        GameObject imgBtnEquipNo = FindElementGo("BookUIPage/GrpBtnLeft/List/BtnEquip/ImageNo");
        GameObject imgBtnBadgeYes = FindElementGo("BookUIPage/GrpBtnLeft/List/BtnBadge/ImageYes");
        GameObject imgBtnBadgeNo = FindElementGo("BookUIPage/GrpBtnLeft/List/BtnBadge/ImageNo");

        GameObject imgNoCome = FindElementGo("BookUIPage/ImgNotCome");

        GameObject btnWholeFamily = FindElementGo("BookUIPage/GrpRight/BtnWholeFamily");

        if (mCurrentPageNum == 1)
        {
            ActiveGo(GrpFellow);
            DisActiveGo(GrpEquip);
            DisActiveGo(GrpBadge);

            ActiveGo(rightWindow);
            DisActiveGo(rightEquipWindow);

            ActiveGo(imgBtnHeroYes);
            DisActiveGo(imgBtnHeroNo);
            DisActiveGo(imgBtnEquipYes);
            ActiveGo(imgBtnEquipNo);
            DisActiveGo(imgBtnBadgeYes);
            ActiveGo(imgBtnBadgeNo);

            DisActiveGo(imgNoCome);

            ActiveGo(btnWholeFamily);

            FillText(lblTitle, KeywordsMgr.T("MSG_BOOK_COMMON_COLLECT_NAME"));

            FillBookComplete();
        }
        else if (mCurrentPageNum == 2)
        {
            DisActiveGo(GrpFellow);
            ActiveGo(GrpEquip);
            DisActiveGo(GrpBadge);

            DisActiveGo(rightWindow);
            ActiveGo(rightEquipWindow);

            DisActiveGo(imgBtnHeroYes);
            ActiveGo(imgBtnHeroNo);
            ActiveGo(imgBtnEquipYes);
            DisActiveGo(imgBtnEquipNo);
            DisActiveGo(imgBtnBadgeYes);
            ActiveGo(imgBtnBadgeNo);

            DisActiveGo(imgNoCome);

            DisActiveGo(btnWholeFamily);

            FillText(lblTitle, KeywordsMgr.T("MSG_BOOK_EQUIP_COLLECT_NAME"));

            FillBookComplete();
        }
        else
        {
            DisActiveGo(GrpFellow);
            DisActiveGo(GrpEquip);
            ActiveGo(GrpBadge);

            DisActiveGo(rightWindow);
            DisActiveGo(rightEquipWindow);

            DisActiveGo(imgBtnHeroYes);
            ActiveGo(imgBtnHeroNo);
            DisActiveGo(imgBtnEquipYes);
            ActiveGo(imgBtnEquipNo);
            ActiveGo(imgBtnBadgeYes);
            DisActiveGo(imgBtnBadgeNo);

            DisActiveGo(imgNoCome);

            DisActiveGo(btnWholeFamily);

            FillText(lblTitle, KeywordsMgr.T("MSG_BOOK_BADGE_COLLECT_NAME"));

            FillBookComplete();
        }
    }

    /// <summary>
    /// Clears the shared UIGameObjectPool before closing. OnCloseToMainCity does the same when it
    /// handles the CloseToMaincity event.
    /// </summary>
    void OnClickClose()
    {
        UIGameObjectPool.Clear();
        Close(null);
    }

    void OnCloseToMainCity(CoreEvent evt)
    {
        UIGameObjectPool.Clear();
        Close(null);
    }

    void OnMoneyChage(CoreEvent evt)
    {
        FillTopMenu();
    }

    #region FillEquip
    /// <summary>
    /// Removes all previous group items from the grid, then clones one group item per row of
    /// equip_illustrations, named equip_group_0, equip_group_1 and so on in table order. The
    /// template is hidden before cloning, and each clone is activated after it is filled.
    /// </summary>
    void FillEquips()
    {
        GameObject equipGroupGo = FindElementGo("BookUIPage/GrpChangeFrame/EquipGroupItem");
        if (equipGroupGo == null)
        {
            return;
        }

        if (GrpEquipGrid == null) { return; }

        DisActiveGo(equipGroupGo);
        GrpEquipGrid.transform.RemoveAllGridChild();

        var table = DataTableMgr.Instance.GetTableByName("equip_illustrations");

        int counter = 0;
        foreach (var kv in table)
        {
            GameObject itemGo = GameObject.Instantiate(equipGroupGo, GrpEquipGrid.transform);
            itemGo.name = "equip_group_" + counter++;
            FillEquipGroup(itemGo, kv.Key);
            itemGo.SetActive(true);
        }
    }

    /// <summary>
    /// data[1].equips lists the group's equipment ids for slots Item1 to ItemN, so the slot names
    /// are one-based. Owned pieces show their highest breakthrough level. If all pieces are owned,
    /// the group shows the attributes of data[activeLevel]; otherwise it shows data[0] under the
    /// inactive label. For example, with 4 pieces and 3 owned, eqCn is 3, which is less than 4, so
    /// the preview is shown.
    /// </summary>
    void FillEquipGroup(GameObject go, int groupId)
    {
        var equipData = GameMgr.Instance.LocalPlayerInfo.Equip;
        EquipIllustrationsTable illuTable = DataTableMgr.Instance.GetIllustrationsTable(groupId);
        EquipGroupTable groupTable = DataTableMgr.Instance.GetEquipGroupTable(groupId);

        Transform goTransform = go.transform;
        UIUtility.FillText(goTransform, "LblGroupName", groupTable.EquipGroupName, true);

        int[] innerIds = illuTable.data[1].equips;

        int eqCn = 0;
        for (int i = 0; i < innerIds.Length; i++)
        {
            var eqGo = goTransform.Find("Equips/Item" + (i + 1));
            UIUtility.FillComplexItem(innerIds[i], 0, eqGo.gameObject, "ImgIcon", "ImgFrame", null, null, true);
            bool hasGot = equipData.HaveEquip(innerIds[i]);
            // The "Image" overlay is visible only on pieces the player does not own.
            UIUtility.SetVisible(eqGo, "Image", !hasGot);
            if (hasGot)
            {
                eqCn++;
                var eToShow = equipData.GetEquipmentById(innerIds[i]);
                if (eToShow != null)
                {
                    UIUtility.FillText(eqGo, "LblLevel", equipData.GetEquipMaxBreakthroughLevel(innerIds[i]).ToString(), true);
                }
            }
            else
            {
                UIUtility.SetVisible(eqGo, "LblLevel", false);
            }
        }

        // Fill Attrs
        Transform attrsGroupTr = goTransform.Find("GrpAttrs");
        Transform attrsTr = attrsGroupTr.Find("Attrs");
        // Both attribute templates are hidden. The rows that are shown are clones of one template
        // or the other.
        UIUtility.SetVisible(attrsTr, "Attr0", false);
        UIUtility.SetVisible(attrsTr, "Attr0UnActive", false);
        if (eqCn < innerIds.Length)
        {
            UIUtility.SetVisible(attrsGroupTr, "GrpTitle", false);
            UIUtility.SetVisible(attrsGroupTr, "LblUnActive", true);


            var attrList = illuTable.data[0].attrs;
            Transform attr0Transform = attrsTr.Find("Attr0UnActive");
            for (int i = 0; i < attrList.Count; i++)
            {
                var newItem = GameObject.Instantiate(attr0Transform.gameObject, attrsTr);
                UIUtility.FillText(newItem.transform, "LblTitle", EquipAttributeDate.GetAttrName(attrList[i][0]), true);
                if (attrList[i][1] == 0)
                    UIUtility.FillText(newItem.transform, "LblValue", ("+" + attrList[i][2]), true);
                else
                    UIUtility.FillText(newItem.transform, "LblValue", ("+" + attrList[i][2] + "%"), true);
                newItem.SetActive(true);
            }
        }
        else
        {
            // Reads the group's breakthrough level from the illustration info. The same level
            // indexes data and is shown as "Lv<level>".
            int activeLevel = mPlayerEquipIllInfo.mGroupInfos[groupId].BreakthroughLevel;
            UIUtility.SetVisible(attrsGroupTr, "GrpTitle", true);
            UIUtility.FillText(attrsGroupTr, "GrpTitle/LblActiveLevel", "Lv" + activeLevel, true);
            UIUtility.SetVisible(attrsGroupTr, "LblUnActive", false);
            // The tip button opens the group info at the tip icon's position, using the same
            // groupId and level that the attributes were drawn from.
            SetButtonEventListener(UIUtility.FindComponent<Button>(attrsGroupTr, "GrpTitle/ImgTip"), () =>
            {
                UIManager.Instance.ShowEquipGroupBookInfo(groupId, activeLevel, this, attrsGroupTr.Find("GrpTitle/ImgTip").position, attrsGroupTr.Find("GrpTitle/ImgTip") as RectTransform, true);
            });
            var attr0Transform = attrsTr.Find("Attr0");
            var attrList = illuTable.data[activeLevel].attrs;
            for (int i = 0; i < attrList.Count; i++)
            {
                var newItem = GameObject.Instantiate(attr0Transform.gameObject, attrsTr);
                UIUtility.FillText(newItem.transform, "LblTitle", EquipAttributeDate.GetAttrName(attrList[i][0]), true);
                if (attrList[i][1] == 0)
                    UIUtility.FillText(newItem.transform, "LblValue", ("+" + attrList[i][2]), true);
                else
                    UIUtility.FillText(newItem.transform, "LblValue", ("+" + attrList[i][2] + "%"), true);
                newItem.SetActive(true);
            }
        }
    }
    #endregion

    #region FillBadge

    /// <summary>
    /// Builds the badge groups only once, then returns the cached list. Rows with no items or with
    /// a BadgeType of 0 are skipped, and only each row's first item is grouped, by type. Each
    /// group's items are sorted by Star ascending, and the groups are sorted by their first item's
    /// Quality.
    /// </summary>
    void FetchBadgeData()
    {
        if (mBadgeItems != null)
        {
            return;
        }
        // 分类
        Dictionary<int, List<BadgeTableItem>> catelog = new Dictionary<int, List<BadgeTableItem>>();

        Dictionary<int, TableBase> table = DataTableMgr.Instance.GetTableByName("badge");
        foreach (var item in table)
        {
            var badgeTable = item.Value as BadgeTable;
            if (badgeTable.Items == null || badgeTable.Items.Length == 0 || badgeTable.Items[0].BadgeType == 0)
            {
                continue;
            }
            if (!catelog.ContainsKey(badgeTable.Items[0].BadgeType))
            {
                catelog.Add(badgeTable.Items[0].BadgeType, new List<BadgeTableItem>());
            }
            catelog[badgeTable.Items[0].BadgeType].Add(badgeTable.Items[0]);
        }
        // 减少item数
        var vals = new List<List<BadgeTableItem>>(catelog.Values);
        mBadgeItems = vals.ConvertAll(a =>
        {
            // Each grouped entry becomes a BadgeItem created from its ID with both extra arguments
            // set to 0.
            return a.ConvertAll(b => { return new BadgeItem(b.ID, 0, 0); });
        });
        // 排序
        PocHelper.DoForAll(mBadgeItems, a =>
        {
            a.Sort((lhs, rhs) => { return lhs.Star - rhs.Star; });
        });
        mBadgeItems.Sort((lhs, rhs) => { return lhs[0].Quality - rhs[0].Quality; });
    }

    /// <summary>
    /// Builds the enchant groups only once, keyed by EnchantType and skipping type 0. Items inside
    /// each group are sorted by Quality. The outer list keeps the enumeration order of
    /// catelog.Values.
    /// </summary>
    void FetchEnchantData()
    {
        if (mEnchantItems != null)
        {
            return;
        }
        // 分类
        Dictionary<int, List<EnchantTable>> catelog = new Dictionary<int, List<EnchantTable>>();

        Dictionary<int, TableBase> table = DataTableMgr.Instance.GetTableByName("enchants");
        foreach (var item in table)
        {
            var badgeTable = item.Value as EnchantTable;
            if (badgeTable.EnchantType == 0)
            {
                continue;
            }
            if (!catelog.ContainsKey(badgeTable.EnchantType))
            {
                catelog.Add(badgeTable.EnchantType, new List<EnchantTable>());
            }
            catelog[badgeTable.EnchantType].Add(badgeTable);
        }
        // 减少item数
        var vals = new List<List<EnchantTable>>(catelog.Values);
        mEnchantItems = vals.ConvertAll(a =>
         {
             return a.ConvertAll(b => { return new EnchantItem(b.ID); });
         });
        // 排序
        PocHelper.DoForAll(mEnchantItems, a =>
        {
            a.Sort((lhs, rhs) => { return lhs.Quality - rhs.Quality; });
        });
    }

    /// <summary>
    /// Both tabs share the two loop lists. Switching tabs destroys the cells, swaps the cell
    /// templates and callbacks, resets the selection to group 0, sets the left count to the number
    /// of groups, and sets the right count to the size of the selected group.
    /// </summary>
    void FillBadgeContent()
    {
        mScrollRectLeft = FindElement<UnityEngine.UI.LoopVerticalScrollRect>(element_path_loop_scroll_left);
        mScrollRectRight = FindElement<UnityEngine.UI.LoopVerticalScrollRect>(element_path_loop_scroll_right);
        mScrollItemBadge = FindElement<Transform>(element_path_loop_scroll_item_badge);
        mScrollItemEnchant = FindElement<Transform>(element_path_loop_scroll_item_enchant);
        mScrollItemBadgeDetail = FindElement<Transform>(element_path_loop_scroll_item_badge_detail);
        mScrollItemEnchantDetail = FindElement<Transform>(element_path_loop_scroll_item_enchant_detail);

        // 获取徽章、附魔数据
        FetchBadgeData();
        FetchEnchantData();
        Toggle tog = FindElement<Toggle>(element_path_tog_badge);
        SetToggleEventListener(tog, b =>
        {
            if (b)
            {
                mScrollRectLeft.DestroyCells();
                mScrollRectLeft.Cell = mScrollItemBadge;
                mScrollRectLeft.CellCallback = UpdateBadgeCell;
                mScrollRectRight.DestroyCells();
                mScrollRectRight.Cell = mScrollItemBadgeDetail;
                mScrollRectRight.CellCallback = UpdateBadgeDetailCell;
                mScrollRectLeft.totalCount = mBadgeItems.Count;
                mScrollRectLeft.RefreshCells();
                mSelectIdx = 0;
                // Guards the right list when there are no groups; in that case it keeps its
                // previous count.
                if (mBadgeItems.Count > mSelectIdx)
                {
                    mScrollRectRight.totalCount = mBadgeItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            }
        });
        Toggle enchantTog = FindElement<Toggle>(element_path_tog_enchant);
        SetToggleEventListener(enchantTog, b =>
        {
            if (b)
            {
                mScrollRectLeft.DestroyCells();
                mScrollRectLeft.Cell = mScrollItemEnchant;
                mScrollRectLeft.CellCallback = UpdateEnchantCell;
                mScrollRectRight.DestroyCells();
                mScrollRectRight.Cell = mScrollItemEnchantDetail;
                mScrollRectRight.CellCallback = UpdateEnchantDetailCell;
                mScrollRectLeft.totalCount = mEnchantItems.Count;
                mScrollRectLeft.RefreshCells();
                mSelectIdx = 0;
                if (mEnchantItems.Count > mSelectIdx)
                {
                    mScrollRectRight.totalCount = mEnchantItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            }
        });
        // Selects the badge tab on build. A Unity Toggle raises its value-changed event only when
        // the value actually changes.
        tog.isOn = true;
    }

    /// <summary>
    /// Each left cell shows the first item of group idx. Cells are recycled, so every update
    /// rebinds the toggle listener and flips isOn to match mSelectIdx. The mSelectIdx != idx check
    /// stops that flip from refreshing the right list again.
    /// </summary>
    void UpdateBadgeCell(GameObject go, int idx)
    {
        if (mBadgeItems.Count <= idx)
        {
            return;
        }
        var item = mBadgeItems[idx][0];
        UIUtility.FillText(go.transform, strBadgeItemName, item.Name, true);
        UIUtility.FillImage(go.transform, strBadgeItemBigImg, VirtualItemExtend.LoadBigImage(item), true);
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            SetToggleEventListener(go.GetComponent<Toggle>(), b =>
            {
                if (b && mSelectIdx != idx)
                {
                    mSelectIdx = idx;
                    mScrollRectRight.totalCount = mBadgeItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            });
            if (toggle.isOn != (idx == mSelectIdx))
            {
                toggle.isOn = !toggle.isOn;
            }
        }
    }

    /// <summary>
    /// Shows item idx of the selected badge group. Stars Star0 to Star5 are visible for i &lt;
    /// Star, so a 3-star badge shows Star0, Star1 and Star2.
    /// </summary>
    void UpdateBadgeDetailCell(GameObject go, int idx)
    {
        if (mBadgeItems.Count <= mSelectIdx)
        {
            return;
        }
        if (mBadgeItems[mSelectIdx].Count <= idx)
        {
            return;
        }
        var item = mBadgeItems[mSelectIdx][idx];
        UIUtility.FillImage(go.transform, strBadgeItemDetailIcon, VirtualItemExtend.LoadItemIconSprite(item), true);
        UIUtility.FillFrame(item, FindElement<Image>(go, strBadgeItemDetailFrame));
        for (int i = 0; i < 6; ++i)
        {
            UIUtility.SetVisible(go.transform, string.Format(strBadgeItemDetailStarI, i), i < item.Star);
        }
        UIUtility.FillText(go.transform, strBadgeItemDetailTip, item.DetailString, true);
    }

    /// <summary>
    /// Enchant version of UpdateBadgeCell. It uses the icon and a quality-based frame, with the
    /// same toggle sync against mSelectIdx.
    /// </summary>
    void UpdateEnchantCell(GameObject go, int idx)
    {
        if (mEnchantItems.Count <= idx)
        {
            return;
        }
        var item = mEnchantItems[idx][0];
        UIUtility.FillText(go.transform, strEnchantItemName, item.Name, true);
        UIUtility.FillImage(go.transform, strEnchantItemIcon, VirtualItemExtend.LoadItemIconSprite(item), true);
        UIUtility.FillFrameByQuality(item.Quality, FindElement<Image>(go, strEnchantItemFrame));
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null)
        {
            SetToggleEventListener(go.GetComponent<Toggle>(), b =>
            {
                if (b && mSelectIdx != idx)
                {
                    mSelectIdx = idx;
                    mScrollRectRight.totalCount = mEnchantItems[mSelectIdx].Count;
                    mScrollRectRight.RefreshCells();
                }
            });
            if (toggle.isOn != (idx == mSelectIdx))
            {
                toggle.isOn = !toggle.isOn;
            }
        }
    }

    /// <summary>
    /// Shows item idx of the selected enchant group, with icon, quality frame and description. It
    /// returns early if the index is out of range for either the group list or the group.
    /// </summary>
    void UpdateEnchantDetailCell(GameObject go, int idx)
    {
        if (mEnchantItems.Count <= mSelectIdx)
        {
            return;
        }
        if (mEnchantItems[mSelectIdx].Count <= idx)
        {
            return;
        }
        var item = mEnchantItems[mSelectIdx][idx];
        UIUtility.FillImage(go.transform, strEnchantItemDetailIcon, VirtualItemExtend.LoadItemIconSprite(item), true);
        UIUtility.FillFrameByQuality(item.Quality, FindElement<Image>(go, strEnchantItemDetailFrame));
        UIUtility.FillText(go.transform, strEnchantItemDetailTip, item.Description, true);
    }

    #endregion

    #region Element Path
    const string element_path_btn_close =
        "BookUIPage/GrpChangeFrame/BadgeContent/BtnClose";

    /// <summary>
    /// These paths are relative to the page and are resolved once in FillBadgeContent.
    /// </summary>
    const string element_path_loop_scroll_left =
        "BookUIPage/GrpChangeFrame/BadgeContent/ListLeft";

    const string element_path_loop_scroll_right =
        "BookUIPage/GrpChangeFrame/BadgeContent/ListRight";

    const string element_path_loop_scroll_item_badge =
       "BookUIPage/GrpChangeFrame/BadgeContent/ListLeft/GrpBadge";

    const string element_path_loop_scroll_item_enchant =
        "BookUIPage/GrpChangeFrame/BadgeContent/ListLeft/GrpLogo";

    const string element_path_loop_scroll_item_badge_detail =
        "BookUIPage/GrpChangeFrame/BadgeContent/ListRight/GrpBadgeItem";
    const string element_path_loop_scroll_item_enchant_detail =
        "BookUIPage/GrpChangeFrame/BadgeContent/ListRight/GrpLogoItem";

    const string element_path_tog_badge =
        "BookUIPage/GrpChangeFrame/BadgeContent/GrpTap/Tab0";

    const string element_path_tog_enchant =
        "BookUIPage/GrpChangeFrame/BadgeContent/GrpTap/Tab1";

    /// <summary>
    /// These child paths are relative to a single loop-list cell, not to the page.
    /// </summary>
    const string strBadgeItemName = "Name";
    const string strBadgeItemBigImg = "Badge";
    const string strBadgeItemCheckMark = "CheckMark";
    const string strBadgeItemDetailTip = "GrpItem/Detail";
    const string strBadgeItemDetailIcon = "GrpItem/GrpBadge/ImgBadge";
    const string strBadgeItemDetailFrame = "GrpItem/GrpBadge/ImgFrame";
    const string strBadgeItemDetailStarI = "GrpItem/GrpBadge/GrpStar/Star{0}";
    const string strEnchantItemName = "Name";
    const string strEnchantItemIcon = "GrpLogo/ImgLogo";
    const string strEnchantItemFrame = "GrpLogo/ImgFrame";
    const string strEnchantItemCheckMark = "CheckMark";
    const string strEnchantItemDetailTip = "GrpItem/Detail";
    const string strEnchantItemDetailIcon = "GrpItem/GrpLogo/ImgLogo";
    const string strEnchantItemDetailFrame = "GrpItem/GrpLogo/ImgFrame";
    #endregion

    #region members
    /// <summary>
    /// The left list shows one cell per group and the right list shows the items of the selected
    /// group.
    /// </summary>
    UnityEngine.UI.LoopVerticalScrollRect mScrollRectLeft;
    UnityEngine.UI.LoopVerticalScrollRect mScrollRectRight;
    Transform mScrollItemBadge;
    Transform mScrollItemEnchant;
    Transform mScrollItemBadgeDetail;
    Transform mScrollItemEnchantDetail;
    /// <summary>
    /// These caches are null until the Fetch methods build them and are never rebuilt afterwards.
    /// </summary>
    List<List<BadgeItem>> mBadgeItems;
    List<List<EnchantItem>> mEnchantItems;
    /// <summary>
    /// Index of the selected group, shared by the badge and enchant tabs and reset to 0 on every
    /// tab switch.
    /// </summary>
    int mSelectIdx;
    #endregion
}
