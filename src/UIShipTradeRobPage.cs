/*
 * Shows a ship trade robbery target with their profile, a win-chance flag and possible loot, and
 * lets the player cancel or send the rob request. The data comes from the ship trade's
 * SeeTradeShip entry and the player's TotalFighting. OnGoToRob may show a loading popup and sends
 * the request. The SHIP_REWARD_ROB event, listened for from InitializePage until Dispose, clears
 * the popup and either closes the page or passes the error code to the UI manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShipTradeRobPage : UIBasePage
{
    /// <summary>
    /// Adds the page to the UIManager object and sets its display options; it loads from the listed
    /// asset bundle rather than Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIShipTradeRobPage robpage = UIManager.Instance.gameObject.AddComponent<UIShipTradeRobPage>();
        robpage.PageID = UIPageIDs.PID_SHIP_TRADE_ROB;
        robpage.IsAutoDispose = true;
        robpage.IsLoadFromResource = false;
        robpage.IsTop = true;
        robpage.PageAnimInType = 1;
        robpage.PageAnimOutType = 2;
        robpage.StrAssetBundle = new string[] 
        {
            "ui/ship:ShipRobUIPage"
        };
        return robpage;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clearing IsRequesting after a lost connection lets the next rob press show the loading
        // popup again.
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.IsRequesting = false;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        EventMgr.Instance.AddEventListener((int)EVENT_DEF.SHIP_REWARD_ROB, OnRobHappen);

        // The page reads SeeTradeShip directly, so that entry must already be set when the page
        // opens.
        TradeShipItemData racker = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.SeeTradeShip;

        GameObject GrpUp = FindElementGo("ShipRobUIPage/ImgFrame/GrpUp");
        GameObject GrpDown = FindElementGo("ShipRobUIPage/ImgFrame/GrpDown");

        Image head = FindElement<Image>(GrpUp,"Head");
        UIUtility.FillPlayerIcon(racker.PlayerIconId, head);

        Text txtName = FindElement<Text>(GrpUp, "Name");
        string name = racker.PlayerName;
        // Helper players get the assist keyword appended to their displayed name.
        if (racker.PlayerIsHelper)
        {
            name = name + KeywordsMgr.T("MSG_SHIP_TRADE_ASSIST");
        }
        FillText(txtName, name);

        Text txtLevel = FindElement<Text>(GrpUp, "Level");
        FillText(txtLevel, racker.PlayerLevel);

        Text txtFight = FindElement<Text>(GrpUp, "Fight");
        FillText(txtFight, racker.PlayerFighting);

        Text txtGuild = FindElement<Text>(GrpUp, "Guild");
        FillText(txtGuild, racker.PlayerGuildName);

        Image imgkind = FindElement<Image>(GrpUp, "ImgKind");
        int totalFighting = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.TotalFighting;
        // Flags by win probability: 0.7 or above gives 3, above 0.5 gives 2, above 0.3 gives 1,
        // and anything else gives 0. For example, 0.5 gives 1, and exactly 0.3 gives 0.
        float prob = racker.GetWinProbability(totalFighting);
        if (prob >= 0.7f)
        {
            UIUtility.FillShipRobFlag(3, imgkind);
        }
        else if (prob < 0.7f && prob > 0.5f)
        {
            UIUtility.FillShipRobFlag(2, imgkind);
        }
        else if (prob <= 0.5f && prob > 0.3)
        {
            UIUtility.FillShipRobFlag(1, imgkind);
        }
        else
        {
            UIUtility.FillShipRobFlag(0, imgkind);
        }

        GameObject tmpItemObject = FindElementGo(GrpDown, "GrpReward/Item");

        DisActiveGo(tmpItemObject);

        // Clones one row per possible loot entry, filling only the icon and frame, with no
        // quantity text.
        for (int i = 0; i < racker.MightGoods.Count; i++)
        {
            GameObject go = GameObject.Instantiate(tmpItemObject);
            go.transform.SetParent(tmpItemObject.transform.parent);
            go.transform.localScale = tmpItemObject.transform.localScale;
            go.name = "Item" + i;

            Image imgItem = FindElement<Image>(go, "ImgItem");
            Image imgFrame = FindElement<Image>(go, "ImgItem/ImgFrame");

            UIUtility.FillIcon(racker.MightGoods[i], imgItem);
            UIUtility.FillFrame(racker.MightGoods[i], imgFrame);

            go.SetActive(true);
        }


        // BtnClose and BtnBack both route to OnCancelRob, so either button simply closes the page.
        Button btnBack = FindElement<Button>("ShipRobUIPage/ImgFrame/BtnClose");
        Button btnClose = FindElement<Button>("ShipRobUIPage/ImgFrame/BtnBack");
        AddButtonEventListener(btnBack, OnCancelRob);
        AddButtonEventListener(btnClose, OnCancelRob);

        Button btnFight = FindElement<Button>("ShipRobUIPage/ImgFrame/BtnGo");
        AddButtonEventListener(btnFight,OnGoToRob);
    }
    
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    private void OnCancelRob()
    {
        Close();
    }

    private void OnGoToRob()
    {
        // The loading popup appears only when no request is in flight, but the rob request is sent
        // either way. If no popup is shown, mAnimActionId keeps its previous id.
        if (!GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.RequestShipTradeRob();
    }

    private void OnRobHappen(CoreEvent evt)
    {
        // The loading popup is cleared for every result code before the result is checked.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)NetworkErrorCode.ERROR_SUCCEED)
        {
            Close();           
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    public override void Dispose()
    {
        // The guard stops a repeated Dispose from removing the listener twice.
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener((int)EVENT_DEF.SHIP_REWARD_ROB, OnRobHappen);
        base.Dispose();
    }

}
