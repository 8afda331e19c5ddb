/*
 * Combines lower-quality crystals into new ones. The left side is a fixed six-slot grid of the
 * player's crystals for the selected camp, taken from both the weapon and the armor queries and
 * limited to quality below MAX_CRYSTAL_QUALITY. Selecting a slot loads that crystal's
 * CompoundCrystalTable recipe into the right panel: two material slots, a cost and a result. The
 * combine buttons send RequestCrystalCombine for one batch or for as many batches as owned items
 * allow, and show a loading popup. That popup is cleared when INVENTORY_CRYSTAL_DATA arrives, and
 * the same event rebuilds both sides. An optional "crystalID" open parameter opens the matching
 * camp tab and preselects that crystal once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class UIEquipCrystalCombinePage : UIBasePage
{
    private GameObject mRoot;
    private List<CrystalItem> mCrystalItemLists = new List<CrystalItem>();
    /// <summary>
    /// Starts on CAMP_FIRE unless InitOpenParam finds a crystal table giving another camp.
    /// </summary>
    private int mChooseCamp = (int)EquipReqInfo.Camp.CAMP_FIRE;
    private LoopVerticalScrollRect mCrystalListScrollRect;
    private InventoryData mInventory;
    private const int ATTACK_TYPE = (int)EquipReqInfo.EquipPos.EP_WEAPON;
    private const int DEFENSE_TYPE = (int)EquipReqInfo.EquipPos.EP_ARMOR;
    private const int MAX_CRYSTAL_QUALITY = 5;
    /// <summary>
    /// Index of the highlighted grid cell, or -1 before any highlight has been drawn or clicked;
    /// OnClickCrystal uses it to turn off the old highlight.
    /// </summary>
    private int mChooseIndex = -1;
    /// <summary>
    /// The crystal whose recipe is shown on the right; null hides the recipe panel.
    /// </summary>
    private CrystalItem mCurrentChooseCrystal;
    private GameObject mParentGo;
    /// <summary>
    /// ID to preselect from the open parameters; FillCrystalList resets it to 0 once it is matched,
    /// so the preselection happens only once.
    /// </summary>
    private int mCrystalID;
    public static UIBasePage Creator()
    {
        UIEquipCrystalCombinePage page = UIManager.Instance.gameObject.AddComponent<UIEquipCrystalCombinePage>();
        page.PageID = UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = EUIPageAnimType.EPAT_SCALEOUT;
        page.StrAssetBundle = new[]
        {
            "ui/equipment:CrystalCombineUIPage"
        };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("crystalID"))
        {
            mCrystalID = (int)OpenPara["crystalID"].i;
            CrystalItemTable itemTable = DataTableMgr.Instance.GetCrystalItemTable(mCrystalID);
            if (itemTable != null)
            {
                // The tab loop in InitializePage checks this camp, so the tab holding the
                // requested crystal starts switched on.
                mChooseCamp = itemTable.CampType;
            }
        }

        CanPlaySound = false;
    }

    public override void Dispose()
    {
        if (IsDisposed == true)
        {
            return;
        }
        // Removes the listener added in InitializePage so a disposed page no longer reacts to
        // inventory events.
        EventMgr.Instance.RemoveEventListener((int)GameEvent.INVENTORY_CRYSTAL_DATA, OnRefreshCrystal);
        mRoot = null;
        mCrystalItemLists = null;
        mCrystalListScrollRect = null;
        mInventory = null;
        mCurrentChooseCrystal = null;
        mParentGo = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener((int)GameEvent.INVENTORY_CRYSTAL_DATA, OnRefreshCrystal);
        mRoot = FindElementGo("CrystalCombineUIPage/ImgFrame");
        mInventory = GameMgr.Instance.LocalPlayerInfo.Inventory; 
        //退出
        Button btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        Button btnCombineOne = FindElement<Button>(mRoot, "GrpRight/BtnCombineOne");
        AddButtonEventListener(btnCombineOne, OnClickCombineOne);

        btnCombineOne = FindElement<Button>(mRoot, "GrpRight/BtnCombineTen");
        AddButtonEventListener(btnCombineOne, OnClickCombineTen);

        Text btnCombineText = FindElement<Text>(mRoot, "GrpRight/BtnCombineOne/Text");
        FillText(btnCombineText, string.Format(KeywordsMgr.T("MSG_EQUIP_CRYSTAL_COMBINE_NUM"), 1));

        btnCombineText = FindElement<Text>(mRoot, "GrpRight/BtnCombineTen/Text");
        FillText(btnCombineText, KeywordsMgr.T("MSG_EQUIP_CRYSTAL_COMBINE_ALL"));

        Text text = FindElement<Text>(mRoot, "GrpLeft/Text");
        FillText(text, KeywordsMgr.T("MSG_EQUIP_CRYSTAL_DES"));

        text = FindElement<Text>(mRoot, "ImgTitle/Title");
        FillText(text, KeywordsMgr.T("MSG_EQUIP_CRYSTAL_COMBINE"));


        //列表initial
        GameObject scrollRectContnetGo = FindElementGo(mRoot, "GrpLeft/ScrollRectContent");
        mParentGo =  FindElementGo(scrollRectContnetGo, "GridContent");
        // Hides the template cell object placed under the scroll content.
        DisActiveGo(FindElementGo(scrollRectContnetGo, "GrpCrystal"));
        if (scrollRectContnetGo != null)
        {
            mCrystalListScrollRect = scrollRectContnetGo.GetComponent<LoopVerticalScrollRect>();
            mCrystalListScrollRect.CellCallback = OnUpdateCrystalCellData;
            // The grid always has six cells; slots past the end of the list show the empty
            // placeholder, and list entries past the sixth get no cell.
            mCrystalListScrollRect.totalCount = 6;
        }
        //页签
        GameObject grpTab = FindElementGo(mRoot, "GrpLeft/GrpBtn");
        // Makes one tab per camp from CAMP_FIRE up to CAMP_MAX; each tab is found by the name
        // "Btn" plus the camp value.
        for (int i = (int)EquipReqInfo.Camp.CAMP_FIRE; i < (int)EquipReqInfo.Camp.CAMP_MAX; ++i)
        {
            Toggle btnToggle = FindElement<Toggle>(grpTab, "Btn" + i);
            // Copied per iteration because the lambda would otherwise capture the shared loop
            // variable and see its final value.
            int campType = i;
            AddToggleEventListener(btnToggle, (bool IsOn) =>
            {
                OnToggleChanged(IsOn, campType);
            });
            // The listener is already attached, so switching the chosen camp's toggle on here
            // raises onValueChanged and runs FillCrystalList, which may also apply the
            // preselection from mCrystalID.
            if (mChooseCamp == i)
            {
                btnToggle.isOn = true;
            }
            else
            {
                btnToggle.isOn = false;
            }

            Text btnText = FindElement<Text>(grpTab, "Btn" + i + "/GrpInfo/Text");
            UIUtility.FillMainCampShortText(campType, btnText);
        }

        // Runs after the tabs are set up, so a crystal preselected while they were switched on is
        // already shown in the recipe panel.
        FillRight();
    }

    public override int Close(JSONObject parameter)
    {
        if (mCrystalListScrollRect != null)
        {
            mCrystalListScrollRect.DestroyCells();
        }

        return base.Close(parameter);
    }
    public override void FillContent()
    {
        base.FillContent();
        Show();
        CanPlaySound = true;
    }

    private void OnUpdateCrystalCellData(GameObject crystalItemGo, int idx)
    {
        if (mCrystalItemLists == null)
        {
            return;
        }
        // Matches the fixed cell count of six set in InitializePage.
        if (idx < 0 || idx >= 6)
        {
            return;
        }
        // Cells are renamed by index so OnClickCrystal can find a cell's Choose marker by path
        // later.
        crystalItemGo.name = "GrpCrystal" + idx;
        GameObject goCrystal = FindElementGo(crystalItemGo, "GrpItem");
        GameObject goNoItem = FindElementGo(crystalItemGo, "ImgNo");
        if (idx >= mCrystalItemLists.Count)
        {
            ActiveGo(goNoItem);
            DisActiveGo(goCrystal);
        }
        else
        {
            DisActiveGo(goNoItem);
            ActiveGo(goCrystal);

            CrystalItem itemData = mCrystalItemLists[idx];
            Text lblName = FindElement<Text>(goCrystal, "LblNumberLevel");
            FillText(lblName, itemData.Count);
            lblName = FindElement<Text>(goCrystal, "LblName");
            // Quality is 1-based, so quality 1 uses rank entry 0.
            FillText(lblName, string.Format("<color={0}>{1}</color>", ColorInfo.rank[itemData.Quality - 1], itemData.Name));

            Image imgItem = FindElement<Image>(goCrystal, "ImgCrystal");
            UIUtility.FillIcon(itemData.ID, imgItem);
            imgItem = FindElement<Image>(goCrystal, "ImgFrame");
            UIUtility.FillFrameByID(itemData.ID, imgItem);

            GameObject goChoose = FindElementGo(goCrystal, "Choose");
            // Compared by ID rather than by reference, so the highlight stays on the same crystal
            // after FillCrystalList rebuilds the list; drawing the highlight also records its
            // index.
            if (mCurrentChooseCrystal != null && itemData.ID == mCurrentChooseCrystal.ID)
            {
                ActiveGo(goChoose);
                mChooseIndex = idx;
            }
            else
            {
                DisActiveGo(goChoose);
            }
            Button btnCrystal = FindElement<Button>(crystalItemGo, "GrpItem");
            // Reused cells keep old handlers, so they are removed before the handler for this
            // index is added; the index is boxed and cast back in OnClickCrystal.
            RemoveAllButtonListeners(btnCrystal);
            AddButtonEventListener(btnCrystal, OnClickCrystal, idx);
        }

    }

    private void OnToggleChanged(bool IsOn, int type)
    {
        if (IsOn)
        {
            mChooseCamp = type;
            //刷新选择结晶列表
            FillCrystalList();
        }
    }

    //列表外观变化
    private void FillCrystalList()
    {
        // The weapon list is appended first and then the armor list, and entries at or above
        // MAX_CRYSTAL_QUALITY are left out of both.
        mCrystalItemLists = new List<CrystalItem>();
        List<CrystalItem> list = mInventory.GetCrystalItemListByCamp(ATTACK_TYPE, mChooseCamp);
        for(int i = 0; i < list.Count; ++i)
        {
            CrystalItem item = list[i];
            if (item.Quality < MAX_CRYSTAL_QUALITY)
            {
                mCrystalItemLists.Add(item);
            }
        }
        list = mInventory.GetCrystalItemListByCamp(DEFENSE_TYPE, mChooseCamp);
        for (int i = 0; i < list.Count; ++i)
        {
            CrystalItem item = list[i];
            if (item.Quality < MAX_CRYSTAL_QUALITY)
            {
                mCrystalItemLists.Add(item);
            }
        }
        // Applies the open-parameter preselection only if the crystal is in the current camp's
        // list; the first match is selected and the pending ID is cleared.
        if(mCrystalID != 0)
        {
            for(int i = 0; i < mCrystalItemLists.Count; ++i)
            {
                if(mCrystalItemLists[i].ID == mCrystalID)
                {
                    mCurrentChooseCrystal = mCrystalItemLists[i];
                    mCrystalID = 0;
                    break;
                }
            }
        }
        // The cell count stays at six, so a redraw is enough to show the new contents.
        mCrystalListScrollRect.RefreshCells();
    }

    private void FillRight()
    {
        GameObject goLeft = FindElementGo(mRoot, "GrpRight/Item0/GrpCrystal");
        GameObject goRight = FindElementGo(mRoot, "GrpRight/Item1/GrpCrystal");
        GameObject goRes = FindElementGo(mRoot, "GrpRight/Item2/GrpCrystal");
        GameObject costOne = FindElementGo(mRoot, "GrpRight/GrpCostOne");
        GameObject costTen = FindElementGo(mRoot, "GrpRight/GrpCostTen");
        // With no crystal selected, the material slots, result slot and both cost groups are all
        // hidden.
        if(mCurrentChooseCrystal == null)
        {
            DisActiveGo(goLeft);
            DisActiveGo(goRight);
            DisActiveGo(goRes);
            DisActiveGo(costOne);
            DisActiveGo(costTen);
        }
        else
        {
            ActiveGo(goRes);
            // Entries 0 and 1 of ConsumeVIList fill the two material slots, entry 2 fills the cost
            // groups, and entry 0 of NewCrystalItems fills the result slot.
            CompoundCrystalTable table = DataTableMgr.Instance.GetCompoundCrystalTable(mCurrentChooseCrystal.ID);
            if(table != null)
            {
                ItemData[] items = table.ConsumeVIList;
                if (items.Length > 0)
                {
                    ActiveGo(goLeft);
                    ItemData leftItem = items[0];
                    Image imgItem = FindElement<Image>(goLeft, "ImgCrystal");
                    UIUtility.FillIcon(leftItem.ID, imgItem);
                    // The icon gets a Button added when it has none, with raycastTarget turned on
                    // so the image receives clicks. An existing Button has its listeners cleared,
                    // because FillRight runs again on every selection and refresh.
                    Button btnItem = imgItem.GetComponent<Button>();
                    if (btnItem == null)
                    {
                        if (imgItem != null)
                        {
                            imgItem.raycastTarget = true;
                            btnItem = imgItem.gameObject.AddComponent<Button>();
                        }
                    }
                    else
                    {
                        RemoveAllButtonListeners(btnItem);
                    }
                    AddButtonEventListener(btnItem, (Button btn) =>
                    {
                        OnCilckShowItemInfo(btn, leftItem.ID);
                    });
                    imgItem = FindElement<Image>(goLeft, "ImgFrame");
                    UIUtility.FillFrameByID(leftItem.ID, imgItem);
                    Text countText = FindElement<Text>(goLeft, "LblNumberLevel");
                    // Shows owned over required, for example 7/3 when the player holds 7 and the
                    // recipe needs 3.
                    FillText(countText, GameMgr.Instance.LocalPlayerInfo.GetItemCount(leftItem.ID) + "/" + leftItem.Count);
                    ItemTable leftItemTable = DataTableMgr.Instance.GetItemTable(leftItem.ID);
                    if (leftItemTable != null)
                    {
                        countText = FindElement<Text>(goLeft, "LblName");
                        FillText(countText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[leftItemTable.Quality - 1], leftItemTable.Name));
                    }
                }
                else
                {
                    DisActiveGo(goLeft);
                }
                if(items.Length > 1)
                {
                    ActiveGo(goRight);
                    ItemData rightItem = items[1];
                    Image imgItem = FindElement<Image>(goRight, "ImgCrystal");
                    UIUtility.FillIcon(rightItem.ID, imgItem);
                    Button btnItem = imgItem.GetComponent<Button>();
                    if (btnItem == null)
                    {
                        if (imgItem != null)
                        {
                            imgItem.raycastTarget = true;
                            btnItem = imgItem.gameObject.AddComponent<Button>();
                        }
                    }
                    else
                    {
                        RemoveAllButtonListeners(btnItem);
                    }
                    AddButtonEventListener(btnItem, (Button btn) =>
                    {
                        OnCilckShowItemInfo(btn, rightItem.ID);
                    });
                    imgItem = FindElement<Image>(goRight, "ImgFrame");
                    UIUtility.FillFrameByID(rightItem.ID, imgItem);
                    Text countText = FindElement<Text>(goRight, "LblNumberLevel");
                    FillText(countText, GameMgr.Instance.LocalPlayerInfo.GetItemCount(rightItem.ID) + "/" + rightItem.Count);
                    ItemTable rightItemTable = DataTableMgr.Instance.GetItemTable(rightItem.ID);
                    if (rightItemTable != null)
                    {
                        countText = FindElement<Text>(goRight, "LblName");
                        FillText(countText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[rightItemTable.Quality - 1], rightItemTable.Name));
                    }
                }
                else
                {
                    DisActiveGo(goRight);
                }
                if(items.Length > 2)
                {
                    // The cost entry is shown with a special icon in both groups; the second group
                    // shows ten times the amount, for example 500 becomes 5000.
                    ActiveGo(costOne);
                    ActiveGo(costTen);
                    ItemData item = items[2];
                    Image imgItem = FindElement<Image>(costOne, "GrpCost");
                    UIUtility.FillSpesialIcon(item.ID, imgItem);
                    Text numText = FindElement<Text>(costOne, "LblCost");
                    FillText(numText, item.Count);
                    imgItem = FindElement<Image>(costTen, "GrpCost");
                    UIUtility.FillSpesialIcon(item.ID, imgItem);
                    numText = FindElement<Text>(costTen, "LblCost");
                    FillText(numText, item.Count * 10);
                }
                else
                {
                    DisActiveGo(costOne);
                    DisActiveGo(costTen);
                }
                // The result slot shows the first new crystal's icon, frame and quality-colored
                // name, and its icon opens the item info like the material icons.
                if(table.NewCrystalItems.Length > 0)
                {
                    ItemData newItem = table.NewCrystalItems[0];
                    Image imgItem = FindElement<Image>(goRes, "ImgCrystal");
                    UIUtility.FillIcon(newItem.ID, imgItem);
                    Button btnItem = imgItem.GetComponent<Button>();
                    if (btnItem == null)
                    {
                        if (imgItem != null)
                        {
                            imgItem.raycastTarget = true;
                            btnItem = imgItem.gameObject.AddComponent<Button>();
                        }
                    }
                    else
                    {
                        RemoveAllButtonListeners(btnItem);
                    }
                    AddButtonEventListener(btnItem, (Button btn) =>
                    {
                        OnCilckShowItemInfo(btn, newItem.ID);
                    });
                    imgItem = FindElement<Image>(goRes, "ImgFrame");
                    UIUtility.FillFrameByID(newItem.ID, imgItem);
                    ItemTable item = DataTableMgr.Instance.GetItemTable(newItem.ID);
                    if(item != null)
                    {
                        Text countText = FindElement<Text>(goRes, "LblName");
                        FillText(countText, string.Format("<color={0}>{1}</color>", ColorInfo.rank[item.Quality - 1], item.Name));
                    }
                }
            }
        }
    }

    private void OnClickCrystal(object obj)
    {
        int index = (int)obj;
        CrystalItem item = mCrystalItemLists[index];
        // Clicking the crystal that is already selected does nothing.
        if (mCurrentChooseCrystal == item)
        {
            return;
        }
        // Turns off the previous highlight by its cell name path before highlighting the clicked
        // cell and redrawing the recipe.
        DisActiveGo(FindElementGo(mParentGo, "GrpCrystal" + mChooseIndex + "/GrpItem/Choose"));
        mChooseIndex = index;
        ActiveGo(FindElementGo(mParentGo, "GrpCrystal" + index + "/GrpItem/Choose"));
        mCurrentChooseCrystal = item;
        FillRight();
    }

    private void OnClickClose()
    {
        Close(null);
    }

    private void OnClickCombineOne()
    {
        if(mCurrentChooseCrystal == null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NO_CHOOSE_COMBINE_CRYSTAL"));
            return;
        }

        // Asks for one combine; a success code only means the request was sent, so a loading popup
        // is shown and its ID is kept for OnRefreshCrystal to clear.
        int result = GameMgr.Instance.LocalPlayerInfo.Equip.RequestCrystalCombine(mCurrentChooseCrystal.ID, 1);
        if(result == (int)ErrorCode.ERROR_SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnClickCombineTen()
    {
        if (mCurrentChooseCrystal == null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NO_CHOOSE_COMBINE_CRYSTAL"));
            return;
        }

        // The batch count is the smallest owned-over-required quotient among the materials and the
        // cost. For example, material A at 10/3 gives 3, material B at 5/2 gives 2 and cost at
        // 150/100 gives 1, so one batch is requested.
        int canCombineNum = 0;
        CompoundCrystalTable table = DataTableMgr.Instance.GetCompoundCrystalTable(mCurrentChooseCrystal.ID);
        if(table != null)
        {
            int leftNum = 0;
            ItemData[] items = table.ConsumeVIList;
            if(items.Length > 0)
            {
                ItemData leftItem = items[0];
                leftNum = GameMgr.Instance.LocalPlayerInfo.GetItemCount(leftItem.ID) / leftItem.Count;
                canCombineNum = leftNum;
            }
            if(items.Length > 1)
            {
                ItemData rightItem = items[1];
                leftNum = GameMgr.Instance.LocalPlayerInfo.GetItemCount(rightItem.ID) / rightItem.Count;
                if(leftNum < canCombineNum)
                {
                    canCombineNum = leftNum;
                }
            }
            // No batch is possible from the two materials alone, so the material message is shown
            // before the cost is checked.
            if (canCombineNum == 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MATERIAL_NOT_ENOUGH"));
                return;
            }
            if (items.Length > 2)
            {
                ItemData goldItem = items[2];
                leftNum = GameMgr.Instance.LocalPlayerInfo.GetItemCount(goldItem.ID) / goldItem.Count;
                if (leftNum < canCombineNum)
                {
                    canCombineNum = leftNum;
                    // The cost reaching zero batches shows the gold message instead.
                    if (canCombineNum == 0)
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_GOLD_NOT_ENOUGH"));
                        return;
                    }

                }
            }
        }

        // The computed batch count is sent as one request, and the loading popup is handled as in
        // OnClickCombineOne.
        int result = GameMgr.Instance.LocalPlayerInfo.Equip.RequestCrystalCombine(mCurrentChooseCrystal.ID, canCombineNum);
        if (result == (int)ErrorCode.ERROR_SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }
    private void OnRefreshCrystal(CoreEvent evt)
    {
        // Cleared before the code is checked, so the loading popup closes on failure as well as
        // success.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int code = (int)evt.Data;
        if (0 == code)
        {
            if (mCurrentChooseCrystal != null)
            {
                //判断是否能继续合成，如果不能那么清空选中
                CompoundCrystalTable table = DataTableMgr.Instance.GetCompoundCrystalTable(mCurrentChooseCrystal.ID);
                if (table != null)
                {
                    ItemData[] items = table.ConsumeVIList;
                    for (int i = 0; i< items.Length; ++i)
                    {
                        // Only the first consumed entry of type CRYSTAL decides whether the
                        // selection stays; the list and the right panel are then rebuilt and the
                        // method returns.
                        if (items[i].Type == (int)EItemType.CRYSTAL)
                        {
                            // Clears the selection when Count is below twice the required amount.
                            // For example, with 3 required and 5 owned, 5 - 3 = 2 is less than 3,
                            // so it is cleared.
                            if (mCurrentChooseCrystal.Count - items[i].Count < items[i].Count)
                            {
                                mCurrentChooseCrystal = null;
                            }
                            FillCrystalList();
                            FillRight();
                            return;
                        }
                    }
                }
                else
                {
                    // With no recipe for the selected crystal, the selection is cleared before the
                    // rebuild below.
                    mCurrentChooseCrystal = null;
                }
            }

            FillCrystalList();
            FillRight();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }
}
