/*
 * Shows a preview of lottery rewards read from the local player's ActivityLottery data, split into
 * tabs by item type. InitializePage clones one hidden mask template into four sibling panels and
 * wires the tab toggles; choosing a tab stores its item type and calls FillCurrentInfo, which
 * shows the matching panel. The fellow and fellow-fragment panels are built from GetItemsByType
 * results the first time they are shown and are only toggled after that. Each item becomes a clone
 * of an Item template whose button opens detail info by item ID. InitializePage turns on the tab
 * whose type equals mShowItemType, so that field must be set before it runs.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public class UIActivityLotteryBarViewPage : UIBasePage
{
    /// <summary>
    /// -1 matches no tab until InitOpenParam sets it to FELLOW; FillCurrentInfo's switch picks the
    /// panel from this value.
    /// </summary>
    private int mShowItemType = -1;
    private ActivityLotteryData mLotterData;
    /// <summary>
    /// Items for the tab being built, keyed by an int group; GetItemsByType replaces it on each
    /// first build of a panel.
    /// </summary>
    private Dictionary<int, List<VirtualItem>> mDicShowItems = new Dictionary<int, List<VirtualItem>>();
    /// <summary>
    /// Actors created from the fellow items, in the order in which GetItemsByType's groups and
    /// lists are enumerated.
    /// </summary>
    private List<PlayerActor> mDicFellow = new List<PlayerActor>();
    /// <summary>
    /// Fragment items flattened by SortFramements, with keys taken in descending order.
    /// </summary>
    private List<VirtualItem> mDicFellowFramement = new List<VirtualItem>();
    private Dictionary<int, List<VirtualItem>> mDicEquipFramement = new Dictionary<int, List<VirtualItem>>();
    private Dictionary<int, List<VirtualItem>> mDicMaterial = new Dictionary<int, List<VirtualItem>>();  

    private Button mBtnClose;
    private Text mTextTitle;
    private GameObject mGoTempMask;
    private GameObject mGoFellow;
    private GameObject mGoFellowFramement;
    private GameObject mGoEquipFramement;
    private GameObject mGoMaterial;
    private Transform mGoTap;
    /// <summary>
    /// Set once a panel has been built, so later tab switches only change visibility. Each stays
    /// false when there are items but the List/GrpItem template is missing, so the build runs again
    /// on the next visit.
    /// </summary>
    private bool hasInitFellow;
    private bool hasInitFellowFramement;

    public static new UIBasePage Creator()
    {
        UIActivityLotteryBarViewPage page = UIManager.Instance.gameObject.AddComponent<UIActivityLotteryBarViewPage>() as UIActivityLotteryBarViewPage;

        page.PageID = UIPageIDs.PAGE_ID_ACTIVITY_LOTTERY_BAR_VIEW;

        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/pages:BarViewUIPage" };

        return page;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mShowItemType = (int)EItemType.FELLOW;
        // Kept as a reference; every panel build reads its items from it through GetItemsByType.
        mLotterData = GameMgr.Instance.LocalPlayerInfo.ActivityLottery;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        //关闭按钮
        mBtnClose = FindElement<Button>("BarViewUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(mBtnClose, OnBtnCloseClick);
        //标题
        mTextTitle = FindElement<Text>("BarViewUIPage/ImgFrame/Title");
        //存储signleMask
        mGoTempMask = FindElementGo("BarViewUIPage/ImgFrame/Mask");
        if (mGoTempMask != null)
        {
            // Each clone copies the template's parent, scale and local position, so the four
            // panels overlap in the same spot and differ only in which one is active.
            mGoFellow = GameObject.Instantiate(mGoTempMask) as GameObject;
            mGoFellow.name = "FellowMask";
            mGoFellow.transform.SetParent(mGoTempMask.transform.parent);
            mGoFellow.transform.localScale = mGoTempMask.transform.localScale;
            mGoFellow.transform.localPosition = mGoTempMask.transform.localPosition;
            UIBasePage.DisActiveGo(mGoFellow);
            mGoFellowFramement = GameObject.Instantiate(mGoTempMask) as GameObject;
            mGoFellowFramement.name = "FellowFramementMask";
            mGoFellowFramement.transform.SetParent(mGoTempMask.transform.parent);
            mGoFellowFramement.transform.localScale = mGoTempMask.transform.localScale;
            mGoFellowFramement.transform.localPosition = mGoTempMask.transform.localPosition;
            UIBasePage.DisActiveGo(mGoFellowFramement);
            mGoEquipFramement = GameObject.Instantiate(mGoTempMask) as GameObject;
            mGoEquipFramement.name = "EquipFramementMask";
            mGoEquipFramement.transform.SetParent(mGoTempMask.transform.parent);
            mGoEquipFramement.transform.localScale = mGoTempMask.transform.localScale;
            mGoEquipFramement.transform.localPosition = mGoTempMask.transform.localPosition;
            UIBasePage.DisActiveGo(mGoEquipFramement);
            mGoMaterial = GameObject.Instantiate(mGoTempMask) as GameObject;
            mGoMaterial.name = "MaterailMask";
            mGoMaterial.transform.SetParent(mGoTempMask.transform.parent);
            mGoMaterial.transform.localScale = mGoTempMask.transform.localScale;
            mGoMaterial.transform.localPosition = mGoTempMask.transform.localPosition;
            UIBasePage.DisActiveGo(mGoMaterial);
        }
        // The template itself is hidden after cloning and serves only as a source.
        UIBasePage.DisActiveGo(mGoTempMask);

        mGoTap = FindElement<Transform>("BarViewUIPage/ImgFrame/GrpTap");
        if (mGoTap != null)
        {
            Toggle t0 = FindElement<Toggle>(mGoTap.gameObject, "Tab0");
            AddToggleEventListener(t0, OnClickTap, (int)EItemType.FELLOW);
            // A toggle is switched on only when its type equals mShowItemType, so with the FELLOW
            // value set in InitOpenParam only Tab0 starts on.
            if (t0 != null && mShowItemType == (int)EItemType.FELLOW)
            {
                t0.isOn = true;
            }
            if (t0 != null)
            {
                UIUtility.SetGameObjectActive(t0.gameObject, true);
            }
            Toggle t3 = FindElement<Toggle>(mGoTap.gameObject, "Tab3");
            AddToggleEventListener(t3, OnClickTap, (int)EItemType.SOUL);
            if (t3 != null && mShowItemType == (int)EItemType.SOUL)
            {
                t3.isOn = true;
            }
            if (t3 != null)
            {
                UIUtility.SetGameObjectActive(t3.gameObject, true);
            }
            Toggle t4 = FindElement<Toggle>(mGoTap.gameObject, "Tab4");
            AddToggleEventListener(t4, OnClickTap, (int)EItemType.EQUIP_CONBINE_SCROLL);
            if (t4 != null && mShowItemType == (int)EItemType.EQUIP_CONBINE_SCROLL)
            {
                t4.isOn = true;
            }
            if (t4 != null)
            {
                // Tabs 4 and 5 are wired but hidden, and FillCurrentInfo has no case for their
                // types.
                UIUtility.SetGameObjectActive(t4.gameObject, false);
            }
            Toggle t5 = FindElement<Toggle>(mGoTap.gameObject, "Tab5");
            AddToggleEventListener(t5, OnClickTap, (int)EItemType.CONSUMABLE);
            if (t5 != null && mShowItemType == (int)EItemType.CONSUMABLE)
            {
                t5.isOn = true;
            }
            if (t5 != null)
            {
                UIUtility.SetGameObjectActive(t5.gameObject, false);
            }
        }
    }

    void OnClickTap(bool b, object showType)
    {
        if (b)
        {
            // Only a toggle turning on acts; a toggle turning off passes false and is ignored.
            // showType is the int given to AddToggleEventListener.
            mShowItemType = (int)showType;
            FillCurrentInfo();
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        // Fills the current tab before Show, so the panel is already built when the page appears.
        FillCurrentInfo();
        this.Show();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Dispose()
    {
        // Repeated calls return here, so collections that are already null are not touched again.
        if (IsDisposed)
        {
            return;
        }
        mBtnClose = null;
        mTextTitle = null;
        mGoTempMask = null;
        mGoFellow = null;
        mGoFellowFramement = null;
        mGoEquipFramement = null;
        mGoMaterial = null;
        mGoTap = null;
        // Inner lists are cleared before each collection is cleared and set to null; base.Dispose
        // runs last, after every reference has been released.
        foreach (KeyValuePair<int, List<VirtualItem>> item in mDicShowItems)
        {
            item.Value.Clear();
        }
        mDicShowItems.Clear();
        if (mDicFellowFramement != null)
        {
            mDicFellowFramement.Clear();
        }
        foreach (KeyValuePair<int, List<VirtualItem>> item in mDicEquipFramement)
        {
            item.Value.Clear();
        }
        mDicEquipFramement.Clear();
        foreach (KeyValuePair<int, List<VirtualItem>> item in mDicMaterial)
        {
            item.Value.Clear();
        }
        mDicMaterial.Clear();
        if (mDicFellow != null)
        {
            mDicFellow.Clear();
        }
        mDicShowItems = null;
        mDicFellow = null;
        mDicFellowFramement = null;
        mDicEquipFramement = null;
        mDicMaterial = null;
        base.Dispose();
    }

    void FillCurrentInfo()
    {
        //标题
        FillText(mTextTitle, KeywordsMgr.T("LOTTERY_ADVANCED_PREVIEW"));
        // Types without a case here, such as those of the hidden tabs, leave panel visibility
        // unchanged; the title is set either way.
        switch (mShowItemType)
        {
            case (int)EItemType.FELLOW:
                FillFellowPart();
                break;
            case (int)EItemType.SOUL:
                FillFellowFramementPart();
                break;
        }
    }

    void FillFellowPart()
    {
        UIUtility.SetGameObjectActive(mGoFellow, true);
        UIUtility.SetGameObjectActive(mGoFellowFramement, false);
        UIUtility.SetGameObjectActive(mGoEquipFramement, false);
        UIUtility.SetGameObjectActive(mGoMaterial, false);
        // Visibility is switched before this check, so returning to an already built tab still
        // shows the right panel.
        if (hasInitFellow)
        {
            return;
        }
        mDicShowItems.Clear();
        mDicFellow.Clear();
        //获取伙伴的展示信息
        mDicShowItems = mLotterData.GetItemsByType(mShowItemType);
        PlayerActor playerActor;
        foreach (KeyValuePair<int, List<VirtualItem>> item in mDicShowItems)
        {
            foreach (VirtualItem virtualItem in item.Value)
            {
                // Items for which CreatePlayerActor returns null are skipped, so mDicFellow can
                // hold fewer entries than there are items.
                playerActor = PlayerActor.CreatePlayerActor(virtualItem.ID, 1);
                if (playerActor != null)
                {
                    mDicFellow.Add(playerActor);
                }
            }
        }
        // The template row is hidden. All fellows go into one row named GrpItem0, which is reused
        // if it already exists under the panel and cloned from the template otherwise.
        GameObject template = FindElementGo(mGoFellow, "List/GrpItem");
        UIUtility.SetGameObjectActive(template, false);
        if (mDicFellow.Count > 0)
        {
            if (template == null) { return; }
            GameObject item = FindElementGo(mGoFellow, "List/GrpItem" + "0");
            if (item == null)
            {
                item = GameObject.Instantiate(template) as GameObject;
                item.name = "GrpItem" + "0";
                item.transform.SetParent(template.transform.parent);
                item.transform.localScale = template.transform.localScale;
            }
            FillSubFellowPart(item, mDicFellow);
            UIUtility.SetGameObjectActive(item, true);
        }
        // Set even when no actors were made, so an empty fellow list is not fetched again on later
        // visits.
        hasInitFellow = true;
    }

    /// <summary>
    /// Sorts the keys ascending, or descending when isAscending is false, and adds each key's list
    /// to a new dictionary in that order; for keys {5,2,9} with false the order is 9, 5, 2. Each
    /// list is also sorted in place with the default comparer, so the input lists change too. A
    /// null input returns null.
    /// </summary>
    Dictionary<int, List<PlayerActor>> SortFellows(Dictionary<int, List<PlayerActor>> dic, bool isAscending = true)
    {
        if (dic == null)
        {
            return null;
        }
        Dictionary<int, List<PlayerActor>> sorted = new Dictionary<int, List<PlayerActor>>();
        List<int> keylist = new List<int>();
        foreach (KeyValuePair<int, List<PlayerActor>> elem in dic)
        {
            keylist.Add(elem.Key);
        }
        keylist.Sort();
        if (!isAscending)
        {
            keylist.Reverse();
        }
        foreach (int i in keylist)
        {
            dic[i].Sort();
            sorted.Add(i, dic[i]);
        }
        return sorted;
    }

    /// <summary>
    /// Each actor gets its own clone of the ItemList/Item template under that template's parent;
    /// the loop stops at once if the template is missing. The clone is named by the actor ID, and
    /// the same ID string is handed to OnClickItem.
    /// </summary>
    void FillSubFellowPart(GameObject go, List<PlayerActor> dic)
    {
        if (go == null)
        {
            return;
        }
        UIBasePage.DisActiveGo(FindElementGo(go, "GrpTitle"));
        GameObject item = FindElementGo(go, "ItemList/Item");
        UIUtility.SetGameObjectActive(item, false);
        GameObject clone;
        Button btn;
        for (int i = 0; i < dic.Count; i++)
        {
            if (item == null) { break; }
            string key = dic[i].ID.ToString();
            clone = GameObject.Instantiate(item) as GameObject;
            clone.name = key;
            clone.transform.SetParent(item.transform.parent);
            clone.transform.localScale = item.transform.localScale;
            btn = clone.GetComponent<Button>();
            AddButtonEventListener(btn, OnClickItem, key);
            UIUtility.SetVisible(clone.transform, "GrpFellow", true);
            // Fellow entries show the GrpFellow part and hide GrpEquip; fragment entries do the
            // reverse.
            UIUtility.SetVisible(clone.transform, "GrpEquip", false);
            UIUtility.FillFellowSkin(dic[i], FindElementGo(clone, "GrpFellow/SkinFellow1"));
            UIUtility.SetGameObjectActive(clone, true);
        }
    }

    void FillFellowFramementPart()
    {
        UIUtility.SetGameObjectActive(mGoFellow, false);
        UIUtility.SetGameObjectActive(mGoFellowFramement, true);
        UIUtility.SetGameObjectActive(mGoEquipFramement, false);
        UIUtility.SetGameObjectActive(mGoMaterial, false);
        if (hasInitFellowFramement)
        {
            return;
        }
        mDicShowItems.Clear();
        mDicFellowFramement.Clear();
        //获取伙伴碎片的展示信息
        mDicShowItems = mLotterData.GetItemsByType(mShowItemType);
        // Flattened with keys in descending order, so groups with larger keys are listed first.
        mDicFellowFramement = SortFramements(mDicShowItems, false);
        GameObject template = FindElementGo(mGoFellowFramement, "List/GrpItem");
        UIUtility.SetGameObjectActive(template, false);
        if (mDicFellowFramement.Count > 0)
        {
            // Only one group row, GrpItem0, is built, and it is found or cloned as in the fellow
            // panel.
            int groupIndex = 0;
            if (template == null) { return; }
            GameObject item = FindElementGo(mGoFellowFramement, "List/GrpItem" + groupIndex.ToString());
            if (item == null)
            {
                item = GameObject.Instantiate(template) as GameObject;
                item.name = "GrpItem" + groupIndex.ToString();
                item.transform.SetParent(template.transform.parent);
                item.transform.localScale = template.transform.localScale;
            }
            FillSubFramementPart(item, mDicFellowFramement);
            UIUtility.SetGameObjectActive(item, true);
            groupIndex += 1;
        }
        hasInitFellowFramement = true;
    }

    /// <summary>
    /// Works like FillSubFellowPart, but each clone shows GrpEquip with the item's icon and a
    /// fragment frame, both filled from the same VirtualItem.
    /// </summary>
    void FillSubFramementPart(GameObject go, List<VirtualItem> dic)
    {
        if (go == null)
        {
            return;
        }
        UIBasePage.DisActiveGo(FindElementGo(go, "GrpTitle"));
        GameObject item = FindElementGo(go, "ItemList/Item");
        UIUtility.SetGameObjectActive(item, false);
        GameObject clone;
        Image icon;
        Button btn;
        for (int i = 0; i < dic.Count; i++)
        {
            if (item == null) { break; }
            string key = dic[i].ID.ToString();
            clone = GameObject.Instantiate(item) as GameObject;
            clone.name = key;
            clone.transform.SetParent(item.transform.parent);
            clone.transform.localScale = item.transform.localScale;
            btn = clone.GetComponent<Button>();
            AddButtonEventListener(btn, OnClickItem, key);
            UIUtility.SetVisible(clone.transform, "GrpFellow", false);
            UIUtility.SetVisible(clone.transform, "GrpEquip", true);
            icon = FindElement<Image>(clone, "GrpEquip/ImgEquip");
            UIUtility.FillIcon(dic[i], icon);
            icon = FindElement<Image>(clone, "GrpEquip/ImgFrame");
            UIUtility.FillFragmentFrame(dic[i], icon);
            UIUtility.SetGameObjectActive(clone, true);
        }
    }

    /// <summary>
    /// Flattens the dictionary into one list ordered by key while keeping each inner list's order.
    /// For {3:[a,b], 1:[c], 2:[d]} with isAscending false, the keys sort to [1,2,3], reverse to
    /// [3,2,1], and the result is [a,b,d,c]. A null input returns null.
    /// </summary>
    List<VirtualItem> SortFramements(Dictionary<int, List<VirtualItem>> dic, bool isAscending = true)
    {
        if (dic == null)
        {
            return null;
        }
        List<VirtualItem> sorted = new List<VirtualItem>();
        List<int> keylist = new List<int>();
        foreach (KeyValuePair<int, List<VirtualItem>> elem in dic)
        {
            keylist.Add(elem.Key);
        }
        //升序
        keylist.Sort();
        if (!isAscending)
        {
            keylist.Reverse();
        }
        foreach (int i in keylist)
        {
            for (int j = 0; j < dic[i].Count; j++)
            {
                sorted.Add(dic[i][j]);
            }
        }
        return sorted;
    }

    [NoToLua]
    List<VirtualItem> GetDicValueList(Dictionary<int, List<VirtualItem>> dic)
    {
        if (dic == null)
        {
            return null;
        }
        List<VirtualItem> values = new List<VirtualItem>();
        foreach (KeyValuePair<int, List<VirtualItem>> elem in dic)
        {
            values.AddRange(elem.Value);
        }
        return values;
    }

    #region 按钮事件处理
    /// <summary>
    /// 关闭(返回)按钮
    /// </summary>
    [NoToLua]
    void OnBtnCloseClick()
    {
        this.Close(null);
    }

    /// <summary>
    /// 点击物品
    /// </summary>
    /// <param name="itemId"></param>
    void OnClickItem(object itemId)
    {
        int id = 0;
        // TryParse leaves id at 0 on non-numeric text, so only a positive ID opens details: "1203"
        // shows item 1203, while "abc" or "0" shows nothing.
        int.TryParse((string)itemId, out id);
        if (id > 0)
        {
            UIMessage.Instance.ShowDetailInfoByID(id);
        }
    }
    #endregion
}
