/*
 * A dialog where the player spends Credit either on gold or, when opened with a "drawcard"
 * parameter, on a number of draw-card tickets. InitOpenParam picks the mode and quantity.
 * InitializePage subscribes to purchase-result and refresh events, wires the buttons and calls
 * FillInfo to lay out the prefab for that mode. OnClickBtnOK checks the limits and Credit locally
 * before asking the VIP data to send a request. The reply reaches OnBuySuccess, which either shows
 * messages and redraws (gold) or closes the page after half a second (tickets).
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIBuyGoldPage : UIDialogPage
{
   
    /// <summary>
    /// Mode selector: FillInfo, OnClickBtnOK and PopUp each branch on GOLD or DRAWCARDREPLACECOIN,
    /// and any other value makes them do nothing.
    /// </summary>
    private int m_iBuyItemId;

    /// <summary>
    /// Real-time stamp of the last accepted OK click, used for the two-second guard in
    /// OnClickBtnOK.
    /// </summary>
    private float m_fLastClickTime;

    /// <summary>
    /// Set by PopUp in ticket mode so that OK clicks during the half-second before closing are
    /// ignored.
    /// </summary>
    private bool m_bClosing = false;

    /// <summary>
    /// Ticket quantity; it stays 1 unless the "drawcard" parameter overrides it, and gold mode does
    /// not use it.
    /// </summary>
    private int m_iBuyItemNum = 1;

    public UIBuyGoldPage()
    {
    }

    public static UIBasePage Creator()
    {
        UIBuyGoldPage ui_buy_gold_page = UIManager.Instance.gameObject.AddComponent<UIBuyGoldPage>();
        ui_buy_gold_page.PageID = UIPageIDs.PAGE_ID_BUY_GOLD;
        ui_buy_gold_page.IsAutoDispose = true;
        ui_buy_gold_page.IsLoadFromResource = false;
        ui_buy_gold_page.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui_buy_gold_page.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        ui_buy_gold_page.StrAssetBundle = new string[] { "ui/commprefab:PopupBuyGold" };
        return ui_buy_gold_page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Gold is the default; only the presence of the "drawcard" field switches to ticket mode.
        this.m_iBuyItemId = (int)EItemID.GOLD;
        if (this.OpenPara != null && this.OpenPara.HasField("drawcard"))
        {
            this.m_iBuyItemId = (int)EItemID.DRAWCARDREPLACECOIN;
            // The field's integer value becomes the quantity, so {"drawcard": 3} buys three
            // tickets.
            this.m_iBuyItemNum = (int)this.OpenPara["drawcard"].i;
        }
    }

    public override void Dispose()
    {
        // Both purchase events go to the same OnBuySuccess handler, so both must be removed here
        // as well as the refresh listener.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BUY_GOLD_SUCCESS, new CoreEvent.EventCallback(this.OnBuySuccess));
        EventMgr.Instance.RemoveEventListener(EnumEventId.EID_RECEIVE_BUY_TICKET, new CoreEvent.EventCallback(this.OnBuySuccess));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(this.OnMoneyChange));
        base.Dispose();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the shared request flag so the next OK click shows the loading animation again,
        // since OnClickBtnOK skips it while this flag is set.
        GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BUY_GOLD_SUCCESS, new CoreEvent.EventCallback(this.OnBuySuccess));
        EventMgr.Instance.AddEventListener(EnumEventId.EID_RECEIVE_BUY_TICKET, new CoreEvent.EventCallback(this.OnBuySuccess));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(this.OnMoneyChange));
        Button btnBuy = this.FindElement<Button>("PopupBuyGold/GrpFrame/BtnBuy");
        this.AddButtonEventListener(btnBuy, new UIBasePage.ButtonListenerNoParam(this.OnClickBtnOK));
        btnBuy = this.FindElement<Button>("PopupBuyGold/GrpFrame/BtnClose");
        this.AddButtonEventListener(btnBuy, new UIBasePage.ButtonListenerNoParam(this.OnClickBtnClose));
        this.FillInfo();
    }

    private void FillInfo()
    {
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        if (this.m_iBuyItemId == (int)EItemID.GOLD)
        {
            UIUtility.SetVisible(this.PageBody.transform, "PopupBuyGold/GrpFrame/LblTimeHint", true);
            Text lblHint = this.FindElement<Text>("PopupBuyGold/GrpFrame/LblTimeHint");
            // Remaining purchases equal the VIP allowance minus buys already made; with an
            // allowance of 5 and 3 used, the hint reads "2/5".
            int buysLeft = localPlayerInfo.VIP.CurVipItem.BuyGoldCnt - localPlayerInfo.GoldBuyCnt;
            UIBasePage.FillText(lblHint, buysLeft + "/" + localPlayerInfo.VIP.CurVipItem.BuyGoldCnt);
            // The hint is only rewritten in red when exactly zero buys remain.
            if (buysLeft == 0)
            {
                UIBasePage.FillText(lblHint, string.Format("<color={0}>{1}</color>", ColorInfo.red, buysLeft + "/" + localPlayerInfo.VIP.CurVipItem.BuyGoldCnt));
            }
            Text lblNeedCredit = this.FindElement<Text>("PopupBuyGold/GrpFrame/ImgCurrency0/LblNum");
            // The price depends on how many gold buys have already been made, so it is recomputed
            // on every refresh.
            UIBasePage.FillText(lblNeedCredit, string.Empty + localPlayerInfo.VIP.GetBuyGoldCCost(localPlayerInfo.GoldBuyCnt));
            if (localPlayerInfo.Credit < localPlayerInfo.VIP.GetBuyGoldCCost(localPlayerInfo.GoldBuyCnt))
            {
                UIBasePage.FillText(lblNeedCredit, string.Format("<color={0}>{1}</color>", ColorInfo.red, string.Empty + localPlayerInfo.VIP.GetBuyGoldCCost(localPlayerInfo.GoldBuyCnt)));
            }
            Text lblHave = this.FindElement<Text>("PopupBuyGold/GrpFrame/ImgCurrency1/LblNum");
            // Shown gold amount grows with level and buy count: level 10 with 2 buys gives 20000 +
            // 500 + 2000 = 22500.
            UIBasePage.FillText(lblHave, string.Empty + (20000 + localPlayerInfo.Level * 50 + localPlayerInfo.GoldBuyCnt * 1000));
            GameObject go = this.FindElementGo("PopupBuyGold/GrpFrame/Image/ImgItem");
            // FillInfo runs again after each purchase and on refresh, so an existing button has
            // its listeners cleared before one is added, keeping clicks from stacking handlers.
            Button btnItem = go.GetComponent<Button>();
            if (btnItem == null)
            {
                btnItem = go.AddComponent<Button>();
            }
            else
            {
                UIBasePage.RemoveAllButtonListeners(btnItem);
            }
            this.AddButtonEventListener(btnItem, delegate (Button b)
            {
                this.OnCilckShowItemInfo(b, (int)EItemID.GOLD);
            });
        }
        else if (this.m_iBuyItemId == (int)EItemID.DRAWCARDREPLACECOIN)
        {
            ItemTable table = DataTableMgr.Instance.GetItemTable(this.m_iBuyItemId);
            UIUtility.FillIcon(this.m_iBuyItemId, this.FindElement<Image>("PopupBuyGold/GrpFrame/Image/ImgItem"));
            // Ticket mode reuses the gold prefab by swapping the title, hiding the buy-count hint
            // and showing ImgCurrency2 with the quantity in place of ImgCurrency1.
            UIUtility.FillText(this.PageBody.transform, "PopupBuyGold/GrpFrame/Text0", MLManager.GetString("DIAMOND_EXCHANGE_DRAWCARD_TICKET"), true);
            UIUtility.FillText(this.PageBody.transform, "PopupBuyGold/GrpFrame/LblTimeHint", "--/--", true);
            UIUtility.SetVisible(this.PageBody.transform, "PopupBuyGold/GrpFrame/LblTimeHint", false);
            UIUtility.SetVisible(this.PageBody.transform, "PopupBuyGold/GrpFrame/Text", false);
            UIUtility.SetVisible(this.PageBody.transform, "PopupBuyGold/GrpFrame/ImgCurrency1", false);
            UIUtility.SetVisible(this.PageBody.transform, "PopupBuyGold/GrpFrame/ImgCurrency2", true);
            UIUtility.FillText(this.PageBody.transform, "PopupBuyGold/GrpFrame/ImgCurrency2/LblNum", this.m_iBuyItemNum.ToString(), true);
            // Cost is quantity times the per-ticket price; for example 3 tickets at 50 each
            // display 150.
            UIUtility.FillText(this.PageBody.transform, "PopupBuyGold/GrpFrame/ImgCurrency0/LblNum", (this.m_iBuyItemNum * localPlayerInfo.VIP.DrawCardTicketCost).ToString(), true);
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        this.Show();
    }

    public void OnClickBtnClose()
    {
        this.Close(null);
    }

    public void OnClickBtnOK()
    {
        // Real-time clock, so the two-second guard is unaffected by the time scale; clicks inside
        // the window are dropped.
        if (Time.realtimeSinceStartup < this.m_fLastClickTime + 2f)
        {
            return;
        }
        // The stamp is updated before the closing check, so even a rejected click while closing
        // restarts the two-second window.
        this.m_fLastClickTime = Time.realtimeSinceStartup;
        if (this.m_bClosing)
        {
            return;
        }
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        if (this.m_iBuyItemId == (int)EItemID.GOLD)
        {
            // A request goes out only while buys remain and Credit covers the price of the next
            // buy.
            if (localPlayerInfo.VIP.CurVipItem.BuyGoldCnt > localPlayerInfo.GoldBuyCnt && localPlayerInfo.Credit >= localPlayerInfo.VIP.GetBuyGoldCCost(localPlayerInfo.GoldBuyCnt))
            {
                // The loading animation starts only if no request is already in flight; its id is
                // kept so OnBuySuccess can clear it.
                if (!GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting)
                {
                    this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
                GameMgr.Instance.LocalPlayerInfo.VIP.RequestBuyGold();
            }
            else
            {
                // Both checks run independently, so a player who is out of buys and also short of
                // Credit sees both responses.
                if (localPlayerInfo.GoldBuyCnt >= localPlayerInfo.VIP.CurVipItem.BuyGoldCnt)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_GOLD_TIME"));
                }
                if (localPlayerInfo.Credit < localPlayerInfo.VIP.GetBuyGoldCCost(localPlayerInfo.GoldBuyCnt))
                {
                    UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
                }
            }
        }
        else if (this.m_iBuyItemId == (int)EItemID.DRAWCARDREPLACECOIN)
        {
            // Ticket purchases send the request without a loading animation; a shortfall opens the
            // pay dialog instead.
            if (localPlayerInfo.Credit < this.m_iBuyItemNum * localPlayerInfo.VIP.DrawCardTicketCost)
            {
                UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
            }
            else
            {
                GameMgr.Instance.LocalPlayerInfo.VIP.RequestBuyDrawCardTicket(this.m_iBuyItemNum);
            }
        }
    }

    /// <summary>
    /// Handles both the gold and ticket purchase events; Data is an int result code where 0 means
    /// success, and the loading animation is cleared in either case.
    /// </summary>
    private void OnBuySuccess(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        if ((int)evt.Data == 0)
        {
            base.StartCoroutine(this.PopUp());
        }
        else
        {
            // Any non-zero code is handed to the shared server error handler and the page stays
            // open.
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// A refresh event redraws the labels only when its code is 0.
    /// </summary>
    private void OnMoneyChange(CoreEvent ev)
    {
        if ((int)ev.Data == 0)
        {
            this.FillInfo();
        }
    }

    /// <summary>
    /// Coroutine run after a successful purchase; gold mode stays open and redraws, ticket mode
    /// closes itself.
    /// </summary>
    private IEnumerator PopUp()
    {
        LocalPlayerInfoData local = GameMgr.Instance.LocalPlayerInfo;
        if (this.m_iBuyItemId == (int)EItemID.GOLD)
        {
            // When GoldCritical is anything other than 1, its value is shown in front of the
            // MSG_SHOP_BUY_GOLD text.
            if (local.VIP.GoldCritical != 1)
            {
                UIManager.Instance.MessagePopUp(local.VIP.GoldCritical + KeywordsMgr.T("MSG_SHOP_BUY_GOLD"));
            }
            // The half-second wait spaces out the two popups before the gained-gold message and
            // the redraw.
            yield return new WaitForSeconds(0.5f);
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BUY_GOLD_GET"));
            this.FillInfo();
        }
        else if (this.m_iBuyItemId == (int)EItemID.DRAWCARDREPLACECOIN)
        {
            // Set before the wait so OnClickBtnOK rejects clicks until Close runs.
            this.m_bClosing = true;
            UIBuyGoldPage thisPage = this;
            yield return new WaitForSeconds(0.5f);
            thisPage.Close(null);
        }
        yield break;
    }
}
