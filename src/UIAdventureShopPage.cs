/*
 * Runs the adventure shop screen: it asks the player's shop data for the adventure shop list,
 * shows the items for the chosen tab in a recycling horizontal list, and opens a quantity panel
 * for buying one item. InitializePage wires buttons, toggles and two event listeners, then calls
 * Request; the EVENTID_UPDATE_SHOP reply lands in OnShopDataGot, which rebuilds the filtered list,
 * and the scroll rect then pulls each visible cell through UpdateCellCallBack. Clicking a cell
 * stores it in mCurShopItem, which the quantity, cost and buy methods all read. A purchase sets
 * flag, so the next shop update closes the panel and asks for the list again. Refreshing the stock
 * is gated by the VIP level's free count and a confirm dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class UIAdventureShopPage : UIBasePage
{
    /// <summary>
    /// Full adventure shop list as returned by the player's shop data; GetCurrentShowList also
    /// writes each item's position in this list into ShopItemsIndex.
    /// </summary>
    List<ShopItem> mShopItems;

    /// <summary>
    /// Items shown for the current tab, in list order; the cell index from the scroll rect and the
    /// index passed to OnClickItem both point into this list.
    /// </summary>
    List<ShopItem> mShopShowItems;

    /// <summary>
    /// Item open in the quantity panel; GetMaxBuyNumber, GetMinBuyNumber and FillTotalCost
    /// dereference it without a null check, so they may only run after OnClickItem has set it.
    /// </summary>
    ShopItem mCurShopItem;

    GameObject MainPage;

    GameObject SellPage;

    LoopHorizontalScrollRect ItemListScrollRect;

    /// <summary>
    /// Quantity field of the panel; its text is the only store of the chosen amount, read back
    /// through int.TryParse.
    /// </summary>
    InputField Input;

    GameObject mLeftArrow;

    GameObject mRightArrow;

    ScrollRect mScroll;

    /// <summary>
    /// Grey material put on step buttons that cannot move the amount further; mMaterial is the
    /// normal material read from the minus-ten button, used to undo the grey.
    /// </summary>
    Material mGreyMaterial;

    Material mMaterial;

    /// <summary>
    /// Position of the first visible item for the arrow buttons, kept between 1 and mTotalCount - 2
    /// by the arrow and scroll handlers.
    /// </summary>
    float mPosIndex;

    int mTotalCount;

    /// <summary>
    /// Set when a buy request is sent; OnShopDataGot checks it to close the panel and reload the
    /// list once.
    /// </summary>
    bool flag;

    /// <summary>
    /// Tab whose filter GetCurrentShowList applies; it starts at 0, so Tab0 is switched on when the
    /// toggles are first set up.
    /// </summary>
    int mCurrentShowTabIndex;

    int mCurrentSelectItemIndex;

    /// <summary>
    /// Orders shop items so unlocked ones come first. An item counts as unlocked when it has no
    /// adventure shop row or its SceneID is 0, otherwise when the player has passed that dungeon
    /// scene. Comparing Y's state to X's inverts bool order: X unlocked, Y locked gives
    /// false.CompareTo(true) = -1, so X sorts ahead. Two items in the same state compare equal.
    /// </summary>
    public class ShopItemComparer:IComparer<ShopItem>
    {
        public int Compare(ShopItem x, ShopItem y)
        {
            bool isPassX = false;
            bool isPassY = false;

            AdventureShopTable adxTableX = DataTableMgr.Instance.GetAdventureShopTable(x.ID);
            if (null == adxTableX
                || adxTableX.SceneID == 0)
            {
                isPassX = true;
            }
            else
            {
                isPassX = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.IsAdventurePassedByDungeonId(adxTableX.DungeonID, adxTableX.SceneID);
            }

            AdventureShopTable adxTableY = DataTableMgr.Instance.GetAdventureShopTable(y.ID);
            if (null == adxTableY
                || adxTableY.SceneID == 0)
            {
                isPassY = true;
            }
            else
            {
                isPassY = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.IsAdventurePassedByDungeonId(adxTableY.DungeonID, adxTableY.SceneID);
            }

            return isPassY.CompareTo(isPassX);

        }
    }

    /// <summary>
    /// Adds the page as a component on the UI manager's object and sets its page ID, fade in and
    /// out, top-level flag and the prefab to load from the asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage _basePage = UIManager.Instance.gameObject.AddComponent<UIAdventureShopPage>();

        _basePage.PageID = UIPageIDs.PID_ADVENTURE_SHOP;
        _basePage.IsLoadFromResource = false;
        _basePage.IsAutoDispose = true;

        (_basePage as UIAdventureShopPage).IsTop = true;
        (_basePage as UIAdventureShopPage).IsShow3DBackground = false;
        (_basePage as UIAdventureShopPage).PageAnimInType = UIBasePage.ANIM_FADEIN;
        (_basePage as UIAdventureShopPage).PageAnimOutType = UIBasePage.ANIM_FADEOUT;

        (_basePage as UIAdventureShopPage).StrAssetBundle = new string[] {
            "ui/Adventure:AdventureShopUIPage.prefab"
        };

        return _basePage;
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        return;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    /// <summary>
    /// Looks up every element once, hooks the buttons and tabs, and registers the shop and money
    /// listeners that Dispose removes; the shop list request goes out last, after the list's cell
    /// callback and listeners are in place to receive it.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        mPosIndex = 0.0f;

        MainPage = FindElementGo("AdventureShopUIPage/ImgFrame");
        ItemListScrollRect = FindElement<LoopHorizontalScrollRect>(MainPage, "ScrollRectContent");
        // The scroll rect calls this for each cell it needs to draw, so cells always read from
        // mShopShowItems at draw time.
        ItemListScrollRect.CellCallback = UpdateCellCallBack;

        SellPage = FindElementGo(MainPage, "GrpSell");

        Button _sellPageCloseButton = FindElement<Button>(SellPage, "ImgFrame/BtnClose");
        AddButtonEventListener(_sellPageCloseButton, OnClickCloseSellPageButton);

        Input = FindElement<InputField>(SellPage, "ImgFrame/ImgOperateInfoBG/ImgSellNumBG");

        Button _decreaseTenButton = FindElement<Button>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnMinusTen");
        AddButtonEventListener(_decreaseTenButton, OnClickDecreaseTenButton);
        Button _decreaseButton = FindElement<Button>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnMinus");
        AddButtonEventListener(_decreaseButton, OnClickDecreaseButton);
        Button _addTenButton = FindElement<Button>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnAddTen");
        AddButtonEventListener(_addTenButton, OnClickIncreaseTenButton);
        Button _addButton = FindElement<Button>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnAdd");
        AddButtonEventListener(_addButton, OnClickIncreaseButton);

        Button _shopRefreshButton = FindElement<Button>(MainPage, "ImgRefreshBG/BtnRefresh");
        // Clearing first keeps one handler even if the page is set up again on the same button.
        RemoveAllButtonListeners(_shopRefreshButton);
        AddButtonEventListener(_shopRefreshButton, OnClickRefresh);
        
        EventMgr.Instance.AddEventListener(EventID.EVENTID_UPDATE_SHOP, OnShopDataGot);
        EventMgr.Instance.AddEventListener(EventID.EVENTID_UPDATE_MONEY, OnMoneyChage);

        mLeftArrow = FindElementGo(MainPage, "BtnArrowLeft");
        mRightArrow = FindElementGo(MainPage, "BtnArrow");

        // Both arrows start hidden; FillArrow turns them on again from mPosIndex.
        DisActiveGo(mLeftArrow);
        DisActiveGo(mRightArrow);

        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");

        Image _addTenButtonImage = FindElement<Image>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnMinusTen/Image");
        if (null != _addTenButtonImage)
        {
            // Kept as the normal look that DealInput restores after greying a step button.
            mMaterial = _addTenButtonImage.material;
        }

        //add auto refresh
        InitAutoRefreshTopMenu(FindElementGo("AdventureShopUIPage/TopMenu"));

        //tap
        var grpTapGo = FindElementGo("AdventureShopUIPage/GrpTap");
        Toggle tapToggle;
        // Three tab toggles, Tab0 to Tab2; each passes its index to OnClickTab, and only the one
        // matching mCurrentShowTabIndex starts switched on.
        for (int i = 0; i < 3; i++)
        {
            tapToggle = FindElement<Toggle>(grpTapGo, "Tab" + i);
            AddToggleEventListener(tapToggle, OnClickTab, i);
            if (i == mCurrentShowTabIndex)
            {
                tapToggle.isOn = true;
            }
            else
            {
                tapToggle.isOn = false;
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENTID_CLEAR_CITYBUBBLE, 1));

        // Sent last so the reply finds the list callback and the shop listener already hooked.
        Request();
    }
    public override void FillContent()
    {
        base.FillContent();

        FillTopMenu();

        Show();
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Listeners must be removed here; otherwise the event manager still holds these handlers after
    /// the page is gone.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();

        EventMgr.Instance.RemoveEventListener(EventID.EVENTID_UPDATE_SHOP, OnShopDataGot);
        EventMgr.Instance.RemoveEventListener(EventID.EVENTID_UPDATE_MONEY, OnMoneyChage);
    }

    /// <summary>
    /// Rebinds the back button, clearing old handlers first so repeated calls from FillContent and
    /// the money event do not stack clicks.
    /// </summary>
    void FillTopMenu()
    {
        GameObject _topMenuGo = FindElementGo("AdventureShopUIPage/TopMenu");
        if (_topMenuGo != null)
        {
            Button _btnBack = FindElement<Button>(_topMenuGo, "BtnBack");
            RemoveAllButtonListeners(_btnBack);
            AddButtonEventListener(_btnBack, OnClickClose);

            FillMenu(_topMenuGo);
        }
    }

    /// <summary>
    /// A request id of 0 starts the loading animation; its id is kept in mAnimActionId so
    /// OnShopDataGot can clear it.
    /// </summary>
    void Request()
    {
        int _reqId = GameMgr.Instance.LocalPlayerInfo.Shop.RequestShopList((int)ShopType.SHOP_ADVENTURE);
        if (_reqId == 0)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Handles each shop update: ends the adventure shop guide step, clears any loading animation,
    /// and redraws the list and refresh cost when the shop data has a list. When a purchase set
    /// flag, the panel closes and the list is asked for again; flag is cleared first, so the reply
    /// to that second request does not start another one.
    /// </summary>
    void OnShopDataGot(CoreEvent evt)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENTID_END_GUIDE,(int)NewStepGuideType.CALL_ADVENTURE_SHOP_PAGE));

        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        mShopItems = GameMgr.Instance.LocalPlayerInfo.Shop.GetShopItems((int)ShopType.SHOP_ADVENTURE);

        if (null != mShopItems)
        {
            FillItemList();

            FillRefreshCost();
        }

        if (flag)
        {
            flag = false;
            OnClickCloseSellPageButton();
            Request();
        }
    }

    void FillItemList()
    {
        // Rebuilt from mShopItems for the current tab on every call, so tab changes and shop
        // updates both come through here.
        mShopShowItems = GetCurrentShowList();

        // Reset and a new totalCount before RefreshCells make the scroll rect redraw from the new
        // list; a null list gives zero cells.
        ItemListScrollRect.Reset();
        ItemListScrollRect.totalCount = (mShopShowItems == null) ? 0 : mShopShowItems.Count;
        ItemListScrollRect.RefreshCells();
    }

    void OnClickDecreaseTenButton()
    {
        ProcessOperator(-10);
    }

    void OnClickDecreaseButton()
    {
        ProcessOperator(-1);
    }

    void OnClickIncreaseTenButton()
    {
        ProcessOperator(10);
    }

    void OnClickIncreaseButton()
    {
        ProcessOperator(1);
    }

    /// <summary>
    /// Steps the amount by number and clamps it to the allowed range. At a bound, a step further
    /// out writes the bound back and shows a message without stepping. Example with min 1 and max
    /// 15: 10 plus 10 gives 20, written as 15; 15 plus 1 gives the max message. Afterwards the
    /// total cost and the grey state of the buttons are redrawn.
    /// </summary>
    void ProcessOperator(int number)
    {
        if (null != Input)
        {
            int _oldNumber = GetInputNumber();

            if (_oldNumber <= GetMinBuyNumber() && number < 0)
            {
                Input.text = GetMinBuyNumber().ToString();
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MIN"));

                return;
            }

            if (_oldNumber >= GetMaxBuyNumber() && number > 0)
            {
                Input.text = GetMaxBuyNumber().ToString();
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_INVENTORY_SELL_MAX"));

                return;
            }

            int _newNumber = _oldNumber + number;

            if (_newNumber < GetMinBuyNumber())
            {
                Input.text = GetMinBuyNumber().ToString();
            }
            else if (_newNumber > GetMaxBuyNumber())
            {
                Input.text = GetMaxBuyNumber().ToString();
            }
            else
            {
                Input.text = _newNumber.ToString();
            }

            FillTotalCost();

            DealInput();
        }
    }

    /// <summary>
    /// Greys the step buttons that cannot move the amount: minus buttons at or below the minimum,
    /// plus buttons at or above the maximum. All four first get mMaterial back so a button greyed
    /// earlier looks normal again. The two plus images are greyed together, so which path goes into
    /// which variable does not change the result. If any image is missing nothing changes.
    /// </summary>
    void DealInput()
    {
        Image _decreaseImage = FindElement<Image>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnMinus/Image");
        Image _decreaseTenImage = FindElement<Image>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnMinusTen/Image");

        Image _addTenImage = FindElement<Image>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnAdd/Image");
        Image _addImage = FindElement<Image>(SellPage, "ImgFrame/ImgOperateInfoBG/BtnAddTen/Image");

        if (null == _decreaseImage
            || null == _decreaseTenImage
            || null == _addTenImage
            || null == _addImage)
        {
            return;
        }

        int _number = GetInputNumber();

        _decreaseImage.material = mMaterial;
        _decreaseTenImage.material = mMaterial;
        _addTenImage.material = mMaterial;
        _addImage.material = mMaterial;

        if (_number <= GetMinBuyNumber())
        {
            _decreaseImage.material = mGreyMaterial;
            _decreaseTenImage.material = mGreyMaterial;
        }

        if (_number >= GetMaxBuyNumber())
        {
            _addTenImage.material = mGreyMaterial;
            _addImage.material = mGreyMaterial;
        }
    }


    /// <summary>
    /// Largest amount the player may buy of mCurShopItem: what the first cost item in the inventory
    /// pays for at the discounted unit price, capped by the stock left. Example: cost 100, Discount
    /// 8 gives (int)(100 * 8 / 10f) = 80; 500 held gives 500 / 80 = 6; limit 10 with 3 bought
    /// leaves 7; the result is 6. The result can be 0 or below when nothing is affordable or left.
    /// </summary>
    int GetMaxBuyNumber()
    {
        //替代品消耗
        int _costCount = 0;
        int _costID = 0;
        if (mCurShopItem.Cost.Count > 0)
        {
            _costCount = mCurShopItem.Cost[0].Count;
            _costID = mCurShopItem.Cost[0].ID;
        }

        // The float result is cut to an int. A discountCost of 0, from a missing cost entry or a
        // small price with a small discount, leaves only the stock left as the limit.
        int discountCost = (int)(_costCount * mCurShopItem.Discount / 10f);
        // The held amount is read from the inventory here, also for a currency cost item.
        int playerCount = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(_costID);

        //最大购买量
        return Mathf.Min(discountCost > 0 ? playerCount / discountCost : int.MaxValue, mCurShopItem.BuyItemMaxNum - mCurShopItem.HasBuyNum);
    }

    /// <summary>
    /// Inside the expression, Min(0, x) is never more than 0, so Max(1, …) always gives 1. The
    /// division is skipped when the discounted price is 0.
    /// </summary>
    int GetMinBuyNumber()
    {
        //替代品消耗
        int _costCount = 0;
        int _costID = 0;
        if (mCurShopItem.Cost.Count > 0)
        {
            _costCount = mCurShopItem.Cost[0].Count;
            _costID = mCurShopItem.Cost[0].ID;
        }

        int discountCost = (int)(_costCount * mCurShopItem.Discount / 10f);
        int playerCount = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(_costID);

        //最小购买量
        return Mathf.Max(1, Mathf.Min(0, discountCost > 0 ? playerCount / discountCost : 0));
    }

    /// <summary>
    /// Fills one list cell from mShopShowItems[idx]. Locked items lose their click handler and show
    /// which scene unlocks them; unlocked items get OnClickItem with idx. The cell then shows the
    /// undiscounted unit price, the cost icon, name in quality color, icon, stack count and the
    /// amount held (hidden for pieces). The empty catch drops any exception, such as a Quality of 0
    /// indexing the color table at -1, leaving that cell half filled.
    /// </summary>
    void UpdateCellCallBack(GameObject go, int idx)
    {
        try
        {
            if (idx < 0 || idx >= mShopShowItems.Count)
                return;

            ShopItem item = mShopShowItems[idx];
            go.name = "ItemTemplate" + idx;

            GameObject _grpNeed = FindElementGo(go, "item/GrpNeed");
            bool isPass = false;
            AdventureShopTable adxTableX = DataTableMgr.Instance.GetAdventureShopTable(item.ID);
            if (null == adxTableX
                || adxTableX.SceneID == 0)
            {
                isPass = true;
            }
            else
            {
                isPass = GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.IsAdventurePassedByDungeonId(adxTableX.DungeonID, adxTableX.SceneID);
            }

            if (isPass)
            {
                Button _itemButton = FindElement<Button>(go, "item");
                RemoveAllButtonListeners(_itemButton);
                AddButtonEventListener(_itemButton, OnClickItem, idx);

                DisActiveGo(_grpNeed);
            }
            else
            {
                Button _itemButton = FindElement<Button>(go, "item");
                RemoveAllButtonListeners(_itemButton);

                ActiveGo(_grpNeed);
                // Reached only when the adventure shop row exists with a nonzero SceneID, so
                // adxTableX is not null here.
                SceneSettingTable sst = DataTableMgr.Instance.GetSceneSettingTable(adxTableX.SceneID);
                if (null != sst)
                    FillText(FindElement<Text>(_grpNeed, "Text"), string.Format(KeywordsMgr.T("MSG_UNLOCK_BY_PASS"), sst.Name));
            }

            //替代品消耗
            int _costCount = 0;
            int _costID = 0;
            if (item.Cost.Count > 0)
            {
                _costCount = item.Cost[0].Count;
                _costID = item.Cost[0].ID;
            }
            FillText(FindElement<Text>(go, "item/GrpCost/LblPrice"), _costCount.ToString());

            VirtualItem _costItem = VirtualItem.Creator(_costID);

            //替代品icon
            Image _currencyImage = FindElement<Image>(go, "item/GrpCost/ImgCurrencyIcon");
            UIUtility.FillIcon(_costItem, _currencyImage);
            // Clearing the material keeps a reused cell from keeping a grey material on the
            // currency icon.
            _currencyImage.material = null;

            //item名
            FillText(FindElement<Text>(go, "item/LblItemName"), string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name));
            //填充道具信息
            UIUtility.FillIcon(item, FindElement<Image>(go, "item/item/ImgIcon"));
            UIUtility.FillFrame(item, FindElement<Image>(go, "item/item/ImgFrame"));
            int _quantity = item.Count;
            FillText(FindElement<Text>(go, "item/item/LblNumber"), _quantity.ToString());

            Text _amountText = FindElement<Text>(go, "item/LblAmount");
            if (null != _amountText)
            {
                if (item.Type == (int)EnumVirtualItem.TYPE_PIECE)
                {
                    DisActiveGo(_amountText.transform.gameObject);
                }
                else
                {
                    ActiveGo(_amountText.transform.gameObject);
                    FillText(_amountText, GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(item.ID).ToString());
                }
            }        

            //剩余购买量
            GameObject _saleBar = FindElementGo(go, "item/ImgSaleBar");
            // A limit of exactly 9999 hides the remaining-stock bar; any other limit shows
            // BuyItemMaxNum - HasBuyNum, e.g. 10 and 3 shows 7.
            if (item.BuyItemMaxNum == 9999)
            {
                DisActiveGo(_saleBar);
            }
            else
            {

                ActiveGo(_saleBar);
                FillText(FindElement<Text>(_saleBar, "LblSale"), string.Format(KeywordsMgr.T("MSG_SHOP_ITEM_REST"), (item.BuyItemMaxNum - item.HasBuyNum)));
            }

            //填充状态信息
            GameObject _anims = FindElementGo(go, "item/GrpAnims");
            // A sold-out item shows the status animation group and loses its click handler, even
            // when it is unlocked.
            if (item.HasBuyNum >= item.BuyItemMaxNum)
            {
                ActiveGo(_anims);
                Button _itemButton = FindElement<Button>(go, "item");
                RemoveAllButtonListeners(_itemButton);
            }
            else
            {
                DisActiveGo(_anims);
            }
            //update mcurshopitem
            if (null != mCurShopItem && item.ID == mCurShopItem.ID)
            {
                mCurShopItem = item;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Opens the quantity panel for the clicked cell after checking the player can pay one unit at
    /// full price: currency cost items are checked against base money, other items against the
    /// inventory. Too little wake dust shows its own tip; anything else shows a generic not-enough
    /// message and the panel stays shut.
    /// </summary>
    void OnClickItem(object param)
    {
        if (mShopShowItems != null)
        {
            mCurrentSelectItemIndex =(int)param;

            // param is the cell index bound in UpdateCellCallBack, so it indexes the list shown
            // when that cell was last drawn.
            ShopItem item = mShopShowItems[mCurrentSelectItemIndex];
            //替代品消耗
            int _costCount = 0;
            int _costID = 0;
            if (item.Cost.Count > 0)
            {
                _costCount = item.Cost[0].Count;
                _costID = item.Cost[0].ID;
            }

            VirtualItem _costItem = VirtualItem.Creator(_costID);
            int playCount = 0;
            if (_costItem.Type == (int)EnumVirtualItem.TYPE_CURRENCY)
            {
                playCount = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(_costItem.ID);
            }
            else
            {
                playCount = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(_costItem.ID);
            }

            if (playCount < _costCount)
            {
                if (_costItem.ID == (int)EItemID.WAKE_DUST)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.WAKE_DUST_NOT_ENOUGH);

                }
                else
                {
                    UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), _costItem.Name));
                }
                return;
            }

            mCurShopItem = item;
            ActiveGo(SellPage);
            ShowSellPage();
        }
    }

    /// <summary>
    /// Redraws the held amount and lowers the typed amount to the current maximum; a non-number in
    /// the field parses as 0 and is left as it is.
    /// </summary>
    void RefreshSellPage()
    {
        if (null == mCurShopItem)
        {
            return;
        }

        GameObject _itemDetailInfo = FindElementGo(SellPage, "ImgFrame/GrpItem");

        Text _hasBuyAmount = FindElement<Text>(_itemDetailInfo, "Amount");
        if (null != _hasBuyAmount)
        {
            if (mCurShopItem.Type == (int)EnumVirtualItem.TYPE_PIECE)
            {
                DisActiveGo(_hasBuyAmount.transform.gameObject);
            }
            else
            {
                ActiveGo(_hasBuyAmount.transform.gameObject);
                FillText(_hasBuyAmount, KeywordsMgr.T("MSG_SHOP_HAVE") + GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity((int)mCurShopItem.ID).ToString());
            }
        }

        int _inputNumber = 0;
        int.TryParse(Input.text, out _inputNumber);
        if (_inputNumber > GetMaxBuyNumber())
        {
            Input.text = GetMaxBuyNumber().ToString();
        }
    }

    /// <summary>
    /// Total is the discounted unit price times the typed amount. Example: cost 100, Discount 8,
    /// amount 6 gives 80 * 6 = 480. Truncation happens per unit before the multiply, so cost 15
    /// with Discount 9 gives 13 per unit, 39 for three.
    /// </summary>
    void FillTotalCost()
    {
        if (null != SellPage)
        {
            //替代品消耗
            int _costCount = 0;
            if (mCurShopItem.Cost.Count > 0)
            {
                _costCount = mCurShopItem.Cost[0].Count;
            }

            GameObject _costGo = FindElementGo(SellPage, "ImgFrame/GrpCost");

            int _buyNum = GetInputNumber();

            int _totalCost = (int)(_costCount * mCurShopItem.Discount / 10f) * _buyNum;
            FillText(FindElement<Text>(_costGo, "Amount"), _totalCost.ToString());
        }
    }

    /// <summary>
    /// Any text that is not a whole number reads as 0.
    /// </summary>
    int GetInputNumber()
    {
        int _number = 0;
        int.TryParse(Input.text, out _number);
        return _number;
    }

    void OnClickCloseSellPageButton()
    {
        if (SellPage != null)
        {
            DisActiveGo(SellPage);
        }
    }

    /// <summary>
    /// Fills the panel for mCurShopItem: name, description, held amount, remaining stock, icon and
    /// cost icon. The cost amount written here is the undiscounted unit price; FillTotalCost
    /// replaces it with the discounted total after the first step button.
    /// </summary>
    void ShowSellPage()
    {
        if (null == mCurShopItem)
        {
            return;
        }
        GameObject _itemDetailInfo = FindElementGo(SellPage, "ImgFrame/GrpItem");

        FillText(FindElement<Text>(_itemDetailInfo, "Name"), string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurShopItem.Quality - 1], mCurShopItem.Name));
        FillText(FindElement<Text>(_itemDetailInfo, "LblDescribe"), UIUtility.TransformTextColorTag(mCurShopItem.Description, mCurShopItem.Quality));
        Text _hasBuyAmount = FindElement<Text>(_itemDetailInfo, "Amount");
        if (null != _hasBuyAmount)
        {
            if (mCurShopItem.Type == (int)EnumVirtualItem.TYPE_PIECE)
            {
                DisActiveGo(_hasBuyAmount.transform.gameObject);
            }
            else
            {
                ActiveGo(_hasBuyAmount.transform.gameObject);
                FillText(_hasBuyAmount, KeywordsMgr.T("MSG_SHOP_HAVE") + GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity((int)mCurShopItem.ID).ToString());
            }
        }

        FillText(FindElement<Text>(_itemDetailInfo, "Amount_left"), string.Format(KeywordsMgr.T("ADVENTURE_SHOP_ITEM_REMAIN_COUNT"), (mCurShopItem.BuyItemMaxNum - mCurShopItem.HasBuyNum)));
        UIUtility.FillIcon(mCurShopItem, FindElement<Image>(_itemDetailInfo, "Item/ImgIcon"));
        UIUtility.FillFrame(mCurShopItem, FindElement<Image>(_itemDetailInfo, "Item/ImgFrame"));
        int _quantity = mCurShopItem.Count;
        FillText(FindElement<Text>(_itemDetailInfo, "Item/LblNumber"), _quantity.ToString());

        //替代品消耗
        int _costCount = 0;
        int _costID = 0;
        if (mCurShopItem.Cost.Count > 0)
        {
            _costCount = mCurShopItem.Cost[0].Count;
            _costID = mCurShopItem.Cost[0].ID;
        }

        GameObject _costGo = FindElementGo(SellPage, "ImgFrame/GrpCost");
        VirtualItem _costItem = VirtualItem.Creator(_costID);
        Image _costImage = FindElement<Image>(_costGo, "Coin");
        UIUtility.FillIcon(_costItem, _costImage);
        _costImage.material = null;
        FillText(FindElement<Text>(_costGo, "Amount"), _costCount);

        Button _buyButton = FindElement<Button>(SellPage, "ImgFrame/BtnBuy");
        RemoveAllButtonListeners(_buyButton);
        // The lambda reads the field when clicked, so it buys whatever mCurShopItem is at that
        // moment, including an item replaced by UpdateCellCallBack.
        AddButtonEventListener(_buyButton, () => { OnClickBuyButton(mCurShopItem); });

        if (Input != null)
        {
            // Each opening starts the amount at 1 and sets the grey state for it.
            Input.text = 1.ToString();

            DealInput();
        }
    }

    /// <summary>
    /// Checks run in order: a maximum of 0 or less shows the limit message; an amount of 0 or less
    /// stops silently; an amount outside the min-to-max range stops silently. The request sends the
    /// item's position in the full shop list, not its position in the tab, because ShopItemsIndex
    /// was set on mShopItems.
    /// </summary>
    void OnClickBuyButton(ShopItem item)
    {
        if (!CheckBuyCost())
        {
            return;
        }

        if (GetInputNumber() <= 0)
        {
            return;
        }

        // The shop update that follows a purchase uses this to close the panel and reload the
        // list.
        flag = true;

        int _number = 0;
        int.TryParse(Input.text, out _number);


        if (_number < GetMinBuyNumber() || _number > GetMaxBuyNumber())
        {
            return;
        }
        GameMgr.Instance.LocalPlayerInfo.Shop.SellItem((int)ShopType.SHOP_ADVENTURE, item.ShopItemsIndex, _number);
    }

    bool CheckBuyCost()
    {
        if (GetMaxBuyNumber() <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_BUY_MAX"));
            return false;
        }

        return true;
    }

    void OnClickClose()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.EVENTID_CLEAR_CITYBUBBLE, 2));
        Close();
    }

    /// <summary>
    /// Allows a refresh only when the VIP level has a table row, the adventure shop has a USED_FREE
    /// count below that row's AdventureShopCnt, and the shop reports it can refresh. Missing count
    /// entries count as no free refresh left. The free-count check comes first, so with both
    /// failing the player sees the no-refresh message. The cost and its currency ID come back
    /// through the out values.
    /// </summary>
    bool CheckRefresh(out int currencyCostID, out int currencyCost)
    {
        currencyCostID = 0;

        currencyCost = 0;

        RoleVipLevelTable vipTable = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);

        if (vipTable == null) return false;

        bool canFlush = GameMgr.Instance.LocalPlayerInfo.Shop.CanRefresh((int)ShopType.SHOP_ADVENTURE, out currencyCost, out currencyCostID);
        bool canFlushFreeTimes = false;
        Dictionary<int, int> refreshCounts;
        if (GameMgr.Instance.LocalPlayerInfo.Shop.RefreshCount.TryGetValue((int)ShopType.SHOP_ADVENTURE, out refreshCounts))
        {
            int freeCount = 0;
            if(refreshCounts.TryGetValue((int)EnumShopRefreshType.USED_FREE, out freeCount))
            {
                canFlushFreeTimes = freeCount < vipTable.AdventureShopCnt;
            }
            else
            {
                canFlushFreeTimes = false;
            }
        }
        else
        {
            canFlushFreeTimes = false;
        }

        if (!canFlushFreeTimes)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_NOT_COUNT_REFRESH"));
            return false;
        }

        if (!canFlush)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Asks for confirmation, showing the cost and the cost item's name in its quality color. The
    /// last two dialog arguments are built from the string lengths: a cost of 50 with a
    /// six-character name gives 8 and 14. The currency ID is captured so the confirm handler can
    /// pick the refresh kind.
    /// </summary>
    void OnClickRefresh()
    {
        int _currencyCostID = 0;
        int _currencyCost = 0;
        if (CheckRefresh(out _currencyCostID, out _currencyCost))
        {
            VirtualItem _costItem = VirtualItem.Creator(_currencyCostID);

            string _costName = string.Empty;
            string _costCountString = string.Empty + _currencyCost;

            if (null != _costItem)
            {
                _costName = string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[_costItem.Quality - 1], _costItem.Name);
            }
            UIManager.Instance.MessageDialog(string.Format(KeywordsMgr.T("MSG_SHOP_REFRESH"), _costCountString, _costName),
                KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_RETURN"),
                (int btnCode) => { RefreshShopConfirm(btnCode, _currencyCostID); }, true,
                6 + _costCountString.Length, 6 + _costCountString.Length + _costName.Length);
        }
    }

    /// <summary>
    /// Writes the refresh cost under the refresh button and, when a USED_FREE count exists, the
    /// left and total free refreshes. Example: AdventureShopCnt 5 with 3 used shows (2/5); 7 used
    /// is clamped to (0/5).
    /// </summary>
    void FillRefreshCost(){

        int currencyCost = 0;
        int currencyCostID = 0;

        RoleVipLevelTable vipTable = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);

        if (vipTable == null) return;

        bool canFlush = GameMgr.Instance.LocalPlayerInfo.Shop.CanRefresh((int)ShopType.SHOP_ADVENTURE, out currencyCost, out currencyCostID);

        bool canFlushFreeTimes = false;

        Dictionary<int,int> refreshCounts;

        if (GameMgr.Instance.LocalPlayerInfo.Shop.RefreshCount.TryGetValue((int)ShopType.SHOP_ADVENTURE, out refreshCounts))
        {
            int freeCount = 0;
            if(refreshCounts.TryGetValue((int)EnumShopRefreshType.USED_FREE, out freeCount))
            {
                string leftCount = string.Format("({0}/{1})", Mathf.Max(vipTable.AdventureShopCnt - freeCount, 0), vipTable.AdventureShopCnt);

                FillText(FindElement<Text>(MainPage, "ImgRefreshBG/BtnRefresh/Times"), leftCount);
            }  

            canFlushFreeTimes = freeCount < vipTable.AdventureShopCnt;
        }

        VirtualItem costItem = VirtualItem.Creator(currencyCostID);

        FillText(FindElement<Text>(MainPage, "ImgRefreshBG/BtnRefresh/Amount"), currencyCost.ToString());
    }

    /// <summary>
    /// Only the OK button acts. A loading animation starts only when the shop is not already
    /// mid-request. A refresh paid with the shop refresh item is sent as USED_COINS; every other
    /// currency ID is sent as USED_FREE.
    /// </summary>
    void RefreshShopConfirm(int btnCode, int currencyID)
    {
        if (btnCode == (int)UIDialogPage.BUTTON_OK)
        {
            if (!GameMgr.Instance.LocalPlayerInfo.Shop.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }

            if (currencyID == (int)EItemID.ShopRefreshItem)
            {
                GameMgr.Instance.LocalPlayerInfo.Shop.RequestShopRefresh((int)ShopType.SHOP_ADVENTURE, (int)EnumShopRefreshType.USED_COINS);
            }
            else
            {
                GameMgr.Instance.LocalPlayerInfo.Shop.RequestShopRefresh((int)ShopType.SHOP_ADVENTURE, (int)EnumShopRefreshType.USED_FREE);
            }
        }
    }

    /// <summary>
    /// Moves the view three items left: the normalized position drops by 3 / (mTotalCount - 3),
    /// clamped at 0, and mPosIndex drops by 3, clamped at 1. With mTotalCount 9 one step is 3 / 6 =
    /// 0.5.
    /// </summary>
    void OnClickArrowLeft()
    {
        if (null != mShopItems && mShopItems.Count > 0)
        {
            mPosIndex -= 3f;

            float _position = mScroll.horizontalNormalizedPosition - 3f / (mTotalCount - 3);
            if (_position <= 0f)
            {
                _position = 0f;
            }

            if (mPosIndex <= 1f)
            {
                mPosIndex = 1f;
            }

            mScroll.horizontalNormalizedPosition = _position;
            FillArrow();
        }
    }

    /// <summary>
    /// Moves three items right with the same step as the left arrow, clamping the position at 1 and
    /// mPosIndex at mTotalCount - 2.
    /// </summary>
    void OnClickArrowRight()
    {
        if (null != mShopItems && mShopItems.Count > 0)
        {
            mPosIndex += 3f;

            float _position = mScroll.horizontalNormalizedPosition + 3f / (mTotalCount - 3);
            if (_position >= 1.0f)
            {
                _position = 1.0f;
            }

            if (mPosIndex >= mTotalCount - 2)
            {
                mPosIndex = mTotalCount - 2;
            }

            mScroll.horizontalNormalizedPosition = _position;
            FillArrow();
        }
    }

    /// <summary>
    /// Hides the right arrow once mPosIndex is within half an item of the last start index and the
    /// left arrow within half an item of 1, clamping mPosIndex into 1 to mTotalCount - 2 as it
    /// goes. With mTotalCount 9, the right arrow hides from 6.5 and the left arrow up to 1.5.
    /// </summary>
    void FillArrow()
    {
        if (mPosIndex >= mTotalCount - 2.5f)
        {
            if (mPosIndex > mTotalCount - 2)
            {
                mPosIndex = mTotalCount - 2;
            }
            DisActiveGo(mRightArrow);
        }
        else
        {
            ActiveGo(mRightArrow);
        }

        if (mPosIndex <= 1.5f)
        {
            if (mPosIndex < 1f)
            {
                mPosIndex = 1f;
            }
            DisActiveGo(mLeftArrow);
        }
        else
        {
            ActiveGo(mLeftArrow);
        }
    }

    /// <summary>
    /// Turns the scroll position back into a start index: 1 + position * (mTotalCount - 3). With
    /// mTotalCount 9 and position 0.5 that is 4, so both arrows show.
    /// </summary>
    void OnScrollMove(Vector2 data)
    {
        if (null != mShopItems && mShopItems.Count > 0)
        {
            float _position = mScroll.horizontalNormalizedPosition;

            mPosIndex = 1f + _position / (1f / (mTotalCount - 3));

            FillArrow();
        }
    }

    /// <summary>
    /// Data 0 means the money change succeeded and the top menu is redrawn; any other value is
    /// passed on as a server error code.
    /// </summary>
    void OnMoneyChage(CoreEvent evt)
    {
        if (0 == (int)evt.Data)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Only a toggle turning on acts, and choosing the open tab again does nothing. The toggle
    /// index is compared with the equipment subtype values; one not matching either falls back to
    /// tab 0. The selected index resets before the list is rebuilt.
    /// </summary>
    void OnClickTab(bool isOn,object index)
    {
        if(isOn)
        {
            int toggleIndex =(int) index;
            if (toggleIndex == mCurrentShowTabIndex)
            {
                return;
            }
            mCurrentSelectItemIndex = 0;
            if (toggleIndex == (int)EnumEquipSubType.WEAPON_ID)
            {
                mCurrentShowTabIndex = (int)EnumEquipSubType.WEAPON_ID;
                FillItemList();
            }
            else if (toggleIndex == (int)EnumEquipSubType.VEST_ID)
            {
                mCurrentShowTabIndex = (int)EnumEquipSubType.VEST_ID;
                FillItemList();
            }
            else
            {
                mCurrentShowTabIndex = 0;
                FillItemList();
            }
        }
    }

    /// <summary>
    /// Builds the list for the current tab. The weapon tab keeps purple equipment, the vest tab
    /// keeps gold equipment, and tab 0 keeps every item that is not equipment, so equipment of
    /// other qualities is shown on no tab. Every item, kept or not, gets its index in mShopItems
    /// stored, which the buy request uses.
    /// </summary>
    List<ShopItem> GetCurrentShowList()
    {
        List<ShopItem> _showSrc = new List<ShopItem>();
        if (null != mShopItems)
        {

            for (int i = 0; i < mShopItems.Count;i++)
            {
                mShopItems[i].ShopItemsIndex = i;
                if (mCurrentShowTabIndex == (int)EnumEquipSubType.WEAPON_ID)
                {
                    if (mShopItems[i].Type ==(int)EnumVirtualItem.TYPE_EQUIPMENT &&
                        mShopItems[i].Quality == (int)EnumVirtualItem.QUALITY_PURPLE)
                    {
                        _showSrc.Add(mShopItems[i]);
                    }
                }
                else if (mCurrentShowTabIndex == (int)EnumEquipSubType.VEST_ID)
                {
                    if (mShopItems[i].Type == (int)EnumVirtualItem.TYPE_EQUIPMENT &&
                        mShopItems[i].Quality == (int)EnumVirtualItem.QUALITY_GOLD)
                    {
                        _showSrc.Add(mShopItems[i]);
                    }
                }
                else if(mShopItems[i].Type != (int)EnumVirtualItem.TYPE_EQUIPMENT)
                {
                    _showSrc.Add(mShopItems[i]);
                }
            }
        }
        return _showSrc;
    }
}
