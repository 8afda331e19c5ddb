/// <summary>
/// Shows the shop list of type ShopData.TypeBox as a looping horizontal row of cells, plus a
/// purchase popup for the item the player picks. InitializePage caches the UI nodes, registers for
/// the shop-list event and requests the list. When the event arrives, OnShopDataGot reloads the
/// items from the local player's shop data and refills the row and the owned-count label. The
/// scroll rect builds each cell through OnUpdateGemItemCellData, and each cell's button passes its
/// index to OnClickItem. OnClickItem checks the first cost entry against the player's holdings,
/// stores the item in mCurShopItem and opens the popup, whose buy button calls OnBtnBuy with that
/// same index. Dispose unregisters the listener and drops the cached references.
/// </summary>
public class UIExchangeGemPage : UIBasePage 
{ 
	/// <summary>
	/// Cached from GameMgr in InitializePage. Its Shop and Inventory are read by the refresh
	/// methods, and Dispose clears it.
	/// </summary>
	private LocalPlayerInfoData mPlayerData;
	private UnityEngine.GameObject mRoot;
	/// <summary>
	/// The list the scroll rect renders: totalCount comes from its Count and the cell callback
	/// indexes into it, so it must be replaced before the cells are refreshed.
	/// </summary>
	private System.Collections.Generic.List<ShopItem> mShopItems;
	private ShopData mShop;
	/// <summary>
	/// Set by OnClickItem just before ShowSellPage. ShowSellPage, RefreshSellPage and
	/// FillInfoBottom all read it.
	/// </summary>
	private ShopItem mCurShopItem;

    // 道具兑换界面
    // tool exchange page
    private UnityEngine.GameObject ExChangePart;
    private UnityEngine.GameObject ExchangeContent;
    private UnityEngine.GameObject ExchangeContainer;
    private UnityEngine.GameObject ExchangeOrige;
    private UnityEngine.GameObject OperateGo;
    private UnityEngine.GameObject SellPage;
    private UnityEngine.UI.LoopHorizontalScrollRect mGemItemListScrollRect;
    private UnityEngine.UI.InputField mInput;
    /// <summary>
    /// The greyed and normal materials are swapped onto the plus and minus button images by
    /// FillInfoBottom to show which steps are allowed.
    /// </summary>
    private UnityEngine.Material mGreyMaterial;
    private UnityEngine.Material mMaterial;
    /// <summary>
    /// Upper quantity bound used only for greying the add buttons. With its value of 1 and a
    /// quantity of 1, both add buttons end up grey.
    /// </summary>
    private int mMaxNum = 1;

    // 注册界面创建方法
    // register page creator method
    public static UIBasePage Creator()
    {
        // The page lives as a component on UIManager's object. The bundle entry names the same
        // TreasureChangeUIPage node that InitializePage looks up as its root.
        var page = UIManager.Instance.gameObject.AddComponent<UIExchangeGemPage>();
        page.PageID = UIPageIDs.PAGE_ID_EXCHANGE_GEM;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/treasure:TreasureChangeUIPage" };
        return page;
    }

    // 预留接口方法
    // reserved interface method
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    // 初始化界面
    // initialize page
    public override void InitializePage()
    {
        base.InitializePage();

        // Registered before any request is sent so the reply is caught. Dispose removes the same
        // handler.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_SHOP_LIST_INFO, OnShopDataGot);
        this.mRoot = FindElementGo("TreasureChangeUIPage");
        SellPage = FindElementGo(mRoot, "GrpSell");
        // Without GrpSell the method stops here: the listener stays registered, but the list, the
        // scroll rect callback and the request from this method are never set up.
        if (SellPage == null)
            return;

        // The popup starts hidden and only OnClickItem shows it again.
        DisActiveGo(SellPage);

        var btnClose = FindElement<UnityEngine.UI.Button>(SellPage, "ImgFrame/BtnClose");
        if (btnClose != null)
            AddButtonEventListener(btnClose, OnClickCloseSellPageButton);

        this.OperateGo = FindElementGo(this.mRoot, "GrpSell/ImgFrame/ImgOperateInfoBG");

        this.mGreyMaterial = UnityEngine.Resources.Load<UnityEngine.Material>("Res/UI/Material/SpritesGreyMaterial");
        // Taken from the minus button image at start-up so the buttons' own look can be restored
        // after they were greyed.
        this.mMaterial = FindElement<UnityEngine.UI.Image>(this.OperateGo, "BtnMinus/Image").material;

        this.mPlayerData = GameMgr.Instance.LocalPlayerInfo;

        // Looked up by the same name as mRoot, so both fields refer to the same node.
        this.ExChangePart = FindElementGo("TreasureChangeUIPage");
        this.ExchangeContent = FindElementGo(this.ExChangePart, "ContentPanel");
        this.ExchangeContainer = FindElementGo(this.ExchangeContent, "ScrollRectContent/GridItemContent");
        this.ExchangeOrige = FindElementGo(this.ExchangeContent, "Item0");
        // The Item0 template stays hidden. FillItemList returns early if it was not found.
        VisibleGO(this.ExchangeOrige, false);

        this.mGemItemListScrollRect = FindElement<UnityEngine.UI.LoopHorizontalScrollRect>(this.ExchangeContent, "ScrollRectContent");
        // The scroll rect calls this for each cell it shows, passing the cell object and its data
        // index.
        this.mGemItemListScrollRect.CellCallback = this.OnUpdateGemItemCellData;

        //将兑换界面放到最外层
        //put tool exchange on the outermost layer
        this.ExChangePart.transform.SetAsLastSibling();

        //关闭按钮的点击事件
        //click event of close button
        var btnCloseExchange = FindElement<UnityEngine.UI.Button>(this.ExchangeContent, "BtnClose");
        AddButtonEventListener(btnCloseExchange, OnClickCloseExchange);

        // 头部店铺数据的填充
        // filling in data for the head shop
        mShop = this.mPlayerData.Shop;
        // The shop may already hold cached items, in which case the row fills at once. If the
        // result is null, filling waits for the shop-list event.
        this.mShopItems = this.mShop.GetShopItems(ShopData.TypeBox);
        if (this.mShopItems != null)
        {
            FillItemList();
        }

        // Sends the list request, whose reply triggers OnShopDataGot.
        FillExcahngePart();
    }

    public override void FillContent()
    {
        base.FillContent();
        // Issues a list request of its own in addition to the one from FillExcahngePart, so one
        // opening can trigger OnShopDataGot more than once.
        this.mPlayerData.Shop.RequestShopList(ShopData.TypeBox);
        Show();
    }

    // 兑换商店合成部分
    // tool exchange shop synthesis part
    private void FillExcahngePart()
    {
        // The loading animation is shown only when the returned id is 0. Its handle is kept in
        // mAnimActionId so OnShopDataGot can clear it.
        int requestId = this.mShop.RequestShopList(ShopData.TypeBox);
        if (requestId == 0)
            this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
    }

    // 兑换商店合成部分的填充
    // filling of tool exchange shop synthesis part
    private void FillItemList()
    {
        // Rebuilds the row from mShopItems and refreshes the currency header. It runs at start-up
        // when cached data exists and after every shop-list reply.
        if (this.ExChangePart == null)
            return;

        LocalPlayerInfoData buyPlayer = GameMgr.Instance.LocalPlayerInfo;
        //获得预置体
        //get prefab
        if (this.ExchangeOrige==null)
            return;

        System.Collections.Generic.List<ShopItem> exchange = buyPlayer.Shop.GetShopItems(ShopData.TypeBox);
        // Reset, then the new count, then RefreshCells: the refresh calls OnUpdateGemItemCellData
        // for each visible index, so the count must already match mShopItems. A null list gives 0
        // cells.
        mGemItemListScrollRect.Reset();
        mGemItemListScrollRect.totalCount = (mShopItems == null)?0:mShopItems.Count;
        mGemItemListScrollRect.RefreshCells();

        //物品图标
        //item icon
        UnityEngine.UI.Image goodsIcon = FindElement<UnityEngine.UI.Image>(this.ExchangeContent, "GrpCurrency/ImgCurrency");
        UIUtility.FillCurrency((int)EItemID.WAKE_DUST, goodsIcon);
        if (goodsIcon != null)
            goodsIcon.raycastTarget = true;

        // An existing button is reused after its listeners are cleared, so repeated refreshes do
        // not stack click handlers on the currency icon.
        UnityEngine.UI.Button btnRollerBuyIcon = goodsIcon.gameObject.GetComponent<UnityEngine.UI.Button>();
        if (btnRollerBuyIcon == null)
        {
            btnRollerBuyIcon = goodsIcon.gameObject.AddComponent<UnityEngine.UI.Button>();
        }
        else
        {
            RemoveAllButtonListeners(btnRollerBuyIcon);
        }
        AddButtonEventListener(btnRollerBuyIcon, (tempbtn) =>
        {
            OnCilckShowItemInfo(tempbtn, (int)EItemID.WAKE_DUST);
        });

        UnityEngine.UI.Text HeadID = FindElement<UnityEngine.UI.Text>(this.ExchangeContent, "GrpCurrency/LblCurrencyNum");
        // The header number shows the player's WakeDust.
        FillText(HeadID, buyPlayer.WakeDust);

        ActiveGo(ExChangePart);
    }

    // 兑换商店合成某项的填充
    // filling for a certain item in the tool exchange shop
    private void FillItem(ShopItem item, UnityEngine.GameObject go)
    {
        // Fills one cell's name, icon, frame, count and first-cost price from a shop item. Without
        // a cost entry the price shown is 0.
        var itemGo = FindElementGo(go, "item");

        var name = FindElement<UnityEngine.UI.Text>(itemGo, "LblItemName");
        FillText(name, item.Name);

        var icon = FindElement<UnityEngine.UI.Image>(itemGo, "item/ImgShadow/ImgIcon");
        UIUtility.FillIcon(item, icon);

        icon = FindElement<UnityEngine.UI.Image>(itemGo, "item/ImgFrame");
        UIUtility.FillFrame(item, icon);

        name = FindElement<UnityEngine.UI.Text>(itemGo, "LblNumber");
        FillText(name, item.Count);

        int price = item.Cost.Count > 0 ? item.Cost[0].Count : 0;
        name = FindElement<UnityEngine.UI.Text>(itemGo, "GrpAnims/GrpCost/LblPrice");
        FillText(name, price);

        icon = FindElement<UnityEngine.UI.Image>(itemGo, "GrpAnims/GrpCost/ImgCurrencyIcon");
        UIUtility.FillIcon(1, icon);
    }

    // 兑换商店合成物品栏的按钮点击事件
    // click event of button in inventory of tool exchange shop
    private void OnClickItem(System.Object param)
    {          
        // 判断道具是否充足
        // determine if there are enough props
        LocalPlayerInfoData buyPlayer = GameMgr.Instance.LocalPlayerInfo;
        // Re-reads the list from the shop instead of using mShopItems. param is the boxed cell
        // index supplied by OnUpdateGemItemCellData.
        System.Collections.Generic.List<ShopItem> exchange = buyPlayer.Shop.GetShopItems(ShopData.TypeBox);
        if (exchange != null)
        {
            //物品购买按钮点击事件
            //item purchase button click event
            var item = exchange[(int)param];
            int price = 0;
            int costId = 0;
            // With no cost entry, price and costId both stay 0.
            if (item.Cost.Count > 0)
            {
                price = item.Cost[0].Count;
                costId = item.Cost[0].ID;
            }

            VirtualItem vItem = VirtualItem.Creator(costId);
            int curCount = 0;
            // A VirtualItem of Type 1 is counted through GetBaseMoney. Every other type is counted
            // as an inventory quantity.
            if (vItem.Type == 1)
                curCount = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(vItem.ID);
            else
                curCount = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(vItem.ID);

            // Example: price 50 while holding 30 shows a tip and returns, so mCurShopItem is
            // unchanged and the popup stays hidden.
            if (curCount < price)
            {
                // ID 26 gets its own tip. Every other ID gets a generic message containing the
                // item's name.
                if (vItem.ID == 26)
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.WAKE_DUST_NOT_ENOUGH);
                else
                    UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("SOMETHING_NOT_ENOUGH"), vItem.Name));

                return;
            }

            // Must be stored before ShowSellPage, which reads mCurShopItem throughout.
            mCurShopItem = item;
            ShowSellPage((int)param);
            ActiveGo(SellPage);
        }

    }

    //购买界面的样式展示
    //display of style on purchase screen
    private void ShowSellPage(int index)
    {
        // Lays out the popup for mCurShopItem: icon, name, description and owned count, then the
        // buy handler for this index, then the bottom price.
        int showType = GetItemShowType(mCurShopItem);
        UnityEngine.GameObject sellPage = FindElementGo(this.mRoot, "GrpSell");

        var payPart = FindElementGo(sellPage, "ImgFrame/GrpCost");
        UnityEngine.GameObject sellOpeGo = FindElementGo(sellPage, "ImgFrame/ImgOperateInfoBG");
        // The quantity controls are hidden and the cost group is moved to a fixed anchored
        // position. The Vector3 is converted to Vector2, which drops z.
        DisActiveGo(sellOpeGo);
        payPart.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector3(8.6f, -73f);
        UnityEngine.GameObject opeGo = FindElementGo(sellPage, "ImgFrame/ImgOperateInfoBG");
        this.mInput = FindElement<UnityEngine.UI.InputField>(opeGo, "ImgSellNumBG");
        var input = FindElement<UnityEngine.UI.Text>(opeGo, "ImgSellNumBG/LblSellNum");

        // 显示数量默认为一
        // 1 as default if displayed quantity
        if (this.mInput != null)
            this.mInput.text = "1";

        // 物品信息
        // item informations
        UnityEngine.GameObject bagItem = FindElementGo(sellPage, "ImgFrame/GrpItem");
        var iconItem = FindElement<UnityEngine.UI.Image>(bagItem, "Item/ImgIcon");
        var imgQuality = FindElement<UnityEngine.UI.Image>(bagItem, "Item/ImgFrame");
        var imgCorner = FindElement<UnityEngine.UI.Image>(bagItem, "Item/ImgCorner");
        var SpecialName = FindElement<UnityEngine.UI.Text>(bagItem, "LblDescribeSpecial");
        var nameItem = FindElement<UnityEngine.UI.Text>(bagItem, "Name");
        var numberItem = FindElement<UnityEngine.UI.Text>(bagItem, "Item/LblNumber");
        var amountItem = FindElement<UnityEngine.UI.Text>(bagItem, "Amount");
        var describeItem = FindElement<UnityEngine.UI.Text>(bagItem, "LblDescribe");

        UIUtility.FillIcon(mCurShopItem, iconItem);
        UIUtility.FillFrame(mCurShopItem, imgQuality);

        // 物品属性显示
        // item attribute display
        if (iconItem != null)
        {
            iconItem.raycastTarget = true;
            UnityEngine.UI.Button btnIconItem = iconItem.GetComponent<UnityEngine.UI.Button>();
            if (btnIconItem == null)
            {
                btnIconItem = iconItem.gameObject.AddComponent<UnityEngine.UI.Button>();
            }
            // Listeners are cleared on every open so the icon only reacts for the current item.
            RemoveAllButtonListeners(btnIconItem);
            AddButtonEventListener(btnIconItem, OnClickIcon, mCurShopItem);
        }

        // The colour is chosen by Quality - 1, so Quality 1 uses the first entry of ColorQualitiy.
        FillText(nameItem, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurShopItem.Quality - 1],mCurShopItem.Name));
        FillText(describeItem, UIUtility.TransformTextColorTag(mCurShopItem.Description, mCurShopItem.Quality));

        if (numberItem != null)
        {
            ActiveGo(numberItem.gameObject);
            FillText(numberItem, mCurShopItem.Count.ToString());
        }


        RefreshSellPage();

        // GetItemShowType decides the layout: 0 hides the corner mark and the special label, any
        // other value shows them.
        if (showType == 0)
        {
            if (imgCorner != null)
                DisActiveGo(imgCorner.gameObject);

            if (SpecialName != null)
                DisActiveGo(SpecialName.gameObject);
        }
        else
        {
            if (imgCorner != null)
                ActiveGo(imgCorner.gameObject);

            if (SpecialName != null)
                ActiveGo(SpecialName.gameObject);
        }

        // 右下角购买
        // bottom right purchase
        var btnBuy = FindElement<UnityEngine.UI.Button>(sellPage, "ImgFrame/BtnBuy");
        // Without clearing, the buy handler of a previously opened item would also fire. The
        // lambda captures this call's index.
        RemoveAllButtonListeners(btnBuy);

        AddButtonEventListener(btnBuy, () =>
        {
            OnBtnBuy(mCurShopItem, index);
        });

        //底部价格信息填充
        //price information filling of bottom
        FillInfoBottom();
    }

    //出售界面的刷新
    //screen refreshing，for sale
    private void RefreshSellPage()
    {
        // The null guard matters because OnShopDataGot calls this before any item has been picked.
        if (mCurShopItem != null)
        {
            var tmpLblSell = FindElement<UnityEngine.UI.Text>(this.mRoot, "GrpSell/ImgFrame/GrpItem/Amount");

            ActiveGo(tmpLblSell.gameObject);
            // Counts the inventory quantity for the shop item's ID and shows it after the
            // localized MSG_SHOP_HAVE text.
            int i = mPlayerData.Inventory.GetItemQuantity(mCurShopItem.ID);
            FillText(tmpLblSell, KeywordsMgr.T("MSG_SHOP_HAVE") + i);
        }

    }

    //底部的价格显示
    //price display at bottom
    private void FillInfoBottom()
    {
        UnityEngine.GameObject sellPage = FindElementGo(this.mRoot, "GrpSell");
        UnityEngine.GameObject payPart = FindElementGo(sellPage, "ImgFrame/GrpCost");
        UnityEngine.UI.Text showPrice = FindElement<UnityEngine.UI.Text>(payPart, "Amount");

        int sellPrice = 0;
        int purPrice = 0;
        int orige = 0;
        int costId = 0;
        if (mCurShopItem.Cost.Count > 0)
        {
            orige = mCurShopItem.Cost[0].Count;
            costId = mCurShopItem.Cost[0].ID;
        }

        // 折扣
        // discount
        purPrice = (int)(orige * mCurShopItem.Discount / 10f);

        sellPrice = purPrice;

        UnityEngine.UI.Image coin = FindElement<UnityEngine.UI.Image>(payPart, "Coin");
        UIUtility.FillSpesialIcon(costId,coin);
        UnityEngine.UI.Image imgBtnBuy = FindElement<UnityEngine.UI.Image>(sellPage, "ImgFrame/BtnBuy");

        // The amount text and currency icon are refilled only when the cost currency is
        // EItemID.WAKE_DUST.
        if (costId == (int)EItemID.WAKE_DUST)
        {
            FillText(showPrice, sellPrice);

            UIUtility.FillCurrency((int)EItemID.WAKE_DUST, coin);
        }

        // Falls back to the common gold icon when no sprite was assigned above.
        if (coin.sprite == null)
        {
            FillImage(coin, "res/atlas_common", "icon_gold");
        }

        var opeGo = FindElementGo(sellPage, "ImgFrame/ImgOperateInfoBG");
        UnityEngine.UI.Image btnAddImage = FindElement<UnityEngine.UI.Image>(opeGo, "BtnAdd/Image");
        UnityEngine.UI.Image btnAddTenImage = FindElement<UnityEngine.UI.Image>(opeGo, "BtnAddTen/Image");
        UnityEngine.UI.Image btnMinusImage = FindElement<UnityEngine.UI.Image>(opeGo, "BtnMinus/Image");
        UnityEngine.UI.Image btnMinusTenImage = FindElement<UnityEngine.UI.Image>(opeGo, "BtnMinusTen/Image");
        int quantity = 1;

        if (this.mInput != null)
        {
            // If the text does not parse as a number, every button keeps its current material.
            if (int.TryParse(this.mInput.text, out quantity))
            {
                // Example: quantity 5 greys minus-ten and keeps minus normal, quantity 1 greys
                // both, and quantity 15 keeps both normal.
                if (quantity <= 10)
                {
                    btnMinusTenImage.material = mGreyMaterial;

                    if (quantity <= 1)
                        btnMinusImage.material = mGreyMaterial;
                    else
                        btnMinusImage.material = mMaterial;
                }
                else
                {
                    btnMinusImage.material = mMaterial;
                    btnMinusTenImage.material = mMaterial;
                }

                // The add buttons are judged against mMaxNum. Add-ten greys once fewer than 10
                // steps remain, and add greys at the limit.
                if (quantity > mMaxNum - 10)
                {
                    btnAddTenImage.material = mGreyMaterial;

                    if (quantity >= mMaxNum)
                        btnAddImage.material = mGreyMaterial;
                    else
                        btnAddImage.material = mMaterial;
                }
                else
                {
                    btnAddTenImage.material = mMaterial;
                    btnAddImage.material = mMaterial;
                }
            }
        }
    }

    private void OnClickIcon(UnityEngine.UI.Button btn, System.Object param)
    {
        // param is cast to VirtualItem, and the detail panel is placed against the clicked
        // button's RectTransform.
        VirtualItem heroItem = (VirtualItem)param;
        UIMessage.Instance.ShowDetailInfo(heroItem, btn.GetComponent<UnityEngine.RectTransform>(), 1f);
    }

    // 兑换界面购买按钮
    // buy button in tool exchange page
    private void OnBtnBuy(ShopItem item, int index)
    {
        int orige = 0;
        int purPrice = 0;
        int costId = 0;

        if (item.Cost.Count > 0)
        {
            orige = item.Cost[0].Count;
            costId = item.Cost[0].ID;
        }

        // Same tenths discount as FillInfoBottom, so the checked price matches the displayed one.
        purPrice = (int)(orige * item.Discount / 10f);

        // Each known currency id is checked against its own balance and shows its own prompt when
        // short. Any other costId returns without sending a purchase.
        if (costId == 1)
        {
            if (mPlayerData.Gold < purPrice)
            {
                UITipsMgr.Instance.ShowBuyGoldDlg(false);
                return;
            }
        }
        //元宝
        // yuanbao
        else if (costId == 2)
        {
            if (mPlayerData.Credit < purPrice)
            {
                UITipsMgr.Instance.ShowPayDlg(1, -1);
                return;
            }
        }
        //荣誉
        else if (costId == 9)
        {
            if (mPlayerData.ArenaCoin < purPrice)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.HONOUR_NOT_ENOUGH);
                return;
            }
        }
        //军团贡献
        // guild contribution
        else if (costId == 6)
        {
            if (mPlayerData.AlliCoin < purPrice)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.PRESTIGE_NOT_ENOUGH);
                return;
            }
        }
        else if (costId == 26)
        {
            if (mPlayerData.WakeDust < purPrice)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.WAKE_DUST_NOT_ENOUGH);
                return;
            }
        }
        else
        {
            return;
        }

        // The purchase is sent with the shop type, the cell index from the row and the item's
        // Count.
        mShop.SellItem(ShopData.TypeBox, index, item.Count);
    }

    /// <summary>
    /// Returns 0 for every item, so ShowSellPage always takes the branch that hides the corner mark
    /// and special label.
    /// </summary>
    private int GetItemShowType(ShopItem item)
    {
        int showType = 0;
        return showType;
    }

    // 兑换商店收到信息后的刷新问题
    // refreshing after Tool Exchange Shop receives information
    private void OnShopDataGot(CoreEvent evt)
    {
        // Dispatches the gem-consume-change event with 0, then clears the loading animation
        // started by FillExcahngePart.
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_CONSUME_CHANGE, 0));
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        // A null result leaves the previous list and cells in place.
        mShopItems = mShop.GetShopItems(ShopData.TypeBox);
        if (mShopItems != null)
        {
            FillItemList();
            RefreshSellPage();
        }
    }

    public override void Dispose()
    {
        // The guard makes the listener removal and base.Dispose run only once.
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_SHOP_LIST_INFO, OnShopDataGot);
        mRoot = null;
        ExChangePart = null;
        ExchangeContent = null;
        ExchangeContainer = null;
        ExchangeOrige = null;

        OperateGo = null;
        SellPage = null;
        mGemItemListScrollRect = null;
        mInput = null;
        mGreyMaterial = null;
        mMaterial = null;

        mPlayerData = null;
        mShop = null;
        mShopItems = null;

        base.Dispose();
    }

    private void OnUpdateGemItemCellData(UnityEngine.GameObject go, int idx)
    {
        // Indexes outside mShopItems leave the cell untouched.
        if (idx < 0 || idx >= mShopItems.Count)
        {
            return;
        }

        var item = mShopItems[idx];

        // The cell object is renamed after its data index.
        go.name = "item" + idx;

        //物品购买按钮点击事件
        //item purchase button click event
        UnityEngine.UI.Button btn = this.FindElement<UnityEngine.UI.Button>(go, "item");
        RemoveAllButtonListeners(btn);
        // The index is boxed as the click parameter that OnClickItem casts back to int.
        AddButtonEventListener(btn, OnClickItem, idx);

        UnityEngine.GameObject itemGo = FindElementGo(go, "item");
        UnityEngine.UI.Text name = this.FindElement<UnityEngine.UI.Text>(itemGo, "LblItemName");
        FillText(name, string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[item.Quality - 1], item.Name));

        UnityEngine.UI.Image icon = this.FindElement<UnityEngine.UI.Image>(itemGo, "item/ImgShadow/ImgIcon");
        UIUtility.FillIcon(item, icon);

        icon = this.FindElement<UnityEngine.UI.Image>(itemGo, "item/ImgFrame");
        UIUtility.FillFrame(item, icon);

        name = this.FindElement<UnityEngine.UI.Text>(itemGo, "LblNumber");
        FillText(name, item.Count);

        // 打折栏
        // discount
        UnityEngine.GameObject imgSaleBar = FindElementGo(itemGo, "ImgSaleBar");
        // A Discount below 10 shows the sale bar, e.g. 8 followed by the localized
        // MSG_VIP_DISCOUNT text. 10 or more hides it.
        if (item.Discount < 10)
        {
            ActiveGo(imgSaleBar);

            name = FindElement<UnityEngine.UI.Text>(imgSaleBar, "LblSale");
            FillText(name, item.Discount + KeywordsMgr.T("MSG_VIP_DISCOUNT"));
        }
        else
        {
            DisActiveGo(imgSaleBar);
        }

        //已出售标记
        //sold indicator
        UnityEngine.GameObject sellMark = FindElementGo(itemGo, "GrpAnims/LblSoldMark");
        UnityEngine.GameObject alpha = FindElementGo(itemGo, "ImgAlpha");
        UnityEngine.GameObject sellYes = FindElementGo(itemGo, "GrpCost");

        int price = 0;
        int costId = 0;
        if (item.Cost.Count > 0)
        {
            price = item.Cost[0].Count;
            costId = item.Cost[0].ID;
        }

        // Cells are reused by the scroll rect, so the button, sold mark, overlay and cost group
        // are reset on every fill.
        if (btn != null)
            btn.enabled = true;

        DisActiveGo(sellMark);
        DisActiveGo(alpha);
        ActiveGo(sellYes);

        name = name = FindElement<UnityEngine.UI.Text>(sellYes, "LblPrice");
        // The balance always comes from GetBaseMoney for the cost id. Example: price 100 with a
        // balance of 80 shows the price in #f43e35.
        int curCount = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(costId);
        if (curCount >= price)
        {
            FillText(name, price);
        }
        else
        {
            FillText(name, string.Format("<color={0}>{1}</color>", "#f43e35", price));
        }

        icon = this.FindElement<UnityEngine.UI.Image>(sellYes, "ImgCurrencyIcon");
        UIUtility.FillCurrency(costId, icon);
    }

    private void OnClickCloseExchange()
    {
        if (mGemItemListScrollRect != null)
        {
            // The pooled cells are destroyed before the page closes.
            mGemItemListScrollRect.DestroyCells();
        }
        Close();
    }

    /// <summary>
    /// 购买页面关闭按钮点击事件
    /// </summary>
    private void OnClickCloseSellPageButton()
    {
        // Only hides the popup. The row and mCurShopItem stay as they are.
        if (SellPage != null)
            UIBasePage.DisActiveGo(SellPage);
    }
} 
