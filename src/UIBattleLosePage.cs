/*
 * Shows the defeat screen at the end of a battle and records exit choices in LocalPlayerInfo. On
 * open it reads a tower-mode flag, marks the end-battle page as up, clears any queued follow-up
 * page, wires its buttons, subscribes to the exit-battle-ok event and starts loading the
 * settlement prefab. The shortcut buttons store a target page ID in EndBattlePopPage and then run
 * the normal exit. The closing flag blocks repeated exits. Outside tower mode the quit is handed
 * to Lua and the page closes only when EID_EXIT_BATTLE_OK arrives, while tower mode ends the tower
 * battle and closes at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleLosePage : UIBasePage
{

    /// <summary>
    /// Read from the tower_mode open parameter; it picks the exit path and is copied to
    /// LocalPlayerInfo.
    /// </summary>
    bool mIsTowerMode;

    /// <summary>
    /// True while an exit is in progress. It blocks a second exit and blocks opening the data page,
    /// and LocalPlayerInfo.EndBattlePage always holds its negation.
    /// </summary>
    bool closing = false;

    GameObject dataPage;
    /// <summary>
    /// True between the asset request and its callback, so SyncLoadDataPage does not start a second
    /// load.
    /// </summary>
    bool loadingDataPage;
    Button btnData;

    public static UIBasePage Creator()
    {
        UIBattleLosePage ui = UIManager.Instance.UIRoot.AddComponent<UIBattleLosePage>();
        ui.PageID = UIPageIDs.PAGE_ID_BATTLELOSTPAGE;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new string[1] { "ui/battle:BattleEndDefeatPage" };
        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        mIsTowerMode = false;
        if (OpenPara != null && OpenPara.HasField("tower_mode"))
        {
            // The .b accessor reads the JSON field as a boolean.
            mIsTowerMode = OpenPara["tower_mode"].b;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing;

        GameMgr.Instance.LocalPlayerInfo.BattleLoseIsTowerMode = mIsTowerMode;
        // Zero means no follow-up page; the shortcut buttons overwrite it before exiting.
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;

        // The page root itself serves as the exit button.
        Button btnExit = FindElement<Button>("BattleEndDefeatPage");
        AddButtonEventListener(btnExit, OnClickBtnExit);
        Button btnViewRecord = FindElement<Button>("BattleEndDefeatPage/BtnData");
        AddButtonEventListener(btnViewRecord, OnClickData);

        GameObject goGrpButton = FindElementGo("BattleEndDefeatPage/GrpButton");

        Button btnDraw = FindElement<Button>(goGrpButton, "BtnDraw");
        AddButtonEventListener(btnDraw, OnClickBtnDraw);

        Button btnEquip = FindElement<Button>(goGrpButton, "BtnEquip");
        AddButtonEventListener(btnEquip, OnClickBtnEquip);

        Button btnFellow = FindElement<Button>(goGrpButton, "BtnFellow");
        AddButtonEventListener(btnFellow, OnClickBtnFellow);

        //使用lua关闭界面
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);
        SyncLoadDataPage();
    }


    /// <summary>
    /// Tower dungeons restart through the tower manager, and every other dungeon restarts the
    /// current battle with argument 0.
    /// </summary>
    void OnClickRestart()
    {
        if (GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Type == (int)GameConstant.DungeonType.Tower)
        {
            GameMgr.Instance.LocalPlayerInfo.TowerMgr.StartBattle();
        }
        else
        {
            BattleSystemNew.Instance.Battle.Restart(0);
        }
    }

    public override void Dispose()
    {
        // Pairs with the subscription made in InitializePage.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);

        dataPage = null;
        btnData = null;

        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        Show();

        // Plays the defeat track once, with looping off.
        MusicMgr.Instance.PlayBGMusicWithLoop("Effect_Defeat", false);
    }

    /// <summary>
    /// Queues the draw-card page to open after leaving, then exits through the normal path.
    /// </summary>
    void OnClickBtnDraw()
    {
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = UIPageIDs.PAGE_ID_DRAW_CARD;
        OnClickBtnExit();
    }

    void OnClickBtnEquip()
    {
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM;
        OnClickBtnExit();
    }

    void OnClickBtnFellow()
    {
        GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = UIPageIDs.PAGE_ID_FELLOW;
        OnClickBtnExit();
    }

    //退出按钮
    void OnClickBtnExit()
    {
        // A second click while an exit is already in progress does nothing.
        if (closing)
        {
            return;
        }

        closing = true;

        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing;

        MusicMgr.Instance.StopAllMusic();

        // In non-tower mode, closing stays true after the quit is handed to Lua; OnExitBattleOk
        // clears it and closes the page.
        if (!mIsTowerMode)
        {
            DisableAllEffect();
            BattleShareData.QuitBattleByLua();
            return;
        }
        else
        {
            // Tower mode ends the tower battle and closes right away, so closing and EndBattlePage
            // are restored here.
            GameMgr.Instance.LocalPlayerInfo.TowerMgr.EndBattle();
            Close();
            closing = false;
            GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing;
        }
    }

    /// <summary>
    /// Loads the settlement prefab asynchronously, with the result arriving in OnDataPageLoaded. It
    /// returns early when the prefab is already loaded or loading. The data button is shown only
    /// for Arena or Escort dungeons and is hidden when there is no current scene. An exception
    /// while setting up the button is logged and the load still goes ahead.
    /// </summary>
    void SyncLoadDataPage()
    {
        if (dataPage != null)
        {
            return;
        }

        if (loadingDataPage)
        {
            return;
        }

        if (btnData == null)
        {
            try
            {
                btnData = FindElement<Button>("BattleEndDefeatPage/BtnData");
                AddButtonEventListener(btnData, OnClickData);
                if (GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem!=null)
                {
                    btnData.gameObject.SetActive(GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Type == (int)GameConstant.DungeonType.Arena
                        || GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.Type == (int)GameConstant.DungeonType.Escort);
                }
                else
                {
                    btnData.gameObject.SetActive(false);
                }
                
            }
            catch (Exception e)
            {
                Log.E("error: {0}, {1}", e.Message, e.StackTrace);
            }
        }

        loadingDataPage = true;
        ResMgr.Instance.LoadGameObjectAsset("ui/battle", "SettlementUIPage", OnDataPageLoaded);
    }

    void OnDataPageLoaded(GameObject go)
    {
        // The loading flag is cleared before the null check, so a load that returns null can be
        // requested again.
        loadingDataPage = false;

        dataPage = go;
        if (dataPage != null)
        {
            // The prefab is parented under the page root, then its local position and scale are
            // reset so it sits at the root's origin at unit size.
            dataPage.transform.SetParent(FindElementGo("BattleEndDefeatPage").transform);

            dataPage.AddComponent<CanvasRenderer>();
            dataPage.transform.localPosition = Vector3.zero;
            dataPage.transform.localScale = Vector3.one;
            dataPage.AddComponent<BattleStatisticsUI>();
        
            dataPage.SetActive(false);
            // Once the prefab is loaded the data button is shown regardless of dungeon type, while
            // the prefab itself stays hidden.
            btnData.gameObject.SetActive(true);
        }
    }

    void OnClickData()
    {
        if (closing)
        {
            return;
        }

        JSONObject jsonObject = new JSONObject();
        // Opens the battle data page with overlap set to true.
        jsonObject.AddField("overlap",true);

        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE,jsonObject);
    }

    void OnExitBattleOk(CoreEvent e)
    {
        // Clearing closing before Close lets a later exit run again.
        closing = false;

        Close();
    }
      

    public override void NotifyDeviceBackClicked()
    {
        // The device back button takes the same path as the exit button.
        OnClickBtnExit();
    }
}
