/*
 * Shows a read-only view of the items the equipment lottery can give, in two tabbed lists:
 * equipment and combine scrolls. InitializePage clones a hidden mask template into one panel per
 * list. FillContent and each tab click run FillCurrentInfo, which shows the panel for
 * mShowItemType. The first time a panel is shown, FillCurrentInfo fetches that type's items from
 * the lottery data, orders them with SortFramements and clones one icon per item. Tapping an icon
 * opens the detail popup for the item ID bound to that icon as a string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIEquipLotteryBarViewPage : UIBasePage
{
    /// <summary>
    /// Lottery data of the local player, set in InitOpenParam; GetItemsByType is read from it when
    /// a panel is built for the first time.
    /// </summary>
    private EquipLotteryData mLotterData;

    /// <summary>
    /// Item type of the tab on show, matched against EItemType values; it is -1 until InitOpenParam
    /// sets it to EQUIP.
    /// </summary>
    private int mShowItemType = -1;

    /// <summary>
    /// Items of the current type grouped by integer key, as returned by GetItemsByType;
    /// SortFramements flattens it in key order.
    /// </summary>
    private Dictionary<int, List<VirtualItem>> mDicShowItems = new Dictionary<int, List<VirtualItem>>();

    private Button mBtnClose;
    private Text mTextTitle;
    private GameObject mGoTempMask;
    private Transform mGoTap;
    private GameObject mGoEquipFramement;
    private GameObject mGoEquip;

    /// <summary>
    /// Flattened, sorted item lists that each panel was built from; each is built once and then
    /// kept.
    /// </summary>
    private List<VirtualItem> mDicEquip = new List<VirtualItem>();
    private List<VirtualItem> mDicEquipFramement = new List<VirtualItem>();
    /// <summary>
    /// Set once a panel has been filled, so later tab switches only toggle visibility instead of
    /// cloning icons again.
    /// </summary>
    private bool hasInitEquip, hasInitEquipFramement;
    public static UIBasePage Creator()
    {
        // Adds the page as a component on the UI manager's object and sets its ID, flags,
        // animation types and the asset bundle path holding BarViewUIPage.
        UIEquipLotteryBarViewPage page = UIManager.Instance.gameObject.AddComponent<UIEquipLotteryBarViewPage>();

        page.PageID = UIPageIDs.PAGE_ID_EQUIP_LOTTERY_BAR_VIEW;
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
        mShowItemType = (int)EItemType.EQUIP;
        mLotterData = GameMgr.Instance.LocalPlayerInfo.EquipLottery;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mBtnClose = FindElement<Button>("BarViewUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(mBtnClose, new ButtonListenerNoParam(OnBtnCloseClick));

        mTextTitle = FindElement<Text>("BarViewUIPage/ImgFrame/Title");

        // The Mask object serves only as a template: two copies with the same parent, scale and
        // position are made, one per list, and all three start hidden, so no panel shows until
        // FillCurrentInfo picks one.
        mGoTempMask = FindElementGo("BarViewUIPage/ImgFrame/Mask");
        if (mGoTempMask != null)
        {
            mGoEquipFramement = UnityEngine.GameObject.Instantiate(mGoTempMask);
            mGoEquipFramement.name = "EquipFramementMask";
            mGoEquipFramement.transform.SetParent(mGoTempMask.transform.parent);
            mGoEquipFramement.transform.localScale = mGoTempMask.transform.localScale;
            mGoEquipFramement.transform.localPosition = mGoTempMask.transform.localPosition;
            DisActiveGo(mGoEquipFramement);

            mGoEquip = UnityEngine.GameObject.Instantiate(mGoTempMask);
            mGoEquip.name = "EquipMask";
            mGoEquip.transform.SetParent(mGoTempMask.transform.parent);
            mGoEquip.transform.localScale = mGoTempMask.transform.localScale;
            mGoEquip.transform.localPosition = mGoTempMask.transform.localPosition;
            DisActiveGo(mGoEquip);
        }
        DisActiveGo(mGoTempMask);

        // Each tab is bound to an item type that is passed back to OnClickTap. Tab0, Tab3 and Tab5
        // are hidden, leaving Tab2 (EQUIP) and Tab4 (combine scrolls) visible; with mShowItemType
        // as InitOpenParam sets it, only the Tab2 check turns a toggle on.
        mGoTap = FindElement<Transform>("BarViewUIPage/ImgFrame/GrpTap");
        if (mGoTap != null)
        {
            Toggle toggleEquip = FindElement<Toggle>(mGoTap.gameObject, "Tab0");
            AddToggleEventListener(toggleEquip, OnClickTap, (int)EItemType.FELLOW);

            if (toggleEquip != null && mShowItemType == (int)EItemType.FELLOW)
            {
                toggleEquip.isOn = true;
            }

            if (toggleEquip != null)
            {
                UIUtility.SetGameObjectActive(toggleEquip.gameObject, false);
            }

            toggleEquip = FindElement<Toggle>(mGoTap.gameObject, "Tab3");
            AddToggleEventListener(toggleEquip, OnClickTap, (int)EItemType.SOUL);

            if (toggleEquip != null && mShowItemType == (int)EItemType.SOUL)
            {
                toggleEquip.isOn = true;
            }

            if (toggleEquip != null)
            {
                UIUtility.SetGameObjectActive(toggleEquip.gameObject, false);
            }

            toggleEquip = FindElement<Toggle>(mGoTap.gameObject, "Tab4");
            AddToggleEventListener(toggleEquip, OnClickTap, (int)EItemType.EQUIP_CONBINE_SCROLL);

            if (toggleEquip != null && mShowItemType == (int)EItemType.EQUIP_CONBINE_SCROLL)
            {
                toggleEquip.isOn = true;
            }

            if (toggleEquip != null)
            {
                UIUtility.SetGameObjectActive(toggleEquip.gameObject, true);
            }

            toggleEquip = FindElement<Toggle>(mGoTap.gameObject, "Tab5");
            AddToggleEventListener(toggleEquip, OnClickTap, (int)EItemType.CONSUMABLE);

            if (toggleEquip != null && mShowItemType == (int)EItemType.CONSUMABLE)
            {
                toggleEquip.isOn = true;
            }

            if (toggleEquip != null)
            {
                UIUtility.SetGameObjectActive(toggleEquip.gameObject, false);
            }

            toggleEquip = FindElement<Toggle>(mGoTap.gameObject, "Tab2");
            AddToggleEventListener(toggleEquip, OnClickTap, (int)EItemType.EQUIP);

            if (toggleEquip != null && mShowItemType == (int)EItemType.EQUIP)
            {
                toggleEquip.isOn = true;
            }

            if (toggleEquip != null)
            {
                UIUtility.SetGameObjectActive(toggleEquip.gameObject, true);
            }
        }

    }

    /// <summary>
    /// Builds the panel for the current type before Show, so the page opens already filled.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        FillCurrentInfo();
        Show();
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// The IsDisposed guard makes a second call do nothing; otherwise element references are
    /// dropped and the cached dictionary and its value lists are emptied before base cleanup.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed == true)
            return;

        mBtnClose = null;
        mTextTitle = null;
        mGoTempMask = null;
        mGoTap = null;
        mGoEquipFramement = null;
        mGoEquip = null;

        foreach (var item in mDicShowItems)
        {
            item.Value.Clear();
        }
        mDicShowItems.Clear();

        if (mDicEquip != null)
            mDicEquip.Clear();

        mDicShowItems = null;
        mDicEquip = null;
        base.Dispose();
    }

    /// <summary>
    /// Reacts only to a toggle turning on, so the deselect event of the previous tab rebuilds
    /// nothing; showType is the EItemType value bound in InitializePage.
    /// </summary>
    private void OnClickTap(bool bSel, object showType)
    {
        if (bSel)
        {
            mShowItemType = (int)showType;
            FillCurrentInfo();
        }
    }

    /// <summary>
    /// The title is the same for every tab. Only EQUIP and EQUIP_CONBINE_SCROLL have a panel; any
    /// other type leaves whichever panel was showing unchanged.
    /// </summary>
    private void FillCurrentInfo()
    {
        FillText(mTextTitle, KeywordsMgr.T("LOTTERY_EQUIP"));
        switch (mShowItemType)
        {
            case (int)EItemType.EQUIP:
                FillEquipPart();
                break;
            case (int)EItemType.EQUIP_CONBINE_SCROLL:
                FillEquipFramementPart();
                break;
        }
    }

    /// <summary>
    /// Shows the equipment panel and hides the scroll panel, then returns at once if this panel was
    /// already built.
    /// </summary>
    private void FillEquipPart()
    {
        UIUtility.SetGameObjectActive(mGoEquipFramement, false);
        UIUtility.SetGameObjectActive(mGoEquip, true);
        if (hasInitEquip)
        {
            return;
        }
        // Clearing acts on the dictionary and list the fields hold at this point; both fields are
        // then replaced by new results.
        mDicShowItems.Clear();
        mDicEquip.Clear();

        this.mDicShowItems = mLotterData.GetItemsByType(mShowItemType);
        // Passing false gives descending key order, so the highest-keyed group comes first.
        this.mDicEquip = SortFramements(this.mDicShowItems, false);
        // List/GrpItem is a hidden template. A single group GrpItem0 is reused if it already
        // exists, otherwise it is cloned from the template, and every item goes into that group.
        GameObject goTempItem = FindElementGo(mGoEquip, "List/GrpItem");
        UIUtility.SetGameObjectActive(goTempItem, false);
        if (mDicEquip.Count > 0)
        {
            int index = 0;
            // If the template is missing, the method returns before hasInitEquip is set, so the
            // next call tries again.
            if (goTempItem == null) return;

            GameObject goItem = FindElementGo(mGoEquip, "List/GrpItem" + index);
            if (goItem == null)
            {
                goItem = UnityEngine.GameObject.Instantiate(goTempItem);
                goItem.name = "GrpItem" + index;
                goItem.transform.SetParent(goTempItem.transform.parent);
                goItem.transform.localScale = goTempItem.transform.localScale;
            }
            FillSubEquipPart(goItem, mDicEquip);
            UIUtility.SetGameObjectActive(goItem, true);
        }
        hasInitEquip = true;
    }

    /// <summary>
    /// Hides the group title and the ItemList/Item template, then clones the template once per item
    /// in list order. Each clone is named after the item ID and passes that ID as a string to
    /// OnClickItem; frames use FillFrame. An empty list or a missing template adds nothing.
    /// </summary>
    private void FillSubEquipPart(GameObject go, List<VirtualItem> dic)
    {
        if (go == null)
            return;
        DisActiveGo(FindElementGo(go, "GrpTitle"));
        GameObject goItem = FindElementGo(go, "ItemList/Item");
        UIUtility.SetGameObjectActive(goItem, false);
        int index = 0;
        while (index < dic.Count)
        {
            if (goItem == null)
                break;
            string equipId = dic[index].ID.ToString();
            GameObject itemRoot = GameObject.Instantiate(goItem);
            itemRoot.name = equipId;
            itemRoot.transform.SetParent(goItem.transform.parent);
            itemRoot.transform.localScale = goItem.transform.localScale;

            Button itemBtn = itemRoot.GetComponent<Button>();
            AddButtonEventListener(itemBtn, OnClickItem, equipId);

            UIUtility.SetVisible(itemRoot.transform, "GrpFellow", false);
            UIUtility.SetVisible(itemRoot.transform, "GrpEquip", true);
            Image itemImg = FindElement<Image>(itemRoot, "GrpEquip/ImgEquip");

            UIUtility.FillIcon(dic[index], itemImg);
            Image imgFrame = FindElement<Image>(itemRoot, "GrpEquip/ImgFrame");
            UIUtility.FillFrame(dic[index], imgFrame);
            UIUtility.SetGameObjectActive(itemRoot, true);
            index++;
        }
    }

    //如果dic空，返回null,否则返回按等级排序的物品列表
    private List<VirtualItem> SortFramements(Dictionary<int, List<VirtualItem>> dic, bool isAscending = true)
    {
        // Only a null dictionary gives null; an empty one gives an empty list. Keys are sorted
        // ascending and reversed when isAscending is false, then each key's items are appended in
        // their stored order; for example keys 3, 1, 2 with isAscending false are read as 3, 2, 1.
        if (dic == null)
            return null;

        List<VirtualItem> tmpItemList = new List<VirtualItem>();
        List<int> fellowFraLvlList = new List<int>();
        foreach (var item in dic)
        {
            fellowFraLvlList.Add(item.Key);
        }
        fellowFraLvlList.Sort();

        if (!isAscending)
            fellowFraLvlList.Reverse();

        foreach (var item in fellowFraLvlList)
        {
            for (int i = 0; i < dic[item].Count; i++)
            {
                tmpItemList.Add(dic[item][i]);
            }
        }

        return tmpItemList;
    }

    /// <summary>
    /// Mirror of FillEquipPart for combine scrolls: it shows the scroll panel, hides the equipment
    /// panel and builds its icon group only once, guarded by hasInitEquipFramement.
    /// </summary>
    private void FillEquipFramementPart()
    {
        UIUtility.SetGameObjectActive(mGoEquipFramement, true);
        UIUtility.SetGameObjectActive(mGoEquip, false);
        if (hasInitEquipFramement)
        {
            return;
        }
        mDicShowItems.Clear();
        mDicEquipFramement.Clear();

        mDicShowItems = mLotterData.GetItemsByType(mShowItemType);
        mDicEquipFramement = SortFramements(mDicShowItems, false);
        GameObject goTempItem = FindElementGo(mGoEquipFramement, "List/GrpItem");
        UIUtility.SetGameObjectActive(goTempItem, false);
        if (mDicEquipFramement.Count > 0)
        {
            int index = 0;
            if (goTempItem == null) return;

            GameObject goItem = FindElementGo(mGoEquipFramement, "List/GrpItem" + index);
            if (goItem == null)
            {
                goItem = UnityEngine.GameObject.Instantiate(goTempItem);
                goItem.name = "GrpItem" + index;
                goItem.transform.SetParent(goTempItem.transform.parent);
                goItem.transform.localScale = goTempItem.transform.localScale;
            }
            FillSubFramementPart(goItem, mDicEquipFramement);
            UIUtility.SetGameObjectActive(goItem, true);
        }
        hasInitEquipFramement = true;
    }


    /// <summary>
    /// Same cloning as FillSubEquipPart, except that each frame is filled with FillFragmentFrame.
    /// </summary>
    private void FillSubFramementPart(GameObject go, List<VirtualItem> dic)
    {
        if (go == null)
            return;
        DisActiveGo(FindElementGo(go, "GrpTitle"));
        GameObject goItem = FindElementGo(go, "ItemList/Item");
        UIUtility.SetGameObjectActive(goItem, false);
        int index = 0;
        while (index < dic.Count)
        {
            if (goItem == null)
                break;
            string equipId = dic[index].ID.ToString();
            GameObject itemRoot = GameObject.Instantiate(goItem);
            itemRoot.name = equipId;
            itemRoot.transform.SetParent(goItem.transform.parent);
            itemRoot.transform.localScale = goItem.transform.localScale;

            Button itemBtn = itemRoot.GetComponent<Button>();
            AddButtonEventListener(itemBtn, OnClickItem, equipId);

            UIUtility.SetVisible(itemRoot.transform, "GrpFellow", false);
            UIUtility.SetVisible(itemRoot.transform, "GrpEquip", true);
            Image itemImg = FindElement<Image>(itemRoot, "GrpEquip/ImgEquip");

            UIUtility.FillIcon(dic[index], itemImg);
            Image imgFrame = FindElement<Image>(itemRoot, "GrpEquip/ImgFrame");
            UIUtility.FillFragmentFrame(dic[index], imgFrame);
            UIUtility.SetGameObjectActive(itemRoot, true);
            index++;
        }

    }

    [NoToLua]
    private void OnBtnCloseClick() { Close(null); }

    /// <summary>
    /// itemId is the ID string bound in the fill methods; if parsing fails, cfgId stays 0, and only
    /// positive IDs open the detail popup.
    /// </summary>
    private void OnClickItem(object itemId)
    {
        int cfgId = 0;
        int.TryParse((string)itemId, out cfgId);
        if (cfgId > 0)
        {
            UIMessage.Instance.ShowDetailInfoByID(cfgId, null, 1f);
        }
    }
}
