/*
 * A top-level page that lists every gold-type inventory item and sells them all in one request.
 * InitOpenParam caches the inventory, and InitializePage then uses it to sum the gold value, fill
 * the list and register for OnInventoryUse. A sell click sends the request and shows a loading
 * animation. The OnInventoryUse event then clears that animation and either closes the page or
 * reports the server error. Dispose removes the listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class UIShopSellGoldItemPage : UIBasePage
{
    GameObject mRoot;

    InventoryData mInventory;

    /// <summary>
    /// Holds copies with only ID, type and count; the whole list is what the sell request sends.
    /// </summary>
    List<ItemData> mGoldItems = new List<ItemData>();

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UIShopSellGoldItemPage>();

        page.PageID = UIPageIDs.PAGE_ID_SHOP_SELL_GOLD;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.PageAnimInType = EPageInAnimType.EPIT_LIGHT;
        page.PageAnimOutType = EPageOutAnimType.EPOT_LIGHT;

        page.StrAssetBundle = new string[] { "ui/pages:ShopGoldUIPage" };

        return page;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mInventory = GameMgr.Instance.LocalPlayerInfo.Inventory;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Registered here and removed in Dispose; if it were not removed, a closed page would
        // still receive sell results.
        EventMgr.Instance.AddEventListener(EventId.OnInventoryUse, OnSellSuccess);

        mRoot = FindElementGo("ShopGoldUIPage/ImgFrame");

        var close = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(close, OnClickClose);
        var sell = FindElement<Button>(mRoot, "BtnSell");
        AddButtonEventListener(sell, OnClickSell);

        int gold = 0;
        var items = mInventory.GetAllItems();
        if (items != null)
        {
            for (int i = 0; i < items.Count; ++i)
            {
                var item = items[i];
                if (item.Type == (int)EItemType.GOLD_ITEM)
                {
                    // The total is the count times the unit sell price for each gold item; for
                    // example, 3 items priced at 50 add 150.
                    gold += (item.Count * item.SellPrice);
                    var data = new ItemData(item.ID, item.Type, item.Count);
                    mGoldItems.Add(data);
                }
            }
        }

        var currentGold = FindElement<Text>(mRoot, "ImgCurrency0/LblNum");
        FillText(currentGold, UIUtility.ShowItemCount(gold));

        FillItems(mGoldItems);
    }

    public override void Dispose()
    {
        // Cleanup is skipped when IsDisposed is already set, so repeated calls do not remove the
        // listener twice.
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(EventId.OnInventoryUse, OnSellSuccess);

        mRoot = null;
        mInventory = null;
        if(mGoldItems != null)
        {
            mGoldItems.Clear();
            mGoldItems = null;
        }

        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();
    }

    void FillItems(List<ItemData> items)
    {
        // Finds the Item template under Scroll/List; each entry gets its own clone, and the
        // template itself is hidden at the end.
        GameObject scrollGo = FindElementGo(mRoot, "Scroll/List");
        GameObject itemTemplate = FindElementGo(scrollGo, "Item");

        for (int i = 0; i < items.Count; ++i)
        {
            GameObject item = Instantiate(itemTemplate);
            // Clone names follow list order, from Item0 upward.
            item.name = "Item" + i;
            item.transform.SetParent(scrollGo.transform);
            item.transform.localPosition = Vector3.zero;
            // The template's local scale is copied, because reparenting can otherwise change the
            // clone's scale.
            item.transform.localScale = itemTemplate.transform.localScale;

            var data = items[i];

            var icon = FindElement<Image>(item, "ImgIcon");
            var frame = FindElement<Image>(item, "ImgFrame");

            UIUtility.FillIcon(data.ID, icon);
            UIUtility.FillFrameByID(data.ID, frame);
            var numberText = FindElement<Text>(item, "LblNumber");
            FillText(numberText, data.Count);
        }

        DisActiveGo(itemTemplate);
    }

    void OnClickClose()
    {
        Close();
    }

    void OnClickSell()
    {
        int ret = mInventory.RequestSellItem(mGoldItems);
        // A return of 0 means the request was sent; any other value shows nothing and leaves the
        // page open.
        if (ret == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    // 出售成功
    void OnSellSuccess(CoreEvent evt)
    {
        // The loading animation is cleared before the result is checked, so it closes on both
        // success and failure.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // evt.Data must be a boxed int; any other type makes this cast throw.
        int ret = (int)evt.Data;
        if (ret == 0)
        {
            Close();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(ret);
        }
    }
}
