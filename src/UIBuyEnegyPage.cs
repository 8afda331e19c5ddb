/*
 * A popup page that buys energy with credit. InitializePage subscribes to EID_BUY_ENERGY_SUCCESS,
 * wires the buy and close buttons and calls FillInfo. FillInfo shows the purchases left and the
 * cost of the next one, each drawn in red when none are left or credit is short, and a fixed
 * energy amount. It also makes the item image clickable to show item info. OnClickBtnOK checks the
 * count and the credit before sending the request. The reply comes back as the event, which clears
 * the loading indicator and then refreshes the labels or shows the server error.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIBuyEnegyPage : UIDialogPage
{
    public static UIBasePage Creator()
    {
        UIBuyEnegyPage page = UIManager.Instance.gameObject.AddComponent<UIBuyEnegyPage>();
        page.PageID = UIPageIDs.PAGE_ID_BUY_ENERGY;
        page.IsAutoDispose = true;
        page.IsLoadFromResource = false;

        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIPageAnimType.LEFT_TO_RIGHT;
        page.StrAssetBundle = new string[] { "ui/commprefab:PopupBuyEnergy" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BUY_ENERGY_SUCCESS, OnBuySuccess);
        base.Dispose();
    }

    public override void ConnectionLost ( int type )
    {
        base.ConnectionLost ( type );
        GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting = false;
    }

    #region page control

    public override void InitializePage()
    {
        base.InitializePage();

        EventMgr.Instance.AddEventListener ( GameEventIDs.EID_BUY_ENERGY_SUCCESS, OnBuySuccess );
        // The variable btnCancel first holds BtnBuy, wired to OnClickBtnOK, and is then reused for
        // BtnClose.
        Button btnCancel = this.FindElement<Button>("PopupBuyEnergy/GrpFrame/BtnBuy");
        AddButtonEventListener(btnCancel, OnClickBtnOK);

        btnCancel = this.FindElement<Button>("PopupBuyEnergy/GrpFrame/BtnClose");
        AddButtonEventListener(btnCancel, OnClickBtnClose);

        FillInfo();
    }

    private void FillInfo()
    {
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;

        int totalCnt = info.VIP.CurVipItem.BuyEnergyCnt;
        int curCnt = info.EnergyBuyCnt;

        //次数
        Text txtTimes = this.FindElement<Text>("PopupBuyEnergy/GrpFrame/LblTimeHint");

        // For example, a VIP limit of 10 with 4 bought shows "6/10".
        int curLeftCnt = totalCnt - curCnt;
        FillText(txtTimes, curLeftCnt + "/" + totalCnt);
        // The red recolor applies only when exactly zero purchases remain.
        if ( curLeftCnt == 0 )
        {
            FillText ( txtTimes, string.Format ( "<color={0}>{1}</color>", ColorInfo.red, curLeftCnt + "/" + totalCnt ) );
        }

        //货币
        int cost = info.VIP.GetBuyEnergyCost(curCnt);

        Text txtCost = this.FindElement<Text>("PopupBuyEnergy/GrpFrame/ImgCurrency0/LblNum");
        FillText(txtCost, string.Empty + cost);
        // The price turns red when credit is below the cost of the next purchase.
        if ( info.Credit < cost )
        {
            FillText ( txtCost, string.Format ( "<color={0}>{1}</color>", ColorInfo.red, string.Empty + cost ) );
        }

        //体力
        Text txtGetEnergy = this.FindElement<Text>("PopupBuyEnergy/GrpFrame/ImgCurrency1/LblNum");
        // The amount gained is a fixed "20" and is not read from any data table.
        FillText(txtGetEnergy, "20");
        GameObject curObj = FindElementGo("PopupBuyEnergy/GrpFrame/Image/ImgItem");
        // FillInfo runs again after every successful buy. An existing Button is therefore reused
        // and its listeners removed first, so click handlers do not pile up.
        Button card = curObj.GetComponent<Button>();
        if ( card == null ) card = curObj.AddComponent<Button> ();
        else
            UIBasePage.RemoveAllButtonListeners ( card );
        AddButtonEventListener(card, (Button btn)=> { OnCilckShowItemInfo(btn, 1); });
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public void OnClickBtnClose()
    {
        Close();
    }

    public void OnClickBtnOK()
    {
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;

        int totalCnt = info.VIP.CurVipItem.BuyEnergyCnt;
        int curCnt = info.EnergyBuyCnt;

        int cost = info.VIP.GetBuyEnergyCost(curCnt);
        // A purchase needs both a remaining count and enough credit. When both checks fail, the
        // limit message and the pay dialog are both shown.
        if (totalCnt > curCnt && info.Credit >= cost)
        {
            // A new loading indicator opens only when no VIP request is pending. RequestBuyEnergy
            // is still called on a repeat click.
            if (!GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting)
            {
                this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
            GameMgr.Instance.LocalPlayerInfo.VIP.RequestBuyEnergy();
        }
        else
        {
            if (curCnt >= totalCnt)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_ENERGY_TIME"));
            }
            if( info.Credit < cost )
            {
                UITipsMgr.Instance.ShowPayDlg (CurrenceType.ITEM, -1, 1);
            }
        }
    }

    #endregion

    #region event handler 

    void OnBuySuccess(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        // The event data is a boxed int result code, and only ERRORCODE.SUCC counts as a success.
        int retVal = (int)evt.Data;
        if ((int)ERRORCODE.SUCC == retVal)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BUY_ENERGY_GET"));
            FillInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(retVal);
        }
    }

    #endregion

}
