/*
 * A popup page that buys dice for the treasure ship game with credit. Creator adds the page to the
 * UIManager object and sets its flags and asset bundle path. InitializePage finds the popup root,
 * wires the buy and close buttons, subscribes to EID_BUY_DICE_SUCCESS and fills the labels. A buy
 * click runs CheckBuyDice and, if that passes, asks TreasureShipGameData for the purchase. The
 * reply comes back as the success event: its handler clears the loading indicator, then either
 * shows the reward and refreshes or reports the server error. Dispose removes the event listener,
 * and ConnectionLost clears the VIP IsRequesting flag after the base handling.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.EventSystems;

public class UIBuyDicePage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UIBuyDicePage page = UIManager.Instance.gameObject.AddComponent<UIBuyDicePage>();
        page.PageID = UIPageIDs.PAGE_ID_BUY_DICE;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.IsLoadFromResource = false;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIPageAnimType.LEFT_TO_RIGHT;
        page.StrAssetBundle = new string[] { "ui/commprefab:PopupBuyPhysical" };
        return page;
    }

    public override void InitOpenParam ()
    {
        base.InitOpenParam ();
    }


    public override void Dispose ()
    {
        EventMgr.Instance.RemoveEventListener (GameEventIDs.EID_BUY_DICE_SUCCESS, OnBuySuccess);
        base.Dispose ();
    }

    public override void ConnectionLost ( int type )
    {
        base.ConnectionLost ( type );
        GameMgr.Instance.LocalPlayerInfo.VIP.IsRequesting = false;
    }


    #region page control
    GameObject BuyDicePage;

    public override void InitializePage ()
    {
        base.InitializePage ();

        // Every later FindElement call in this page is relative to this root, so it must be found
        // before the buttons and FillInfo.
        BuyDicePage = FindElementGo ( "PopupBuyPhysical" );

        Button btnBuy = this.FindElement<Button> ( BuyDicePage, "GrpFrame/BtnBuy" );
        AddButtonEventListener ( btnBuy, OnClickAckBuyDiceButton );

        Button btnClose = this.FindElement<Button> ( BuyDicePage, "GrpFrame/BtnClose" );
        AddButtonEventListener ( btnClose, OnClickBtnClose );

        EventMgr.Instance.AddEventListener ( GameEventIDs.EID_BUY_DICE_SUCCESS, OnBuySuccess );

        FillInfo ();

    }

    void FillInfo ()
    {
        // Item id 52 supplies the icon and frame here and is also the reward item built in
        // OnBuySuccess.
        VirtualItem shopBean = VirtualItem.Creator ( 52 );
        UIUtility.FillIcon ( shopBean, this.FindElement<Image> ( BuyDicePage, "GrpFrame/Image/ImgItem" ) );
        UIUtility.FillFrame ( shopBean, this.FindElement<Image> ( BuyDicePage, "GrpFrame/Image/ImgItem/ImgFrame" ) );
        FillText ( this.FindElement<Text> ( BuyDicePage, "GrpFrame/Text0" ), KeywordsMgr.T ( "TREASURE_SHIP_GAME_DIAMOND_EXCHANGE_DICE" ) );

        RoleVipLevelTable roleVipLevelTable = DataTableMgr.Instance.GetRoleVipLevelTable ( GameMgr.Instance.LocalPlayerInfo.VIPLv );
        int maxtimes = roleVipLevelTable.TreasureShipGameBuyDiceMaxTimes;
        // The label shows purchases left over the VIP limit. For example, a limit of 5 with 2
        // bought gives "3/5".
        int currenttimes = maxtimes - TreasureShipGameData.Instance.gameInfo.buyDiceTimes;
        FillText ( this.FindElement<Text> ( BuyDicePage, "GrpFrame/LblTimeHint" ), string.Format ( "{0}/{1}", currenttimes, maxtimes ) );

        TreasureShipGameCommonInfoTable table = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable ();
        // DicePrice and DiceNumber are indexed by the purchases already made, so they show the
        // price and amount of the next purchase. After 2 purchases both read index 2.
        FillText ( this.FindElement<Text> ( BuyDicePage, "GrpFrame/ImgCurrency0/LblNum" ), table.DicePrice[TreasureShipGameData.Instance.gameInfo.buyDiceTimes] );
        this.FindElement<Image> ( BuyDicePage, "GrpFrame/ImgCurrency1" ).sprite = ResMgr.Instance.LoadSprite ( "res/atlas_common", "icon_dice" );
        FillText ( this.FindElement<Text> ( BuyDicePage, "GrpFrame/ImgCurrency1/LblNum" ), table.DiceNumber[TreasureShipGameData.Instance.gameInfo.buyDiceTimes] );

    }

    public override void FillContent ()
    {
        base.FillContent ();
        Show ();
    }

    void OnClickAckBuyDiceButton ()
    {
        if ( !CheckBuyDice () )
            return;
        TreasureShipGameData.Instance.RequestTreasureShipGameBuyDice ();
    }

    /// <summary>
    /// Returns false when the VIP row is null, when purchases have reached the VIP limit, or when
    /// credit is below the next price; the last two also show a message. Any exception, such as an
    /// index past the end of DicePrice, is caught and also gives false, with no message.
    /// </summary>
    bool CheckBuyDice ()
    {
        try
        {
            RoleVipLevelTable roleVipLevelTable = DataTableMgr.Instance.GetRoleVipLevelTable ( GameMgr.Instance.LocalPlayerInfo.VIPLv );
            if ( roleVipLevelTable == null )
            {
                return false;
            }
            // The limit is checked before the price lookup, so the price array is never read at an
            // index at or past the limit.
            if ( TreasureShipGameData.Instance.gameInfo.buyDiceTimes >= roleVipLevelTable.TreasureShipGameBuyDiceMaxTimes )
            {
                UIManager.Instance.MessagePopUp ( KeywordsMgr.T ( "TREASURE_SHIP_GAME_DICE_BUY_TIMES_NOT_ENOUTH" ) );
                return false;
            }

            TreasureShipGameCommonInfoTable table = DataTableMgr.Instance.GetTreasureShipGameCommonInfoTable ();
            if ( GameMgr.Instance.LocalPlayerInfo.Credit < table.DicePrice[TreasureShipGameData.Instance.gameInfo.buyDiceTimes] )
            {
                UIManager.Instance.MessagePopUp ( KeywordsMgr.T ( "CURRENCY_CREDIT_NOT_ENOUGH" ) );
                return false;
            }
        }
        catch
        {
            return false;
        }
        return true;
    }
    public void OnClickBtnClose ()
    {
        Close ();
    }

    #endregion

    #region event handler 


    void OnBuySuccess ( CoreEvent evt )
    {
        // The loading indicator is cleared before the result is examined, so it closes on success
        // and on failure alike.
        UIManager.Instance.CleanAnimLoading ( mAnimActionId );

        // The event data is a boxed int result code, compared against ERRORCODE.SUCC.
        int retVal = (int)evt.Data;
        if ( (int)ERRORCODE.SUCC == retVal )
        {
            // The reward amount comes from gameInfo.GetDiceNumber. FillInfo then redraws the
            // remaining count and the next price from the updated purchase count.
            VirtualItem reward = VirtualItem.Creator ( 52, ItemAddType.PlayAnima, TreasureShipGameData.Instance.gameInfo.GetDiceNumber );
            UIMessage.Instance.MessagePopUp ( reward );
            FillInfo ();
            return;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage ( retVal );
        }

    }
    #endregion
}
