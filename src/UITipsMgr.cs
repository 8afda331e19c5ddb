/*
 * A lazily created singleton that turns dialog requests into UIManager.OpenPage calls. Each method
 * builds a JSONObject of page parameters, such as the overlap flag, IDs and counts, for its page
 * ID. The buy dialogs pass null parameters unless overlap is true. ShowPayDlg falls back to the
 * diamond shortage tip under some conditions. ShowNotEnoughTip maps a NotEnoughType value to
 * localized text and shows it as a popup.
 */
using System;
using UnityEngine;

public class UITipsMgr
{
    private static UITipsMgr s_Instance;
    /// <summary>
    /// The instance is created on first access and reused afterwards.
    /// </summary>
    public static UITipsMgr Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new UITipsMgr();

            return s_Instance;
        }
    }

    /// <summary>
    /// The reward items are passed to the page as given, and overlap is always true here.
    /// </summary>
    public void OpenViewRewardBoxDlg(string title, JSONObject items)
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        param.AddField("title", title);
        param.AddField("items", items);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, param);
    }

    public void OpenViewRewardBoxDlg(string title, int activityId, int rewardId, int state, int boxId, int day)
    {
        JSONObject param = new JSONObject();
        param.AddField("overlap", true);
        param.AddField("title", title);
        param.AddField("boxId", boxId);
        param.AddField("state", state);
        param.AddField("rewardId", rewardId);
        param.AddField("activityId", activityId);
        // The day argument is sent under the key "days".
        param.AddField("days", day);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BOXREWORD, param);
    }

    public void ShowFindPathDlg(int itemId, int needCount, bool overlap = true)
    {
        JSONObject param = new JSONObject();
        param.AddField("ID", itemId);
        param.AddField("needCount", needCount);
        param.AddField("overlap", overlap);
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, param);
    }

    /// <summary>
    /// Same page as the overload above, but with no needCount field.
    /// </summary>
    public void ShowFindPathDlg(int itemId, bool overlap = true)
    {
        JSONObject param = new JSONObject();
        param.AddField("ID", itemId);
        param.AddField("overlap", overlap);
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, param);
    }

    public void ShowBuyGoldDlg(bool overlap = false)
    {
        // Without overlap the page gets a null parameter object, not an object with overlap set to
        // false.
        JSONObject param = null;
        if(overlap)
        {
            param = new JSONObject();
            param.AddBoolField("overlap", true);
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_GOLD, param);
    }

    public void ShowBuyDrawCardTicketDlg(bool overlap, int needBuyNum)
    {
        JSONObject param = null;
        // needBuyNum is only sent when overlap is true; otherwise this opens the gold page exactly
        // like ShowBuyGoldDlg.
        if (overlap)
        {
            param = new JSONObject();
            param.AddBoolField("overlap", true);
            param.AddField("drawcard", needBuyNum);
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_GOLD, param);
    }

    public void ShowBuyStaminaDlg(bool overlap = false)
    {
        JSONObject param = null;
        if (overlap)
        {
            param = new JSONObject();
            param.AddBoolField("overlap", true);
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_STAMINA, param);
    }

    public void ShowBuyDiceDlg(bool overlap = false)
    {
        // The purchase-count check runs only at VIP level 15. For example, if 5 dice were bought
        // and the table allows 5, the shortage popup is shown and the page does not open.
        if(GameMgr.Instance.LocalPlayerInfo.VIPLv == 15) //最大VIP才判断
        {
            RoleVipLevelTable data = DataTableMgr.Instance.GetRoleVipLevelTable(GameMgr.Instance.LocalPlayerInfo.VIPLv);
            if(data != null && TreasureShipGameData.Instance.gameInfo.buyDiceTimes >= data.TreasureShipGameBuyDiceMaxTimes)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("TREASURE_SHIP_GAME_DICE_BUY_TIMES_NOT_ENOUTH"));
                return;
            }
        }
        JSONObject param = null;
        if (overlap)
        {
            param = new JSONObject();
            param.AddBoolField("overlap", true);
        }
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_DICE, param);
    }

    public void ShowBuyEnergyDlg(bool overlap = false)
    {
        JSONObject param = null;
        if (overlap)
        {
            param = new JSONObject();
            param.AddBoolField("overlap", true);
        }

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BUY_ENERGY, param);
    }

    public void ShowPayDlg(int flag = 1, int level = -1, int page = 1)
    {
        // When GameMgr.Instance.Banshu is set, the shortage tip replaces the recharge page.
        if (GameMgr.Instance.Banshu)
        {
            ShowNotEnoughTip(NotEnoughType.DIAMOND_NOT_ENOUGH);
            return;
        }

        // If the recharge page is already open, a second one is not opened, and the tip is shown
        // instead.
        if (UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_VIP_RECHARGE))
        {
            ShowNotEnoughTip(NotEnoughType.DIAMOND_NOT_ENOUGH);
            return;
        }

        JSONObject param = new JSONObject();
        param.AddBoolField("overlap", true);
        param.AddField("VIPPart", flag);
        param.AddField("RechargePage", page);
        // The default level of -1 leaves showLevel out entirely.
        if(level >= 0)
            param.AddField("showLevel", level);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_VIP_RECHARGE, param);
    }

    public void ShowNotEnoughTip(NotEnoughType type, object data = null)
    {
        string tipMsg = GetTipByType(type, data);
        // This guard catches empty localized text; an unmatched type still shows the literal
        // "Unknown Type".
        if (string.IsNullOrEmpty(tipMsg))
            return;

        UIManager.Instance.MessagePopUp(tipMsg);
    }

    private string GetTipByType(NotEnoughType type, object data = null)
    {
        string retKey = "Unknown Type";
        switch (type)
        {
            case NotEnoughType.HONOUR_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_MEDAL_OF_HONOUR_NOT_ENOUGH");
                break;
            case NotEnoughType.CONTRIBUTION_NOT_ENOUGH:
                retKey = KeywordsMgr.T("MSG_GUILD_CONTRIBUTION_NOT_ENOUGH");
                break;
            case NotEnoughType.PRESTIGE_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_PRESTIGE_NOT_ENOUGH");
                break;
            case NotEnoughType.WAKE_DUST_NOT_ENOUGH:
                retKey = KeywordsMgr.T("MSG_WAKE_DUST_NOT_ENOUGH");
                break;
            case NotEnoughType.CHALLENGE_COUNT_NOT_ENOUGH:
                retKey = KeywordsMgr.T("MSG_CHALLENGE_COUNT_NOT_ENOUGH");
                break;
            case NotEnoughType.ENTER_COUNT_NOT_ENOUGH:
                retKey = KeywordsMgr.T("MSG_ENTER_CNT_NOT_ENOUGH");
                break;
            case NotEnoughType.HERO_LEVEL_NOT_ENOUGH:
                // The hero-level message uses the current level, while the team-level message
                // below uses the next level; for example, level 20 gives 20 and 21.
                retKey = string.Format(KeywordsMgr.T("MSG_HERO_LEVEL_NOT_ENOUGH"), GameMgr.Instance.LocalPlayerInfo.Level);
                break;
            case NotEnoughType.TEAM_LEVEL_NOT_ENOUGH:
                retKey = string.Format(KeywordsMgr.T("MSG_TEAM_LEVEL_NOT_ENOUGH"), GameMgr.Instance.LocalPlayerInfo.Level + 1);
                break;
            case NotEnoughType.REFINE_COUNT_NOT_ENOUGH:
                // data must be a boxed int; a null value or another type throws during the cast.
                retKey = string.Format(KeywordsMgr.T("MSG_REFINE_COUNT_NOT_ENOUGH"), (int)data);
                break;
            case NotEnoughType.DRAW_CARD_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_DRAW_CARD_NOT_ENOUGH");
                break;
            case NotEnoughType.DIAMOND_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH");
                break;
            case NotEnoughType.GOLD_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_GOLD_NOT_ENOUGH");
                break;
            case NotEnoughType.TIME_STONE_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_TIME_STONE_NOT_ENOUGH");
                break;
            case NotEnoughType.TREASURE_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_TREASURE_NOT_ENOUGH");
                break;
            case NotEnoughType.MATERIAL_NOT_ENOUGH:
                retKey = KeywordsMgr.T("MATERIAL_NOT_ENOUGH");
                break;
            case NotEnoughType.ADVENTURE_MAP_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_ADVENTURE_MAP_NOT_ENOUGH");
                break;
            case NotEnoughType.ENERGY_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_ENERGY_NOT_ENOUGH");
                break;
            case NotEnoughType.HERO_COIN_NOT_ENOUGH:
                retKey = KeywordsMgr.T("CURRENCY_HERO_COIN_NOT_ENOUGH");
                break;
            default:
                break;
        }

        return retKey;
    }
}
