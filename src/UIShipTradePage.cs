/*
 * Runs the ship-trade screen in two modes picked from ShipTradeData.TradeState. At the departure
 * port (state 0) Group1 is shown: the player loads goods from a shop of up to five slots, and can
 * pay credit to refresh that shop. At an island (any other state) Group2 is shown: shop goods on
 * the left to buy with trade coins, and the ship's cargo on the right with sell buttons.
 * InitializePage subscribes to trade events, caches the shared ShipTradeData, wires the buttons
 * and draws both areas; Dispose removes the same listeners. Handlers either change ShipTradeData
 * locally and redraw, or send a request with a loading animation; the event callbacks redraw on
 * result code 0 and pass any other code to DealServerErrorMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIShipTradePage : UIBasePage
{
    public const int OpenTypeRobLog = 0;
    public const int OpenTypeLuckyLog = 1;
    /// <summary>
    /// Local player record, cached in InitializePage; its Credit decides whether a shop refresh can
    /// be paid for.
    /// </summary>
    private LocalPlayerInfoData mLocal = null;
    /// <summary>
    /// Trade data shared with the rest of the game. This page reads it, changes counts, weight and
    /// the cargo list in it, and sends every trade request through it.
    /// </summary>
    private ShipTradeData mShipTrade = null;
    /// <summary>
    /// Port view. InitializePage activates exactly one of mGroup1 and mGroup2, and FillMid picks
    /// its branch by checking which one is active.
    /// </summary>
    private GameObject mGroup1 = null;
    private GameObject mGroup2 = null;
    private GameObject mGrpBottom = null;
    /// <summary>
    /// The batch passed to the most recent sell request; each sell click builds a new list.
    /// </summary>
    private List<ShipGoodsItem> mSellList = null;
    /// <summary>
    /// The batch passed to the most recent buy request. OnBuyOrSellSuccess reads it to find which
    /// good IDs were just bought.
    /// </summary>
    private List<ShipGoodsItem> mBuyList = null;

    /// <summary>
    /// Factory used by UIManager. It adds the page as a component on the UIManager object and marks
    /// it as a top, auto-disposed page with no 3D background and no in/out animation, built from
    /// the ShipSailUIPart asset in the ui/ship bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIShipTradePage obj = UIManager.Instance.gameObject.AddComponent<UIShipTradePage>();
        obj.PageID = UIPageIDs.PID_SHIP_TRADE;
        obj.IsLoadFromResource = false;
        obj.IsTop = true;
        obj.IsShow3DBackground = false;
        obj.IsAutoDispose = true;
        obj.PageAnimInType = UIBasePage.ANIM_NO;
        obj.PageAnimOutType = UIBasePage.ANIM_NO;
        obj.StrAssetBundle = new string[] { "ui/ship:" + "ShipSailUIPart" };
        return obj;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // A second Dispose call returns here, so listeners are not removed twice and base.Dispose
        // runs only once.
        if (IsDisposed)
        {
            return;
        }
        // Each removal passes the same handler that InitializePage registered, so events raised
        // after the page is gone no longer reach these nulled fields.
        EventMgr.Instance.RemoveEventListener((int)EventDefine.ShipTrade_Win_Ref_Sell_Price, OnCreditChage);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_BOTTOM, OnRefreshBottom);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_MID, OnRefreshMid);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_SELL_OR_BUY_SUCCESS, OnBuyOrSellSuccess);
        EventMgr.Instance.RemoveEventListener((int)EventDefine.ShipTrade_Win_Ref_Goods_No_Best, OnRefreshGoodsNoBest);
        EventMgr.Instance.RemoveEventListener((int)EventDefine.Global_Open_SceneMenu_Trade, OnOpenSea);
        EventMgr.Instance.RemoveEventListener((int)EventDefine.Global_Close_Main_No_Close_Other, OnClose);
        mGroup1 = null;
        mGroup2 = null;
        mGrpBottom = null;
        if (mSellList != null)
        {
            mSellList.Clear();
            mSellList = null;
        }
        if (mBuyList != null)
        {
            mBuyList.Clear();
            mBuyList = null;
        }
        mLocal = null;
        mShipTrade = null;
        base.Dispose();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // IsRequesting is reset because handlers show the loading animation only when it is false.
        // Left set after a dropped connection, later clicks would send requests with no loading
        // feedback.
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.IsRequesting = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Listeners are registered before any request is sent, so replies to
        // RequestShipTradeHelperList or later requests cannot arrive unhandled.
        EventMgr.Instance.AddEventListener((int)EventDefine.ShipTrade_Win_Ref_Sell_Price, OnCreditChage);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_BOTTOM, OnRefreshBottom);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_MID, OnRefreshMid);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_SELL_OR_BUY_SUCCESS, OnBuyOrSellSuccess);
        EventMgr.Instance.AddEventListener((int)EventDefine.ShipTrade_Win_Ref_Goods_No_Best, OnRefreshGoodsNoBest);
        // Global_Close_Main_No_Close_Other is added here and removed in Dispose.
        EventMgr.Instance.AddEventListener((int)EventDefine.Global_Close_Main_No_Close_Other, OnClose);
        EventMgr.Instance.AddEventListener((int)EventDefine.Global_Open_SceneMenu_Trade, OnOpenSea);
        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShipTrade = mLocal.Ship.ShipTrade;
        mShipTrade.RequestShipTradeHelperList();
        PlayerParam transportActor = mShipTrade.CurrentTransportActor;
        // When no helper is assigned as transport actor, SetCurrentTransportActor is called to
        // reset that slot before FillBottom reads it.
        if (!transportActor.IsHelper)
        {
            mShipTrade.SetCurrentTransportActor();
        }
        mGroup1 = FindElementGo("ShipSailUIPart/Mid/Group1");
        mGroup2 = FindElementGo("ShipSailUIPart/Mid/Group2");
        mGrpBottom = FindElementGo("ShipSailUIPart/Bottom");
        // State 0 means the ship is still at the departure port. Any other value is the island the
        // ship is at, and it is compared with each good's GoodsBuyIsland later on.
        if (mShipTrade.TradeState == 0)
        {
            ActiveGo(mGroup1);
            DisActiveGo(mGroup2);
        }
        else
        {
            DisActiveGo(mGroup1);
            ActiveGo(mGroup2);
        }
        mSellList = new List<ShipGoodsItem>();
        mBuyList = new List<ShipGoodsItem>();
        Text textCash = FindElement<Text>(mGroup1, "GrpCost/GrpDiamond/Amount");
        // Starting credit value; OnCreditChage rewrites this same text when the credit event
        // reports 0.
        FillText(textCash, GameMgr.Instance.LocalPlayerInfo.ShowCredit);
        Button btnPlusCash = FindElement<Button>(mGroup1, "GrpCost/GrpDiamond/BtnPlus");
        AddButtonEventListener(btnPlusCash, OnClickAddDiamond);
        Button btnRefresh = FindElement<Button>(mGroup1, "GrpCost/BtnFresh");
        AddButtonEventListener(btnRefresh, OnClickRefreshGoods);
        Button btnRefreshAll = FindElement<Button>(mGroup1, "GrpCost/BtnFreshAll");
        AddButtonEventListener(btnRefreshAll, OnClickRefreshBest);
        // Ship and helper slots each have a filled variant and an empty variant, so two buttons
        // per slot open the same picker. FillGoodsList strips all four listeners once trading has
        // started.
        Button btnChangeShip = FindElement<Button>(mGrpBottom, "GrpShipNo/ImgNo");
        Button btnChangeShip1 = FindElement<Button>(mGrpBottom, "GrpShip/ImgShip");
        Button btnChangeFellow = FindElement<Button>(mGrpBottom, "GrpFellow/ImgFrame");
        Button btnChangeFellow1 = FindElement<Button>(mGrpBottom, "GrpFellowNo/ImgNo");
        AddButtonEventListener(btnChangeShip, OnClickAddShip);
        AddButtonEventListener(btnChangeShip1, OnClickAddShip);
        AddButtonEventListener(btnChangeFellow, OnClickAddFellow);
        AddButtonEventListener(btnChangeFellow1, OnClickAddFellow);
        Button btnClose = FindElement<Button>("ShipSailUIPart/Top/Image");
        AddButtonEventListener(btnClose, OnClickClose);

        // FillBottom runs first; FillMid then relies on the group activation set above to choose
        // between the port and island layouts.
        FillBottom();
        FillMid();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        // Tells the trade scene to switch to the sea view as soon as the page fills.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EventDefine.ShipTrade_Win_TopView, TRADE_CALL_BACK_TYPE.SAIL));//切换到海面
        // With auto-sail on and the ship already away from port, leaving the island is requested
        // at once, without waiting for a click.
        if (mShipTrade.IsAutoSail && mShipTrade.TradeState > 0)
        {
            mShipTrade.RequestShipTradeLevelIsland();
        }
        // The page is put two sort orders above UIManager's next order, and the particle effects
        // on shop slots 3 and 4 one above that, so the particles draw over the page's own images.
        SortingOrder = 2 + UIManager.Instance.GetNextPageOrderingSort(this);
        GameObject effect1 = FindElementGo(mGroup1, "List/Item3/Effect");
        UIUtility.SetParticleSortingOrder(effect1.transform, SortingOrder + 1);
        GameObject effect2 = FindElementGo(mGroup1, "List/Item4/Effect");
        UIUtility.SetParticleSortingOrder(effect2.transform, SortingOrder + 1);
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        // Both island scroll lists are reset to the top; a verticalNormalizedPosition of 1 is the
        // top edge of a ScrollRect.
        if (mGroup2 != null)
        {
            ScrollRect scrollLeft = FindElement<ScrollRect>(mGroup2, "GrpItemL/Mask");
            scrollLeft.verticalNormalizedPosition = 1;
            ScrollRect scrollRight = FindElement<ScrollRect>(mGroup2, "GrpItemR/Mask");
            scrollRight.verticalNormalizedPosition = 1;
        }
    }

    #region 按钮事件

    // 关闭
    private void OnClickClose()
    {
        Close();
    }

    // 增加钻石
    private void OnClickAddDiamond()
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        param.AddField("VIPPart", (int)VIPPart.FECTION_ADVENTURE_FINISH_ACTION5);
        // This click ends in the function-not-open popup and opens no page.
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_FUNCTION_NOT_OPEN"));
    }

    // 刷新商品列表
    private void OnClickRefreshGoods()
    {
        // The shop is capped at five goods entries, the same threshold FillMid uses to grey both
        // refresh buttons. At five or more the refresh is refused before credit is checked.
        if (mShipTrade.ShopGoods.Count >= 5)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_GOODS_TYPE_FULL"));
            return;
        }
        if (mLocal.Credit >= mShipTrade.RefreshPrice)
        {
            // The loading animation appears only when no request is in flight; the refresh request
            // is sent either way.
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeRefreshGoods();
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
    }

    // 刷新稀有商品列表
    private void OnClickRefreshBest()
    {
        if (mShipTrade.ShopGoods.Count >= 5)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_GOODS_TYPE_FULL"));
            return;
        }
        // Same flow as OnClickRefreshGoods, but checked against BestRefreshPrice and sent as the
        // best-goods refresh.
        if (mLocal.Credit >= mShipTrade.BestRefreshPrice)
        {
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeBestRefreshGoods();
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
        }
    }

    // 加号或者船只
    private void OnClickAddShip()
    {
        // The ship cannot be swapped while any cargo is loaded, since cargo weight was checked
        // against the current ship's capacity.
        if (mShipTrade.CurrentGoods.Count > 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_CHANGE_SHIP"));
            return;
        }
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        // overlap=true opens the ship list on top of this page.
        UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE_ADD_SHIP_LIST, param);
    }

    // 加号或者船员
    private void OnClickAddFellow()
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        // Opens the helper picker on top of this page; unlike the ship picker it has no cargo
        // check.
        UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE_ADD_HELPER_LIST, param);
    }


    #endregion

    #region 填充界面数据

    // 填充下面内容
    private void FillBottom()
    {
        // Shows either the filled or the empty variant of the ship and helper slots. Weight is
        // drawn as current/total with the current part red when over capacity (120/100) and yellow
        // otherwise (80/100). Then it rewires the Go button and rebuilds the cargo strip.
        GameObject group = FindElementGo(mGrpBottom, "GrpShip");
        GameObject groupNo = FindElementGo(mGrpBottom, "GrpShipNo");
        GameObject groupHelper = FindElementGo(mGrpBottom, "GrpFellow");
        GameObject groupHelperNo = FindElementGo(mGrpBottom, "GrpFellowNo");
        // 船只
        if (mShipTrade.TradeShip == null)
        {
            DisActiveGo(group);
            ActiveGo(groupNo);
        }
        else
        {
            // 战船
            UIUtility.FillIcon(mShipTrade.TradeShip, FindElement<Image>(group, "ImgShip"));
            FillText(FindElement<Text>(group, "ImgShip/Level"), mShipTrade.TradeShip.ShipLevel);
            Text weight = FindElement<Text>(group, "GrpWeight/Amount");
            if (mShipTrade.CurrentWeight > mShipTrade.TotalWeight)
            {
                FillText(weight, string.Format("<color={0}>{1}</color>", ColorInfo.red, mShipTrade.CurrentWeight) + "/" + mShipTrade.TotalWeight);
            }
            else
            {
                FillText(weight, string.Format("<color={0}>{1}</color>", ColorInfo.yellow, mShipTrade.CurrentWeight) + "/" + mShipTrade.TotalWeight);
            }
            FillText(FindElement<Text>(group, "GrpSpeed/Amount"), mShipTrade.TradeShip.Speed);
            ActiveGo(group);
            DisActiveGo(groupNo);
        }
        // 船员
        PlayerParam player = mShipTrade.CurrentTransportActor;
        if (!player.IsHelper)
        {
            DisActiveGo(groupHelper);
            ActiveGo(groupHelperNo);
            // Once the voyage has started, the empty helper slot loses its plus icon and shows the
            // no-helper text, because a helper can no longer be picked.
            if (mShipTrade.TradeState != 0)
            {
                DisActiveGo(FindElementGo(groupHelperNo, "ImgNo/Plus"));
                FillText(FindElement<Text>(groupHelperNo, "Image/Text"), KeywordsMgr.T("MSG_SHIP_TRADE_NO_CHOOSE_HELPER"));
            }
            else
            {
                ActiveGo(FindElementGo(groupHelperNo, "ImgNo/Plus"));
                FillText(FindElement<Text>(groupHelperNo, "Image/Text"), KeywordsMgr.T("MSG_SHIP_TRADE_CHOOSE_HELPER"));
            }
        }
        else
        {
            FillText(FindElement<Text>(groupHelper, "GrpInfo/Level"), "LV" + mShipTrade.CurrentTransportActor.Level);
            FillText(FindElement<Text>(groupHelper, "GrpInfo/Name"), mShipTrade.CurrentTransportActor.Name);
            UIUtility.FillPlayerSpecialIcon(mShipTrade.CurrentTransportActor.IconId, FindElement<Image>(groupHelper, "Mask/ImgFellow"));
            // The helper slot shows TotalFighting from the trade data rather than a value on the
            // helper record.
            FillText(FindElement<Text>(groupHelper, "GrpFight/Fight"), mShipTrade.TotalFighting.ToString());
            ActiveGo(groupHelper);
            DisActiveGo(groupHelperNo);
        }

        // 次数
        Text times = FindElement<Text>(mGrpBottom, "GrpTimes/Times");
        FillText(times, mShipTrade.TradeRestTimes.ToString());

        // 开始贸易
        Button btnGo = FindElement<Button>(mGrpBottom, "BtnGo");
        // FillBottom runs on every refresh event, so old listeners are removed first; otherwise
        // each redraw would stack one more OnClickGoTrade call per click.
        RemoveAllButtonListeners(btnGo);
        AddButtonEventListener(btnGo, OnClickGoTrade);

        FillGoodsList();
    }

    // 填充底部商品列表
    private void FillGoodsList()
    {
        // Trade coins are drawn here on each redraw, so buy and sell results show without a
        // separate event.
        FillText(FindElement<Text>(mGrpBottom, "GrpItem/Amount"), mShipTrade.TempCoinCount);
        // 船只允许替换
        Button btnChangeShip = FindElement<Button>(mGrpBottom, "GrpShipNo/ImgNo");
        Button btnChangeShip1 = FindElement<Button>(mGrpBottom, "GrpShip/ImgShip");
        Button btnChangeFellow = FindElement<Button>(mGrpBottom, "GrpFellow/ImgFrame");
        Button btnChangeFellow1 = FindElement<Button>(mGrpBottom, "GrpFellowNo/ImgNo");
        // After departure the ship and helper slots stop responding. Nothing in this method adds
        // their listeners back; that happens only in InitializePage.
        if (mShipTrade.TradeState != 0)
        {
            RemoveAllButtonListeners(btnChangeShip);
            RemoveAllButtonListeners(btnChangeShip1);
            RemoveAllButtonListeners(btnChangeFellow);
            RemoveAllButtonListeners(btnChangeFellow1);
        }

        // 当前商品列表
        GameObject item = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemYes");
        GameObject emptyItem = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemNo");
        DisActiveGo(item);
        DisActiveGo(emptyItem);
        GameObject oldEmptyItem = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemNo1");
        // The trailing empty slot is destroyed and re-cloned on each call. SetParent puts the new
        // clone last, so it stays after any goods rows added in this pass.
        if (oldEmptyItem != null)
        {
            Object.Destroy(oldEmptyItem);
        }
        // The child count taken before new clones are added bounds the hide loop below. For
        // example, 3 goods last time and 1 now makes it hide ItemYes1 and ItemYes2, while names
        // with no object are skipped.
        int recordChildCnt = item.transform.parent.childCount;
        // 有数据的
        for (int i = 0; i < mShipTrade.CurrentGoods.Count; i++)
        {
            GameObject go = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemYes" + i);
            if (go == null)
            {
                go = GameObject.Instantiate(item) as GameObject;
                go.name = item.name + i;
                go.transform.SetParent(item.transform.parent);
                go.transform.localScale = Vector3.one;
            }
            Button btnItem = FindElement<Button>(go, "ImgItem/BtnMinus");
            // The minus button to unload a good exists only at port; after departure cargo can
            // leave only by selling.
            if (mShipTrade.TradeState == 0)
            {
                ActiveGo(btnItem.gameObject);
                RemoveAllButtonListeners(btnItem);
                int id = mShipTrade.CurrentGoods[i].ID;
                // The ID is boxed into an object so it matches the parameterised listener
                // overload; OnClickCancelChoose unboxes it with an int cast.
                object param = id;
                AddButtonEventListener(btnItem, OnClickCancelChoose, param);
            }
            else
            {
                DisActiveGo(btnItem.gameObject);
            }
            UIUtility.FillIcon(mShipTrade.CurrentGoods[i], FindElement<Image>(go, "ImgItem"));
            UIUtility.FillFrame(mShipTrade.CurrentGoods[i], FindElement<Image>(go, "ImgItem/ImgFrame"));
            FillText(FindElement<Text>(go, "ImgItem/Level"), mShipTrade.CurrentGoods[i].Count);
            ActiveGo(go);
        }
        for (int i = mShipTrade.CurrentGoods.Count; i < recordChildCnt; i++)
        {
            GameObject go = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemYes" + i);
            if (go != null)
            {
                DisActiveGo(go);
            }
        }
        // 空的
        GameObject curObj = GameObject.Instantiate(emptyItem) as GameObject;
        curObj.name = "ItemNo1";
        curObj.transform.SetParent(emptyItem.transform.parent);
        curObj.transform.localScale = Vector3.one;
        ActiveGo(curObj);
    }

    // 取消选择商品
    private void OnClickCancelChoose(object param)
    {
        // Unloading is local only, with no server request: the cargo count goes back to the shop
        // entry, if one exists, and its weight is freed. For example, 4 units of weight 5 lower
        // CurrentWeight by 20.
        ShipGoodsItem goods = mShipTrade.GetCurrentGoodsByID((int)param);
        ShipGoodsItem showGoods = mShipTrade.GetShowGoodsByID((int)param);
        if (goods != null)
        {
            if (showGoods != null)
            {
                showGoods.Count += goods.Count;
            }
            mShipTrade.CurrentWeight -= goods.Weight * goods.Count;
            // The whole cargo entry is removed, not one unit, then both areas are redrawn so
            // counts and red weight markers update.
            mShipTrade.CurrentGoods.Remove(goods);
            FillBottom();
            FillMid();
        }
    }

    // 点击未开放的商品
    private void OnClickChooseGoodsNoOpen()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_GOODS_LOCK"));
    }

    // 某个商品在出发港口的点击事件
    private void OnClickChooseGoodsInBegin(object param)
    {
        // Port loading is local, like unloading. It moves as many units as fit, from the shop
        // entry into cargo, with no server request.
        ShipGoodsItem goods = mShipTrade.GetShowGoodsByID((int)param);
        ShipGoodsItem loadedGoods = mShipTrade.GetCurrentGoodsByID((int)param);
        if (goods != null)
        {
            if (mShipTrade.TradeShip == null)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_SHIP_TO_BUY"));
                return;
            }
            // 重量超出限制
            if (mShipTrade.TotalWeight - mShipTrade.CurrentWeight < goods.Weight)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_WEIGHT"));
                return;
            }
            ShipGoodsItem newItem = new ShipGoodsItem(goods.ID);
            // Integer division gives whole units. For example, TotalWeight 100, CurrentWeight 70
            // and unit weight 8 give 30/8 = 3, which is then capped by the shop stock.
            int countLimitByWeight = (mShipTrade.TotalWeight - mShipTrade.CurrentWeight) / goods.Weight;
            newItem.Count = Mathf.Min(countLimitByWeight, goods.Count);
            if (newItem.Count > 0)
            {
                goods.Count -= newItem.Count;
                // 10000 is the neutral discount: in the price formula SellPrice / 10000 * Discount
                // it leaves the price unchanged.
                newItem.Discount = 10000;
                // An entry already in cargo has its count increased, so each good ID has at most
                // one cargo entry.
                if (loadedGoods == null)
                {
                    mShipTrade.CurrentGoods.Add(newItem);
                }
                else
                {
                    loadedGoods.Count += newItem.Count;
                }
                mShipTrade.CurrentWeight += newItem.Weight * newItem.Count;
                FillBottom();
                FillMid();
            }
            else
            {
                if (goods.Count <= 0)
                {
                    UIManager.Instance.MessagePopUp(goods.Name + KeywordsMgr.T("MSG_SHIP_TRADE_NO_GOODS_TO_BUY"));
                }
            }
        }
    }

    // 某个商品在岛屿下的点击事件
    private void OnClickChooseGoodsInIsLand(object param)
    {
        // Island buying goes through the server. The unit price is (int)(SellPrice / 10000f *
        // Discount); for example, SellPrice 200 at Discount 8500 is 170, so 1000 coins allow 5.
        ShipGoodsItem goods = mShipTrade.GetShowGoodsByID((int)param);
        mBuyList = new List<ShipGoodsItem>();
        if (goods != null)
        {
            ShipGoodsItem newItem = new ShipGoodsItem(goods.ID);
            int countLimitByWeight = (mShipTrade.TotalWeight - mShipTrade.CurrentWeight) / goods.Weight;            
            int countLimitByCoin = mShipTrade.TempCoinCount / ((int)(goods.SellPrice / 10000f * goods.Discount));
            // The count is the smallest of the weight, stock and coin limits. For example, weight
            // room for 3, stock 10 and coins for 5 buys 3.
            newItem.Count = Mathf.Min(countLimitByWeight, goods.Count, countLimitByCoin);
            newItem.Discount = goods.Discount;
            if (newItem.Count > 0)
            {
                // Shop stock is lowered locally before the reply arrives; the request carries an
                // empty sell list and a one-item buy list.
                goods.Count -= newItem.Count;
                mBuyList.Add(newItem);
                if (!mShipTrade.IsRequesting)
                {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
                mShipTrade.RequestShipTradeBuyOrSell(new List<ShipGoodsItem>(), mBuyList);
            }
            else
            {
                // When nothing can be bought, the reason is reported in a fixed order: empty stock
                // first, then weight, then coins.
                if (goods.Count <= 0)
                {
                    UIManager.Instance.MessagePopUp(goods.Name + KeywordsMgr.T("MSG_SHIP_TRADE_NO_GOODS_TO_BUY"));
                }
                else if (countLimitByWeight <= 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_WEIGHT"));
                }
                else if (countLimitByCoin <= 0)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_COIN"));
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_CAN_NOT_BUY"));
                }
            }
        }
    }

    // 单件出售
    private void OnClickSellGoods(object param)
    {
        // A single sale sends the whole cargo entry with its full count, not one unit, as a
        // one-item sell list with an empty buy list.
        ShipGoodsItem goods = mShipTrade.GetCurrentGoodsByID((int)param);
        mSellList = new List<ShipGoodsItem>();
        if (goods != null)
        {
            mSellList.Add(goods);
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeBuyOrSell(mSellList, new List<ShipGoodsItem>());
        }
    }

    // 填充中间内容
    private void FillMid()
    {        
        // Port branch: draws five shop slots, Item0 to Item4, over AllShopGoods. A slot is
        // unlocked when ShopGoodsID holds that good's ID; locked slots show the lock icon and
        // reply with a lock popup.
        if (mGroup1.activeSelf)
        {
            Image btnRefresh = FindElement<Image>(mGroup1, "GrpCost/BtnFresh");
            Image btnRefreshAll = FindElement<Image>(mGroup1, "GrpCost/BtnFreshAll");
            // The refresh buttons are greyed at five or more shop entries, the same limit at which
            // both refresh handlers refuse to run.
            if (mShipTrade.ShopGoods.Count >= 5)
            {
                FillImage(btnRefresh, "res/atlas_newcommon", "btn_grey");
                FillImage(btnRefreshAll, "res/atlas_newcommon", "btn_grey");
            }
            else
            {
                FillImage(btnRefresh, "res/atlas_newcommon", "btn_normal");
                FillImage(btnRefreshAll, "res/atlas_newcommon", "btn_normal");
            }
            FillText(FindElement<Text>(btnRefresh.gameObject, "Amount"), mShipTrade.RefreshPrice.ToString());
            FillText(FindElement<Text>(btnRefreshAll.gameObject, "Amount"), mShipTrade.BestRefreshPrice.ToString());
            for (int i = 0; i < 5; i++)
            {
                GameObject go = FindElementGo(mGroup1, "List/Item" + i);
                GameObject flawGo = FindElementGo(go, "ImgFellow/Lock");
                Text txtOpenLevel = FindElement<Text>(go, "ImgFellow/Level");
                if (mShipTrade.AllShopGoods.Count > i)
                {
                    ActiveGo(go);
                    Button btnChange = go.GetComponent<Button>();
                    RemoveAllButtonListeners(btnChange);
                    if (mShipTrade.ShopGoodsID.Contains(mShipTrade.AllShopGoods[i].ID))
                    {
                        int goodID = mShipTrade.AllShopGoods[i].ID;
                        ShipGoodsItem goods = mShipTrade.GetShowGoodsByID(goodID);
                        // A sold-out unlocked slot shows its Mask and gets no click listener, so
                        // it cannot be loaded.
                        if (goods.Count <= 0)
                        {
                            ActiveGo(FindElementGo(go, "Mask"));
                        }
                        else
                        {
                            DisActiveGo(FindElementGo(go, "Mask"));
                            AddButtonEventListener(btnChange, OnClickChooseGoodsInBegin, goodID);
                        }
                        GameObject goEffect = FindElementGo(go, "Effect");
                        // Slots 3 and 4 play their effect only if the lock was still showing
                        // before this pass, meaning the slot has just unlocked. Since the lock is
                        // hidden right below, later redraws turn the effect off.
                        if (i == 3 && flawGo.activeSelf)
                        {
                            ActiveGo(goEffect);
                        }
                        else if (i == 4 && flawGo.activeSelf)
                        {
                            ActiveGo(goEffect);
                        }
                        else
                        {
                            DisActiveGo(goEffect);
                        }
                        DisActiveGo(flawGo);
                        ActiveGo(txtOpenLevel.gameObject);
                        // 当前数量
                        FillText(txtOpenLevel, mShipTrade.ShopGoods[i].Count);
                    }
                    else
                    {
                        AddButtonEventListener(btnChange, OnClickChooseGoodsNoOpen);
                        ActiveGo(flawGo);
                        DisActiveGo(txtOpenLevel.gameObject);
                    }
                    // 钱
                    FillText(FindElement<Text>(go, "GrpMoney/Amount"), mShipTrade.AllShopGoods[i].SellPrice);
                    // 重量
                    Text weight = FindElement<Text>(go, "GrpWeight/Amount");
                    // The weight turns red when one unit would not fit in the remaining capacity.
                    if (mShipTrade.TotalWeight - mShipTrade.CurrentWeight < mShipTrade.AllShopGoods[i].Weight)
                    {
                        FillText(weight, string.Format("<color={0}>{1}</color>", ColorInfo.red, mShipTrade.AllShopGoods[i].Weight));
                    }
                    else
                    {
                        FillText(weight, string.Format("<color={0}>{1}</color>", ColorInfo.white, mShipTrade.AllShopGoods[i].Weight));
                    }
                    // 图片
                    UIUtility.FillIcon(mShipTrade.AllShopGoods[i], FindElement<Image>(go, "ImgFellow"));
                    UIUtility.FillFrame(mShipTrade.AllShopGoods[i], FindElement<Image>(go, "ImgFellow/ImgFrame"));
                }
                else
                {
                    DisActiveGo(go);
                }
            }
        }
        else if(mGroup2.activeSelf)
        {
            // Island branch: up to five shop goods on the left. The buy button is bound even on
            // sold-out rows, and OnClickChooseGoodsInIsLand then reports the empty stock.
            for (int i = 0; i < 5; i++)
            {
                GameObject go = FindElementGo(mGroup2, "GrpItemL/Mask/List/Item" + i);
                List<ShipGoodsItem> items = mShipTrade.ShopGoods;
                if (items.Count > i)
                {
                    ActiveGo(go);
                    Button btnBuy = FindElement<Button>(go, "BtnSell");
                    RemoveAllButtonListeners(btnBuy);
                    Text textCnt = FindElement<Text>(go, "ImgItem/Level");
                    Text textDiscount = FindElement<Text>(go, "Up");
                    Text textPrice = FindElement<Text>(go, "Money");
                    Text textWeight = FindElement<Text>(go, "Weight");
                    if (items[i].Count <= 0)
                    {
                        FillText(textCnt, string.Format("<color={0}>{1}</color>", ColorInfo.red, items[i].Count));
                    }
                    else
                    {
                        FillText(textCnt, string.Format("<color={0}>{1}</color>", ColorInfo.white, items[i].Count));
                    }
                    int id = items[i].ID;
                    AddButtonEventListener(btnBuy, OnClickChooseGoodsInIsLand, id);
                    // The unit price turns red when the trade coins cannot cover one unit.
                    if (mShipTrade.TempCoinCount < (int)(items[i].SellPrice / 10000f * items[i].Discount))
                    {
                        FillText(textPrice, string.Format("<color={0}>{1}</color>", ColorInfo.red, (int)(items[i].SellPrice / 10000f * items[i].Discount)));
                    }
                    else
                    {
                        FillText(textPrice, string.Format("<color={0}>{1}</color>", ColorInfo.white, (int)(items[i].SellPrice / 10000f * items[i].Discount)));
                    }
                    if (mShipTrade.TotalWeight - mShipTrade.CurrentWeight < items[i].Weight)
                    {
                        FillText(textWeight, string.Format("<color={0}>{1}</color>", ColorInfo.red, items[i].Weight));
                    }
                    else
                    {
                        FillText(textWeight, string.Format("<color={0}>{1}</color>", ColorInfo.white, items[i].Weight));
                    }
                    UIUtility.FillIcon(items[i], FindElement<Image>(go, "ImgItem"));
                    UIUtility.FillFrame(items[i], FindElement<Image>(go, "ImgItem/ImgFrame"));
                    // On the buy side a discount above 10000 means a higher price, so it shows
                    // red, and below 10000 shows green. Integer division drops fractions, so 8550
                    // shows as 85%.
                    if (items[i].Discount > 10000)
                    {
                        FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.red, items[i].Discount / 100 + "%"));
                    }
                    else if (items[i].Discount < 10000)
                    {
                        FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.green, items[i].Discount / 100 + "%"));
                    }
                    else
                    {
                        FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.white, "100%"));
                    }
                }
                else
                {
                    DisActiveGo(go);
                }
            }
            // 左一键购买
            Button btnBuyAll = FindElement<Button>(mGroup2, "GrpItemL/BtnSell");
            RemoveAllButtonListeners(btnBuyAll);
            AddButtonEventListener(btnBuyAll, OnClickBuyAll);

            // 填充背包
            List<ShipGoodsItem> goodsCur = mShipTrade.CurrentGoods;
            // Cargo rows on the right alternate between the Item0 and Item1 templates by index
            // parity, so new clones keep the two-column layout.
            GameObject itemLeft = FindElementGo(mGroup2, "GrpItemR/Mask/List/Item0");
            GameObject itemRight = FindElementGo(mGroup2, "GrpItemR/Mask/List/Item1");
            // The child count before cloning, which includes both templates, bounds the loop that
            // hides leftover rows when cargo shrinks.
            int recordCount = itemLeft.transform.parent.childCount;
            for (int i = 0; i < goodsCur.Count; i++)
            {
                GameObject go = FindElementGo(mGroup2, "GrpItemR/Mask/List/Item" + i);
                if (go == null)
                {
                    if (i % 2 == 0)
                    {
                        go = GameObject.Instantiate(itemLeft) as GameObject;
                    }
                    else
                    {
                        go = GameObject.Instantiate(itemRight) as GameObject;
                    }
                    go.name = "Item" + i;
                    go.transform.SetParent(itemLeft.transform.parent);
                    go.transform.localScale = Vector3.one;
                }
                ActiveGo(go);
                Button btnSell = FindElement<Button>(go, "BtnSell");
                RemoveAllButtonListeners(btnSell);
                int id = goodsCur[i].ID;
                AddButtonEventListener(btnSell, OnClickSellGoods, id);
                Text textItem = FindElement<Text>(go, "ImgItem/Level");
                Text textDiscount = FindElement<Text>(go, "Up");
                FillText(textItem, goodsCur[i].Count.ToString());
                FillText(FindElement<Text>(go, "Money"), (int)(goodsCur[i].SellPrice / 10000f * goodsCur[i].Discount));
                FillText(FindElement<Text>(go, "Weight"), goodsCur[i].Weight);
                UIUtility.FillIcon(goodsCur[i], FindElement<Image>(go, "ImgItem"));
                UIUtility.FillFrame(goodsCur[i], FindElement<Image>(go, "ImgItem/ImgFrame"));
                // Goods bought at the current island cannot be sold back there: they show a dash
                // and no sell button. The same GoodsBuyIsland test filters OnClickSellAll and
                // CheckMaxBuy(2).
                if (goodsCur[i].GoodsBuyIsland == mShipTrade.TradeState)
                {
                    FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.white, "-"));
                    DisActiveGo(btnSell.gameObject);
                }
                else
                {
                    ActiveGo(btnSell.gameObject);
                    // On the sell side a discount above 10000 is a gain and shows green. Float
                    // division keeps fractions, so 12550 shows +25.5% and 9000 shows -10%.
                    if (goodsCur[i].Discount > 10000)
                    {
                        FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.green, "+" + (goodsCur[i].Discount - 10000) / 100f + "%"));
                    }
                    else if (goodsCur[i].Discount < 10000)
                    {
                        FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.red, "-" + (10000 - goodsCur[i].Discount) / 100f +"%"));
                    }
                    else
                    {
                        FillText(textDiscount, string.Format("<color={0}>{1}</color>", ColorInfo.white, "-"));
                    }
                }
            }
            for (int i = goodsCur.Count; i < recordCount; i++)
            {
                GameObject go = FindElementGo(mGroup2, "GrpItemR/Mask/List/Item" + i);
                if (go != null)
                {
                    DisActiveGo(go);
                }
            }
            // 右边一键出售
            Button btnSellAll = FindElement<Button>(mGroup2, "GrpItemR/BtnSell");
            RemoveAllButtonListeners(btnSellAll);
            AddButtonEventListener(btnSellAll, OnClickSellAll);
        }
    }

    // 左边一键购买
    private void OnClickBuyAll()
    {        
        // Greedy batch buy. Weight and coin budgets are local copies. Each round picks a
        // discounted good, buys as many as fit and lowers its shop stock, until no pick is
        // possible or the budget falls below the cheapest remaining good.
        mBuyList = new List<ShipGoodsItem>();
        bool moreChoice = true;
        // 重量最多能购买数
        int weightCanBuy = mShipTrade.TotalWeight - mShipTrade.CurrentWeight;
        // 金钱最多能购买数
        int moneyCanBuy = mShipTrade.TempCoinCount;
        while (moreChoice)
        {
            int bestIndex = -1;
            List<ShipGoodsItem> items = mShipTrade.ShopGoods;
            // 找到最好的购买品质的index
            List<int> moneyList = new List<int>();
            List<int> weightList = new List<int>();
            // First pass: the first in-stock good that fits the budget and has Discount below
            // 10000. If there is none, the loop ends.
            for (int i = 0; i < items.Count && bestIndex == -1; i++)
            {
                ShipGoodsItem goods = items[i];
                if (goods.Weight <= weightCanBuy && (int)(goods.SellPrice / 10000f * goods.Discount) <= moneyCanBuy && goods.Count > 0 && goods.Discount < 10000)
                {
                    bestIndex = i;
                }
            }
            if (bestIndex != -1)
            {
                // Second pass, from index 1: switches to any affordable, in-stock good with a
                // lower Discount, or the same Discount and higher Quality. A switch needs a
                // Discount no higher than the current pick's, so every pick stays below 10000. It
                // also records prices and weights of in-stock goods for the stop check.
                for (int i = 1; i < items.Count; i++)
                {
                    if (items[i].Count > 0)
                    {
                        moneyList.Add((int)(items[i].SellPrice / 10000f * items[i].Discount));
                        weightList.Add(items[i].Weight);
                        ShipGoodsItem goodsTempGood = items[i];
                        if (goodsTempGood.Weight <= weightCanBuy && (int)(goodsTempGood.SellPrice / 10000f * goodsTempGood.Discount) <= moneyCanBuy)
                        {
                            if (items[bestIndex].Discount > goodsTempGood.Discount)
                            {
                                bestIndex = i;
                            }
                            else if (items[bestIndex].Discount == items[i].Discount && items[bestIndex].Quality < items[i].Quality)
                            {
                                bestIndex = i;
                            }
                        }
                    }
                }
                // 存在就购买
                ShipGoodsItem goods = items[bestIndex];
                ShipGoodsItem newItem = new ShipGoodsItem(goods.ID);
                // For example, 40 weight left and 500 coins, for a good of weight 15 priced 80,
                // give min(2, stock, 6) units. If stock allows 2, the budgets fall to 10 weight
                // and 340 coins.
                int countLimitByWeight = weightCanBuy / goods.Weight;
                int countLimitByCoin = moneyCanBuy / (int)(goods.SellPrice / 10000f * goods.Discount);
                newItem.Count = Mathf.Min(countLimitByWeight, goods.Count, countLimitByCoin);
                if (newItem.Count > 0)
                {
                    goods.Count -= newItem.Count;
                    moneyCanBuy -= newItem.Count * (int)(goods.SellPrice / 10000f * goods.Discount);
                    weightCanBuy -= newItem.Count * goods.Weight;
                    mBuyList.Add(newItem);
                }
                // If the pick still has stock, a limit stopped the purchase; buying stops when
                // money or weight is below the smallest price or weight seen in this round. A
                // sold-out pick lets the next round try other goods.
                if (goods.Count > 0)
                {
                    if (moneyCanBuy < Mathf.Min(moneyList.ToArray()) || weightCanBuy < Mathf.Min(weightList.ToArray()))
                    {
                        moreChoice = false;
                    }
                }
            }
            else
            {
                moreChoice = false;
            }
        }
        // All picks go out in one request with an empty sell list; if nothing qualified, a popup
        // explains why.
        if (mBuyList.Count > 0)
        {
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeBuyOrSell(new List<ShipGoodsItem>(), mBuyList);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_ONE_KEY_BUY"));
        }
    }

    // 右边一键出售
    private void OnClickSellAll()
    {        
        // Sells only cargo priced above the neutral 10000, that is at a gain, and not bought at
        // the current island.
        mSellList = new List<ShipGoodsItem>();
        for (int i = 0; i < mShipTrade.CurrentGoods.Count; i++)
        {
            if (mShipTrade.CurrentGoods[i].Discount > 10000)
            {
                if (mShipTrade.CurrentGoods[i].GoodsBuyIsland != mShipTrade.TradeState)
                {
                    ShipGoodsItem item = mShipTrade.CurrentGoods[i];
                    mSellList.Add(item);
                }
            }
        }
        if (mSellList.Count > 0)
        {
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeBuyOrSell(mSellList, new List<ShipGoodsItem>());
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_ONE_KEY_SELL"));
        }
    }    

    // 开始出发
    private void OnClickGoTrade()
    {
        // Trade count and ship are checked first. At port a voyage also needs either cargo or
        // trade coins.
        if (mShipTrade.TradeRestTimes <= 0 && mShipTrade.TradeState == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_TIMES"));
            return;
        }
        if (mShipTrade.TradeShip == null)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_SHIP"));
            return;
        }
        if (mShipTrade.TradeState == 0)
        {
            if (mShipTrade.CurrentGoods.Count == 0 && mShipTrade.TempCoinCount <= 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_NO_GOODS"));
                return;
            }
        }
        if (mGroup1.activeSelf)
        {
            // CheckMaxBuy(0) is true when nothing more fits. If no helper is chosen but helpers
            // exist, departure waits for a confirm dialog; otherwise it is requested at once.
            if (CheckMaxBuy(0))
            {
                if (!mShipTrade.CurrentTransportActor.IsHelper && mShipTrade.AllHelper != null && mShipTrade.AllHelper.Count > 0)
                {
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_SHIP_TRADE_NO_HELPER"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnClickLevelFromStart);
                }
                else
                {
                    if (!mShipTrade.IsRequesting)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                    mShipTrade.RequestShipTradeBeginGo();
                }
                return;
            }
            else
            {
                // Space is still left for goods in stock, so the player is asked to confirm
                // leaving with room to spare.
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_SHIP_TRADE_CAN_BUY"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnClickLevelFromStart);
                return;
            }
        }
        else
        {
            // 还可以购买或者出售
            if (!CheckMaxBuy(1) || !CheckMaxBuy(2))
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_SHIP_TRADE_CAN_SELL_OR_BUY"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnClickLevelFromIsLand);
                return;
            }
            mShipTrade.RequestShipTradeLevelIsland();
        }
    }

    // 确认让在初始地点出发
    private void OnClickLevelFromStart(int btnCode)
    {
        // The dialog callback proceeds only when btnCode is 1; any other button does nothing.
        if (btnCode == 1)
        {
            if (!mShipTrade.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            mShipTrade.RequestShipTradeBeginGo();
        }
    }

    // 确认让在岛屿地点出发
    private void OnClickLevelFromIsLand(int btnCode)
    {
        if (btnCode == 1)
        {
            mShipTrade.RequestShipTradeLevelIsland();
        }
    }
    
    // index == 0 初始地点可以购买的
    // index == 1 岛屿可以购买的
    // index == 2 当前可以出售的
    private bool CheckMaxBuy(int index)
    {
        // Returns false as soon as any matching action is still possible, and true otherwise,
        // including on an empty list.
        if (index == 1 || index == 0)
        {
            List<ShipGoodsItem> items = mShipTrade.ShopGoods;
            for (int i = 0; i < items.Count; i++)
            {
                // Stock, weight room and coins are each reduced to a flag. Coins count as enough
                // only when they are strictly above the unit price.
                bool hasCount = items[i].Count > 0 ? true : false;
                bool enoughWeight = mShipTrade.TotalWeight - mShipTrade.CurrentWeight < items[i].Weight ? false : true;
                bool enoughCost = mShipTrade.TempCoinCount <= (int)(items[i].SellPrice / 10000f * items[i].Discount) ? false : true;
                int discountFlag = 0; // let it normal's value to be 0
                if (items[i].Discount < 10000)
                {
                    discountFlag = -1;
                }
                else if (items[i].Discount > 10000)
                {
                    discountFlag = 1;
                }
                if (index == 0)
                {
                    // Port check: coins and discount are ignored, because loading at port goes by
                    // stock and weight alone.
                    if (hasCount && enoughWeight)
                    {
                        return false;
                    }
                }
                else if (index == 1)
                {
                    // Island buy check: it also needs enough coins and a Discount below 10000, the
                    // same goods OnClickBuyAll would consider.
                    if (hasCount && enoughWeight && enoughCost && discountFlag == -1)
                    {
                        return false;
                    }
                }
            }
        }
        else
        {
            // Sell check: cargo with Discount above 10000 that was not bought at this island, the
            // same rule OnClickSellAll uses.
            List<ShipGoodsItem> items = mShipTrade.CurrentGoods;
            for (int i = 0; i < items.Count; i++)
            {
                int discountFlag = 0; // let it normal's value to be 0
                if (items[i].Discount < 10000)
                {
                    discountFlag = -1;
                }
                else if (items[i].Discount > 10000)
                {
                    discountFlag = 1;
                }
                if (discountFlag == 1 && items[i].GoodsBuyIsland != mShipTrade.TradeState)
                {
                    return false;
                }
            }
        }
        return true;
    }
    #endregion

    #region Event callBack
    private void OnCreditChage(CoreEvent evt)
    {
        // Result 0 rewrites the credit text set in InitializePage; unlike most callbacks this one
        // does not clear the loading animation.
        if ((int)evt.Data == 0)
        {
            Text textCash = FindElement<Text>(mGroup1, "GrpCost/GrpDiamond/Amount");
            FillText(textCash, GameMgr.Instance.LocalPlayerInfo.ShowCredit);          
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnRefreshBottom(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillBottom();
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnOpenSea(CoreEvent evt)
    {
        // The loading animation is cleared before the result code is checked, so it closes on
        // failure too. Success opens the sea page.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_TRADE_SEA);
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnRefreshMid(CoreEvent evt)
    {
        // Redraws both areas, since a refresh changes shop goods and prices as well as the bottom
        // panel.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            FillMid();
            FillBottom();
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnClose(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            // Result 0 closes this page; Dispose then removes all listeners, including this one.
            Close();
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }        
    }

    private void OnRefreshGoodsNoBest(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            bool foundBetter = false;
            // Raises the stored best quality to the highest quality now in the shop. If no good
            // beats the stored value, a popup reports that the best-goods refresh found nothing
            // better.
            for (int i = 0; i < mShipTrade.ShopGoods.Count; i++)
            {
                if (mShipTrade.BestShopGoodsQuailty < mShipTrade.ShopGoods[i].Quality)
                {
                    foundBetter = true;
                    mShipTrade.BestShopGoodsQuailty = mShipTrade.ShopGoods[i].Quality;
                }
            }
            if (!foundBetter)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHIP_TRADE_RERESH_BETTLE_FAIL"));
            }
            FillMid();
            FillBottom();
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnBuyOrSellSuccess(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            // IDs from the last buy batch are added to BuyIDList without duplicates.
            List<int> ids = mShipTrade.BuyIDList;
            for (int i = 0; i < mBuyList.Count; i++)
            {
                if (!ids.Contains(mBuyList[i].ID))
                {
                    ids.Add(mBuyList[i].ID);
                }
            }
            // Every listed ID still in cargo has its cargo and shop entries stamped with the
            // current island. That stamp later hides the sell button and keeps the good out of
            // sell-all at this island.
            for (int i = 0; i < ids.Count; i++)
            {
                ShipGoodsItem itemGoodsCur = mShipTrade.GetCurrentGoodsByID(ids[i]);
                ShipGoodsItem itemGoodsShow = mShipTrade.GetShowGoodsByID(ids[i]);
                if (itemGoodsCur != null)
                {
                    itemGoodsCur.GoodsBuyIsland = mShipTrade.TradeState;
                    itemGoodsShow.GoodsBuyIsland = mShipTrade.TradeState;
                }
            }
            FillMid();
            FillBottom();
        }
        else
        {
            //广播，让其他界面也处理
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    #endregion
}
