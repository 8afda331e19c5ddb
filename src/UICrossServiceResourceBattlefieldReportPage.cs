/*
 * Shows the local player's cross-server raid reports in a recycled vertical list and lets the
 * player start a revenge battle from a lost report. On initialization the page listens for the
 * report-list and enter-battle events, then requests the reports. The report-list reply binds the
 * manager's list to the scroll rect, which draws each row through OnUpdateReportCellData. Picking
 * a lost report in OnRob sets the manager's scene, dungeon, enemy ship and revenge flag and starts
 * the battle. When the enter-battle event reports success, OnEnterBattle removes that report and
 * either simulates the fight and sends the outcome, or plays it; Dispose removes both listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using LuaInterface;

/// <summary>
/// 跨服突袭战报详情界面
/// </summary>
public class UICrossServiceResourceBattlefieldReportPage : UIBasePage
{
    private GameObject mRoot = null;               // 根节点
    private LoopVerticalScrollRect mReportListScrollRect; // 战报列表滚动条
    /// <summary>
    /// Bound from the manager's report list only when the list request succeeds; it stays null
    /// until then, and the cell callback draws nothing while it is null.
    /// </summary>
    private List<ResourceBattlefieldReportItem> mReportList = null; // 战报列表
    /// <summary>
    /// Set by OnRob to the report whose revenge battle was started, then read and cleared by
    /// OnEnterBattle, so the row is removed only after a successful entry.
    /// </summary>
    private ResourceBattlefieldReportItem mChooseReport = null;     // 选择的战报条目

    //new
    public static UIBasePage Creator()
    {
        // Adds the page as a component on the UI root and configures it: it shows fully on open,
        // closes directly, loads its layout from the named asset bundle entry, stays on top and
        // disposes itself automatically.
        UICrossServiceResourceBattlefieldReportPage page = UIManager.Instance.UIRoot.AddComponent<UICrossServiceResourceBattlefieldReportPage>();
        page.PageID = UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT;
        page.PageAnimInType = UIAnimInType.ANIM_IN_FULLY_SHOW;
        page.PageAnimOutType = UIAnimOutType.ANIM_OUT_DIRECTLY;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/resource:CrossServiceResourceBattlefieldReportUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    // 初始化界面控件
    public override void InitializePage()
    {
        base.InitializePage();
        // 添加事件监听
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_REPORT_LIST, OnGetReportList);
        EventMgr.Instance.AddEventListener((int)enumCrossServiceResourceEvent.EVENT_ENTER_BATTLE_RESPONSE, OnEnterBattle);

        //Root
        mRoot = FindElementGo("CrossServiceResourceBattlefieldReportUIPage");
        //关闭
        Button mBtnClose = this.FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(mBtnClose, OnClickClose); ;

        //举报ScrollView
        GameObject maskItemGo = FindElementGo(mRoot, "ImgFrame/Mask");
        //战报Item
        GameObject mItemGo = FindElementGo(maskItemGo, "Item");
        // The template row is hidden; visible rows come only from the scroll rect, which fills its
        // cells through OnUpdateReportCellData.
        DisActiveGo(mItemGo);
        if (maskItemGo != null) {
            mReportListScrollRect = maskItemGo.GetComponent<LoopVerticalScrollRect>();
            mReportListScrollRect.CellCallback = OnUpdateReportCellData;
        } 

        // The loading popup is shown only when the request was sent successfully; OnGetReportList
        // clears it by the stored id when the reply arrives.
        int error = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.RequestGetReportInfo();
        if (error == (int)GameErrorCode.ERROR_CODE_SUCCESS)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    //释放界面控件
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        // 移除事件监听
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_REPORT_LIST, OnGetReportList);
        EventMgr.Instance.RemoveEventListener((int)enumCrossServiceResourceEvent.EVENT_ENTER_BATTLE_RESPONSE, OnEnterBattle);

        mRoot = null;
        mReportListScrollRect = null;
        mReportList = null;

        // 调用基类的Dispose方法
        base.Dispose();
    }

    public override int Close(JSONObject parameter)
    {
        if (mReportListScrollRect != null)
        {
            // Cells are destroyed before the base close runs, so the report rows don't outlive the
            // page.
            mReportListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    // 更新界面显示的接口
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    /// <summary>
    /// Called by the scroll rect for each cell it shows; an index outside the bound list is
    /// ignored, as is any call made before the list is bound.
    /// </summary>
    private void OnUpdateReportCellData(GameObject reportItemGo, int idx)
    {
        if (mReportList == null)
        {
            return;
        }

        if (idx < 0 || idx >= mReportList.Count)
        {
            return;
        }

        reportItemGo.name = "reportItem" + idx;
        ResourceBattlefieldReportItem reportInfo = mReportList[idx];

        //战报结果
        Image img = FindElement<Image>(reportItemGo, "RankImgBg");
        MLManager.SetImage(img, reportInfo.IsWon == false ? "shipments_icon_shu" : "shipments_icon_yan");

        //时间
        Text label = FindElement<Text>(reportItemGo, "Time");
        // Time counts seconds after TimeSync.TIME_ZERO. Multiplying by 10,000,000 converts seconds
        // to 100-nanosecond ticks: for example, Time 90 adds 900,000,000 ticks, which is 90
        // seconds past the zero point.
        DateTime dt = new DateTime(reportInfo.Time * 10000000L + TimeSync.TIME_ZERO.Ticks);
        FillText(label, string.Format("{0:MM-dd HH:mm}", dt));

        //玩家名字
        label = FindElement<Text>(reportItemGo, "Name");
        string strServerNumber = string.Empty;
        if (reportInfo.ShipInfo.EnemyInfo.ServerID == 0)
        { //服务器id为0代表是机器人，没有真实id
            strServerNumber = KeywordsMgr.T("MSG_GLOBAL_ARENA_NPC_SERVER_NAME");
        } else
        {
            // Real players show the server area looked up from the enemy's Cid, inserted into the
            // localized server text.
            strServerNumber = string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_SERVER"), DataTableMgr.Instance.GetServerAreaIdByCid(reportInfo.ShipInfo.EnemyInfo.Cid));
        }
        FillText(label, reportInfo.ShipInfo.EnemyInfo.Name + "(" + strServerNumber + ")");

        //描述
        label = FindElement<Text>(reportItemGo, "Des");
        //掠夺的船
        ShipItem shipItem = GameMgr.Instance.LocalPlayerInfo.Ship.GetShipItemByItemID(reportInfo.BeRobbedShipItemID); 
        // If the robbed ship isn't found among the local player's ships, the description is not
        // filled for this row.
        if (shipItem != null)
        {
            //输赢文字颜色及文字
            string strColorResult = reportInfo.IsWon == false ? "#DC2D06FF" : "#F98B10FF";
            string strResult = reportInfo.IsWon == false ? KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REPORT_FAIL") : KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REPORT_SUCCESS");
            FillText(label, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_REPORT_DES"), new object[] { shipItem.ShipLevel, shipItem.Name, strColorResult, strResult }));
        }

        //前往按钮
        Button btnGo = FindElement<Button>(reportItemGo, "BtnGo");
        // Listeners are cleared first because cells are reused; otherwise a recycled row would
        // also fire the handlers of every index it showed before.
        RemoveAllButtonListeners(btnGo);
        AddButtonEventListener(btnGo, OnRob, idx);
        if (btnGo != null)
        {
            // The revenge button is visible only on lost reports.
            btnGo.gameObject.SetActive(reportInfo.IsWon == false ? true : false);
        }

        //查看战报详情按钮
        btnGo = FindElement<Button>(reportItemGo, "ImgWay");
        RemoveAllButtonListeners(btnGo);
        AddButtonEventListener(btnGo, OnSeeEnemyInfo, idx);

        ActiveGo(reportItemGo); //激活item
    }

    private void OnRob(object param)
    {
        LocalPlayerInfoData LocalPlayer = GameMgr.Instance.LocalPlayerInfo;
        // Refuses when the remaining rob count is zero or below, before any scene or battle state
        // is touched.
        if (GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.RestRobNumber <= 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_NO_ROB_NUM"));
            return;
        }
        int index = (int)param;
        ResourceBattlefieldReportItem reportInfo = mReportList[index];
        ResourceShipItem enemyShip = reportInfo.ShipInfo; ;
        SceneItem sceneInfo = new SceneItem(19001, SceneType.SceneType_19);

        const int TempDungeonID = 19001;
        // The second dungeon id is derived from the first: 19001 * 100 + 1 = 1900101.
        // OnEnterBattle passes the same pair to the battle calls.
        DungeonItem dungeon = new DungeonItem(TempDungeonID, TempDungeonID * 100 + 1);

        //设置当前场景
        LocalPlayer.SceneMgr.CurSceneItem = sceneInfo;
        //设置敌方船只
        LocalPlayer.CrossServiceResourceMgr.EnemyShip = enemyShip;

        // The enemy team is read back from the manager after assignment, so the dungeon's right
        // side and OnEnterBattle use the same ship.
        PlayerActor[] enemyActors = LocalPlayer.CrossServiceResourceMgr.EnemyShip.TeamFellows;

        dungeon.SetRightMonsters(0, enemyActors);
        //设置当前副本
        LocalPlayer.SceneMgr.CurSceneItem.CurrentDungeon = dungeon;

        //标志为复仇战
        LocalPlayer.CrossServiceResourceMgr.IsRevenge = true;

        // Start and initialize battle
        BattleStartEndMgr btlMgr = LocalPlayer.BattleStartEndMgr;

        //开启战斗前先到中转处理
        btlMgr.StartBattle();
        // The report is remembered only after the battle start, so that OnEnterBattle can drop it
        // from the list.
        mChooseReport = reportInfo;
    }

    /// <summary>
    /// Opens the public enemy page with the overlap flag, passing the ship info of the report at
    /// the button's index.
    /// </summary>
    private void OnSeeEnemyInfo(object param)
    {
        int index = (int)param;
        JSONObject jsonObj = new JSONObject();
        jsonObj.AddField("overlap", true);
        jsonObj.AddField("enemyInfo", mReportList[index].ShipInfo);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_ENEMY_PAGE, jsonObj);
    }

    //关闭
    private void OnClickClose()
    {
        Close(null);
    }

    //请求回来
    private void OnGetReportList(CoreEvent evt)
    {
        // The loading popup is cleared first, on success and on failure alike.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)GameErrorCode.ERROR_CODE_SUCCESS)
        {
            mReportList = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr.ReportList;
            // A null list from the manager gives zero rows rather than an exception.
            mReportListScrollRect.totalCount = mReportList == null ? 0 : mReportList.Count;
            mReportListScrollRect.RefreshCells();
        } else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    //开始战斗
    private void OnEnterBattle(CoreEvent evt)
    {
        // Failed entries are ignored entirely. On success the revenged report is removed and the
        // rows are redrawn, then the battle is either simulated or played.
        if ((int)evt.Data == (int)GameErrorCode.ERROR_CODE_SUCCESS)
        {
            if (mChooseReport != null)
            {
                mReportList.Remove(mChooseReport);
                mReportListScrollRect.totalCount = mReportList == null ? 0 : mReportList.Count;
                mReportListScrollRect.RefreshCells();
                mChooseReport = null;
            }

            LocalPlayerInfoData LocalPlayer = GameMgr.Instance.LocalPlayerInfo;

            PlayerActor[] enemyActors = LocalPlayer.CrossServiceResourceMgr.EnemyShip.TeamFellows;

            FightTeamPrefab FightPrefab = LocalPlayer.FightTeamData.CurrentActiveTeamPrefab;

            const int TempDungeonID = 19001;

            // 进入战斗
            PlayerActor[] LeftActors = FightPrefab.Actors;

            // 模拟战斗
            if (LocalPlayer.CrossServiceResourceMgr.IsSkipBattle)
            {
                JSONObject Outcome = BattleShareData.SimulateBattle(19001, TempDungeonID * 100 + 1, FightPrefab.Actors, enemyActors,
               FightPrefab.CaptainID, LocalPlayer.CrossServiceResourceMgr.EnemyShip.TeamCaptain, LocalPlayer.FightPower, LocalPlayer.CrossServiceResourceMgr.EnemyShip.EnemyInfo.Combat);
                int isWon = Outcome[0].i <= 0 ? (int)BattleCtrlType.BATTLE_FAIL : (int)BattleCtrlType.BATTLE_WIN;
                LocalPlayer.CrossServiceResourceMgr.RequestEndBattle(isWon, Outcome);
            } else
            {
                // 战斗
                BattleShareData.PlayBattle(19001, TempDungeonID * 100 + 1,
                  enemyActors, LocalPlayer.CrossServiceResourceMgr.EnemyShip.TeamCaptain, null, true, false);
            }
        }
    }
}
