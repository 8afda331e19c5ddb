/*
 * Shows the end-of-battle result screen and moves the player out of the battle when it closes.
 * Creator builds the page with the win layout. InitOpenParam then reads the open parameters and
 * the battle recorder to pick the draw, win or lose bundle, and keeps its root name in
 * pageAssetName, which later steps use to find buttons and effects. InitializePage stores the exit
 * choices on the local player info and binds the buttons. FillContent plays the victory effects
 * and may start a countdown. The back button, the countdown and the device back key all leave
 * through OnClickClose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UISimpleBattleEndPage : UIBasePage
{
	//加载后显示的时间（s）
	private int CloseTime = 3;
	//战斗是否胜利 
	private bool isVictory = true;

    private bool isDraw = false;

    //退出战斗时，返回主城/大地图  
	private bool quitToMainScene = true;
	//退出战斗时，打开的界面
	private int openPage = 0;

	private string pageAssetName;


    //退出战斗时是否自动退出
    private bool autoClose = true;

	#region 创建并初始化

	public static UIBasePage Creator()
	{
		UISimpleBattleEndPage page = UIManager.Instance.UIRoot.AddComponent<UISimpleBattleEndPage>();
		
		page.PageID = UIPageIDs.PAGE_ID_SIMPLE_BATTLE_END;
		page.IsLoadFromResource = false;                                  //UI资源是否需要动态加载（运营专用）
		page.IsAutoDispose = !page.IsResidentPage;                        //UI页是否会自动被销毁
		//UI页面的资源包，默认只会加载资源包中第一个资源对象
		page.StrAssetBundle = new string[] { "ui/battle:BattleWinUIPage" };

		return page;
	}

	public override void InitOpenParam ()
	{
		base.InitOpenParam ();
		
		// If OpenPara is null or lacks a key, the field defaults stay in place: victory, return to
		// the main scene, no page to open, and auto close.
		if(this.OpenPara != null)
		{
			if(this.OpenPara.HasField("result"))
				this.isVictory = this.OpenPara["result"].b;

            if (this.OpenPara.HasField("quit_to_main_scene"))
                this.quitToMainScene = this.OpenPara["quit_to_main_scene"].b;

            if (this.OpenPara.HasField("openPage"))
                this.openPage = (int)this.OpenPara["openPage"].n;

            if (this.OpenPara.HasField("autoclose"))
                this.autoClose = this.OpenPara["autoclose"].b;
		}

	    //是否平局
        if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null &&
            BattleSystemNew.Instance.Battle.StartInfo != null && BattleSystemNew.Instance.Battle.StartInfo.allowDraw &&
             BattleSystemNew.Instance.Battle.Recorder != null)
        {
            // isDraw is read only when the start info allows draws; otherwise it stays false.
            isDraw = BattleSystemNew.Instance.Battle.Recorder.IsDraw;
        }

	    // A draw is checked before isVictory, so a draw shows the timeout layout even when result
	    // is true.
	    if (isDraw)
	    {
            this.StrAssetBundle = new string[] { "ui/battle:BattleTimeoutUIPage" };
            // Element paths are built as pageAssetName plus "/child", so this must match the root
            // object of the chosen prefab.
            pageAssetName = "BattleTimeoutUIPage";
	    }
        else if (this.isVictory)
        {
            this.StrAssetBundle = new string[] { "ui/battle:BattleWinUIPage" };
            pageAssetName = "BattleWinUIPage";
        }
		else
		{
            this.StrAssetBundle = new string[] { "ui/battle:BattleLoseUIPage" };
            pageAssetName = "BattleLoseUIPage";
		}
	}

	public override void InitializePage ()
	{
		base.InitializePage ();
        // These are written when the page is set up, before any close path runs.
        GameMgr.Instance.LocalPlayerInfo.EndBattleReturnToMainScene = quitToMainScene;
        GameMgr.Instance.LocalPlayerInfo.EndBattleOpenPage = openPage;

		//按钮事件绑定	
		UnityEngine.UI.Button btnBack = this.FindElement<UnityEngine.UI.Button>(pageAssetName + "/BtnBack");
		UnityEngine.UI.Button btnData = this.FindElement<UnityEngine.UI.Button>(pageAssetName + "/Button");
        
        //Trans-死斗不显示数据按钮
        if (openPage == (int)UIPageManager.Pages.DeathMatchBattle)
        {
            DisActiveGo(FindElementGo(pageAssetName + "/Button"));
        }
        // A button missing from the chosen layout is skipped instead of bound.
        if (btnBack != null)
		    this.AddButtonEventListener(btnBack, this.OnClickClose);
        if (btnData != null)
            this.AddButtonEventListener(btnData, this.OnClickData);
	}

    void OnClickData()
    {
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE, null);
    }

	public override void FillContent ()
	{
		base.FillContent ();

		Show();

        // The effect paths are fixed to BattleWinUIPage, which matches pageAssetName only in this
        // non-draw victory case.
        if (this.isVictory && !isDraw)
        {
            GameObject goFxShow = this.FindElementGo("BattleWinUIPage/GrpStar");
            GameObject goFx = this.FindElementGo(goFxShow, "fx_jiesuan_prefab");
            // If the effect child is absent, it is spawned through EffectCfg at the page's sorting
            // order. If it already exists, its particles are set one order above the page.
            if (goFx == null)
            {
                if(null != this.EffectCfg)
                this.EffectCfg.ShowEffect("fx_jiesuan_prefab", goFxShow.transform,this.SortingOrder);
            }
            else
            {
                UIUtility.SetParticleSortingOrder(goFx.transform, this.SortingOrder + 1);
            }
            goFxShow = this.FindElementGo("BattleWinUIPage");
            goFx = this.FindElementGo(goFxShow, "fx_shenglichuxian_prefab");
            if (goFx == null)
            {
                if (null != this.EffectCfg)
                    this.EffectCfg.ShowEffect("fx_shenglichuxian_prefab", goFxShow.transform, this.SortingOrder);
            }
            else
            {
                UIUtility.SetParticleSortingOrder(goFx.transform, this.SortingOrder + 1);
            }
        }

        if (autoClose)
	        StartCoroutine(DelayClose());
	}

	IEnumerator DelayClose()
	{
		// If CloseTime is already zero or less, the page closes without waiting.
		while(this.CloseTime > 0)
		{
			yield return new WaitForSeconds(1);

			this.CloseTime -= 1;
		}

		this.OnClickClose();
	}

	public override void Dispose ()
	{
		// This guard makes repeated Dispose calls do nothing.
		if(this.IsDisposed == true)
		{
			return;
		}

		base.Dispose ();
	}

    void OnClickClose()
    {   
        // When true, the battle is left through the sea battle route if a SeaBattleCtrl exists, or
        // else through QuitBattle with a source taken from the current scene type. When false, the
        // battle is shut down and openPage is opened.
        if (quitToMainScene)
        {
            // A value of 0 means no page, so only a positive id is recorded as the page to pop.
            if (this.openPage > 0)
            {
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = this.openPage;
            }
            if(SeaBattleCtrl.Instance!=null)
            {
                TranscriptTool.Instance.ReturnToMainCityOrWorldMap(UIPageIDs.PAGE_ID_SEA_BATTLE, null);
            }
            else
            {
                SceneItem currentSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
                if (currentSceneItem != null && currentSceneItem.Type == (byte)SceneType.DeathScene)
                {
                    BattleShareData.QuitBattle((int)SceneFrom.DESC_DEATH_SCENE);
                }
                else if (currentSceneItem != null && currentSceneItem.Type == (byte)SceneType.LastAreaScene)
                {
                    BattleShareData.QuitBattle((int)SceneFrom.DESC_LAST_AREA_SCENE);
                }
                else
                {
                    //直接退出到大地图（最近一座大地图，包含单机大地图）
                    BattleShareData.QuitBattle((int)SceneFrom.DESC_WORLD);
                }
            }
        }
        else
        {
            BattleSystemNew.ShutdownAndOpenPage(this.openPage, null);
        }
        // Close runs after whichever exit route was taken.
        this.Close(null);
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back key follows the same exit path as the back button.
        OnClickClose();
    }

	#endregion
}
