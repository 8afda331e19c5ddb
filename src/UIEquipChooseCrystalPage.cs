/*
 * Lists the player's crystals for one piece of equipment so one can be picked for enchanting.
 * InitOpenParam must run before InitializePage, because it reads the equipment whose ID selects
 * the equip table and whose attack type filters the inventory query. Tab toggles set the camp
 * filter and rebuild the list, and the looping scroll view draws each visible cell through
 * OnUpdateCrystalCellData. Picking an unlocked crystal writes it into the equipment's enchant
 * data, dispatches EQUIP_GO_TO_ENCHANT_INFO and closes the page. An inventory crystal event
 * rebuilds the list or reports the server error code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIEquipChooseCrystalPage : UIBasePage
{
    private GameObject mRoot;
    /// <summary>
    /// Backing data for the scroll cells; rebuilt as a new list by each FillCrystalList call and
    /// read by index in OnUpdateCrystalCellData.
    /// </summary>
    private List<CrystalItem> mCrystalItemLists = new List<CrystalItem>();
    /// <summary>
    /// Selected tab index from 0 to 4, where 0 means all camps 1 to 4 together and any other value
    /// is passed as the camp to the inventory query.
    /// </summary>
    private int mChooseCamp;
    private int mAttackType;
    private LoopVerticalScrollRect mCrystalListScrollRect;
    private InventoryData mInventory;
    private int mEquipItemID;
    private EquipTable mEquipTable;
    private EquipItemNew mCurrentEquip;

    public static UIBasePage Creator()
    {
        UIEquipChooseCrystalPage page = UIManager.Instance.gameObject.AddComponent<UIEquipChooseCrystalPage>();
        page.PageID = UIPageIDs.PAGE_ID_EQUIP_CHOOSE_CRYSTAL;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = EUIPageAnimType.EPAT_SCALEOUT;
        page.StrAssetBundle = new[]
        {
            "ui/equipment:CrystalUIPage"
        };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null)
        {
            if (OpenPara.HasField("equip"))
            {
                // The "equip" field carries the object itself, which is cast back; the equipment
                // is also written to later by OnClickChooseCrystal.
                mCurrentEquip = (EquipItemNew)OpenPara["equip"].obj;
                if (mCurrentEquip != null)
                {
                   mAttackType = mCurrentEquip.AttackType;
                    mEquipItemID = mCurrentEquip.ID;
                }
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

        // Undoes the listener added in InitializePage, so a disposed page no longer rebuilds on
        // inventory events.
        EventMgr.Instance.RemoveEventListener((int)GameEvent.INVENTORY_CRYSTAL_DATA, OnRefreshCrystal);
        mRoot = null;
        mCrystalItemLists = null;
        mCrystalListScrollRect = null;
        mInventory = null;
        mEquipTable = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener((int)GameEvent.INVENTORY_CRYSTAL_DATA, OnRefreshCrystal);
        mRoot = FindElementGo("CrystalUIPage/ImgFrame");
        mInventory = GameMgr.Instance.LocalPlayerInfo.Inventory;
        // Looked up with the ID taken in InitOpenParam; if no equipment was passed, the ID stays 0
        // and a null table turns off the lock check for every cell.
        mEquipTable = DataTableMgr.Instance.GetEquipTable(mEquipItemID);
        //退出
        Button btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        Button btnCombine = FindElement<Button>(mRoot, "GrpDown/BtnCombine");
        AddButtonEventListener(btnCombine, OnClickCombine);

        Text title = FindElement<Text>(mRoot, "ImgTitle/Title");
        // Attack type 1 shows the attack crystal title, and every other value shows the defense
        // title.
        if (mAttackType == 1)
        {
            FillText(title, KeywordsMgr.T("MSG_EQUIP_ATTACK_CRYSTAL_TITLE"));
        }
        else
        {
            FillText(title, KeywordsMgr.T("MSG_EQUIP_DEFENSE_CRYSTAL_TITLE"));
        }
        //列表initial
        GameObject scrollRectContnetGo = FindElementGo(mRoot, "ScrollRectContent");
        DisActiveGo(FindElementGo(scrollRectContnetGo, "GrpPortrait"));
        if (scrollRectContnetGo != null)
        {
            mCrystalListScrollRect = scrollRectContnetGo.GetComponent<LoopVerticalScrollRect>();
            mCrystalListScrollRect.CellCallback = OnUpdateCrystalCellData;
        }
        //页签
        GameObject grpTab = FindElementGo(mRoot, "GrpDown/GrpBtn");
        // Builds the five camp tabs Btn0 to Btn4; tab 0 is the combined view handled in
        // FillCrystalList.
        for (int i = 0; i < 5; ++i)
        {
            Toggle btnToggle = FindElement<Toggle>(grpTab, "Btn" + i);
            // Copied into a per-iteration local because a C# for-loop variable is shared by all
            // iterations, so the lambda would otherwise see the final value 5.
            int campType = i;
            AddToggleEventListener(btnToggle, (bool IsOn) =>
            {
                OnToggleChanged(IsOn, campType);
            });
            // The listener is attached before isOn is set, so if this changes the toggle's state,
            // Unity raises onValueChanged and the initial tab fills the list.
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


    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        CanPlaySound = true;
    }

    public override int Close(JSONObject parameter)
    {
        if (mCrystalListScrollRect != null)
        {
            mCrystalListScrollRect.DestroyCells();
        }

        return base.Close(parameter);
    }

    private void OnToggleChanged(bool IsOn,int type)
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
        mCrystalItemLists = new List<CrystalItem>();
        // For tab 0, the four camp lists are appended in camp order 1, 2, 3, 4.
        if(mChooseCamp == 0)
        {
            List<CrystalItem> crystalStore = mInventory.GetCrystalItemListByCamp(mAttackType, 1);
            mCrystalItemLists.AddRange(crystalStore);
            crystalStore = mInventory.GetCrystalItemListByCamp(mAttackType, 2);
            mCrystalItemLists.AddRange(crystalStore);
            crystalStore = mInventory.GetCrystalItemListByCamp(mAttackType, 3);
            mCrystalItemLists.AddRange(crystalStore);
            crystalStore = mInventory.GetCrystalItemListByCamp(mAttackType, 4);
            mCrystalItemLists.AddRange(crystalStore);
        }
        else
        {
            mCrystalItemLists.AddRange(mInventory.GetCrystalItemListByCamp(mAttackType, mChooseCamp));
        }
        // Removes only the first entry that is the same object as the crystal already chosen for
        // this equipment, so it is not offered again.
        for(int i = 0; i < mCrystalItemLists.Count; ++i)
        {
            if(mCurrentEquip.EnchantData.ChooseCrystal == mCrystalItemLists[i])
            {
                mCrystalItemLists.Remove(mCrystalItemLists[i]);
                break;
            }
        }
        // Clears the cells, sets the new count and then redraws, so the scroll view never reads
        // past the end of the rebuilt list.
        mCrystalListScrollRect.ClearCells();
        mCrystalListScrollRect.totalCount = mCrystalItemLists == null ? 0 : mCrystalItemLists.Count;
        mCrystalListScrollRect.RefreshCells();
    }

    private void OnUpdateCrystalCellData(GameObject crystalItemGo, int idx)
    {
        if(mCrystalItemLists == null)
        {
            return;
        }
        // The scroll view may ask for indices outside the current list, and those cells are left
        // untouched.
        if(idx < 0 || idx >= mCrystalItemLists.Count)
        {
            return;
        }
        crystalItemGo.name = "Item" + idx;
        CrystalItem itemData = mCrystalItemLists[idx];
        GameObject grpItem = FindElementGo(crystalItemGo, "GrpCrystal");
        Text lblName = FindElement<Text>(grpItem, "ImgBG/LblName");
        // Quality is 1-based, so quality 1 uses entry 0 of the color table.
        FillText(lblName, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[itemData.Quality - 1], itemData.Name));

        lblName = FindElement<Text>(grpItem, "Detail");
        FillText(lblName, itemData.Description);

        lblName = FindElement<Text>(grpItem, "GrpCrystal/LblNumberLevel");
        FillText(lblName, itemData.Count);

        Image imgItem = FindElement<Image>(grpItem, "GrpCrystal/ImgCrystal");
        UIUtility.FillIcon(itemData.ID, imgItem);
        imgItem = FindElement<Image>(grpItem, "GrpCrystal/ImgFrame");
        UIUtility.FillFrameByID(itemData.ID, imgItem);

        Button btnItem = FindElement<Button>(crystalItemGo, "GrpCrystal");
        // Cells are reused by the looping scroll view, so old click handlers are removed before
        // one may be added again; locked cells end up with no handler.
        RemoveAllButtonListeners(btnItem);

        GameObject goLock = FindElementGo(grpItem, "ImgLock");
        if (mEquipTable != null)
        {
            // A crystal whose level is above the equipment's CrystalLevel shows the lock text and
            // cannot be clicked. For example, a level 4 crystal on a CrystalLevel 3 table is
            // locked.
            if (itemData.Level > mEquipTable.CrystalLevel)
            {
                //显示封印等级
                ActiveGo(goLock);
                Text textLockLevel = FindElement<Text>(goLock, "Text");
                FillText(textLockLevel, mEquipTable.PreName + KeywordsMgr.T("MSG_EQUIP_NO_CHOOSE_CRYSTAL"));
            }
            else
            {
                AddButtonEventListener(btnItem, OnClickChooseCrystal, itemData);
                DisActiveGo(goLock);
            }
        }
        else
        {
            DisActiveGo(goLock);
        }
    }



    private void OnClickChooseCrystal(object param)
    {
        // Stores the chosen crystal on the equipment passed in, and the enchant page is told to
        // refresh through the event before this page closes.
        mCurrentEquip.EnchantData.ChooseCrystal = (CrystalItem)param;
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.EQUIP_GO_TO_ENCHANT_INFO, 0));
        Close(null);
    }

    private void OnClickClose()
    {
        Close(null);
    }

    private void OnClickCombine()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_EQUIP_CRYSTAL_COMBINE, null);
    }

    private void OnRefreshCrystal(CoreEvent evt)
    {
        // The event data is a result code: 0 rebuilds the list, and any other value goes to the
        // server error handler.
        int code = (int)evt.Data;
        if (0 == code)
        {
            FillCrystalList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(code);
        }
    }
}
