/*
 * Shows the relic battle reports in two scroll lists. The left list holds the player's own battles
 * from my_report and the right list every battle from total_report; both arrays are read from
 * RelicFightMgr.Instance.BattleReportData when the page initializes. FillContent sets each
 * scroll's count from its array and refreshes it only when the array is non-empty, and the scrolls
 * call OnUpdateLeftItem and OnUpdateRightItem for each visible cell. Guild names are not taken
 * from the reports: each player's cid is matched in RelicFightMgr's fight info, and that alliance
 * id is compared with the left and right alliances. A close event raised elsewhere closes the page
 * through OnClose.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class UIRelicBattleReportPage : UIBasePage {
    /// <summary>
    /// Builds the page on the UI root with fade animations and the prefab named in the asset bundle
    /// entry.
    /// </summary>
    public static UIBasePage Creator()
    {
        var m = UIManager.Instance.UIRoot.AddComponent<UIRelicBattleReportPage>();
        m.PageID = UIPageIDs.PAGE_ID_RELIC_BATTLEREPORT;
        m.PageAnimInType = (int)UIBasePage.ANIM_FADEIN;
        m.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;
        m.IsLoadFromResource = false;
        m.StrAssetBundle = new string[] { "ui/dungeon:RelicsBattleInformationPage" };
        return m;
    }

    //全部战报数据
    ProtoBattleDetail[] all_Report;
    //我的战报数据
    ProtoBattleDetail[] my_Report;
    List<ProtoBattleDetail_report_detail> left_List = new List<ProtoBattleDetail_report_detail>();
    List<ProtoBattleDetail_report_detail> right_List = new List<ProtoBattleDetail_report_detail>();
    GameObject mRoot;
    GameObject mLeft;
    GameObject mRight;
    LoopVerticalScrollRect mScrollLeft;
    LoopVerticalScrollRect mScrollRight;
    public override void InitializePage()
    {
        base.InitializePage();
        // Paired with the removal in Dispose, so every page instance subscribes once and
        // unsubscribes once.
        EventMgr.Instance.AddEventListener((int)InnerEventType.RelicBattleReportPanelClose,OnClose);
        mRoot = FindElementGo("RelicsBattleInformationPage");
        mLeft = FindElementGo(mRoot, "ImgFrame/Left");
        mRight = FindElementGo(mRoot, "ImgFrame/Right");
        mScrollLeft = FindElement<LoopVerticalScrollRect>(mLeft, "Mask");
        // Callbacks are bound here, before FillContent sets totalCount and refreshes, so the first
        // refresh already fills the cells.
        mScrollLeft.CellCallback = OnUpdateLeftItem;
        mScrollRight = FindElement<LoopVerticalScrollRect>(mRight, "Mask");
        mScrollRight.CellCallback = OnUpdateRightItem;
        // The cell callbacks index these arrays directly, so they must stay the arrays whose
        // lengths were given to the scrolls.
        all_Report = RelicFightMgr.Instance.BattleReportData.total_report;
        my_Report = RelicFightMgr.Instance.BattleReportData.my_report;
        AddButtonEventListener(FindElement<Button>(mRoot, "ImgFrame/BtnClose"), () => Close(null));
    }
    public override void FillContent()
    {
        base.FillContent();

        FillLeft();
        FillRight();

        Show();
    }
    
    void FillLeft()
    {
        // The Item object under Mask is hidden so it does not show as an extra row.
        DisActiveGo(FindElementGo(mRoot, "ImgFrame/Left/Mask/Item"));
        mScrollLeft.totalCount = my_Report.Length;
        Debug.Log("我的战斗报告"+mScrollLeft.totalCount);
        // With no reports the scroll is not refreshed, so no cell callback runs against an empty
        // array.
        if (mScrollLeft.totalCount > 0)
        {
            mScrollLeft.RefreshCells();
        }
        

    }
    void FillRight()
    {
        DisActiveGo(FindElementGo(mRoot, "ImgFrame/Right/Mask/Item"));
        mScrollRight.totalCount = all_Report.Length;
        if (mScrollRight.totalCount > 0)
        {
            mScrollRight.RefreshCells();
        }
    }

    /// <summary>
    /// Row for one of the player's own battles. The opponent is the side whose cid differs from the
    /// local player's: if right_detal's cid is not the local cid the right side is shown, otherwise
    /// the left side.
    /// </summary>
    void OnUpdateLeftItem(GameObject go, int index)
    {
        GameObject leftGrp = FindElementGo(go, "GrpRank");
        ProtoBattleData return_data = my_Report[index].report_detail.right_detal;
        ProtoBattleData this_data = my_Report[index].report_detail.left_detail;
        ProtoBattleData go_data;
        if (GameMgr.Instance.LocalPlayerInfo.Cid != return_data.cid)
        {
            go_data = return_data;
        }
        else { go_data = this_data; }
        Debug.Log("我的战斗对手名字：" + go_data.nick_name);
        // The level text comes from the local player, while name, might and head come from the
        // opponent chosen above.
        FillText(FindElement<Text>(leftGrp, "Level"), "LV." + GameMgr.Instance.LocalPlayerInfo.Level);
        FillText(FindElement<Text>(leftGrp, "Name"), go_data.nick_name);
        FillText(FindElement<Text>(leftGrp, "Fight"), go_data.might);

        UIUtility.FillPlayerSpecialIcon(go_data.head_id, FindElement<Image>(leftGrp, "Head"));
        // Equal won flags hide the result image. Otherwise the result is read from the local
        // player's side through the opponent's flag: opponent won 0 shows arena_win and won 1
        // shows arena_lose.
        if (return_data.won == this_data.won)
        {
            DisActiveGo(FindElementGo(leftGrp, "IsWin"));
        }
        else if (go_data.won == 0)
        {
            UIUtility.FillMLImage(leftGrp.transform, "IsWin", "arena_win");
        }
        else if (go_data.won == 1)
        {
            UIUtility.FillMLImage(leftGrp.transform, "IsWin", "arena_lose");
        }
        // Finds the opponent by cid in the fight's player list and names the guild by comparing
        // its alliance id with the left and right alliances; with no matching player the GuildName
        // text is left unchanged.
        for (int i = 0; i < RelicFightMgr.Instance.RelicFightInfo.player_info.Length; i++)
        {
            if (go_data.cid == RelicFightMgr.Instance.RelicFightInfo.player_info[i].cid)
            {
                if (RelicFightMgr.Instance.RelicFightInfo.player_info[i].alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id)
                {
                    FillText(FindElement<Text>(leftGrp, "GuildName"), RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_name);
                }
                else if (RelicFightMgr.Instance.RelicFightInfo.player_info[i].alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_id)
                {
                    FillText(FindElement<Text>(leftGrp, "GuildName"), RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_name);
                }
                else
                {
                    Debug.Log("工会名字显示问题，好像没有找到这个工会");
                }
            }
        }
        // Each lambda captures this call's index, so the button replays or simulates the report of
        // the row it was filled for.
        AddButtonEventListener(FindElement<Button>(leftGrp, "BtnShowBattle"), () => {
            BattleShareData.PlayAutoBattle(my_Report[index], 90001, 9000101);
        });
        AddButtonEventListener(FindElement<Button>(leftGrp, "BtnRank"), () => {
            BattleShareData.SimulateAndShowStatistics(my_Report[index], 90001, 9000101);
        });
    }

    /// <summary>
    /// Row for one battle from the full list: both sides are filled under the Left and Right
    /// children with the same steps, and the guild lookup works as in OnUpdateLeftItem.
    /// </summary>
    void OnUpdateRightItem(GameObject go, int index)
    {
        GameObject left = FindElementGo(go, "Left");
        GameObject right = FindElementGo(go, "Right");
        ProtoBattleData left_data = all_Report[index].report_detail.left_detail;
        ProtoBattleData right_data = all_Report[index].report_detail.right_detal;
        FillText(FindElement<Text>(left, "Name"), left_data.nick_name);
        FillText(FindElement<Text>(left, "Fight"), left_data.might);
        UIUtility.FillPlayerSpecialIcon(left_data.head_id, FindElement<Image>(left, "Head"));
        if (left_data.won == right_data.won)
        {
            UIUtility.FillMLImage(left.transform, "IsWin", "arena_win");
        }
        else if (left_data.won == 0)
        {
            UIUtility.FillMLImage(left.transform, "IsWin", "arena_win");
        }
        else if (left_data.won == 1)
        {
            UIUtility.FillMLImage(left.transform, "IsWin", "arena_lose");
        }
        for (int i = 0; i < RelicFightMgr.Instance.RelicFightInfo.player_info.Length; i++)
        {
            if (left_data.cid == RelicFightMgr.Instance.RelicFightInfo.player_info[i].cid)
            {
                if (RelicFightMgr.Instance.RelicFightInfo.player_info[i].alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id)
                {
                    FillText(FindElement<Text>(left, "GuildName"), RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_name);
                }
                else if (RelicFightMgr.Instance.RelicFightInfo.player_info[i].alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_id)
                {
                    FillText(FindElement<Text>(left, "GuildName"), RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_name);
                }
                else
                {
                    Debug.Log("工会名字显示问题，好像没有找到这个工会");
                }
            }
        }
        // Besides the replay, this button also opens the battle overlay page, which the left
        // list's button does not do.
        AddButtonEventListener(FindElement<Button>(go, "BtnShowBattle"), () => {
            BattleShareData.PlayAutoBattle(all_Report[index], 90001, 9000101);
            UIManager.Instance.OpenOverlapPage(UIPageManager.ePageID.BattleOverlay, null);
        });

        FillText(FindElement<Text>(right, "Name"), right_data.nick_name);
        FillText(FindElement<Text>(right, "Fight"), right_data.might);
        UIUtility.FillPlayerSpecialIcon(right_data.head_id, FindElement<Image>(right, "Head"));
        if (left_data.won == right_data.won)
        {
            UIUtility.FillMLImage(right.transform, "IsWin", "arena_win");
        }
        else if (right_data.won == 0)
        {
            UIUtility.FillMLImage(right.transform, "IsWin", "arena_win");
        }
        else if (right_data.won == 1)
        {
            UIUtility.FillMLImage(right.transform, "IsWin", "arena_lose");
        }
        for (int i = 0; i < RelicFightMgr.Instance.RelicFightInfo.player_info.Length; i++)
        {
            if (right_data.cid == RelicFightMgr.Instance.RelicFightInfo.player_info[i].cid)
            {
                if (RelicFightMgr.Instance.RelicFightInfo.player_info[i].alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id)
                {
                    FillText(FindElement<Text>(right, "GuildName"), RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_name);
                }
                else if (RelicFightMgr.Instance.RelicFightInfo.player_info[i].alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_id)
                {
                    FillText(FindElement<Text>(right, "GuildName"), RelicFightMgr.Instance.RelicFightInfo.base_info.right_alliance_info.alliance_name);
                }
                else
                {
                    Debug.Log("工会名字显示问题，好像没有找到这个工会");
                }
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        // Removes the close listener added in InitializePage, after the base teardown has run.
        EventMgr.Instance.RemoveEventListener((int)InnerEventType.RelicBattleReportPanelClose,OnClose);
    }
	/// <summary>
	/// Handler for RelicBattleReportPanelClose; it closes the page without reading the event.
	/// </summary>
	void OnClose(CoreEvent evt)
	{
		Close(null);
	}
}
