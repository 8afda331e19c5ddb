/*
 * Shows the victory result page for resource and clash dungeons: the damage dealt, the time taken
 * for clash types, and two reward grids. InitOpenParam reads the scene type and the stored battle
 * result, InitializePage sets up the panels per scene type and subscribes to the exit event, and
 * FillContent starts a coroutine that fills the reward grids half a second later. Closing asks the
 * Lua side to quit the battle, and only the exit-confirmed event actually closes the page; Dispose
 * removes that subscription.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIResourceDungeonVictoryPage : UIBasePage
{
    private BattleResultData mResult;
    private int mSceneType;
    private GameObject mGrpItemParent;
    private GameObject mGrpExtraItemParent;
    private Button mVictoryBtn;
    //资源本中时间到不自动退出
    bool mIsTimeOut;

    Text mLeftTitle;
    Text mRightTitle;

    /// <summary>
    /// Blocks repeated quit requests between the close click and the exit confirmation; its inverse
    /// is written to EndBattlePage.
    /// </summary>
    private bool closing = false;

    /// <summary>
    /// Effect prefab names handed with each reward item to ShowEffectByVirtualItem.
    /// </summary>
    private string[] mEffectPONames = new string[]
    {
        "EFX_battleendvictory_huodewupin_purple_prefab", "EFX_battleendvictory_huodewupin_yellow_prefab", 
        "EFX_taskreward_huode_s_prefab", "EFX_taskreward_huode_ss_prefab"
    };

    /// <summary>
    /// Adds the page component to the UI root and sets its id and the asset bundle path holding the
    /// DunResEndUIPage layout; IsAutoDispose is the inverse of IsResidentPage as read at this
    /// point.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIResourceDungeonVictoryPage ui = UIManager.Instance.UIRoot.AddComponent<UIResourceDungeonVictoryPage>();
		ui.PageID = UIPageIDs.PAGE_ID_GOLDCLASH_VICTORY;
        ui.IsLoadFromResource = false;
		ui.IsAutoDispose = !ui.IsResidentPage;
		ui.StrAssetBundle = new string[] { "ui/dungeon:DunResEndUIPage" };

        return ui;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("sceneType"))
        {
            // The numeric field is cast to int to compare with BattleDungeonType values; without a
            // sceneType field mSceneType stays at its default of 0.
            mSceneType = (int)OpenPara["sceneType"].n;
        }
        // Held by reference, so clearing its reward lists in FillRewards also empties the result
        // stored on the player info.
        mResult = GameMgr.Instance.LocalPlayerInfo.BattleResult;
    }

    public override void Dispose()
    {
        // Removes the listener added at the end of InitializePage.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);
        mResult = null;
        mGrpItemParent = null;
        mGrpExtraItemParent = null;
        mVictoryBtn = null;
        mLeftTitle = null;
        mRightTitle = null;
        mEffectPONames = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // closing is false on a fresh page, so this marks the end-battle page as shown.
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing;
        GameObject goMainPanel = FindElementGo("DunResEndUIPage");
        if (goMainPanel != null)
        {
            goMainPanel.transform.localPosition = Vector3.zero;
        }
        mVictoryBtn = this.FindElement<Button>("DunResEndUIPage/ImgBackground");
        AddButtonEventListener(mVictoryBtn, OnClickClose);

        mGrpItemParent = FindElementGo("DunResEndUIPage/ImgFrame/Left/Reward");
        mGrpExtraItemParent = FindElementGo("DunResEndUIPage/ImgFrame/Right/Reward");
        mLeftTitle = this.FindElement<Text>("DunResEndUIPage/ImgFrame/Left/Title/Text");
        mRightTitle = this.FindElement<Text>("DunResEndUIPage/ImgFrame/Right/Title/Text");

        GameObject imgBG = FindElementGo("DunResEndUIPage/ImgFrame/ImgBG");

        //金币本
        GameObject goResourcePanelGold = FindElementGo(imgBG, "Gold");
        //经验本
        GameObject goResourcePanelExp = FindElementGo(imgBG, "Exp");

        //伤害值
        Text txtHarm = this.FindElement<Text>("DunResEndUIPage/ImgFrame/Right/Hurt");

        if (mSceneType == (int)BattleDungeonType.ExpResource)//经验本
        {
            var scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene;

            // DamageRatio was stored during battle as the percentage of boss health removed and is
            // shown with two decimals, e.g. 37.5 as 37.50%.
            UIBasePage.FillText(txtHarm, KeywordsMgr.T("MSG_RESOURCE_END_SHOW_HURT") + string.Format("{0:F2}%", scene.DamageRatio));


            GameObject goTime = FindElementGo("DunResEndUIPage/ImgFrame/Right/Time");
            UIBasePage.DisActiveGo(goTime);
            // The time-out flag is copied to this page and then reset on the scene, so the next
            // run starts without it.
            mIsTimeOut = scene.IsTimeOut;
            UIBasePage.ActiveGo(goResourcePanelExp);
            UIBasePage.DisActiveGo(goResourcePanelGold);
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene.IsTimeOut = false;

            UIBasePage.FillText(mLeftTitle, KeywordsMgr.T("MSG_RESOURCE_HURT_REWARD"));
            UIBasePage.FillText(mRightTitle, KeywordsMgr.T("MSG_RESOURCE_TOTAL_REWARD"));
        }
        else if (mSceneType == (int)BattleDungeonType.GoldResource)//金币本
        {
            var scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;

            UIBasePage.FillText(txtHarm, KeywordsMgr.T("MSG_RESOURCE_END_SHOW_HURT") + string.Format("{0:F2}%", scene.DamageRatio));

            GameObject goTime = FindElementGo("DunResEndUIPage/ImgFrame/Right/Time");
            UIBasePage.DisActiveGo(goTime);

            mIsTimeOut = scene.IsTimeOut;
            UIBasePage.DisActiveGo(goResourcePanelExp);
            UIBasePage.ActiveGo(goResourcePanelGold);

            GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene.IsTimeOut = false;

            // Gold types put the damage reward title on the right and the participation reward on
            // the left, the reverse of the experience layout.
            UIBasePage.FillText(mRightTitle, KeywordsMgr.T("MSG_RESOURCE_HURT_REWARD"));
            UIBasePage.FillText(mLeftTitle, KeywordsMgr.T("MSG_RESOURCE_JOIN_REWARD"));
        }
        else if (mSceneType == (int)BattleDungeonType.GoldClash)//金币大乱战
        {
            var scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldClashScene;

            UIBasePage.FillText(txtHarm, KeywordsMgr.T("MSG_RESOURCE_END_SHOW_HURT") + string.Format("{0:F2}%", scene.DamageRatio));

            //显示时间
            GameObject goTime = FindElementGo("DunResEndUIPage/ImgFrame/Right/Time");
            UIBasePage.ActiveGo(goTime);
            var txtTime = this.FindElement<Text>("DunResEndUIPage/ImgFrame/Right/Time");
            // Times of 30000 ms or more are clamped on the scene itself and shown as a fixed 30 s
            // text.
            if (scene.TimeCost >= 30 * 1000)
            {
                scene.TimeCost = 30 * 1000;
                UIBasePage.FillText(txtTime, "Time: 30s000");
            }
            else
            {
                // Splits milliseconds into minutes, seconds and milliseconds: 12345 ms gives 0, 12
                // and 345, shown as 0:12:345.
                int millTime = scene.TimeCost;
                int min = millTime / (60 * 1000);
                int second = (millTime % (60 * 1000)) / 1000;
                int milliSecond = (millTime % (60 * 1000)) % 1000;
                UIBasePage.FillText(txtTime, KeywordsMgr.T("MSG_GUILD_DUNGEON_RANK_PASS_TIME") + string.Format("{0:D1}:{1:D2}:{2:D3}", min, second, milliSecond));
            }

            mIsTimeOut = scene.IsTimeOut;
            UIBasePage.DisActiveGo(goResourcePanelExp);
            UIBasePage.ActiveGo(goResourcePanelGold);

            GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldClashScene.IsTimeOut = false;

            UIBasePage.FillText(mRightTitle, KeywordsMgr.T("MSG_RESOURCE_HURT_REWARD"));
            UIBasePage.FillText(mLeftTitle, KeywordsMgr.T("MSG_RESOURCE_JOIN_REWARD"));
        }
        else if (mSceneType == (int)BattleDungeonType.MagicClash)//魔法塔防战
        {
            var scene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.MagicClashScene;

            UIBasePage.FillText(txtHarm, KeywordsMgr.T("MSG_RESOURCE_END_SHOW_HURT") + string.Format("{0:F2}%", scene.DamageRatio));

            //显示时间
            GameObject goTime = FindElementGo("DunResEndUIPage/ImgFrame/Right/Time");
            UIBasePage.ActiveGo(goTime);
            var txtTime = this.FindElement<Text>("DunResEndUIPage/ImgFrame/Right/Time");
            if (scene.TimeCost >= 30 * 1000)
            {
                scene.TimeCost = 30 * 1000;
                UIBasePage.FillText(txtTime, KeywordsMgr.T("MSG_GUILD_DUNGEON_RANK_PASS_TIME") + "30s000");
            }
            else
            {
                int millTime = scene.TimeCost;
                // Minutes are left out; since times from 30000 ms on take the branch above, the
                // remainder after full minutes is the whole time, so 12345 ms shows as 12s345.
                int second = (millTime % (60 * 1000)) / 1000;
                int milliSecond = (millTime % (60 * 1000)) % 1000;
                UIBasePage.FillText(txtTime, KeywordsMgr.T("MSG_GUILD_DUNGEON_RANK_PASS_TIME") + string.Format("{0:D2}s{1:D3}", second, milliSecond));
            }

            mIsTimeOut = scene.IsTimeOut;

            UIBasePage.DisActiveGo(goResourcePanelGold);
            UIBasePage.ActiveGo(goResourcePanelExp);

            GameMgr.Instance.LocalPlayerInfo.SceneMgr.MagicClashScene.IsTimeOut = false;

            UIBasePage.FillText(mLeftTitle, KeywordsMgr.T("MSG_RESOURCE_HURT_REWARD"));
            UIBasePage.FillText(mRightTitle, KeywordsMgr.T("MSG_RESOURCE_TOTAL_REWARD"));
        }

        // The Item children are templates for reward clones and start hidden.
        GameObject goTemplateItem = FindElementGo(mGrpItemParent, "Item");
        VisibleGO(goTemplateItem, false);

        goTemplateItem = FindElementGo(mGrpExtraItemParent, "Item");
        VisibleGO(goTemplateItem, false);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EXIT_BATTLE_OK, OnExitBattleOk);
    }

    public override void FillContent()
    {
        base.FillContent();

        // The close button stays disabled while there are main rewards to show; FillRewards
        // enables it again at its end.
        mVictoryBtn.enabled = mResult.Rewards.Count == 0;

        Show();

        // Delays the reward grids by 0.5 s so they appear after the page has been shown.
        if (mResult.Rewards.Count > 0 || mResult.ExtraRewards.Count > 0)
            StartCoroutine(WaitShowReward());

        SetEffectLayer();
    }

    void SetEffectLayer()
    {
        var tPart = FindElementGo("DunResEndUIPage");
        EffectUtility.Instance.ShowEffectNewAsync(tPart, EffectCfg, "fx_shenglichuxian_prefab", SortingOrder);
    }

    IEnumerator WaitShowReward()
    {
        yield return new WaitForSeconds(0.5f);
        FillRewards();
    }

    void FillRewards()
    {
		GameObject goTemplateItem = FindElementGo(mGrpItemParent, "Item");
		// Without a left template or grid the method returns here, leaving both grids and the
		// close button as they were.
		if (goTemplateItem == null || mGrpItemParent == null)
		{
            return;
        }
        EffectUtility.Instance.ShowEffectNewSync(goTemplateItem, EffectCfg, "fx_dedaozhuangbei_prefab_01", SortingOrder);

        EffectUtility.Instance.ShowEffectNewSync(goTemplateItem, EffectCfg, "EFX_battleendvictory_huodewupin_purple_prefab", SortingOrder, false);
        EffectUtility.Instance.ShowEffectNewSync(goTemplateItem, EffectCfg, "EFX_battleendvictory_huodewupin_yellow_prefab", SortingOrder, false);
        GameObject copy = null;
        int index = 0;

        // NoHarm objects stand in for a grid that has no rewards.
        GameObject noharm = FindElementGo("DunResEndUIPage/ImgFrame/Left/NoHarm");
        GameObject noharmextra = FindElementGo("DunResEndUIPage/ImgFrame/Right/NoHarm");

        if (mResult.Rewards.Count == 0)
        {
            UIBasePage.ActiveGo(noharm);
        }
        else
        {
            UIBasePage.DisActiveGo(noharm);
        }
        if (mResult.ExtraRewards.Count == 0)
        {
            UIBasePage.ActiveGo(noharmextra);
        }
        else
        {
            UIBasePage.DisActiveGo(noharmextra);
        }

        foreach (var p in mResult.Rewards)
        {
            // Slots are named Item0, Item1 and so on and reused when present; a missing slot is
            // cloned from the template under the grid with unit scale.
            copy = FindElementGo(mGrpItemParent, "Item" + index);

            if (copy == null)
            {
                copy = GameObject.Instantiate(goTemplateItem);
                copy.transform.SetParent(mGrpItemParent.transform);
                copy.transform.localScale = Vector3.one;
                copy.name = "Item" + index;
            }
            FillVirtualItem(copy, p.Value);

            index++;
        }
        UIBasePage.DisActiveGo(goTemplateItem);
        // Cleared right after display, which also empties the list in the stored battle result, so
        // a later FillContent sees no rewards.
        mResult.Rewards.Clear();//需要提前清空

        goTemplateItem = FindElementGo(mGrpExtraItemParent, "Item");
        if (goTemplateItem == null || mGrpExtraItemParent == null)
		{
			return;
		}

        EffectUtility.Instance.ShowEffectNewSync(goTemplateItem, EffectCfg, "fx_dedaozhuangbei_prefab_01", SortingOrder);

        EffectUtility.Instance.ShowEffectNewSync(goTemplateItem, EffectCfg, "EFX_battleendvictory_huodewupin_purple_prefab", SortingOrder, false);
        EffectUtility.Instance.ShowEffectNewSync(goTemplateItem, EffectCfg, "EFX_battleendvictory_huodewupin_yellow_prefab", SortingOrder, false);
        copy = null;
        index = 0;
        foreach (var p in mResult.ExtraRewards)
        {
            copy = FindElementGo(mGrpExtraItemParent, "Item" + index);

            if (copy == null)
            {
                copy = GameObject.Instantiate(goTemplateItem);
                copy.transform.SetParent(mGrpExtraItemParent.transform);
                copy.transform.localScale = Vector3.one;
                copy.name = "Item" + index;
            }
            FillVirtualItem(copy, p.Value);

            index++;
        }

        UIBasePage.DisActiveGo(goTemplateItem);
        mResult.ExtraRewards.Clear();//需要提前清空
        // Re-enabled only here, after both grids are filled.
        mVictoryBtn.enabled = true;
    }

    /// <summary>
    /// Fills one reward slot with the item's icon, frame and count text, activates it, and adds an
    /// effect chosen by ShowEffectByVirtualItem from mEffectPONames.
    /// </summary>
    private void FillVirtualItem(GameObject go, VirtualItem item)
    {
        var imgIcon = this.FindElement<Image>(go, "ImgItem");
        UIUtility.FillIcon(item, imgIcon);
        var imgFrame = this.FindElement<Image>(go, "ImgFrame");
        UIUtility.FillFrame(item, imgFrame);
        Text titleAmount = this.FindElement<Text>(go, "LblAmount");
        UIBasePage.FillText(titleAmount, UIUtility.ShowItemCount(item.Count));

        UIBasePage.ActiveGo(go);

        EffectUtility.Instance.ShowEffectByVirtualItem(go, item, EffectCfg, mEffectPONames, SortingOrder);
        return;
    }

    private void OnClickClose()
    {
        // Only the first click requests the quit until the exit is confirmed; effects are disabled
        // before leaving.
        if (!closing)
        {
            closing = true;
            DisableAllEffect();
            BattleShareData.QuitBattleByLua();
        }
    }

    private void OnExitBattleOk(CoreEvent e)
    {
        // Resets the flag on exit confirmation, so EndBattlePage is set true again just before the
        // page closes.
        closing = false;
        GameMgr.Instance.LocalPlayerInfo.EndBattlePage = !closing;
        Close();
    }

    public override void NotifyDeviceBackClicked()
    {
        // The device back button takes the same path as tapping the background.
        OnClickClose();
    }
}
