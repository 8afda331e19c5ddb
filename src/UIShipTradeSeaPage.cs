/*
 * Runs the trade-ship sea screen. It shows the player's own ship, clones of the other ships in the
 * channel, a bottom panel with the ship, helper and cargo, and a log panel with robbery and
 * encounter tabs. InitializePage subscribes six EventMgr events, caches the ShipTradeData held by
 * the local player, binds buttons and toggles, and then fills the ships, bottom, middle and red
 * point; Dispose removes the same six listeners. Each event carries an error code in its data, and
 * each handler either redraws part of the page or passes the code to UIManager. Rows are reused by
 * name plus an index, cloned from a hidden template when missing and hidden when past the data
 * count, and the page writes back into ShipTradeData's auto-sail, pause, red-point index and
 * pending event fields.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 商船（大海界面）
/// </summary>
public class UIShipTradeSeaPage : UIBasePage
{
    /// <summary>
    /// Instances come from Creator, which adds this page as a component on UIManager's GameObject
    /// rather than constructing it directly.
    /// </summary>
    public UIShipTradeSeaPage() { }

    /// <summary>
    /// Attaches a new page to the UIManager object and sets its fixed options: top page, no 3D
    /// background, auto dispose, and in and out animation types 1 and 2. The single StrAssetBundle
    /// entry names ShipSeaUIPage, which is also the root of most element paths used below.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIShipTradeSeaPage page = UIManager.Instance.gameObject.AddComponent<UIShipTradeSeaPage>();
        page.PageID = UIPageIDs.PID_SHIP_TRADE_SEA;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[] { "ui/ship:ShipSeaUIPage" };
        return page;
    }

    /// <summary>
    /// mCurLogType holds one of these two values. Because a new int field starts at 0, which equals
    /// OpenTypeLuckyLog, the encounter log is the default tab.
    /// </summary>
    public const int OpenTypeRobLog = 1; 			    //被打劫日志
    public const int OpenTypeLuckyLog = 0;			    //遭遇日志

    private LocalPlayerInfoData mLocal;
    /// <summary>
    /// Taken from the local player in InitializePage. Every fill method reads it, and the click,
    /// show and event handlers also write to several of its fields.
    /// </summary>
    private ShipTradeData mShipTrade;                   //原始信息

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    private GameObject mGroup3;
    private GameObject mGrpBottom;
    /// <summary>
    /// Flipped only by OnClickBtnLog and reset to false at initialization. FillMid and the tab
    /// handlers show a log panel only while this is true.
    /// </summary>
    private bool mIsOpenLog;							//是否打开日志
    /// <summary>
    /// Read by FillMid to decide which log panel to redraw. It is written by OnClickBtnLog and by
    /// the two tab handlers.
    /// </summary>
    private int mCurLogType;							//当前日志类型

    private GameObject mGrpRobLog;					//被打劫日志
    private GameObject mGrpMeetLog;					//黑市遭遇日志

    /// <summary>
    /// Clones of mInstanceShip, one for each entry of ShipsInChannel at the time FillShip last ran
    /// and in the same order. RefreshShipBestEffect depends on that index alignment.
    /// </summary>
    private GameObject[] mShipItems;					//玩家商船
    /// <summary>
    /// The player's own ship in the info bar. It is also the template that every channel ship is
    /// cloned from, so its state at cloning time is copied into each clone.
    /// </summary>
    private GameObject mInstanceShip;					//信息栏商船实例

    /// <summary>
    /// Template red point found under GameUIRoot. FillRedPoint clones it into mLogRedPoint only
    /// once, and only when this template was found.
    /// </summary>
    private GameObject mRedPoint;						//红点实例
    private GameObject mLogRedPoint;					//日志红点

    /// <summary>
    /// Returns at once when already disposed. Otherwise it drops the cached references and removes
    /// the six handlers that InitializePage added; the two lists must stay paired event for event
    /// before base.Dispose runs.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        mRedPoint = null;
        mLogRedPoint = null;
        mGroup3 = null;
        mGrpBottom = null;
        mGrpRobLog = null;
        mGrpMeetLog = null;
        mShipItems = null;
        mInstanceShip = null;
        mLocal = null;
        mShipTrade = null;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_BOTTOM, OnRefreshBottom);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_MID, OnRefreshMid);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_CLOSE_SEA, OnClose);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_LUCKY_HAPPEN, OnLuckyHappen);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_ROB_HAPPEN, OnRobHappen);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_SEA, SetShips);

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // The handlers are registered before the fields below are assigned. Every handler reads
        // mShipTrade and the cached objects that are set further down in this method.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_BOTTOM, OnRefreshBottom);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_MID, OnRefreshMid);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_CLOSE_SEA, OnClose);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_LUCKY_HAPPEN, OnLuckyHappen);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_ROB_HAPPEN, OnRobHappen);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_SHIP_TRADE_REFRESH_SEA, SetShips);

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mShipTrade = mLocal.Ship.ShipTrade;
        // Cleared while the page is open. OnClickClose sets it again from IsAutoSail when the
        // player closes the page.
        mShipTrade.IsAutoInBackGround = false;
        // The cached template is used by FillRedPoint, which only clones it when this reference is
        // non-null.
        mRedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;

        // 补缺
        PlayerParam param = mShipTrade.CurrentTransportActor;
        // When the current transport actor is not a helper, SetCurrentTransportActor is called
        // before anything is drawn. FillBottom then reads the same IsHelper flag to choose between
        // the GrpFellow and GrpFellowNo groups.
        if (!param.IsHelper)
        {
            mShipTrade.SetCurrentTransportActor();
        }

        // These group objects are cached once here and used by every later fill. Paths under
        // mGroup3 and mGrpBottom are relative to these cached groups.
        mGroup3 = FindElementGo("ShipSeaUIPage/Mid/Group3");
        mGrpBottom = FindElementGo("ShipSeaUIPage/Bottom");
        mGrpRobLog = FindElementGo(mGroup3, "GrpLog/RobLog");
        mGrpMeetLog = FindElementGo(mGroup3, "GrpLog/MeetLog");
        mInstanceShip = FindElementGo("ShipSeaUIPage/GrpShip/Ship");

        // This own-ship setup is repeated step for step in SetShips. An existing
        // TradeShipItemEvent is reused, so running the setup again does not add a second
        // component.
        TradeShipItemData shipItem = mShipTrade.MyTradeShipItemData;
        TradeShipItemEvent newShip = mInstanceShip.GetComponent<TradeShipItemEvent>();
        if (newShip == null)
        {
            newShip = mInstanceShip.AddComponent<TradeShipItemEvent>();
        }

        newShip.mShipInfo = shipItem;
        newShip.mShipImg = FindElement<Image>(mInstanceShip, "Image");
        // Only the own ship gets the background object. The clones set up in FillShip are given
        // only their data and image.
        newShip.mBackgroundGo = FindElementGo("ShipSeaUIPage/ImgBackground");
        newShip.Initialize();

        Text nameText = FindElement<Text>(mInstanceShip, "Name");
        FillText(nameText, shipItem.PlayerName);

        GameObject effect = FindElementGo(mInstanceShip, "Image/fx_uiship_perfab");
        // The particle root is shown only when the best goods quality equals IQ_ORANGE. FillItem
        // and RefreshShipBestEffect repeat this same test.
        if (shipItem.BestGoodsQuailty == (int)EItemQuailty.IQ_ORANGE)
        {
            ActiveGo(effect);
        }
        else
        {
            DisActiveGo(effect);
        }

        // AutoOff and Auto are two buttons, and only one of them is active at a time. Clicking the
        // visible one switches auto sail and swaps which one shows, and FillMid sets the starting
        // pair from IsAutoSail.
        Button autoOffBtn = FindElement<Button>(mGroup3, "GrpRight/AutoOff");
        AddButtonEventListener(autoOffBtn, OnClickOpenAuto);

        Button autoBtn = FindElement<Button>(mGroup3, "GrpRight/Auto");
        AddButtonEventListener(autoBtn, OnClickCloseAuto);

        // The main log button and the close buttons of both log panels all call OnClickBtnLog.
        // Closing either panel is therefore the same toggle as pressing the main button.
        Button logBtn = FindElement<Button>(mGroup3, "GrpRight/BtnLog");
        AddButtonEventListener(logBtn, OnClickBtnLog);

        Button closeRobLogBtn = FindElement<Button>(mGrpRobLog, "BtnClose");
        AddButtonEventListener(closeRobLogBtn, OnClickBtnLog);

        closeRobLogBtn = FindElement<Button>(mGrpMeetLog, "BtnClose");
        AddButtonEventListener(closeRobLogBtn, OnClickBtnLog);

        // Tab0 belongs to the robbery log and Tab1 to the encounter log. Setting isOn after the
        // listener is attached can raise the tab handler, which fills that log even though the
        // panel stays hidden while mIsOpenLog is false.
        Toggle Tab_0 = FindElement<Toggle>(mGroup3, "GrpLog/TabAll/Tab0");
        AddToggleEventListener(Tab_0, OnClickTabRobLog);
        if (mCurLogType == OpenTypeRobLog)
        {
            Tab_0.isOn = true;
        }

        Toggle Tab_1 = FindElement<Toggle>(mGroup3, "GrpLog/TabAll/Tab1");
        AddToggleEventListener(Tab_1, OnClickTabLuckyLog);
        if (mCurLogType == OpenTypeLuckyLog)
        {
            Tab_1.isOn = true;
        }

        Button closeButton = FindElement<Button>("ShipSeaUIPage/Top/Image");
        AddButtonEventListener(closeButton, OnClickClose);

        // The log starts closed, so FillMid hides both log panels. The fills run last because
        // FillShip clones mInstanceShip and FillRedPoint needs mGroup3, and both are assigned
        // above.
        mIsOpenLog = false;
        FillShip();
        FillBottom();
        FillMid();
        FillRedPoint();
    }

    /// <summary>
    /// Runs after initialization. It calls Show, then gives the particle effects of the own ship
    /// and of each clone SortingOrder + 1 and the log canvas SortingOrder + 2, so an open log
    /// covers the ship effects; with a page order of 10 the effects use 11 and the log uses 12. It
    /// then dispatches EID_UI_SHIP_TRADE_CLOSE with data 0 and starts CloseTrade. mShipItems must
    /// already be set by InitializePage.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        // 粒子效果
        Show();
        GameObject fx = FindElementGo(mInstanceShip, "Image/fx_uiship_perfab");
        UIUtility.SetParticleSortingOrder(fx.transform, this.SortingOrder + 1);

        for (int i = 0; i < mShipItems.Length; i++)
        {
            fx = FindElementGo(mShipItems[i], "Image/fx_uiship_perfab");
            UIUtility.SetParticleSortingOrder(fx.transform, this.SortingOrder + 1);
        }

        // The GrpLog canvas is looked up as a component, and the null check skips the sorting
        // change when GrpLog has no Canvas.
        Canvas canvas = FindElement<Canvas>(mGroup3, "GrpLog");
        if (canvas != null)
        {
            canvas.sortingOrder = this.SortingOrder + 2;
        }

        // 商船结算
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_CLOSE, 0));
        StartCoroutine(CloseTrade());
    }

    #region 事件

    /// <summary>
    /// 刷新商船
    /// </summary>
    private void SetShips(CoreEvent evt)
    {
        // Handles EID_UI_SHIP_TRADE_REFRESH_SEA. On ERR_SUCCEED it repeats the own-ship setup from
        // InitializePage, rebuilds the channel ships and the bottom panel, and makes the own ship
        // visible. Any other code goes to UIManager and nothing is redrawn.
        int error = (int)evt.Data;
        // 本人
        if (error == (int)ErrorCode.ERR_SUCCEED)
        {
            TradeShipItemData shipItem = mShipTrade.MyTradeShipItemData;            // 商品
            TradeShipItemEvent newShip = mInstanceShip.GetComponent<TradeShipItemEvent>();
            if (newShip == null)
            {
                newShip = mInstanceShip.AddComponent<TradeShipItemEvent>();
            }

            newShip.mShipInfo = shipItem; ;
            newShip.mShipImg = FindElement<Image>(mInstanceShip, "Image");
            newShip.mBackgroundGo = FindElementGo("ShipSeaUIPage/ImgBackground");
            newShip.Initialize();

            Text nameText = FindElement<Text>(mInstanceShip, "Name");
            FillText(nameText, shipItem.PlayerName);

            GameObject effect = FindElementGo(mInstanceShip, "Image/fx_uiship_perfab");
            if (shipItem.BestGoodsQuailty == (int)EItemQuailty.IQ_ORANGE)
            {
                ActiveGo(effect);
            }
            else
            {
                DisActiveGo(effect);
            }

            // FillShip runs after the own ship has been updated because each clone copies
            // mInstanceShip's current name, image and effect state before FillItem overrides parts
            // of it.
            FillShip();
            FillBottom();

            ActiveGo(mInstanceShip);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    #endregion

    #region 填充

    /// <summary>
    /// 商船填充
    /// </summary>
    private void FillShip()
    {
        // 填充前清除
        CleanContent(ref mShipItems);

        // Runs after CleanContent has deactivated the old clones and nulled mShipItems. It builds
        // one new clone per entry of ShipsInChannel and binds each clone to its data through
        // TradeShipItemEvent.
        List<TradeShipItemData> items = mShipTrade.ShipsInChannel;
        mShipItems = FillItem(items);

        // 填充后初始化
        for (int i = 0; i < mShipItems.Length; i++)
        {
            // items and mShipItems share indices because FillItem sizes the array to items.Count.
            TradeShipItemData shipItem = items[i];                          // 商品

            TradeShipItemEvent newShip = mShipItems[i].GetComponent<TradeShipItemEvent>();
            if (newShip == null)
            {
                newShip = mShipItems[i].AddComponent<TradeShipItemEvent>();
            }

            newShip.mShipInfo = shipItem;
            newShip.mShipImg = FindElement<Image>(mShipItems[i], "Image");
            newShip.Initialize();
        }
    }

    /// <summary>
    /// 各类商船填充
    /// </summary>
    /// <param name="items"></param>
    /// <returns></returns>
    private GameObject[] FillItem(List<TradeShipItemData> items)
    {
        // Allocates a new array sized to items. Every slot of a new array is null, so each entry
        // gets a clone of mInstanceShip named Ship0, Ship1 and so on, placed under the same parent
        // at the template's local position. When items is null nothing is allocated and the
        // current mShipItems is returned unchanged.
        if (items != null)
        {
            mShipItems = new GameObject[items.Count];
            for (int i = 0; i < mShipItems.Length; i++)
            {
                // 生成对象
                if (mShipItems[i] == null)
                {
                    mShipItems[i] = GameObject.Instantiate(mInstanceShip) as GameObject;
                    mShipItems[i].name = "Ship" + i;
                    mShipItems[i].transform.SetParent(mInstanceShip.transform.parent);
                    mShipItems[i].transform.localPosition = mInstanceShip.transform.localPosition;
                    mShipItems[i].transform.localScale = Vector3.one;
                }

                // 商船的名字
                Text nameText = FindElement<Text>(mShipItems[i], "Name");
                // The robber check runs first, so a robber's ship gets the shipTradeRobMePeople
                // color even though it is also someone else's ship. The player's own entry keeps
                // the name text copied from mInstanceShip.
                if (mShipTrade.RobMePeopleNameList.Contains(items[i].PlayerName))
                {
                    FillText(nameText, string.Format("<color={0}>{1}</color>", ColorInfo.shipTradeRobMePeople, items[i].PlayerName));
                }
                else if (!items[i].IsMine)
                {
                    FillText(nameText, string.Format("<color={0}>{1}</color>", ColorInfo.shipTradeOtherPeople, items[i].PlayerName));
                }

                // 粒子效果
                GameObject effect = FindElementGo(mShipItems[i], "Image/fx_uiship_perfab");
                // The inner "effect" child is always switched on. The outer particle root then
                // controls visibility by quality, so the child is ready whenever the root is
                // shown.
                ActiveGo(FindElementGo(effect, "effect"));
                if (items[i].BestGoodsQuailty == (int)EItemQuailty.IQ_ORANGE)
                {
                    ActiveGo(effect);
                }
                else
                {
                    DisActiveGo(effect);
                }
                // Each clone is activated last, so it shows even when it was copied from an
                // inactive own ship.
                mShipItems[i].SetActive(true);
            }
        }
        return mShipItems;
    }

    /// <summary>
    /// 清理填充
    /// </summary>
    /// <param name="content"></param>
    private void CleanContent(ref GameObject[] content)
    {
        // Deactivates every object in the array and sets the caller's variable to null through
        // ref. A null or empty array returns at once and is left as it is.
        if (content == null || content.Length == 0)
        {
            return;
        }

        for (int i = 0; i < content.Length; i++)
        {
            DisActiveGo(content[i]);
        }
        content = null;
    }

    #endregion

    #region 按钮点击

    /// <summary>
    /// 关闭
    /// </summary>
    private void OnClickClose()
    {
        // Copies IsAutoSail into IsAutoInBackGround before closing. The background flag, which
        // InitializePage cleared, therefore matches the auto-sail choice at the moment of closing.
        mShipTrade.IsAutoInBackGround = mShipTrade.IsAutoSail;
        Close();
    }

    /// <summary>
    /// 开启全自动
    /// </summary>
    private void OnClickOpenAuto()
    {
        // Only the local flag and the visible button change here, and FillMid redraws the same
        // pair from IsAutoSail later.
        mShipTrade.IsAutoSail = true;
        GameObject autoOff = FindElementGo(mGroup3, "GrpRight/AutoOff");
        GameObject auto = FindElementGo(mGroup3, "GrpRight/Auto");
        DisActiveGo(autoOff);
        ActiveGo(auto);
    }

    /// <summary>
    /// 关闭全自动
    /// </summary>
    private void OnClickCloseAuto()
    {
        mShipTrade.IsAutoSail = false;
        GameObject autoOff = FindElementGo(mGroup3, "GrpRight/AutoOff");
        GameObject auto = FindElementGo(mGroup3, "GrpRight/Auto");
        ActiveGo(autoOff);
        DisActiveGo(auto);
    }

    /// <summary>
    /// 商船日志界面开关
    /// </summary>
    private void OnClickBtnLog()
    {
        // Flips mIsOpenLog. On opening, ShowRedPointIndex picks the tab and is then rewritten: 1
        // selects the robbery log and becomes 0, 3 selects the encounter log and becomes 1, and
        // any other value selects the encounter log and becomes 0. For example, index 3 opens the
        // encounter tab and leaves 1, so the next opening shows the robbery tab. On closing, the
        // group and both panels are hidden.
        mIsOpenLog = !mIsOpenLog;
        GameObject group = FindElementGo(mGroup3, "GrpLog");
        if (mIsOpenLog)
        {
            // 打开日志默认显示哪个界面
            if (mShipTrade.ShowRedPointIndex == 1)
            {
                mShipTrade.ShowRedPointIndex = 0;
                mCurLogType = OpenTypeRobLog;
            }
            else if (mShipTrade.ShowRedPointIndex == 3)
            {
                mShipTrade.ShowRedPointIndex = 1;
                mCurLogType = OpenTypeLuckyLog;
            }
            else
            {
                mShipTrade.ShowRedPointIndex = 0;
                mCurLogType = OpenTypeLuckyLog;
            }
            Toggle tabRob = FindElement<Toggle>(mGroup3, "GrpLog/TabAll/Tab0");
            Toggle tabLucky = FindElement<Toggle>(mGroup3, "GrpLog/TabAll/Tab1");
            // Setting isOn can raise the tab handlers, which also fill a log. The explicit panel
            // switch below still runs afterwards, so the chosen panel is filled and shown whether
            // or not a handler fired.
            if (mCurLogType == OpenTypeRobLog)
            {
                tabRob.isOn = true;
                tabLucky.isOn = false;
            }
            else
            {
                tabRob.isOn = false;
                tabLucky.isOn = true;
            }
            // The red point is refreshed after ShowRedPointIndex has been rewritten above, so its
            // state is read after that change.
            FillRedPoint();

            ActiveGo(group);
            if (mCurLogType == OpenTypeRobLog)
            {
                DisActiveGo(mGrpMeetLog);
                ActiveGo(mGrpRobLog);
                FillRobLog();
            }

            // mCurLogType was just set to one of the two constants, so exactly one of these two
            // blocks runs.
            if (mCurLogType == OpenTypeLuckyLog)
            {
                ActiveGo(mGrpMeetLog);
                DisActiveGo(mGrpRobLog);
                FillLuckyLog();
            }
        }
        else
        {
            DisActiveGo(group);
            DisActiveGo(mGrpRobLog);
            DisActiveGo(mGrpMeetLog);
        }
    }

    /// <summary>
    /// 加载底部
    /// </summary>
    private void FillBottom()
    {
        // Redraws the remaining rob count, the ship group, the helper group and then the cargo
        // list. RestRobTimes is inserted into the localized format string for the log button
        // label.
        Text btnRobText = FindElement<Text>(mGroup3, "GrpRight/BtnLog/lbl_rob");
        FillText(btnRobText, string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_ROB_REST_TIME"), mShipTrade.RestRobTimes));

        GameObject grpHaveShip = FindElementGo(mGrpBottom, "GrpShip");
        GameObject grpNoShip = FindElementGo(mGrpBottom, "GrpShipNo");
        GameObject grpHaveFellow = FindElementGo(mGrpBottom, "GrpFellow");
        GameObject grpNoFellow = FindElementGo(mGrpBottom, "GrpFellowNo");
        // 船
        if (mShipTrade.TradeShip == null)
        {
            // With no trade ship only the placeholder group is shown, and the icon, level, weight
            // and speed fields are left as they were.
            DisActiveGo(grpHaveShip);
            ActiveGo(grpNoShip);
        }
        else
        {
            UIUtility.FillIcon(mShipTrade.TradeShip, FindElement<Image>(grpHaveShip, "ImgShip"));
            FillText(FindElement<Text>(grpHaveShip, "ImgShip/Level"), mShipTrade.TradeShip.ShipLevel);

            Text txtWeight = FindElement<Text>(grpHaveShip, "GrpWeight/Amount");
            // The current weight turns red when it exceeds the total and yellow otherwise. For
            // example, 120 of 100 shows 120 in red, while 100 of 100 shows it in yellow.
            if (mShipTrade.CurrentWeight > mShipTrade.TotalWeight)
            {
                FillText(txtWeight, string.Format("<color={0}>{1}</color>", ColorInfo.red, mShipTrade.CurrentWeight) + "/" + mShipTrade.TotalWeight);
            }
            else
            {
                FillText(txtWeight, string.Format("<color={0}>{1}</color>", ColorInfo.yellow, mShipTrade.CurrentWeight) + "/" + mShipTrade.TotalWeight);
            }

            FillText(FindElement<Text>(grpHaveShip, "GrpSpeed/Amount"), mShipTrade.TradeShip.Speed);

            ActiveGo(grpHaveShip);
            DisActiveGo(grpNoShip);
        }

        // 伙伴
        PlayerParam param = mShipTrade.CurrentTransportActor;
        // Without a helper, the plus sign in the placeholder is hidden and a localized prompt is
        // shown. With a helper, its level prefixed with "LV", its name, its icon and TotalFighting
        // are filled.
        if (!param.IsHelper)
        {
            DisActiveGo(grpHaveFellow);
            ActiveGo(grpNoFellow);
            DisActiveGo(FindElementGo(grpNoFellow, "ImgNo/Plus"));

            FillText(FindElement<Text>(grpNoFellow, "Image/Text"), KeywordsMgr.T("MSG_SHIP_TRADE_NO_CHOOSE_HELPER"));
        }
        else
        {
            FillText(FindElement<Text>(grpHaveFellow, "GrpInfo/Level"), "LV" + mShipTrade.CurrentTransportActor.Level);
            FillText(FindElement<Text>(grpHaveFellow, "GrpInfo/Name"), mShipTrade.CurrentTransportActor.Name);
            UIUtility.FillPlayerSpecialIcon(mShipTrade.CurrentTransportActor.IconId, FindElement<Image>(grpHaveFellow, "Mask/ImgFellow"));
            FillText(FindElement<Text>(grpHaveFellow, "GrpFight/Fight"), mShipTrade.TotalFighting.ToString());

            ActiveGo(grpHaveFellow);
            DisActiveGo(grpNoFellow);
        }

        FillGoodsList();
    }

    /// <summary>
    /// 货物填充
    /// </summary>
    private void FillGoodsList()
    {
        // 当前代币数量
        FillText(FindElement<Text>(mGrpBottom, "GrpItem/Amount"), mShipTrade.TempCoinCount);

        // 初始化
        GameObject goodsYes = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemYes");
        // Both templates are hidden first. Goods use rows named ItemYes0, ItemYes1 and so on,
        // which are reused when found and otherwise cloned from the hidden ItemYes template, one
        // row per entry of CurrentGoods.
        GameObject goodsNo = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemNo");
        DisActiveGo(goodsYes);
        DisActiveGo(goodsNo);

        // 删除前面的"ItemNo1"
        GameObject itemNo1 = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemNo1");
        // The ItemNo1 placeholder from the previous redraw is destroyed here, and a new one is
        // appended at the end of this method. Because SetParent places a new child last, the
        // placeholder follows all the goods rows.
        if (itemNo1 != null)
        {
            GameObject.Destroy(itemNo1);
        }

        // childCount includes the templates and the placeholder, so it is only an upper bound for
        // the numbered rows to hide. Names that do not exist are skipped by the null check in the
        // second loop.
        int maxCount = goodsYes.transform.parent.childCount;
        for (int i = 0; i < mShipTrade.CurrentGoods.Count; i++)
        {
            GameObject item = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemYes" + i);
            if (item == null)
            {
                item = GameObject.Instantiate(goodsYes) as GameObject;
                item.name = goodsYes.name + i;
                item.transform.SetParent(goodsYes.transform.parent);
                item.transform.localScale = Vector3.one;
            }
            // 删除按钮隐藏
            Button btnClose = FindElement<Button>(item, "ImgItem/BtnMinus");
            DisActiveGo(btnClose.gameObject);

            UIUtility.FillIcon(mShipTrade.CurrentGoods[i], FindElement<Image>(item, "ImgItem"));
            UIUtility.FillFrame(mShipTrade.CurrentGoods[i], FindElement<Image>(item, "ImgItem/ImgFrame"));
            FillText(FindElement<Text>(item, "ImgItem/Level"), mShipTrade.CurrentGoods[i].Count);
            ActiveGo(item);
        }

        // Hides numbered rows past the goods count. For example, going from 3 goods to 1 keeps
        // ItemYes0 and hides ItemYes1 and ItemYes2.
        for (int i = mShipTrade.CurrentGoods.Count; i < maxCount; i++)
        {
            GameObject item = FindElementGo(mGrpBottom, "GrpItem/Mask/List/ItemYes" + i);
            if (item != null)
            {
                DisActiveGo(item);
            }
        }

        // 生成"ItemNo"
        GameObject gosNo = GameObject.Instantiate(goodsNo) as GameObject;
        gosNo.name = "ItemNo1";
        gosNo.transform.SetParent(goodsNo.transform.parent);
        gosNo.transform.localScale = Vector3.one;
        ActiveGo(gosNo);
    }

    /// <summary>
    /// 加载中间
    /// </summary>
    private void FillMid()
    {
        // Applies mIsOpenLog and IsAutoSail to the middle area. With the log open it refills and
        // shows the panel for mCurLogType, but it does not activate GrpLog itself; OnClickBtnLog
        // does that when opening. With the log closed it hides the group and both panels.
        GameObject log = FindElementGo(mGroup3, "GrpLog");
        GameObject right = FindElementGo(mGroup3, "GrpRight");
        GameObject autoOff = FindElementGo(right, "AutoOff");
        GameObject auto = FindElementGo(right, "Auto");

        // 日志
        if (mIsOpenLog)
        {
            if (mCurLogType == OpenTypeRobLog)
            {
                DisActiveGo(mGrpMeetLog);
                ActiveGo(mGrpRobLog);
                FillRobLog();
            }

            if (mCurLogType == OpenTypeLuckyLog)
            {
                ActiveGo(mGrpMeetLog);
                DisActiveGo(mGrpRobLog);
                FillLuckyLog();
            }
        }
        else
        {
            DisActiveGo(log);
            DisActiveGo(mGrpRobLog);
            DisActiveGo(mGrpMeetLog);
        }

        // Shows Auto while auto sail is on and AutoOff while it is off, the same pair the two auto
        // click handlers swap.
        if (mShipTrade.IsAutoSail)
        {
            DisActiveGo(autoOff);
            ActiveGo(auto);
        }
        else
        {
            ActiveGo(autoOff);
            DisActiveGo(auto);
        }
    }

    /// <summary>
    /// Reacts only to the toggle turning on, so the off event of the other tab is ignored. It
    /// updates the tab images, hides the encounter panel and refills the robbery log even while the
    /// log is closed. The panel is shown only when mIsOpenLog is true, and mCurLogType records the
    /// tab for FillMid.
    /// </summary>
    private void OnClickTabRobLog(bool isOn)
    {
        if (isOn)
        {
            SetToggleState(0);
            DisActiveGo(mGrpMeetLog);
            FillRobLog();
            if (mIsOpenLog)
            {
                ActiveGo(mGrpRobLog);
            }
            mCurLogType = OpenTypeRobLog;
        }
    }

    /// <summary>
    /// Works the same way as OnClickTabRobLog, but for the encounter tab (index 1) and its panel.
    /// </summary>
    private void OnClickTabLuckyLog(bool isOn)
    {
        if (isOn)
        {
            SetToggleState(1);
            DisActiveGo(mGrpRobLog);
            FillLuckyLog();
            if (mIsOpenLog)
            {
                ActiveGo(mGrpMeetLog);
            }
            mCurLogType = OpenTypeLuckyLog;
        }
    }

    /// <summary>
    /// 加载被打劫事件
    /// </summary>
    private void FillRobLog()
    {
        // Each entry of RobLogList is one group of RobInfoData. Group rows Times0, Times1 and so
        // on are cloned from the hidden Times template and titled with the 1-based group number,
        // and each event gets a row Item0, Item1 and so on cloned from that group's Item template.
        // Rows past the current counts are hidden.
        GameObject logYes = FindElementGo(mGrpRobLog, "Mask/List/Times");
        DisActiveGo(logYes);

        int maxCount = logYes.transform.parent.childCount;
        for (int i = 0; i < mShipTrade.RobLogList.Count; i++)
        {
            List<RobInfoData> item = mShipTrade.RobLogList[i];

            GameObject times = FindElementGo(mGrpRobLog, "Mask/List/Times" + i);
            if (times == null)
            {
                times = GameObject.Instantiate(logYes) as GameObject;
                times.name = "Times" + i;
                times.transform.SetParent(logYes.transform.parent);
                times.transform.localScale = Vector3.one;
            }
            FillText(FindElement<Text>(times, "Title/Name"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_LOG_TIMES"), i + 1));

            GameObject itemYes = FindElementGo(times, "List/Item");
            DisActiveGo(itemYes);
            // Counted per group row, so event rows beyond item.Count in a reused group are hidden
            // by the loop after the events.
            int maxSubCount = itemYes.transform.parent.childCount;
            int idx = 0;
            for (int j = 0; j < item.Count; j++)
            {
                GameObject itemGo = FindElementGo(times, "List/Item" + j);
                if (itemGo == null)
                {
                    itemGo = GameObject.Instantiate(itemYes) as GameObject;
                    itemGo.name = "Item" + j;
                    itemGo.transform.SetParent(itemYes.transform.parent);
                    itemGo.transform.localScale = Vector3.one;
                }

                RobInfoData robEvent = item[j];
                GameObject log1 = FindElementGo(itemGo, "Log1");
                GameObject log2 = FindElementGo(itemGo, "Log2");
                GameObject log3 = FindElementGo(itemGo, "Log3");
                GameObject log4 = FindElementGo(itemGo, "Log4");
                GameObject log5 = FindElementGo(itemGo, "Log5");

                // BeRobSuccess always uses Log1 and does not advance idx, so the alternating
                // layout counts only the other events.
                if (robEvent.Type == (int)RobInfoData.BeRobSuccess) // 被打劫成功日志
                {
                    FillBeRobSuccessLog(log1, item[j]);
                    ActiveGo(log1);
                    DisActiveGo(log2);
                    DisActiveGo(log3);
                    DisActiveGo(log4);
                    DisActiveGo(log5);
                }
                else
                {
                    DisActiveGo(log1);

                    // 胜利(奇数轮)
                    if (idx % 2 == 0)
                    {
                        // idx counts the non-BeRobSuccess events already placed in this group, so
                        // those events alternate between the Log2/Log3 pair and the Log4/Log5
                        // pair. For example, the types RobSuccess, BeRobSuccess and then another
                        // type give Log2, Log1 and then Log5.
                        DisActiveGo(log4);
                        DisActiveGo(log5);

                        // In this branch, any type other than RobSuccess is drawn through
                        // FillBeRobFailLog.
                        if (robEvent.Type == (int)RobInfoData.RobSuccess)
                        {
                            FillRobSuccessLog(log2, item[j]);
                            ActiveGo(log2);
                            DisActiveGo(log3);
                        }
                        else
                        {
                            FillBeRobFailLog(log3, item[j]);
                            ActiveGo(log3);
                            DisActiveGo(log2);
                        }
                    }
                    else
                    {
                        DisActiveGo(log2);
                        DisActiveGo(log3);

                        if (robEvent.Type == (int)RobInfoData.RobSuccess)
                        {
                            FillRobSuccessLog(log4, item[j]);
                            ActiveGo(log4);
                            DisActiveGo(log5);
                        }
                        else
                        {
                            FillBeRobFailLog(log5, item[j]);
                            ActiveGo(log5);
                            DisActiveGo(log4);
                        }
                    }
                    idx++;
                }
                ActiveGo(itemGo);
            }

            // Hides event rows left over in a reused group when this group now has fewer events.
            for (int j = item.Count; j < maxSubCount; j++)
            {
                GameObject itemGo = FindElementGo(times, "List/Item" + j);
                if (itemGo != null)
                {
                    DisActiveGo(itemGo);
                }
            }

            ActiveGo(times);
        }

        // Hides group rows left over from a longer log, using the list's child count as the upper
        // bound.
        for (int i = mShipTrade.RobLogList.Count; i < maxCount; i++)
        {
            GameObject times = FindElementGo(mGrpRobLog, "Mask/List/Times" + i);
            if (times != null)
            {
                DisActiveGo(times);
            }
        }
    }

    // 被打劫成功日志（不战而胜）
    private void FillBeRobSuccessLog(GameObject go, RobInfoData robEvent)
    {
        // Puts the attacker's name into the localized text and shows only the first entry of
        // RobGoods, with its count prefixed by "X". With no goods, the icon, frame and amount are
        // hidden.
        FillText(FindElement<Text>(go, "Detail"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_BE_ROB_SUCCESS_LOG"), robEvent.AttackName));

        Image imgItem = FindElement<Image>(go, "ImgItem");
        Image image = FindElement<Image>(go, "ImgItem/ImgFrame");
        Text amount = FindElement<Text>(go, "Amount");
        if (robEvent.RobGoods.Count > 0)
        {
            ActiveGo(imgItem.gameObject);
            ActiveGo(image.gameObject);
            ActiveGo(amount.gameObject);
            FillText(amount, "X" + robEvent.RobGoods[0].Count);
            UIUtility.FillIcon(robEvent.RobGoods[0], imgItem);
            UIUtility.FillFrame(robEvent.RobGoods[0], image);
        }
        else
        {
            DisActiveGo(amount.gameObject);
            DisActiveGo(imgItem.gameObject);
            DisActiveGo(image.gameObject);
        }
    }

    // 劫持成功日志
    private void FillRobSuccessLog(GameObject go, RobInfoData robEvent)
    {
        // Same as FillBeRobSuccessLog, but under the Win child and with the defender's name.
        FillText(FindElement<Text>(go, "Win/Detail"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_ROB_SUCCESS_LOG"), robEvent.DefenseName));

        Image imgItem = FindElement<Image>(go, "Win/ImgItem");
        Image image = FindElement<Image>(go, "Win/ImgItem/ImgFrame");
        Text amount = FindElement<Text>(go, "Win/Amount");
        if (robEvent.RobGoods.Count > 0)
        {
            ActiveGo(imgItem.gameObject);
            ActiveGo(image.gameObject);
            ActiveGo(amount.gameObject);

            FillText(amount, "X" + robEvent.RobGoods[0].Count);
            UIUtility.FillIcon(robEvent.RobGoods[0], imgItem);
            UIUtility.FillFrame(robEvent.RobGoods[0], image);
        }
        else
        {
            DisActiveGo(amount.gameObject);
            DisActiveGo(imgItem.gameObject);
            DisActiveGo(image.gameObject);
        }
    }

    /// <summary>
    /// 被打劫失败日志
    /// </summary>
    private void FillBeRobFailLog(GameObject go, RobInfoData robEvent)
    {
        // Fills only the Lose name text with the attacker's name; no goods are shown for this
        // layout.
        FillText(FindElement<Text>(go, "Lose/Name"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_BE_ROB_FAIL_LOG"), robEvent.AttackName));
    }

    /// <summary>
    /// 加载遭遇日志
    /// </summary>
    private void FillLuckyLog()
    {
        // Built like FillRobLog over LuckyLogList, except that missing event rows come from two
        // templates: even indices clone Item0 and odd indices clone Item1. Item0 and Item1 are
        // themselves found by name and used for the first two events. Each row shows Des, Name,
        // the item count prefixed by "X", and the item's icon and frame.
        GameObject logYes = FindElementGo(mGrpMeetLog, "Mask/List/Times");
        DisActiveGo(logYes);

        int maxCount = logYes.transform.parent.childCount;
        for (int i = 0; i < mShipTrade.LuckyLogList.Count; i++)
        {
            List<LuckyEventData> item = mShipTrade.LuckyLogList[i];

            GameObject times = FindElementGo(mGrpMeetLog, "Mask/List/Times" + i);
            if (times == null)
            {
                times = GameObject.Instantiate(logYes) as GameObject;
                times.name = "Times" + i;
                times.transform.SetParent(logYes.transform.parent);
                times.transform.localScale = Vector3.one;
            }
            FillText(FindElement<Text>(times, "Title/Name"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_LOG_TIMES"), i + 1));

            // Item0 is also the anchor used for the parent's child count and for parenting new
            // clones; the group needs both Item0 and Item1 rows.
            GameObject itemYes0 = FindElementGo(times, "List/Item0");
            GameObject itemYes1 = FindElementGo(times, "List/Item1");
            int maxSubCount = itemYes0.transform.parent.childCount;
            for (int j = 0; j < item.Count; j++)
            {
                GameObject itemGo = FindElementGo(times, "List/Item" + j);
                if (itemGo == null)
                {
                    if (j % 2 == 0)
                    {
                        itemGo = GameObject.Instantiate(itemYes0) as GameObject;
                    }
                    else
                    {
                        itemGo = GameObject.Instantiate(itemYes1) as GameObject;
                    }

                    itemGo.name = "Item" + j;
                    itemGo.transform.SetParent(itemYes0.transform.parent);
                    itemGo.transform.localScale = Vector3.one;
                }

                LuckyEventData itemInfo = item[j];
                FillText(FindElement<Text>(itemGo, "Log/Info"), itemInfo.Des);
                FillText(FindElement<Text>(itemGo, "Log/Name"), itemInfo.Name);
                FillText(FindElement<Text>(itemGo, "Log/Amount"), "X" + itemInfo.GetItem.Count);
                UIUtility.FillIcon(itemInfo.GetItem, FindElement<Image>(itemGo, "Log/ImgItem"));
                UIUtility.FillFrame(itemInfo.GetItem, FindElement<Image>(itemGo, "Log/ImgItem/ImgFrame"));
                ActiveGo(itemGo);
            }

            for (int j = item.Count; j < maxSubCount; j++)
            {
                GameObject itemGo = FindElementGo(times, "List/Item" + j);
                if (itemGo != null)
                {
                    DisActiveGo(itemGo);
                }
            }

            ActiveGo(times);
        }

        for (int i = mShipTrade.LuckyLogList.Count; i < maxCount; i++)
        {
            GameObject times = FindElementGo(mGrpMeetLog, "Mask/List/Times" + i);
            if (times != null)
            {
                DisActiveGo(times);
            }
        }
    }

    /// <summary>
    /// 加载遭遇
    /// </summary>
    private void ShowLucky()
    {
        // Shows the pending LuckyEvent in the MeetText popup and triggers its "play" animation.
        // LuckyEvent must be set when this runs, because its name and item are read immediately.
        GameObject go = FindElementGo(mGroup3, "MeetText");
        FillText(FindElement<Text>(go, "Detail"), mShipTrade.LuckyEvent.Name);
        FillText(FindElement<Text>(go, "Amount"), "X" + mShipTrade.LuckyEvent.GetItem.Count);
        UIUtility.FillIcon(mShipTrade.LuckyEvent.GetItem, FindElement<Image>(go, "ImgItem"));
        UIUtility.FillFrame(mShipTrade.LuckyEvent.GetItem, FindElement<Image>(go, "ImgItem/ImgFrame"));
        ActiveGo(go);

        Animator anim = go.GetComponent<Animator>();
        anim.SetTrigger("play");

        // 将遭遇事件加到上一轮日志
        int count = mShipTrade.LuckyLogList.Count - 1;
        // Adds the event to the last group of LuckyLogList, creating the first group when the list
        // is empty. With two groups the event joins index 1; with none, a group is added and the
        // event goes to index 0.
        if (count < 0)
        {
            mShipTrade.LuckyLogList.Add(new List<LuckyEventData>());
            count = 0;
        }
        List<LuckyEventData> logs = mShipTrade.LuckyLogList[count];
        logs.Add(mShipTrade.LuckyEvent);

        // The pending event is cleared after it has been logged, and the red point is then
        // refreshed.
        mShipTrade.LuckyEvent = null;
        FillRedPoint();
    }

    /// <summary>
    /// 加载劫掠
    /// </summary>
    private void ShowRob()
    {
        // Shows the pending RobEvent in one of two popups and triggers its "play" animation.
        // Unlike ShowLucky, it does not add to a log list; it only clears RobEvent and refreshes
        // the red point afterwards.
        RobInfoData robEvent = mShipTrade.RobEvent;
        // 劫掠成功界面
        if (robEvent.Type == (int)RobInfoData.BeRobSuccess || robEvent.Type == (int)RobInfoData.RobSuccess)
        {
            // BeRobSuccess shows Lose and RobSuccess shows Get, each with its own localized text
            // and name.
            GameObject go = FindElementGo(mGroup3, "RobText");
            Text detail = FindElement<Text>(go, "Detail");
            GameObject win = FindElementGo(go, "Get");
            GameObject lose = FindElementGo(go, "Lose");
            if (robEvent.Type == (int)RobInfoData.BeRobSuccess)
            {
                ActiveGo(lose);
                DisActiveGo(win);
                FillText(detail, string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_BE_ROB_SUCCESS_LOG"), robEvent.AttackName));
            }
            else if (robEvent.Type == (int)RobInfoData.RobSuccess)
            {
                DisActiveGo(lose);
                ActiveGo(win);
                FillText(detail, string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_ROB_SUCCESS_LOG"), robEvent.DefenseName));
            }

            Text amount = FindElement<Text>(go, "Amount");
            Image image = FindElement<Image>(go, "ImgItem");

            // Only the first entry of RobGoods is shown. With no goods, Get, Lose, the amount and
            // the icon are all hidden, leaving only the detail text.
            if (robEvent.RobGoods.Count > 0)
            {
                ActiveGo(amount.gameObject);
                ActiveGo(image.gameObject);
                FillText(amount, "X" + robEvent.RobGoods[0].Count);
                UIUtility.FillIcon(robEvent.RobGoods[0], image);
                UIUtility.FillFrame(robEvent.RobGoods[0], FindElement<Image>(image.gameObject, "ImgFrame"));
            }
            else
            {
                DisActiveGo(win);
                DisActiveGo(lose);
                DisActiveGo(amount.gameObject);
                DisActiveGo(image.gameObject);
            }

            ActiveGo(go);
            Animator anim = go.GetComponent<Animator>();
            anim.SetTrigger("play");
        }
        // 劫掠失败界面
        else
        {
            GameObject go = FindElementGo(mGroup3, "FailText");
            // Every type other than the two success types reaches the FailText popup. RobFail and
            // BeRobFail each fill Detail with their own text key and name.
            if (robEvent.Type == (int)RobInfoData.RobFail)
            {
                FillText(FindElement<Text>(go, "Detail"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_BE_ROB_FAIL_LOG2"), robEvent.AttackName));
            }
            else if (robEvent.Type == (int)RobInfoData.BeRobFail)
            {
                FillText(FindElement<Text>(go, "Detail"), string.Format(KeywordsMgr.T("MSG_SHIP_TRADE_ROB_FAIL_LOG"), robEvent.DefenseName));
            }

            ActiveGo(go);
            Animator anim = go.GetComponent<Animator>();
            anim.SetTrigger("play");
        }

        mShipTrade.RobEvent = null;
        FillRedPoint();
    }

    /// <summary>
    /// 小红点处理
    /// </summary>
    private void FillRedPoint()
    {
        // Creates at most one clone of mRedPoint, on the first call where the template exists, and
        // parents it to the log button. Every call then shows or hides that clone from
        // RedPointMgr's status for ERD_SHIP_ADVENTURE_LOG.
        GameObject rightGo = FindElementGo(mGroup3, "GrpRight/BtnLog");

        if (mRedPoint != null && mLogRedPoint == null)
        {
            GameObject inst = GameObject.Instantiate(mRedPoint) as GameObject;
            inst.transform.SetParent(rightGo.transform);
            mLogRedPoint = inst;

            RectTransform rectTransform = inst.transform.GetComponent<RectTransform>();
            RectTransform rectParent = rightGo.GetComponent<RectTransform>();
            // Placed at half the button's width and height from its local origin, plus the
            // manager's offset for this id. For a 100 by 60 button with a zero offset, it sits at
            // (50, 30).
            rectTransform.localPosition = new Vector3(rectParent.rect.width / 2, rectParent.rect.height / 2) + RedPointMgr.Instance.GetRedPointPositon(ERedPointIDs.ERD_SHIP_ADVENTURE_LOG);
            rectTransform.localScale = Vector3.one;

            rectTransform = inst.transform.Find("Image").GetComponent<RectTransform>();
        }

        if (RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_SHIP_ADVENTURE_LOG))
        {
            ActiveGo(mLogRedPoint);
        }
        else
        {
            DisActiveGo(mLogRedPoint);
        }
    }

    /// <summary>
    /// 设置日志索引
    /// </summary>
    /// <param name="tabIndex">0:被劫界面;1:遭遇界面</param>
    private void SetToggleState(int tabIndex)
    {
        // TAB有两个界面，Checked和UnChecked表示两个状态
        int MAX_TAB_COUNT = 2;

        // Switches the ImgChecked and ImgUnchecked images of Tab0 and Tab1 so that only tabIndex
        // looks selected. A missing tab is skipped.
        for (int i = 0; i < MAX_TAB_COUNT; i++)
        {
            // TAB界面
            GameObject tab = FindElementGo(mGroup3, "GrpLog/TabAll/Tab" + i);
            if (tab == null)
            {
                continue;
            }

            //获取TAB的两个状态界面
            GameObject tagUnChecked = FindElementGo(tab, "ImgUnchecked");
            GameObject tagChecked = FindElementGo(tab, "ImgChecked");
            // A tab that lacks either image ends the whole method rather than the current pass, so
            // tabs after it keep their old images.
            if (tagChecked == null || tagUnChecked == null)
            {
                return;
            }

            //设置当前状态
            if (tabIndex == i)
            {
                tagChecked.SetActive(true);
                tagUnChecked.SetActive(false);
            }
            else
            {
                tagChecked.SetActive(false);
                tagUnChecked.SetActive(true);
            }
        }
    }

    #endregion

    #region 协议反馈

    /// <summary>
    /// 刷新底部
    /// </summary>
    private void OnRefreshBottom(CoreEvent evt)
    {
        // On success only the bottom panel is redrawn. Any other code is handed to UIManager and
        // nothing is redrawn.
        int error = (int)evt.Data;
        if (error == (int)ErrorCode.ERR_SUCCEED)
        {
            FillBottom();
        }
        else
        {
            // 根据错误码抛出不同错误
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// 刷新中间
    /// </summary>
    private void OnRefreshMid(CoreEvent evt)
    {
        // On success the middle area is redrawn first and then the bottom panel.
        int error = (int)evt.Data;
        if (error == (int)ErrorCode.ERR_SUCCEED)
        {
            FillMid();
            FillBottom();
        }
        else
        {
            // 根据错误码抛出不同错误
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// 关闭（转到房间界面）
    /// </summary>
    private void OnClose(CoreEvent evt)
    {
        // On success the page closes first and then dispatches EID_UI_SHIP_TRADE_AGAIN with data
        // 0.
        int error = (int)evt.Data;
        if (error == (int)ErrorCode.ERR_SUCCEED)
        {
            Close();
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_UI_SHIP_TRADE_AGAIN, 0));
        }
        else
        {
            // 根据错误码抛出不同错误
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// 出现遭遇
    /// </summary>
    /// <param name="evt"></param>
    private void OnLuckyHappen(CoreEvent evt)
    {
        // ShowLucky runs first, so the popup and the log update happen before the bottom panel is
        // redrawn from the current state.
        int error = (int)evt.Data;
        if (error == (int)ErrorCode.ERR_SUCCEED)
        {
            ShowLucky();
            FillBottom();
        }
        else
        {
            // 根据错误码抛出不同错误
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// 出现劫掠
    /// </summary>
    /// <param name="evt"></param>
    private void OnRobHappen(CoreEvent evt)
    {
        // Clears IsPause before drawing the result. It then shows the rob popup, redraws the
        // bottom panel and re-evaluates the orange-quality effect on every ship.
        int error = (int)evt.Data;
        if (error == (int)ErrorCode.ERR_SUCCEED)
        {
            // 重新开始商船航行
            mShipTrade.IsPause = false;

            ShowRob();
            FillBottom();

            RefreshShipBestEffect();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(error);
        }
    }

    /// <summary>
    /// 刷新商船最优物品粒子效果： 开始抢夺后，自动发起者的商船自动最优物品可能由低品质登等为5品质物品
    /// </summary>
    private void RefreshShipBestEffect()
    {
        // Repeats the quality check from InitializePage and FillItem on the existing ships without
        // rebuilding them.
        TradeShipItemData shipItem = mShipTrade.MyTradeShipItemData;            // 商品
        GameObject effect = FindElementGo(mInstanceShip, "Image/fx_uiship_perfab");
        if (shipItem.BestGoodsQuailty == (int)EItemQuailty.IQ_ORANGE)
        {
            ActiveGo(effect);
        }
        else
        {
            DisActiveGo(effect);
        }

        List<TradeShipItemData> items = mShipTrade.ShipsInChannel;
        // 其他商船
        for (int i = 0; i < mShipItems.Length; i++)
        {
            GameObject goFx = FindElementGo(mShipItems[i], "Image/fx_uiship_perfab");
            ActiveGo(FindElementGo(goFx, "effect"));
            // items[i] is indexed by the length of mShipItems, so ShipsInChannel must still hold
            // at least as many entries as when FillShip last ran.
            if (items[i].BestGoodsQuailty == (int)EItemQuailty.IQ_ORANGE)
            {
                ActiveGo(goFx);
            }
            else
            {
                DisActiveGo(goFx);
            }
        }
    }

    /// <summary>
    /// 协议处理完后等待一秒
    /// </summary>
    /// <returns></returns>
    private IEnumerator CloseTrade()
    {
        // Started from FillContent. Its body waits one second and then ends, doing nothing after
        // the wait.
        yield return new WaitForSeconds(1f);
    }

    #endregion
}
