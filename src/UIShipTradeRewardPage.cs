/*
 * Shows the rewards at the end of a ship trade run and offers two ways out: back to the main city,
 * or start another run. InitOpenParam reads optional "proto_items" from the open parameters.
 * InitializePage then clones one hidden template row per item, using those items when present and
 * otherwise the player's end-of-trade reward list. The page listens for SHIP_REWARD_AGAIN from
 * InitializePage until Dispose, which also disposes any parsed items. Both buttons reset the
 * refresh counters before leaving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShipTradeRewardPage : UIBasePage
{
    /// <summary>
    /// Adds the page as a component on the UIManager object and sets its display options. Because
    /// IsLoadFromResource is false, the layout comes from the listed asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIShipTradeRewardPage rewardpage = UIManager.Instance.gameObject.AddComponent<UIShipTradeRewardPage>();
        rewardpage.PageID = UIPageIDs.PID_SHIP_TRADE_REWARD;
        rewardpage.IsAutoDispose = true;
        rewardpage.IsLoadFromResource = false;
        rewardpage.IsTop = true;
        rewardpage.IsShow3DBackground = false;
        rewardpage.PageAnimInType = 1;
        rewardpage.PageAnimOutType = 2;
        rewardpage.StrAssetBundle = new string[] 
        {
            "ui/ship:ShipRewardUIPage"
        };
        return rewardpage;
    }

    /// <summary>
    /// Set by the restart button so that a later successful SHIP_REWARD_AGAIN event opens the start
    /// page, then cleared so that it happens only once.
    /// </summary>
    private bool mIsAgain = false;
    /// <summary>
    /// Items passed in through the open parameters; null makes InitializePage fall back to the
    /// player's EndGetReward list.
    /// </summary>
    private ProtoItemInfo[] protoItems;

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // A missing key leaves protoItems null, which selects the fallback branch when rows are
        // built.
        if (OpenPara.HasField("proto_items"))
        {
            protoItems = ProtoItemInfo.ParseArray(OpenPara["proto_items"]);        
        }
        else
        {
            protoItems = null;        
        }
    }

    public override void Dispose()
    {
        // The guard keeps a repeated Dispose from removing the listener again or disposing the
        // items twice.
        if (IsDisposed)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener((int)EVENT_DEF.SHIP_REWARD_AGAIN, OnAgain);

        // The page disposes each parsed item and drops the array, since it created them in
        // InitOpenParam.
        if (protoItems != null)
        {
            for (int i = 0; i < protoItems.Length; i++)
            {
                protoItems[i].Dispose();            
            }
            protoItems = null;
        }

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Paired with the removal in Dispose, so the handler lives exactly as long as the page.
        EventMgr.Instance.AddEventListener((int)EVENT_DEF.SHIP_REWARD_AGAIN, OnAgain);

        GameObject listGo = FindElementGo("ShipRewardUIPage/ImgFrame/Mask/List");
        GameObject itemTemplate = FindElementGo(listGo, "Item");

        // The template stays hidden as the clone source; each clone is activated only after it has
        // been filled.
        DisActiveGo(itemTemplate);

        if (protoItems != null)
        {
            for (int i = 0; i < protoItems.Length; i++)
            {
                GameObject go = GameObject.Instantiate(itemTemplate);
                // Each clone goes under the template's parent so it joins the same list, and takes
                // the template's scale so every row matches.
                go.transform.SetParent(itemTemplate.transform.parent);
                go.transform.localScale = itemTemplate.transform.localScale;
                go.name = "ProtoItem" + i;

                Image imgItem = FindElement<Image>(go, "ImgItem");
                Image imgFrame = FindElement<Image>(go, "ImgItem/ImgFrame");

                // Passed items fill the icon and frame from item_id, while the fallback branch
                // passes the whole reward entry.
                UIUtility.FillIcon(protoItems[i].item_id, imgItem);
                UIUtility.FillFrameByID(protoItems[i].item_id, imgFrame);

                Text txtLevel = FindElement<Text>(go, "ImgItem/Level");
                // The "Level" text field is used to show the item quantity.
                FillText(txtLevel, protoItems[i].item_num.ToString());

                go.SetActive(true);
            }
        }
        else
        {
            // Rows built here are named "RewordItem" plus the index, unlike the "ProtoItem" rows
            // above.
            var result_items = GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.EndGetReward;
            for (int i = 0; i < result_items.Count; i++)
            {
                GameObject go = GameObject.Instantiate(itemTemplate);
                go.transform.SetParent(itemTemplate.transform.parent);
                go.transform.localScale = itemTemplate.transform.localScale;
                go.name = "RewordItem" + i;

                Image imgItem = FindElement<Image>(go, "ImgItem");
                Image imgFrame = FindElement<Image>(go, "ImgItem/ImgFrame");

                UIUtility.FillIcon(result_items[i], imgItem);

                UIUtility.FillFrame(result_items[i], imgFrame);

                Text txtLevel = FindElement<Text>(go, "ImgItem/Level");
                // The quantity here comes from the reward entry's own Count.
                FillText(txtLevel, result_items[i].Count.ToString());

                go.SetActive(true);
            }
        }

        Button btnBackToCity = FindElement<Button>("ShipRewardUIPage/ImgFrame/BtnBack");
        AddButtonEventListener(btnBackToCity, OnClickGoMainCity);

        Button btnGoRestart = FindElement<Button>("ShipRewardUIPage/ImgFrame/BtnGo");
        // With no trades left, the restart button is hidden and the back button moves to anchored
        // x 0, keeping its y. The restart listener is still attached to the hidden button.
        if (GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.TradeRestTimes <= 0)
        {
            DisActiveGo(btnGoRestart.gameObject);
            var anchor = btnBackToCity.gameObject.GetComponent<RectTransform>().anchoredPosition;
            btnBackToCity.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, anchor.y);
        }
        AddButtonEventListener(btnGoRestart, OnClickGoReStart);
    }

    /// <summary>
    /// Activates each child of the PopupGet list except children named "item", waiting 0.1 seconds
    /// after every child, skipped ones included.
    /// </summary>
    IEnumerator ShowReward()
    {
        GameObject ItemList = FindElementGo("PopupGet/ImgOBJList/Mask/List");
        for (int i = 0; i < ItemList.transform.childCount; i++)
        {
            Transform tr = ItemList.transform.GetChild(i);

            if (tr != null && tr.name != "item")
            {
                ActiveGo(tr.gameObject);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
    
    public override void FillContent()
    {
        base.FillContent();
        // The page becomes visible only after the base content fill has run.
        Show();
    }

    private void OnClickGoMainCity()
    {
        // Clearing both refresh counters before leaving starts the next trade run from zero.
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.RefreshTimes = 0;
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.BestRefreshTimes = 0;
        LuaInterface.LuaTable mainCityPage = LuaScriptMgr.Instance.GetLuaTable("MainCity");
        mainCityPage = (LuaInterface.LuaTable) mainCityPage["Instance"];
        
        // Only when the Lua MainCity instance says the player is not in the main city does this
        // switch screens. It sets the flag and worldStatus, then opens the city-switch screen with
        // the "to" and "from" kingdom ids.
        if (!(bool)mainCityPage["isMainCity"])
        {
            mainCityPage["isMainCity"] = true;       
            mainCityPage["worldStatus"] = 99;       
            JSONObject json = new JSONObject();
            json.AddField("to", (int)LuaWorldMap.ENUM_KINGDOM.Kingdom_Cole);
            json.AddField("from", (int)LuaWorldMap.ENUM_KINGDOM.Kingdom_Henger);
            UIManager.Instance.OpenScreen((int)ENUM_SCREEN_DEF.E_SCREEN_SWITCH_CITY, json);
        }
        // The page closes and CLOSE_SHIP_TRADE_START is dispatched with data 0 whether or not the
        // city switch ran.
        Close();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EVENT_DEF.CLOSE_SHIP_TRADE_START, 0));
    }

    private void OnClickGoReStart()
    {
        // The start page opens at once with "clean" set to true, and mIsAgain lets a successful
        // SHIP_REWARD_AGAIN open it once more.
        mIsAgain = true;
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.RefreshTimes = 0;
        GameMgr.Instance.LocalPlayerInfo.Ship.ShipTrade.BestRefreshTimes = 0;
        JSONObject json = new JSONObject();
        json.AddField("clean", true);
        UIManager.Instance.OpenPage((int)ENUM_PAGE_DEF.E_PAGE_SHIP_START, json);
    }

    private void OnAgain(CoreEvent evt)
    {
        // evt.Data is read as an int result code. Success opens the start page only if a restart
        // was requested, and any other code goes to the server error handler whether or not one
        // was.
        if ((int)evt.Data == (int)NetworkErrorCode.ERROR_SUCCEED)
        {
            if (mIsAgain)
            {
                mIsAgain = false;
                JSONObject json = new JSONObject();
                json.AddField("clean", true);
                UIManager.Instance.OpenPage((int)ENUM_PAGE_DEF.E_PAGE_SHIP_START, json);
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
