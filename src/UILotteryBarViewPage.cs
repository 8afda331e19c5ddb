/*
 * Shows a preview of what a lottery box can yield, split into panels for fellows, fellow
 * fragments, equipment fragments and materials. InitOpenParam reads the box type and picks the
 * starting panel. InitializePage clones one template mask into four overlapping panels and wires
 * the tab toggles to OnClickTap. FillContent or a tab change goes through FillCurrentInfo to that
 * panel's Fill method, which shows its panel, hides the other three, and builds rows from
 * LotteryData.GetItemsByType only on its first run, guarded by a per-panel flag. Item buttons
 * carry the item ID as a string, which OnClickItem parses to open the detail view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.UI;
using SimpleJSON;

public class UILotteryBarViewPage : UIBasePage {

    /// <summary>
    /// Box type values compared with the boxType open parameter. A common box hides the fellow and
    /// fellow fragment tabs and turns on the material tab. The advanced value picks the fellow
    /// panel and the advanced title. Any other value, including the default -1, gets the same tab
    /// setup as an advanced box, but it gets the common title and starts on equipment fragments.
    /// </summary>
    private const int BOX_TYPE_COMMON = 2;

    private const int BOX_TYPE_ADVANCED = 4;

    /// <summary>
    /// Panel selectors: the value is stored in mShowItemType, registered as a tab toggle's payload,
    /// and passed as the item type to GetItemsByType for the fellow and fragment panels. No tab
    /// carries SHOW_EQUIP_FRAMEMENT, so that panel is reached only through the starting value set
    /// in InitOpenParam.
    /// </summary>
    private const int SHOW_FELLOW = 5;

    private const int SHOW_FELLOW_FRAMEMENT = 6;

    private const int SHOW_EQUIP_FRAMEMENT = 15;

    /// <summary>
    /// Only selects the material panel; FillMaterialPart queries its own fixed item types rather
    /// than this value.
    /// </summary>
    private const int SHOW_MATERIAL = 2;

    
    /// <summary>
    /// Local player's lottery data, captured in InitOpenParam; every Fill method dereferences it,
    /// so InitOpenParam has to run before any fill.
    /// </summary>
    private LotteryData mLotterData;
    
    
    private Button mBtnClose;  
    
    private Text mTextTitle;
    
    /// <summary>
    /// Template panel found in the prefab; InitializePage clones it four times and then hides it,
    /// so it is never shown itself.
    /// </summary>
    private GameObject mGoTempMask;
    
    private GameObject mGoFellow;
    
    private GameObject mGoFellowFramement;
    
    private GameObject mGoEquipFramement;
    
    private GameObject mGoMaterial;
    
    /// <summary>
    /// Stays -1 when the open parameters have no boxType field.
    /// </summary>
    private int mBoxType = -1;
    
    /// <summary>
    /// Currently selected panel, set by InitOpenParam and then by the payload of whichever tab
    /// turns on.
    /// </summary>
    private int mShowItemType = -1;

    
    /// <summary>
    /// Holds the raw result of the latest GetItemsByType call; every Fill method reassigns it, so
    /// it only describes the last panel built.
    /// </summary>
    private Dictionary<int, List<VirtualItem>> mDicShowItems = new Dictionary<int, List<VirtualItem>>();
    
    /// <summary>
    /// Fellows grouped by RoleMark, with groups in descending RoleMark order after SortFellows.
    /// </summary>
    private Dictionary<int, List<PlayerActor>> mDicFellow = new Dictionary<int, List<PlayerActor>>();
    
    /// <summary>
    /// Fragment and material groups keyed as GetItemsByType returns them, reordered by descending
    /// key through SortFramements; mDicMaterial keeps only the last of the four material queries.
    /// </summary>
    private Dictionary<int, List<VirtualItem>> mDicFellowFramement = new Dictionary<int, List<VirtualItem>>();
    
    private Dictionary<int, List<VirtualItem>> mDicEquipFramement = new Dictionary<int, List<VirtualItem>>();
    
    private Dictionary<int, List<VirtualItem>> mDicMaterial = new Dictionary<int, List<VirtualItem>>();
    
    private Transform mGoTap;

    /// <summary>
    /// One flag per panel; once set, revisiting a tab only toggles visibility. Nothing in this
    /// class clears them, so a panel's rows are built once for the life of the page.
    /// </summary>
    private bool hasInitFellow = false;

    private bool hasInitFellowFramement = false;

    private bool hasInitEquipFramement = false;

    private bool hasInitMaterial = false;

    public UILotteryBarViewPage()
    {

    }

    /// <summary>
    /// Factory that adds the page as a component on the UIManager's GameObject and sets its id,
    /// asset bundle, top-level and auto-dispose flags and left-in/right-out animations before
    /// handing it back.
    /// </summary>
    public static UIBasePage Creator()
    {
        UILotteryBarViewPage ui = UIManager.Instance.gameObject.AddComponent<UILotteryBarViewPage>();
        ui.PageID = UIPageIDs.PAGE_ID_LOTTERY_BAR_VIEW;
        ui.IsLoadFromResource = false;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        ui.StrAssetBundle = new [] { "ui/pages:BarViewUIPage"};
        return ui;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // boxType arrives as a JSON number and is cast to int; without the field, mBoxType keeps
        // its current value.
        if (OpenPara.HasField("boxType"))
        {
            mBoxType = (int)OpenPara["boxType"].n;
        }
        // An advanced box starts on fellows; every other value starts on equipment fragments. For
        // example, boxType 4 gives SHOW_FELLOW (5) and boxType 2 gives SHOW_EQUIP_FRAMEMENT (15).
        if (mBoxType == BOX_TYPE_ADVANCED)
        {
            mShowItemType = SHOW_FELLOW;
        }
        else
        {
            mShowItemType = SHOW_EQUIP_FRAMEMENT;
        }
        mLotterData = GameMgr.Instance.LocalPlayerInfo.Lottery;
    }
    
    public override void InitializePage()
    {
        base.InitializePage();
        mBtnClose = this.FindElement<Button>("BarViewUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(mBtnClose, OnBtnCloseClick);

        mTextTitle = this.FindElement<Text>("BarViewUIPage/ImgFrame/Title");

        // The four panels are clones of the mask under the same parent with the same scale and
        // local position, so they overlap exactly and the Fill methods leave only one visible.
        // They start hidden; without the template none are created and the panel fields stay null.
        mGoTempMask = FindElementGo("BarViewUIPage/ImgFrame/Mask");
        if (mGoTempMask != null)
        {
            mGoFellow = GameObject.Instantiate(mGoTempMask);
            mGoFellow.name = "FellowMask";
            mGoFellow.transform.SetParent(mGoTempMask.transform.parent);
            mGoFellow.transform.localScale = mGoTempMask.transform.localScale;
            mGoFellow.transform.localPosition = mGoTempMask.transform.localPosition;
            DisActiveGo(mGoFellow);

            mGoFellowFramement = GameObject.Instantiate(mGoTempMask);
            mGoFellowFramement.name = "FellowFramementMask";
            mGoFellowFramement.transform.SetParent(mGoTempMask.transform.parent);
            mGoFellowFramement.transform.localScale = mGoTempMask.transform.localScale;
            mGoFellowFramement.transform.localPosition = mGoTempMask.transform.localPosition;
            DisActiveGo(mGoFellowFramement);

            mGoEquipFramement = GameObject.Instantiate(mGoTempMask);
            mGoEquipFramement.name = "EquipFramementMask";
            mGoEquipFramement.transform.SetParent(mGoTempMask.transform.parent);
            mGoEquipFramement.transform.localScale = mGoTempMask.transform.localScale;
            mGoEquipFramement.transform.localPosition = mGoTempMask.transform.localPosition;
            DisActiveGo(mGoEquipFramement);

            mGoMaterial = GameObject.Instantiate(mGoTempMask);
            mGoMaterial.name = "MaterailMask";
            mGoMaterial.transform.SetParent(mGoTempMask.transform.parent);
            mGoMaterial.transform.localScale = mGoTempMask.transform.localScale;
            mGoMaterial.transform.localPosition = mGoTempMask.transform.localPosition;
            DisActiveGo(mGoMaterial);
        }
        DisActiveGo(mGoTempMask);

        // Tab visibility depends only on mBoxType: Tab0 (fellows) and Tab3 (fellow fragments)
        // appear for every box type except common, Tab5 (materials) appears only for common, and
        // Tab4 is always hidden.
        mGoTap = this.FindElement<Transform> ("BarViewUIPage/ImgFrame/GrpTap");
        if (mGoTap != null) 
        {
            // Tab0 passes SHOW_FELLOW to OnClickTap. Apart from the first isOn check, it is
            // switched on for any non-common box, so an advanced box or a missing boxType ends
            // with this tab on.
            Toggle tab = this.FindElement<Toggle>(mGoTap.gameObject, "Tab0");
            AddToggleEventListener(tab, OnClickTap, SHOW_FELLOW);
            if (tab != null && mShowItemType == SHOW_FELLOW)
            {
                tab.isOn = true;
            }
            if (tab != null)
            {
                if (mBoxType == BOX_TYPE_COMMON)
                {
                    UIUtility.SetGameObjectActive(tab.gameObject, false);
                }
                else
                {
                    UIUtility.SetGameObjectActive(tab.gameObject, true);
                    tab.isOn = true;
                }
            }

            // Tab3 passes SHOW_FELLOW_FRAMEMENT to OnClickTap.
            tab = this.FindElement<Toggle>(mGoTap.gameObject, "Tab3");
            AddToggleEventListener(tab, OnClickTap, SHOW_FELLOW_FRAMEMENT);
            if (tab != null && mShowItemType == SHOW_FELLOW_FRAMEMENT)
            {
                tab.isOn = true;
            }
            if (mBoxType == BOX_TYPE_COMMON)
            {
                UIUtility.SetGameObjectActive(tab.gameObject, false);
            }
            else
            {
                UIUtility.SetGameObjectActive(tab.gameObject, true);
            }

            // Tab4 gets no listener and is hidden for every box type.
            tab = this.FindElement<Toggle>(mGoTap.gameObject, "Tab4");
            if (tab != null)
            {
                tab.gameObject.SetActive(false);
            }

            // Tab5 passes SHOW_MATERIAL and is the tab switched on for a common box.
            tab = this.FindElement<Toggle>(mGoTap.gameObject, "Tab5");
            AddToggleEventListener(tab, OnClickTap, SHOW_MATERIAL);
            if (tab != null)
            {
                if (mBoxType == BOX_TYPE_COMMON)
                {
                    UIUtility.SetGameObjectActive(tab.gameObject, true);
                    tab.isOn = true;
                }
                else
                {
                    UIUtility.SetGameObjectActive(tab.gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// Switching toggles also raises this with isOn false for the toggle being turned off. Only the
    /// toggle turning on changes the shown type. showType is the int registered with each tab.
    /// </summary>
    private void OnClickTap(bool isOn, object showType)
    {
        if(isOn)
        {
            mShowItemType = (int)showType;
            // Only the first visit to a panel builds its rows; later visits just switch which
            // panel is active.
            FillCurrentInfo();
        }
    }
    
    public override void FillContent()
    {
        base.FillContent();
        // Builds the starting panel and the title before the page is shown.
        FillCurrentInfo();
        Show();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Dispose()
    {
        // Repeated Dispose calls stop here, before base.Dispose runs a second time.
        if(IsDisposed)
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

        // Each list is cleared before its dictionary, and then the dictionaries are set to null,
        // so a Fill method called after this would dereference a null dictionary.
        foreach (var tempE in mDicShowItems)
        {
            tempE.Value.Clear();
        }
        mDicShowItems.Clear();

        foreach (var tempE in mDicFellowFramement)
        {
            tempE.Value.Clear();
        }
        mDicFellowFramement.Clear();

        foreach (var tempE in mDicEquipFramement)
        {
            tempE.Value.Clear();
        }
        mDicEquipFramement.Clear();

        foreach (var tempE in mDicMaterial)
        {
            tempE.Value.Clear();
        }
        mDicMaterial.Clear();

        foreach (var tempE in mDicFellow)
        {
            tempE.Value.Clear();
        }
        mDicFellow.Clear();

        mDicShowItems = null;
        mDicFellow = null;
        mDicFellowFramement = null;
        mDicEquipFramement = null;
        mDicMaterial = null;

        base.Dispose();
    }
    
    #region Fill


    private void FillCurrentInfo()
    {
        // The title depends only on the box type: the advanced value gets the advanced preview
        // text, and any other value gets the common one.
        if (mBoxType == BOX_TYPE_ADVANCED)
        {
            FillText(mTextTitle, KeywordsMgr.T("LOTTERY_ADVANCED_PREVIEW"));
        }
        else
        {
            FillText(mTextTitle, KeywordsMgr.T("LOTTERY_COMMON_PREVIEW"));
        }
        // A type with no case leaves all four panels as they were.
        switch (mShowItemType)
        {
            case SHOW_FELLOW:
                FillFellowPart();
                break;
            case SHOW_FELLOW_FRAMEMENT:
                FillFellowFramementPart();
                break;
            case SHOW_EQUIP_FRAMEMENT:
                FillEquipFramementPart();
                break;
            case SHOW_MATERIAL:
                FillMaterialPart();
                break;
        }
    }

    #region 英雄

    private void FillFellowPart()
    {
        // Visibility is switched before the init check, so returning to this tab shows the rows
        // already built.
        UIUtility.SetGameObjectActive(mGoFellow, true);
        UIUtility.SetGameObjectActive(mGoFellowFramement, false);
        UIUtility.SetGameObjectActive(mGoEquipFramement, false);
        UIUtility.SetGameObjectActive(mGoMaterial, false);
        if (hasInitFellow) {
            return;
        }

        mDicShowItems.Clear();
        mDicFellow.Clear();
        // Takes the groups for this box and SHOW_FELLOW and turns each item ID into a PlayerActor.
        // IDs for which CreatePlayerActor gives null are skipped, and the actors are regrouped by
        // RoleMark, so the incoming grouping is discarded.
        mDicShowItems = mLotterData.GetItemsByType(mBoxType, mShowItemType);

        PlayerActor tempPlayerActor;

        foreach (var tempE in mDicShowItems)
        {
            foreach (var tempVirtualItem in tempE.Value)
            {
                tempPlayerActor = PlayerActor.CreatePlayerActor(tempVirtualItem.ID);
                if (tempPlayerActor != null)
                {
                    if (!mDicFellow.ContainsKey(tempPlayerActor.RoleMark))
                    {
                        mDicFellow.Add(tempPlayerActor.RoleMark, new List<PlayerActor>());
                    }
                    mDicFellow[tempPlayerActor.RoleMark].Add(tempPlayerActor);
                }
            }
        }

        // Descending order: RoleMarks 1, 3 and 2 give rows for 3, 2 and 1.
        mDicFellow = SortFellows(mDicFellow, false);

        {
            // The row template stays hidden, and each RoleMark group gets a clone named GrpItem0,
            // GrpItem1 and so on under the same parent. The flag below is set even when the
            // template is missing or there are no fellows.
            GameObject tempGoItem = FindElementGo(mGoFellow, "List/GrpItem");
            UIUtility.SetGameObjectActive(tempGoItem, false);
            if (mDicFellow.Count > 0)
            {
                int i = 0;
                foreach (var tempE in mDicFellow)
                {
                    if (tempGoItem == null)
                        break;
                    GameObject tempGoSubItem = GameObject.Instantiate(tempGoItem);
                    tempGoSubItem.name = "GrpItem" + i;
                    tempGoSubItem.transform.SetParent(tempGoItem.transform.parent);
                    tempGoSubItem.transform.localScale = tempGoItem.transform.localScale;
                    FillSubFellowPart(tempGoSubItem, tempE);
                    UIUtility.SetGameObjectActive(tempGoSubItem, true);
                    i++;
                }
            }
            hasInitFellow = true;
        }
    }

    #region 排序
    /// <summary>
    /// Copies the groups into a new dictionary, added in sorted key order, which is the order the
    /// callers' foreach loops lay out rows. For keys 5, 1 and 3 with isAscending false, the keys
    /// sort to 1, 3, 5 and reverse to 5, 3, 1. A null input gives null.
    /// </summary>
    private Dictionary<int, List<PlayerActor>> SortFellows(Dictionary<int, List<PlayerActor>> dic, bool isAscending=true)
    {
        if (dic == null)
        {
            return null;
        }
        Dictionary<int, List<PlayerActor>> tempResult = new Dictionary<int, List<PlayerActor>>();
        List<int> tempList = new List<int>();
        foreach (var tempPair in dic)
        {
            tempList.Add(tempPair.Key);
        }

        tempList.Sort();
        if (!isAscending)
        {
            tempList.Reverse();
        }

        foreach (var tempId in tempList)
        {
            // Sorts each group's list in place with the default comparer, so PlayerActor has to be
            // comparable; the same list objects sit in both the input and the result.
            dic[tempId].Sort();
            tempResult.Add(tempId, dic[tempId]);
        }
        
        return tempResult;
    }
    #endregion

    /// <summary>
    /// Fills one RoleMark row: the key picks the row's title mark image. Each actor gets a clone of
    /// the Item template showing the fellow view with its skin and hero frame. Each clone is named
    /// after the actor's ID, and its button passes that ID string to OnClickItem.
    /// </summary>
    private void FillSubFellowPart(GameObject go, KeyValuePair<int, List<PlayerActor>> dic)
    {
        if (go == null)
        {
            return;
        }

        Image tempImageTitle = this.FindElement<Image>(go, "GrpTitle/GrpInfo/GrpKind0/Image");
        
        UIUtility.FillFellowMarkWithFellowABS(dic.Key, tempImageTitle);
        
        GameObject tempGoItem = FindElementGo(go, "ItemList/Item");
        UIUtility.SetGameObjectActive(tempGoItem, false);
        if(tempGoItem != null)
        {
            GameObject tempGoItemInstance;
            Button tempButton;
            for(int i = 0; i < dic.Value.Count; i++)
            {
                if(tempGoItem == null)
                {
                    break;
                }

                string strID = dic.Value[i].ID.ToString();
                tempGoItemInstance = GameObject.Instantiate(tempGoItem);
                tempGoItemInstance.name = strID;
                tempGoItemInstance.transform.SetParent(tempGoItem.transform.parent);
                tempGoItemInstance.transform.localScale = tempGoItem.transform.localScale;
                tempButton = tempGoItemInstance.GetComponent<Button>();
                AddButtonEventListener(tempButton, OnClickItem, strID);

                UIUtility.SetVisible(tempGoItemInstance.transform, "GrpFellow", true);
                UIUtility.SetVisible(tempGoItemInstance.transform, "GrpEquip", false);

                UIUtility.FillFellowSkin(dic.Value[i], FindElementGo(tempGoItemInstance, "GrpFellow/SkinFellow1"));

                Image tempImage = this.FindElement<Image>(tempGoItemInstance, "GrpFellow/SkinFellow1/ImgFrame");
                UIUtility.FillHeroFrameByID(dic.Value[i].ID, tempImage);
                UIUtility.SetGameObjectActive(tempGoItemInstance, true);
            }
        }
    }
    #endregion

    #region 英雄碎片

    /// <summary>
    /// Unlike the fellow panel, the groups from GetItemsByType are used as returned, only reordered
    /// by descending key; items inside a group keep their returned order.
    /// </summary>
    private void FillFellowFramementPart()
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
        mDicShowItems = mLotterData.GetItemsByType(mBoxType, mShowItemType);
        mDicFellowFramement = SortFramements(mDicShowItems, false);
        GameObject tempGoItem = FindElementGo(mGoFellowFramement, "List/GrpItem");
        UIUtility.SetGameObjectActive(tempGoItem, false);
        if (mDicFellowFramement.Count > 0)
        {
            int i = 0;
            foreach (var tempE in mDicFellowFramement)
            {
                if (tempGoItem == null)
                    break;
                GameObject tempGoSubItem = GameObject.Instantiate(tempGoItem);
                tempGoSubItem.name = "GrpItem" + i;
                tempGoSubItem.transform.SetParent(tempGoItem.transform.parent);
                tempGoSubItem.transform.localScale = tempGoItem.transform.localScale;
                FillSubFramementPart(tempGoSubItem, tempE);
                UIUtility.SetGameObjectActive(tempGoSubItem, true);
                i++;
            }
        }
        hasInitFellowFramement = true;
    }

    private void FillSubFramementPart(GameObject go, KeyValuePair<int, List<VirtualItem>> dic)
    {
        if (go == null)
        {
            return;
        }

        // Fragment rows hide the kind image and show a text title instead. The key is read as a
        // QualityValue: blue, purple and orange get their own title text, and any other key gets
        // an empty title.
        GameObject tempGoTitleImage = FindElementGo(go, "GrpTitle/GrpInfo/GrpKind0");
        UIUtility.SetGameObjectActive(tempGoTitleImage, false);
        Text tempTextTitle = this.FindElement<Text>(go, "GrpTitle/GrpInfo/GrpName/Text");
        string title = string.Empty;
        switch (dic.Key)
        {
            case (int)QualityValue.BLUE:
                {
                    title = KeywordsMgr.T("LOTTERY_VIEW_BLUE_FRAMEMENT");
                    break;
                }
            case (int)QualityValue.PURPLE:
                {
                    title = KeywordsMgr.T("LOTTERY_VIEW_PURPLE_FRAMEMENT");
                    break;
                }
            case (int)QualityValue.ORANGE:
                {
                    title = KeywordsMgr.T("LOTTERY_VIEW_ORANGE_FRAMEMENT");
                    break;
                }
        }
        // The title is wrapped in a rich text color tag taken from ColorQualitiy at the key minus
        // one, so keys have to be valid 1-based indices; a key of 3 uses ColorQualitiy[2].
        FillText(tempTextTitle, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[dic.Key - 1], title));
        GameObject tempGoItem = FindElementGo(go, "ItemList/Item");
        UIUtility.SetGameObjectActive(tempGoItem, false);
        if (tempGoItem != null)
        {
            GameObject tempGoItemInstance;
            Button tempButton;
            for (int i = 0; i < dic.Value.Count; i++)
            {
                if (tempGoItem == null)
                {
                    break;
                }

                // Each item clone shows the equip view with icon and fragment frame; its name and
                // button payload are the item ID as a string.
                string strID = dic.Value[i].ID.ToString();

                tempGoItemInstance = GameObject.Instantiate(tempGoItem);
                tempGoItemInstance.name = strID;
                tempGoItemInstance.transform.SetParent(tempGoItem.transform.parent);
                tempGoItemInstance.transform.localScale = tempGoItem.transform.localScale;

                tempButton = tempGoItemInstance.GetComponent<Button>();
                AddButtonEventListener(tempButton, OnClickItem, strID);

                UIUtility.SetVisible(tempGoItemInstance.transform, "GrpFellow", false);
                UIUtility.SetVisible(tempGoItemInstance.transform, "GrpEquip", true);

                Image tempImage;
                tempImage = this.FindElement<Image>(tempGoItemInstance, "GrpEquip/ImgEquip");
                UIUtility.FillIcon(dic.Value[i], tempImage);
                tempImage = this.FindElement<Image>(tempGoItemInstance, "GrpEquip/ImgFrame");
                UIUtility.FillFragmentFrame(dic.Value[i], tempImage);
                UIUtility.SetGameObjectActive(tempGoItemInstance, true);
            }
        }
    }

    
    #region 排序
    /// <summary>
    /// Same key ordering as SortFellows but leaves the lists inside untouched, so item order within
    /// a group is kept. Also orders each material query, and returns null only for a null input.
    /// </summary>
    private Dictionary<int, List<VirtualItem>> SortFramements(Dictionary<int, List<VirtualItem>> dic, bool isAscending = true)
    {
        if (dic == null)
        {
            return null;
        }
        Dictionary<int, List<VirtualItem>> tempResult = new Dictionary<int, List<VirtualItem>>();
        List<int> tempList = new List<int>();
        foreach (var tempPair in dic)
        {
            tempList.Add(tempPair.Key);
        }

        tempList.Sort();
        if (!isAscending)
        {
            tempList.Reverse();
        }

        foreach (var tempId in tempList)
        {
            tempResult.Add(tempId, dic[tempId]);
        }

        return tempResult;
    }
    #endregion
    #endregion

    #region 装备碎片

    /// <summary>
    /// Same build as the fellow fragment panel, using the equipment fragment panel and the items
    /// GetItemsByType returns for SHOW_EQUIP_FRAMEMENT, with rows filled by FillSubFramementPart.
    /// </summary>
    private void FillEquipFramementPart()
    {
        UIUtility.SetGameObjectActive(mGoFellow, false);
        UIUtility.SetGameObjectActive(mGoFellowFramement, false);
        UIUtility.SetGameObjectActive(mGoEquipFramement, true);
        UIUtility.SetGameObjectActive(mGoMaterial, false);
        if (hasInitEquipFramement)
        {
            return;
        }
        mDicShowItems.Clear();
        mDicEquipFramement.Clear();
        mDicShowItems = mLotterData.GetItemsByType(mBoxType, mShowItemType);
        mDicEquipFramement = SortFramements(mDicShowItems, false);
        GameObject tempGoItem = FindElementGo(mGoEquipFramement, "List/GrpItem");
        UIUtility.SetGameObjectActive(tempGoItem, false);
        if (mDicEquipFramement.Count > 0)
        {
            int i = 0;
            foreach (var tempE in mDicEquipFramement)
            {
                if (tempGoItem == null)
                    break;
                GameObject tempGoSubItem = GameObject.Instantiate(tempGoItem);
                tempGoSubItem.name = "GrpItem" + i;
                tempGoSubItem.transform.SetParent(tempGoItem.transform.parent);
                tempGoSubItem.transform.localScale = tempGoItem.transform.localScale;
                FillSubFramementPart(tempGoSubItem, tempE);
                UIUtility.SetGameObjectActive(tempGoSubItem, true);
                i++;
            }
        }
        hasInitEquipFramement = true;
    }
    #endregion

    #region 材料

    private void FillMaterialPart()
    {
        UIUtility.SetGameObjectActive(mGoFellow, false);
        UIUtility.SetGameObjectActive(mGoFellowFramement, false);
        UIUtility.SetGameObjectActive(mGoEquipFramement, false);
        UIUtility.SetGameObjectActive(mGoMaterial, true);
        if (hasInitMaterial)
        {
            return;
        }

        mDicShowItems.Clear();
        mDicMaterial.Clear();

        // Four fixed item types are queried regardless of mShowItemType; each result is ordered by
        // descending key, flattened, and appended in query order. If type 2 yields {1: [a], 3:
        // [b]} and type 8 yields {2: [c]}, the list becomes b, a, c.
        List<VirtualItem> tempListMaterial = new List<VirtualItem>();

        mDicShowItems = mLotterData.GetItemsByType(mBoxType, 2);
        mDicMaterial = SortFramements(mDicShowItems, false);
        if (mDicMaterial != null)
        {
            tempListMaterial.AddRange(GetDicValueList(mDicMaterial));
        }

        mDicShowItems = mLotterData.GetItemsByType(mBoxType, 8);
        mDicMaterial = SortFramements(mDicShowItems, false);
        if (mDicMaterial != null)
        {
            tempListMaterial.AddRange(GetDicValueList(mDicMaterial));
        }

        mDicShowItems = mLotterData.GetItemsByType(mBoxType, 14);
        mDicMaterial = SortFramements(mDicShowItems, false);
        if (mDicMaterial != null)
        {
            tempListMaterial.AddRange(GetDicValueList(mDicMaterial));
        }

        mDicShowItems = mLotterData.GetItemsByType(mBoxType, 18);
        mDicMaterial = SortFramements(mDicShowItems, false);
        if (mDicMaterial != null)
        {
            tempListMaterial.AddRange(GetDicValueList(mDicMaterial));
        }

        // Materials use a single row: the List/GrpItem template itself is shown and filled rather
        // than cloned per group, with one fixed title and no kind image.
        GameObject tempGoItem = FindElementGo(mGoMaterial, "List/GrpItem");
        UIUtility.SetGameObjectActive(tempGoItem, true);
        // With no materials the row stays visible but unfilled, and the panel is still marked
        // built.
        if (tempListMaterial.Count > 0)
        {
            // Returning here skips setting hasInitMaterial, so a missing template is looked up
            // again on the next visit.
            if (tempGoItem == null)
                return;
            GameObject tempGoItemHead = FindElementGo(tempGoItem, "GrpTitle/GrpInfo/GrpKind0");
            UIUtility.SetGameObjectActive(tempGoItemHead, false);
            Text tempTextTitle = this.FindElement<Text>(tempGoItem, "GrpTitle/GrpInfo/GrpName/Text");
            FillText(tempTextTitle, KeywordsMgr.T("LOTTERY_VIEW_MATERIAL"));
            GameObject tempGoItemIcon = FindElementGo(tempGoItem, "ItemList/Item");
            UIUtility.SetGameObjectActive(tempGoItemIcon, false);
            if (tempGoItemIcon != null)
            {
                GameObject tempGoItemInstance;
                Button tempButton;
                for (int i = 0; i < tempListMaterial.Count; i++)
                {
                    if (tempGoItemIcon == null)
                    {
                        break;
                    }

                    string strID = tempListMaterial[i].ID.ToString();

                    tempGoItemInstance = GameObject.Instantiate(tempGoItemIcon);
                    tempGoItemInstance.name = strID;
                    tempGoItemInstance.transform.SetParent(tempGoItemIcon.transform.parent);
                    tempGoItemInstance.transform.localScale = tempGoItemIcon.transform.localScale;

                    tempButton = tempGoItemInstance.GetComponent<Button>();
                    AddButtonEventListener(tempButton, OnClickItem, strID);
                    UIUtility.SetVisible(tempGoItemInstance.transform, "GrpFellow", false);
                    UIUtility.SetVisible(tempGoItemInstance.transform, "GrpEquip", true);
                    Image tempImage;
                    tempImage = this.FindElement<Image>(tempGoItemInstance, "GrpEquip/ImgEquip");
                    UIUtility.FillIcon(tempListMaterial[i], tempImage);
                    tempImage = this.FindElement<Image>(tempGoItemInstance, "GrpEquip/ImgFrame");
                    // Frames come from FillFrame here, while the fragment panels use
                    // FillFragmentFrame.
                    UIUtility.FillFrame(tempListMaterial[i], tempImage);
                    UIUtility.SetGameObjectActive(tempGoItemInstance, true);
                }
            }
        }

        hasInitMaterial = true;
    }
    #endregion

    /// <summary>
    /// Concatenates the dictionary's lists in its enumeration order, which for SortFramements
    /// output is descending key order. A null input gives null; FillMaterialPart only calls it with
    /// a non-null dictionary, so its AddRange never receives null.
    /// </summary>
    [NoToLua]
    private List<VirtualItem> GetDicValueList(Dictionary<int, List<VirtualItem>> dic)
    {
        if (dic == null)
        {
            return null;
        }
        List<VirtualItem> tempResult = new List<VirtualItem>();
        foreach (var tempPair in dic)
        {
            tempResult.AddRange(tempPair.Value);
        }

        return tempResult;
    }
    #endregion

    #region Click
    
    /// <summary>
    /// Closes the page through the base Close.
    /// </summary>
    [NoToLua]
    private void OnBtnCloseClick()
    {
        Close();
    }

    /// <summary>
    /// 物品点击显示详细信息
    /// </summary>
    private void OnClickItem(object itemId)
    {
        // The fill methods register the item ID as a string, so the payload is cast back to
        // string. TryParse leaves id at 0 on failure, and anything not positive is ignored: "1203"
        // opens details for 1203, while "abc" does nothing.
        int id = 0;
        int.TryParse((string)itemId, out id);
        if(id > 0)
        {
            UIMessage.Instance.ShowDetailInfoByID(id);
        }
    }


    #endregion
}
