/*
 * A dialog for buying stamina with Credit, following the same flow as the gold dialog but with a
 * single mode. InitializePage caches the frame root in mRoot, subscribes to the purchase-result
 * and refresh events, wires the buttons and calls FillInfo, which resolves every label through
 * mRoot. OnClickBtnOK checks the VIP buy allowance and Credit. When current stamina is near the
 * cap it shows a confirmation dialog, and OnConfirmBuy then sends the request. OnBuySuccess clears
 * the loading animation, then either redraws or reports the server error.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuyStaminaPage : UIBasePage
{
    /// <summary>
    /// Frame root assigned in InitializePage; FillInfo looks up every element through it.
    /// </summary>
    private GameObject mRoot;

    public UIBuyStaminaPage()
    {
    }

    public static UIBasePage Creator()
    {
        UIBuyStaminaPage ui_buy_stamina_page = UIManager.Instance.gameObject.AddComponent<UIBuyStaminaPage>();
        ui_buy_stamina_page.PageID = UIPageIDs.PAGE_ID_BUY_STAMINA;
        ui_buy_stamina_page.IsTop = true;
        ui_buy_stamina_page.IsAutoDispose = true;
        ui_buy_stamina_page.IsLoadFromResource = false;
        ui_buy_stamina_page.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui_buy_stamina_page.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        ui_buy_stamina_page.StrAssetBundle = new string[] { "ui/commprefab:PopupBuyPhysical" };
        return ui_buy_stamina_page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BUY_STAMINA_SUCCESS, new CoreEvent.EventCallback(this.OnBuySuccess));
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(this.OnMoneyChange));
        base.Dispose();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Resets the shared in-flight flag so later buys show the loading animation again.
        GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BUY_STAMINA_SUCCESS, new CoreEvent.EventCallback(this.OnBuySuccess));
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, new CoreEvent.EventCallback(this.OnMoneyChange));
        this.mRoot = this.FindElementGo("PopupBuyPhysical/GrpFrame");
        Button btnBuy = this.FindElement<Button>(this.mRoot, "BtnBuy");
        this.AddButtonEventListener(btnBuy, new UIBasePage.ButtonListenerNoParam(this.OnClickBtnOK));
        btnBuy = this.FindElement<Button>(this.mRoot, "BtnClose");
        this.AddButtonEventListener(btnBuy, new UIBasePage.ButtonListenerNoParam(this.OnClickBtnClose));
        this.FillInfo();
    }

    private void FillInfo()
    {
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        Text lblHint = this.FindElement<Text>(this.mRoot, "LblTimeHint");
        // Remaining buys are the VIP stamina allowance minus buys made; an allowance of 4 with 4
        // used shows a red "0/4".
        int buysLeft = localPlayerInfo.VIP.CurVipItem.BuyStaminaCnt - localPlayerInfo.StaminaBuyCnt;
        UIBasePage.FillText(lblHint, buysLeft + "/" + localPlayerInfo.VIP.CurVipItem.BuyStaminaCnt);
        if (buysLeft == 0)
        {
            UIBasePage.FillText(lblHint, string.Format("<color={0}>{1}</color>", ColorInfo.red, buysLeft + "/" + localPlayerInfo.VIP.CurVipItem.BuyStaminaCnt));
        }
        Text lblNeedCredit = this.FindElement<Text>(this.mRoot, "ImgCurrency0/LblNum");
        // Price depends on the current buy count and is shown in red when Credit is below it.
        UIBasePage.FillText(lblNeedCredit, string.Empty + localPlayerInfo.VIP.GetStaminaCost(localPlayerInfo.StaminaBuyCnt));
        if (localPlayerInfo.Credit < localPlayerInfo.VIP.GetStaminaCost(localPlayerInfo.StaminaBuyCnt))
        {
            UIBasePage.FillText(lblNeedCredit, string.Format("<color={0}>{1}</color>", ColorInfo.red, string.Empty + localPlayerInfo.VIP.GetStaminaCost(localPlayerInfo.StaminaBuyCnt)));
        }
        Text lblHave = this.FindElement<Text>(this.mRoot, "ImgCurrency1/LblNum");
        UIBasePage.FillText(lblHave, string.Empty + 120);
        GameObject btnBuy = this.FindElementGo(this.mRoot, "BtnBuy");
        GameObject upperLimit = this.FindElementGo(this.mRoot, " UpperLimit");
        // At 10000 stamina or more the buy button is hidden and the limit marker shown; otherwise
        // the reverse. Each redraw re-evaluates this.
        if (localPlayerInfo.CurrentStamina >= 10000)
        {
            UIBasePage.ActiveGo(upperLimit);
            UIBasePage.DisActiveGo(btnBuy);
        }
        else
        {
            UIBasePage.DisActiveGo(upperLimit);
            UIBasePage.ActiveGo(btnBuy);
        }
        GameObject go = this.FindElementGo(this.mRoot, "Image/ImgItem");
        // Listeners are cleared on reuse because FillInfo runs after each purchase and refresh,
        // and they would otherwise stack.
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
            this.OnCilckShowItemInfo(b, (int)EItemID.STAMINA);
        });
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
        LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        // Same gate as the display: buys must remain and Credit must cover the next price.
        if (localPlayerInfo.VIP.CurVipItem.BuyStaminaCnt > localPlayerInfo.StaminaBuyCnt && localPlayerInfo.Credit >= localPlayerInfo.VIP.GetStaminaCost(localPlayerInfo.StaminaBuyCnt))
        {
            // Above 9880 the purchase waits for confirmation: 9900 opens the dialog, while exactly
            // 9880 buys at once. The early return leaves the request to OnConfirmBuy.
            if (localPlayerInfo.CurrentStamina > 9880)
            {
                UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_BUY_STAMINA_WILL_OVERFLOW"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), new UIBasePage.DialogCallback(this.OnConfirmBuy), true, -1, -1);
                return;
            }
            if (!GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting)
            {
                this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            GameMgr.Instance.LocalPlayerInfo.VIP.RequestBuyStamina();
        }
        else
        {
            // Both messages can appear together; a Credit shortfall here shows a message rather
            // than a pay dialog.
            if (localPlayerInfo.StaminaBuyCnt >= localPlayerInfo.VIP.CurVipItem.BuyStaminaCnt)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_STAMINA_TIME"));
            }
            if (localPlayerInfo.Credit < localPlayerInfo.VIP.GetStaminaCost(localPlayerInfo.StaminaBuyCnt))
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
            }
        }
    }

    private void OnConfirmBuy(int btnCode)
    {
        // Only button code 1 sends the request; any other code leaves the page unchanged.
        if (btnCode == 1)
        {
            if (!GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting)
            {
                this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            GameMgr.Instance.LocalPlayerInfo.VIP.RequestBuyStamina();
        }
    }

    /// <summary>
    /// Data is the result code: 0 announces the gain and redraws, and any other value goes to the
    /// server error handler.
    /// </summary>
    private void OnBuySuccess(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        if ((int)evt.Data == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BUY_STAMINA_GET"));
            this.FillInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    private void OnMoneyChange(CoreEvent ev)
    {
        // Refresh events with a non-zero code are ignored.
        if ((int)ev.Data == 0)
        {
            this.FillInfo();
        }
    }
}
