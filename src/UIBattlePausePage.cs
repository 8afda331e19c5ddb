/*
 * Shows the in-battle pause menu with quit, info, restart and continue buttons. On initialization
 * it hides Quit when the current battle cannot be aborted and hides Restart unless the dungeon is
 * Wild, Common or Escort, and it logs any button it cannot find. Quit closes the menu and leaves
 * the battle: auto-battles go through BattleShareData.QuitBattle, and other battles are shut down
 * and then aborted through Lua. When there is no battle system but a sea battle is running, Quit
 * goes back to the main city. Continue closes the menu and unpauses whichever system is running,
 * and Restart and the back button end with Continue.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIBattlePausePage : UIBasePage
{
    /// <summary>
    /// Adds the page component to the UI root and sets its page ID and the asset-bundle path of its
    /// prefab.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBattlePausePage ui = UIManager.Instance.UIRoot.AddComponent<UIBattlePausePage>();
        ui.PageID = UIPageIDs.PAGE_ID_BATTLE_PAUSE;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new string[1] { "ui/battle:BattlePauseUIPage" };
        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        Button btn = FindElement<Button>("BattlePauseUIPage/ImgBG/BtnQuit");
        if (btn != null)
        {
            //判断是否许放弃战斗,如果不能放弃,就隐藏按钮吧
            if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null && !BattleSystemNew.Instance.Battle.CanAbort)
            {
                btn.gameObject.SetActive(false);
            }
            else
            {
                // Quit stays visible when there is no battle system or no current battle.
                btn.onClick.AddListener(OnQuitClick);
            }
        }
        else
        {
            Log.E("ui element BattlePauseUIPage/ImgBG/BtnQuit not found!");
        }

        btn = FindElement<Button>("BattlePauseUIPage/ImgBG/BtnInfo");
        if (btn != null)
        {
            btn.onClick.AddListener(OnInfoClick);
        }
        else
        {
            Log.E("ui element BattlePauseUIPage/ImgBG/BtnInfo not found!");
        }

        btn = FindElement<Button>("BattlePauseUIPage/ImgBG/BtnRestart");
        if (btn!=null)
        {
            btn.onClick.AddListener(OnRestartClick);
            // The Restart listener is attached before the visibility check; the button is hidden
            // when there is no battle system or the dungeon type is not one of the three listed.
            bool canRestart = (BattleSystemNew.Instance != null);
            if (canRestart)
            {
                canRestart = (BattleSystemNew.Instance.Battle.DungeonType == (int)GameConstant.DungeonType.Wild
                    || BattleSystemNew.Instance.Battle.DungeonType == (int)GameConstant.DungeonType.Common
                    || BattleSystemNew.Instance.Battle.DungeonType == (int)GameConstant.DungeonType.Escort);
            }
            if (!canRestart)
            {
                btn.gameObject.SetActive(false);
            }
        }
        else
        {
            Log.E("ui element BattlePauseUIPage/ImgBG/OnRestartClick not found!");
        }

        btn = FindElement<Button>("BattlePauseUIPage/ImgBG/BtnContinue");
        if (btn != null)
        {
            btn.onClick.AddListener(OnContinueClick);
        }
        else
        {
			Log.E("ui element BattlePauseUIPage/ImgBG/BtnContinue not found!");
        }
    }

    void OnBattleDisposed(CoreEvent ev)
    {
        
    }

	void OnQuitClick()
	{
		// The menu closes before any quit path runs.
		Close();
		
		if (null != BattleSystemNew.Instance)
        {
            // An auto-battle passes the scene's dungeon type only for Opensky or VIP and 0 for
            // every other type, then returns without shutting the battle down here.
            if (BattleSystemNew.Instance.Battle != null
                && BattleSystemNew.Instance.Battle.StartInfo != null
                && BattleSystemNew.Instance.Battle.StartInfo.isPlayingAutoBattle)
            {
                SceneItem curSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
                if (curSceneItem != null && 
                    curSceneItem.Type == (int)GameConstant.DungeonType.Opensky)
                {
                    BattleShareData.QuitBattle((int)GameConstant.DungeonType.Opensky);
                }
                else if (curSceneItem != null &&
                    curSceneItem.Type == (int)GameConstant.DungeonType.VIP)
                {
                    BattleShareData.QuitBattle((int)GameConstant.DungeonType.VIP);
                }
                else
                {
                    BattleShareData.QuitBattle(0);
                }
                return;
            }

            // A manual battle is shut down first, then the Lua battle manager is told to abort.
            BattleSystemNew.Instance.ShutDownCurrentBattle();
			LuaScriptMgr.Instance.DoString("BattleStartEndMgr:AbortBattle()");
        }
        else if (null != SeaBattleCtrl.Instance)
        {
            SeaBattleCtrl.QuitToMaincity();
        }
	}

    void OnInfoClick()
    {

    }

    void OnReplayClick()
    {

    }

    void OnRestartClick()
    {
        if (BattleSystemNew.Instance != null)
        {
            // Restarts the battle with argument 0, then reuses Continue to close the menu and
            // unpause.
            BattleSystemNew.Instance.Battle.Restart(0);

            OnContinueClick();
        }
    }

 
    void OnContinueClick()
    {


        Close();
        if (null != BattleSystemNew.Instance)
        {
            // Unpauses the battle system, or the sea battle when no battle system exists.
            BattleSystemNew.Instance.DoPause(false);
		}
        else if (null != SeaBattleCtrl.Instance)
        {
            SeaBattleCtrl.Instance.IsPaused = false;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void FillContent()
    {
        base.FillContent();

        // Marks the page's canvas group as interactable, when it exists, before the page is shown.
        if(mCanvasGroup != null)
            mCanvasGroup.interactable = true;

        Show();
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back button resumes the battle instead of quitting.
        OnContinueClick();
    }
}
