/*
 * Shows the player's temporary bag as a grid of pooled item views and lets the player move items
 * into the main inventory. FillContent asks the temp bag data for its list. The EID_ITEM_LIST_INFO
 * reply with code 0 then builds one view per item from the hidden "Item" template. A single-item
 * or get-all button first checks free room with CheckGet, then sends a request. The
 * EID_TEMP_BAG_GET reply either rebuilds the grid or, when the bag has become empty, hides the bag
 * and closes the page. The listeners added in InitializePage are removed in Dispose.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class UITempInventoryPage : UIBasePage
{
    GameObject mRoot;

    TempInventoryData mTempInventory;
    GameObject mTempInventoryContent;
    GameObject mInstanceContainer;
    GameObject mInstanceItem;
    List<GameObject> mItemGos;

    /// <summary>
    /// General slot limit per inventory type used by CheckGet when the equipment or gem limits do
    /// not apply.
    /// </summary>
    const int MaxNumInInventory = 100;

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UITempInventoryPage>();
        page.PageID = UIPageIDs.PAGE_ID_TEMP_INVENTORY;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = UIBasePage.ANIM_FADEIN;
        page.PageAnimOutType = UIBasePage.ANIM_FADEOUT;
        page.StrAssetBundle = new string[]
        {
            "ui/pages:TempBagPage.prefab"
        };
        return page;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        mRoot = null;

        mTempInventory = null;
        mTempInventoryContent = null;
        mInstanceContainer = null;
        mInstanceItem = null;
        if (null != mItemGos)
        {
            for (int i = 0; i < mItemGos.Count; i++)
            {
                mItemGos[i] = null;
            }
            mItemGos.Clear();
            mItemGos = null;
        }

        // Removal uses the same method groups that InitializePage registered, so these handlers
        // stop firing after the page is gone.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_ITEM_LIST_INFO, OnRequestItemList);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_TEMP_BAG_GET, OnRefresh);

        base.Dispose();
    }
    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("TempBagPage");

        mTempInventory = GameMgr.Instance.LocalPlayerInfo.TempInventory;
        mTempInventoryContent = FindElementGo(mRoot, "ImgFrame");
        mInstanceContainer = FindElementGo(mTempInventoryContent, "Mask/List");
        mInstanceItem = FindElementGo(mTempInventoryContent, "Item");
        // The template stays hidden and is only cloned through the pool.
        VisibleGO(mInstanceItem, false);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_ITEM_LIST_INFO, OnRequestItemList);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_TEMP_BAG_GET, OnRefresh);

        Button BtnGetAll = FindElement<Button>(mRoot, "ImgFrame/BtnAllGet");
        RemoveAllButtonListeners(BtnGetAll);
        AddButtonEventListener(BtnGetAll, OnBtnGetAll);

        Button BtnClose = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        RemoveAllButtonListeners(BtnClose);
        AddButtonEventListener(BtnClose, OnBtnBack);
    }
    public override void FillContent()
    {
        base.FillContent();
        mTempInventory.RequestItemList();
        Show();
    }
    void OnRequestItemList(CoreEvent eventData)
    {
        // Only result code 0 rebuilds the grid. Other codes are ignored here.
        if ((int)eventData.Data == 0)
        {
            FillContent(0);
        }
    }
    //填充临时背包数据
    public void FillContent(int type)
    {
        List<VirtualItem> items = mTempInventory.GetAllItems();
        // An empty or null list returns before any view is built or cleaned.
        if (null == items || items.Count == 0)
        {
            return;
        }
        if (null == mItemGos)
        {
            mItemGos = new List<GameObject>(items.Count);
        }else
        {

            // A rebuild returns the previous views to the pool first, so views are not stacked on
            // each refresh.
            CleanContent();
        }
        for (int i = 0; i < items.Count; i++)
        {
            VirtualItem item = items[i];
            // Views are fetched from a pool keyed by the template and renamed with their index,
            // e.g. "Item0", "Item1".
            GameObject tempItemGo = UIGameObjectPool.FetchGameObject(mInstanceItem, mInstanceContainer.transform);
            tempItemGo.name = mInstanceItem.name + i;
            mItemGos.Add(tempItemGo);
            Image tempItemIconImg = FindElement<Image>(tempItemGo, "ImgIcon");
            Image tempItemFrameImg = FindElement<Image>(tempItemGo, "ImgFrame");
            Text tempItemNumLabel = FindElement<Text>(tempItemGo, "LblNumber");

            UIUtility.FillIcon(item, tempItemIconImg);
            UIUtility.FillFrame(item, tempItemFrameImg);
            FillText(tempItemNumLabel, string.Empty + item.Count);

            if (item.Type == (int)EItemType.EQUIP ||
                item.Type == (int)EItemType.GEM)
            {
                //隐藏由游戏内的money类型物品转换字符串组成的数量gameobject
                DisActiveGo(tempItemNumLabel.gameObject);
            }else
            {
                ActiveGo(tempItemNumLabel.gameObject);
            }
            // An item with a count of 0 still gets a view and a listener, but the view is hidden.
            VisibleGO(tempItemGo, item.Count != 0);

            Button tempItemBtn = tempItemGo.GetComponent<Button>();
            RemoveAllButtonListeners(tempItemBtn);
            // Copying i gives each lambda its own index. Capturing the loop variable would give
            // every button the value after the loop.
            int index = i;
            AddButtonEventListener(tempItemBtn, (btn) => { OnBtnItem(btn, index); });
        }
    }
    void CleanContent()
    {
        // Listeners are stripped before each view goes back to the pool, so a reused view never
        // carries an old index.
        if (null == mItemGos || mItemGos.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mItemGos.Count; i++)
        {
            GameObject tempItemGo = mItemGos[i];
            Button tempItemBtn = tempItemGo.GetComponent<Button>();
            RemoveAllButtonListeners(tempItemBtn);
            UIGameObjectPool.GarbageGameObject(mInstanceItem, tempItemGo);
        }
        mItemGos.Clear();
    }

    void OnBtnBack()
    {
        CleanContent();
        // The pool is emptied as the page closes, not just refilled.
        UIGameObjectPool.Clear();
        Close();
    }
    bool CheckGet(int type, int itemType)
    {
        // For the main inventory, gems are limited to 300 and other items to 400, but only when
        // the sorted list exists and is non-empty. With 299 gems a gem can be taken, with 300 it
        // cannot. An empty list falls through to the general check against MaxNumInInventory.
        if (type == (int)GameLogic.GameItem.ItemInventoryType.Type_Inventory)
        {
            List<InventoryItem> sortedWeaponList = GameMgr.Instance.LocalPlayerInfo.Equip.SortEquipItemForInventory();
            List<InventoryItem> sortedGemList = GameMgr.Instance.LocalPlayerInfo.GemMgr.SortGemItemForInventory();
            if (itemType == (int)EItemType.GEM)
            {
                if (null != sortedGemList && sortedGemList.Count > 0)
                {
                    return sortedGemList.Count < 300;
                }
            }else
            {
                if (null != sortedWeaponList && sortedWeaponList.Count > 0)
                {
                    return sortedWeaponList.Count < 400;
                }
            }
        }
        return (GameMgr.Instance.LocalPlayerInfo.Inventory.GetClassifiedItemsForShow(type)).Count < MaxNumInInventory;
    }
    void OnBtnItem(Button selectedItem, int index)
    {
        List<VirtualItem> items = mTempInventory.GetAllItems();
        // The index comes from when the grid was built. OnRefresh rebuilds the grid after each
        // successful take, so indices follow the current list.
        VirtualItem item = items[index];
        if (CheckGet(item.InventoryType, item.Type))
        {
            mTempInventory.RequestGetTempItem(index, 0);
        }else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FULL"));
        }
    }
    void OnBtnGetAll()
    {
        List<VirtualItem> items = mTempInventory.GetAllItems();
        List<int> types = new List<int>();
        bool canGetAll = false;
        for (int i = 0; i < items.Count; i++)
        {
            VirtualItem item = items[i];
            // Each inventory type is checked once. The first type with room allows get-all. With
            // types A, A, B where A is full and B has room, A is checked once and skipped, then B
            // passes.
            if (!types.Contains(item.InventoryType))
            {
                if (CheckGet(item.InventoryType, item.Type))
                {
                    canGetAll = true;
                    break;
                }
                types.Add(item.InventoryType);
            }
        }
        if (canGetAll)
        {
            mTempInventory.RequestGetTempItem(0, 1);
        }else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_FULL"));
        }
    }

    void OnRefresh(CoreEvent evt)
    {
        // On success the popup is shown whether the grid is rebuilt or the page closes. Any other
        // code goes to the server error handler.
        if ((int)evt.Data == (int)CrossDefine.ERROR_CODE.SUCCESS)
        {
            CleanContent();
            if (mTempInventory.GetAllItems().Count != 0)
            {
                FillContent(0);
            }else
            {
                // An empty bag clears the show flag and broadcasts the update with data 0 before
                // closing, so other UI can hide its temp bag entry.
                mTempInventory.IsShowTempInventory = false;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.USER_UITEMPINVENTORYSHOW_UPDATE, 0));
                UIGameObjectPool.Clear();
                Close();
            }
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_GET_FROM"));
        }else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

}
