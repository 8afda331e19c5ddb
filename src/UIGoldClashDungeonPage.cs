/*
 * Runs the gold clash dungeon page. InitializePage requests the level data, and once both the info
 * reply and the rest-count reply are in, FirstFill builds the level list on the left and the
 * selected level's rewards, power and play counts on the right. Filling that right panel also asks
 * the server for the level's ranking, and that reply fills the ranking tab and the claim state of
 * each reward tier. Players pick a level, start a battle or open team selection, buy extra plays
 * in a popup that is loaded on first use, and claim time-based tier rewards. Server replies arrive
 * as events registered in InitializePage and removed in Dispose; mCurSceneItem is the selection
 * that most fills and buttons read.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGoldClashDungeonPage : UIBasePage
{
    #region member variable

    private int mSceneType;         // 副本types
    private bool mFromBattle;
    private LocalPlayerInfoData mLocalPlayer;
    private GoldClashSceneData mGoldClashData;
    private List<ResourceSceneItem> mScenes;
    /// <summary>
    /// Selected level, read by the info panel, the ranking request, the reward table and the battle
    /// buttons; it stays null until FirstFill runs.
    /// </summary>
    private ResourceSceneItem mCurSceneItem;
    /// <summary>
    /// Set once the info reply succeeds, so OnGetcount knows FirstFill may run.
    /// </summary>
    private bool mIsGetResourceInfo = false;

    /// <summary>
    /// Row whose Select marker is currently shown; OnBtnChooseDungeon hides its marker when the
    /// selection moves.
    /// </summary>
    private GameObject mCurrentChooseGo;

    /// <summary>
    /// Item ID carried from the open parameters to the team-selection page; 0 means none was given.
    /// </summary>
    private int mFindID = 0;

    /// <summary>
    /// Row template that sits inside the list container itself; FillDungeonList clones it and then
    /// hides it.
    /// </summary>
    private GameObject mOrigeItem;
    private GameObject mOrigeParent;
    private GameObject imgBg;
	
    #endregion

    /// <summary>
    /// Factory that attaches the page component to the shared UI root and sets its flags; the asset
    /// bundle entry joins bundle path and prefab name with a colon, and that prefab name is the
    /// root element every lookup below starts from.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.UIRoot.AddComponent<UIGoldClashDungeonPage>();

        page.PageID = UIPageIDs.PAGE_ID_GOLDCLASH;
        page.IsTop = true;

        page.PageAnimInType = (int)UIPageAnimInType.UP;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsShow3DBackground = false;
        page.StrAssetBundle = new string[] { "ui/dungeon:" + "NewGoldClashUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        // Each open parameter is read only if present, so missing keys keep the defaults: scene
        // type 0, not from battle, find ID 0.
        if (OpenPara != null)
        {
            if (OpenPara.HasField("sceneType"))
            {
                mSceneType = (int)OpenPara["sceneType"].n;
            }

            if (OpenPara.HasField("fromBattle"))
            {
				// Any positive number counts as true; zero or a negative number gives false.
				mFromBattle = ((int) OpenPara["fromBattle"].n <= 0 ? 0 : 1) != 0;
            }
            if (OpenPara.HasField("findItemID"))
            {
                mFindID = (int)OpenPara.GetField("findItemID").n;
            }
        }

        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Every listener added here has a matching removal in Dispose; a new event needs both, or
        // it stays registered after the page is disposed.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GOLDCLASH_GET_FINISH_COUNT, OnGetcount);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GOLDCLASH_GET_INFO, OnGetGoldClashInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_END_DUNGEON, OnBattleResultResponse);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GOLDCLASH_RANK, OnGoldClashRank);
        EventMgr.Instance.AddEventListener((int) CTCGameEvent.GoldClash_RequestGetGoldClashRefresh, OnGoldClashRefresh);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GOLDCLASH_REWARD, OnGoldClashReward);
        mRoot = FindElementGo("NewGoldClashUIPage");

        mRank = FindElementGo("NewGoldClashUIPage/ImgFrame/GrpRank");
        mGoldClashRank = FindElementGo(mRank, "BtnRank");

		//设置预制物体为不可见
		GameObject RankItem0 = FindElementGo(mRank, "BtnRank/PlayerRank/Item0");
		UIBasePage.DisActiveGo(RankItem0);

		GameObject TaskItem0 = FindElementGo(mRank, "BtnReward/PlayerReward/Task0");
		UIBasePage.DisActiveGo(TaskItem0);

        mGoldClashReward = FindElementGo(mRank, "BtnReward");
		// The ranking tab is shown first; OnBtnRank and OnBtnReward swap these two panels and
		// their tab button sprites.
		UIBasePage.ActiveGo(mGoldClashRank);
        UIBasePage.DisActiveGo(mGoldClashReward);

        Button btnRank = FindElement < Button>(mRank, "BtnRankGo");
        AddButtonEventListener(btnRank, OnBtnRank);

        Button btnReward = FindElement<Button>(mRank, "BtnRewardGo");
        AddButtonEventListener(btnReward, OnBtnReward);


        var topMenu = FindElementGo("NewGoldClashUIPage/TopMenu");
        InitMenu(topMenu);

        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;
        mOrigeParent = FindElementGo("NewGoldClashUIPage/ImgFrame/GrpLeft/List");
        mOrigeItem = FindElementGo(mOrigeParent, "Item");
        imgBg = FindElementGo("NewGoldClashUIPage/ImgFrame/GrpRight");
        GameObject GoldGo = FindElementGo(imgBg, "Gold");
        Button btnAdd = FindElement<Button>(imgBg, "BtnPlus");

        AddButtonEventListener(btnAdd, OnBtnAdd);

        UIBasePage.ActiveGo(GoldGo);
        // The page reads and writes the shared gold clash state on the scene manager, including
        // CurrentScene, the play counts and the ranking and reward lists.
        mGoldClashData = mLocalPlayer.SceneMgr.GoldClashScene;

        mScenes = mGoldClashData.ResourceSceneItem;


        // The loading overlay is shown only when no request is flagged as pending;
        // OnGetGoldClashInfo clears it by mAnimActionId, and ConnectionLost clears the pending
        // flag so a later open shows it again.
        if (!mGoldClashData.IsRequesting)
        {
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }

        // Nothing is filled yet: the list and info panel wait for this reply and for the
        // rest-count reply.
        mGoldClashData.RequestGetGoldClashInfo();

        Initialize();
    }

    public override void Dispose()
    {
        // Makes a second Dispose a no-op, so listeners are removed only once.
        if (IsDisposed)
            return;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GOLDCLASH_GET_FINISH_COUNT, OnGetcount);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GOLDCLASH_GET_INFO, OnGetGoldClashInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_END_DUNGEON, OnBattleResultResponse);
        EventMgr.Instance.RemoveEventListener((int) CTCGameEvent.GoldClash_RequestGetGoldClashRefresh, OnGoldClashRefresh);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GOLDCLASH_RANK, OnGoldClashRank);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GOLDCLASH_REWARD, OnGoldClashReward);

        // Drops the page's references to data and popup controls before the base cleanup runs.
        mBuyCntPart = null;
        mLocalPlayer = null;
        mGoldClashData = null;
        mScenes = null;
        mCurSceneItem = null;

        mCurrentChooseGo = null;
        mOrigeItem = null;
        mOrigeParent = null;

        mMinisBtn = null;
        mAddBtn = null;

        base.Dispose();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);

        // Without this reset the pending flag would stay set after a lost connection and the next
        // InitializePage would skip its loading overlay.
        if (mGoldClashData != null)
            mGoldClashData.IsRequesting = false;
    }

    public override void FillContent()
    {
        base.FillContent();

        // The top menu is filled and the page shown before any page queued after a battle is
        // opened on top of it.
        FillTopMenu();

        Show();
        Animator menuAnimator = FindElement<Animator>("NewGoldClashUIPage/TopMenu");
        if (menuAnimator != null)
        {
            menuAnimator.enabled = true;
        }

        // A page queued to pop after a battle is opened here, and the queue value is reset to 0
        // first so it does not reopen on the next fill; values other than these three cases are
        // left in place.
        switch (GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage)
        {
            case (UIPageIDs.PAGE_ID_DRAW_CARD):
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD);
                break;
            case (UIPageIDs.PAGE_ID_FELLOW): //伙伴升星
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                // The fellow page opens for the first fellow in the inventory; with no fellows
                // only the queue is cleared.
                List<PlayerActor> actors = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
                if (actors != null && actors.Count > 0)
                {
                    JSONObject jd = new JSONObject();
                    jd.AddField("starLevelUp", actors[0].ID);
                    jd.AddField("skipCloseAnimation", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, jd);
                }
                break;
            case (UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM): //新手指导
                GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                JSONObject obj = new JSONObject();
                obj.AddField("skipCloseAnimation", true);
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, obj);
                break;
        }
    }
    private void FillTopMenu()
    {
        GameObject topmenu = FindElementGo("NewGoldClashUIPage/TopMenu");
        FillMenu(topmenu);

        Text textTitle = FindElement<Text>(topmenu, "ImgFlag/Title");
        if (textTitle != null)
            FillText(textTitle, KeywordsMgr.T("MSG_GOLDCLASH"));
    }

    #region 排行榜

    /// <summary>
    /// Fills the ranking tab from the last ranking reply. Rows are found by the name Item{i} or
    /// cloned from the hidden template, so repeated fills add no duplicate rows, and rows beyond
    /// the current count are hidden, not destroyed. It ends with RefreshReward, which also updates
    /// the claim buttons on the reward tab.
    /// </summary>
    private void FillRankPart()
    {
        GameObject list = FindElementGo(mGoldClashRank, "PlayerRank/List");
        GameObject listItem = FindElementGo(mGoldClashRank, "PlayerRank/Item0");
        mItems = mGoldClashData.Rankitems;
        //按照时间弹出
        mCurrentType = 1;
        mTimeCost = mGoldClashData.SelfBestTime;
        // SelfBestTime is in milliseconds; 0 means no clear time yet and shows the label with
        // blank padding.
        if (mTimeCost == 0)
        {
            Text SelfRank = FindElement<Text>(mRoot, "ImgFrame/CostTime");
            UIBasePage.FillText(SelfRank, "我的通关时间：           ");
        }
        else
        {
            Text SelfRank = FindElement<Text>(mRoot, "ImgFrame/CostTime");
            // Example: 83456 ms gives 1 minute, 23 seconds and 456 ms, shown as 01:23:456.
            int minsa = mTimeCost / (60 * 1000);
            int secondsa = (mTimeCost % (60 * 1000)) / 1000;
            int msesa = (mTimeCost % (60 * 1000)) % 1000;
            UIBasePage.FillText(SelfRank, "我的通关时间： " + string.Format("{0:D2}:{1:D2}:{2:D3}", minsa, secondsa, msesa));
        }
        Log.d("长度长度长度长度长度：" + mItems.Count);
        for (int i = 0; i < mItems.Count; i++)
        {
            //如果挑战队伍界面已经有了，直接刷新数据。
            GameObject dungeonGo = FindElementGo(list, "Item" + i);
            if (dungeonGo == null)
            {
                dungeonGo = Instantiate(listItem) as GameObject;
                dungeonGo.name = "Item" + i;
                dungeonGo.transform.SetParent(list.transform);
                dungeonGo.transform.localScale = Vector3.one;
            }
            Image Head = FindElement<Image>(dungeonGo, "GrpRank/Head");
            Image Ranking = FindElement<Image>(dungeonGo, "GrpRank/Rank");
            Text Name = FindElement<Text>(dungeonGo, "GrpRank/Name");
            Text Time = FindElement<Text>(dungeonGo, "GrpRank/Time");
            Text ServerInfo = FindElement<Text>(dungeonGo, "GrpRank/Server/ServerName");
            UIBasePage.FillText(Name, mItems[i].name);
            UIBasePage.FillText(ServerInfo, "[" + mItems[i].serverId + "区服]");
            int mins = mItems[i].costTime / (60 * 1000);
            int seconds = (mItems[i].costTime % (60 * 1000)) / 1000;
            int mses = (mItems[i].costTime % (60 * 1000)) % 1000;
            UIBasePage.FillText(Time, string.Empty + string.Format("{0:D2}:{1:D2}:{2:D3}", mins, seconds, mses));
            UIUtility.FillPlayerIcon(mItems[i].head_icon_id, Head);
            // Ranks 1 to 3 use named sprites and ranks 4 to 10 use numbered ones, so i = 5 loads
            // arena_num_6; from the eleventh row on the rank image is left as it was.
            if (i == 0)
            {
                UIBasePage.FillImage(Ranking, "res/atlas_maincity", "arena_num_1st");
            }
            else if (i == 1)
            {
                UIBasePage.FillImage(Ranking, "res/atlas_maincity", "arena_num_2nd");
            }
            else if (i == 2)
            {
                UIBasePage.FillImage(Ranking, "res/atlas_maincity", "arena_num_3rd");
            }
            else if (i >= 3 && i <= 9)
            {
                int a = i + 1;
                UIBasePage.FillImage(Ranking, "res/atlas_maincity", "arena_num_" + a);
            }
            if (dungeonGo!= null)
            {
                Button cBtn = dungeonGo.GetComponent<Button>();
                // Reused rows already carry a Button, so their old listeners are removed first;
                // otherwise each refill would stack another click handler.
                if (cBtn == null)
                {
                    cBtn = dungeonGo.gameObject.AddComponent<Button>();
                }
                else
                {
                    UIBasePage.RemoveAllButtonListeners(cBtn);
                }
                // Copied per iteration so each closure keeps its own row index; the scene ID, in
                // contrast, is read from mCurSceneItem at click time, not at fill time.
                int rankNum = i;
                this.AddButtonEventListener(cBtn,
                    (Button button) =>
                    {
                        OnCheckItem1(rankNum, mCurSceneItem.SceneID);
                    }
                );
            }
            UIBasePage.ActiveGo(dungeonGo);
        }

        // Rows left over from a longer earlier ranking are hidden so only current entries show.
        for (int i = mItems.Count; i < list.transform.childCount; i++)
        {
            GameObject go = FindElementGo(list, "Item" + i);
            if (go != null)
            {
                UIBasePage.DisActiveGo(go);
            }
        }

        RefreshReward();
    }

    #endregion

    #region 阶段奖励

    /// <summary>
    /// Binds the back, sweep and battle buttons; the sweep and battle handlers read mCurSceneItem,
    /// which FirstFill sets.
    /// </summary>
    private void Initialize()
    {
        GameObject topMenu = FindElementGo("NewGoldClashUIPage/TopMenu");
        Button backBtn = FindElement<Button>(topMenu, "BtnBack");
        AddButtonEventListener(backBtn, OnClickBack);

        GameObject rightGo = FindElementGo("NewGoldClashUIPage/ImgFrame/GrpRight");
        Button sweepBtn = FindElement<Button>(rightGo, "BtnSweep");
        AddButtonEventListener(sweepBtn, OnBtnSweep);

        Button goBtn = FindElement<Button>(rightGo, "BtnGo");
        AddButtonEventListener(goBtn, OnBtnStartBattle);
    }

    /// <summary>
    /// Builds one row per entry in mScenes, walking indices from last to first. Newly cloned rows
    /// are appended after existing children, so on a first fill the highest index comes right after
    /// the template in sibling order. Each row shows either its unlocked view or its locked view
    /// with an optional hint.
    /// </summary>
    private void FillDungeonList()
    {
        for (int i = 0; i < mScenes.Count; ++i)
        {
            int index = mScenes.Count - 1 - i;

            GameObject dungeonGo = FindElementGo(mOrigeParent, "Item" + index);
            if (dungeonGo == null)
            {
                dungeonGo = Instantiate(mOrigeItem) as GameObject;
                dungeonGo.transform.SetParent(mOrigeParent.transform);
                dungeonGo.transform.localScale = Vector3.one;
                dungeonGo.name = "Item" + index;
            }

            ResourceSceneItem dungeonItem = mScenes[index];

            GameObject goMask = FindElementGo(dungeonGo, "Lock");
            GameObject goIcon = FindElementGo(dungeonGo, "Unlock");

            // A level is enterable only if its own unlock condition holds and the previous level
            // is passed; index 0 has no previous level.
            bool isAllowEnter = true;
            bool isShowDec = false;
            ResourceSceneItem preSceneItem = null;

            if (index > 0)
            {
                preSceneItem = mScenes[index - 1];
                if (!preSceneItem.IsPass)
                {
                    isAllowEnter = false;
                }
            }

            // A locked row shows its hint only for the next level within reach: index 1 always,
            // and index 2 or higher when the level two back is passed and the previous one is
            // unlocked. For index 3, scene 1 must be passed and scene 2 unlocked; deeper locked
            // levels get no hint.
            if (index > 1)
            {
                ResourceSceneItem preFrontItem = mScenes[index - 2];
                if (preFrontItem.IsPass && preSceneItem.CheckUnLockCondition())
                {
                    isShowDec = true;
                }
            }
            else if (index == 1)
            {
                isShowDec = true;
            }

            if (dungeonItem.CheckUnLockCondition() && isAllowEnter != false)
            {
                Text level = FindElement<Text>(goIcon, "Level");
                FillText(level, dungeonItem.Description);

                GameObject selected = FindElementGo(goIcon, "Select");

                // Reference comparison: the row holding the current scene gets the Select marker
                // and becomes mCurrentChooseGo.
                if (dungeonItem == mCurSceneItem)
                {
                    mCurrentChooseGo = dungeonGo;
                    UIBasePage.ActiveGo(selected);
                }
                else
                {
                    UIBasePage.DisActiveGo(selected);
                }

                UIBasePage.DisActiveGo(goMask);
                UIBasePage.ActiveGo(goIcon);
            }
            else
            {
                Text unLockHint = FindElement<Text>(goMask, "Misson");

                if (isShowDec)
                {
                    if (unLockHint != null)
                    {
                        UIBasePage.ActiveGo(unLockHint.gameObject);
                    }

                    // The level's own unlock condition is reported first; only when it holds is
                    // the missing pass of the previous level shown.
                    if (!dungeonItem.CheckUnLockCondition())
                    {
                        FillText(unLockHint, dungeonItem.UnLockConditionDes + KeywordsMgr.T("NOTICE_OPEN"));
                    }
                    else if (preSceneItem != null)
                    {
                        FillText(unLockHint, string.Format(KeywordsMgr.T("MSG_RESOURCE_PRE_PASS"), preSceneItem.Description));
                    }
                }
                else
                {
                    UIBasePage.DisActiveGo(unLockHint.gameObject);
                }

                Text name = FindElement<Text> (goMask, "Name");
                FillText(name, dungeonItem.Description);

                UIBasePage.ActiveGo(goMask);
                UIBasePage.DisActiveGo(goIcon);
            }

            UIBasePage.ActiveGo(dungeonGo);
        
            if (dungeonGo != null)
            {
                // Listeners are cleared before adding so refills do not stack handlers; the row's
                // ResourceSceneItem goes along as the click parameter.
                Button cBtn = dungeonGo.GetComponent<Button>();
                RemoveAllButtonListeners(cBtn);
                AddButtonEventListener(cBtn, OnBtnChooseDungeon, dungeonItem);      

            }
        }

        // The template lives in the same list, so it is hidden after cloning to leave only the
        // Item rows visible.
        UIBasePage.DisActiveGo(mOrigeItem);
    }

    void OnUpdateResourceDungeonCellData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= mScenes.Count)
            return;
    }

    #endregion


    #region 自己奖励

    /// <summary>
    /// Refreshes the right panel for mCurSceneItem and runs after selection, popup close, refresh
    /// replies and battle results. Each call also sends a ranking request, so each refresh is
    /// followed by OnGoldClashRank rebuilding the ranking tab. It also recomputes mMaxBuyCnt, which
    /// the buy popup reads.
    /// </summary>
    private void FillDungeonInfo()
    {
        GameObject rightGo = FindElementGo("NewGoldClashUIPage/ImgFrame/GrpRight");

        GameObject rewardGo = FindElementGo(rightGo, "Reward");
        GameObject rewardItemGo = FindElementGo(rewardGo, "Item");
        int rewardItemChildCount = rewardGo.transform.childCount;
        ItemData[] showItems = mCurSceneItem.ShowItems;
        int itemCount = showItems.Length;
        Log.d("3333页面ID为：" + mCurSceneItem.SceneID);

        mGoldClashData.RequestGetGoldClashRank(mCurSceneItem.SceneID);
        for (int i = 0; i < itemCount; i++)
        {
            // Reward slots are found by the name reward{i} or cloned from the Item template, then
            // hidden past the current item count.
            GameObject goItem = FindElementGo(rewardGo, "reward" + i);
            if (goItem == null)
            {
                goItem = Instantiate(rewardItemGo) as GameObject;
                goItem.name = "reward" + i;
                goItem.transform.SetParent(rewardGo.transform);
                goItem.transform.localScale = Vector3.one;
            }

            Image ItemImage = FindElement<Image>(goItem, "ImgItem");

            ItemData item = showItems[i];
            UIUtility.FillIcon(item.ID, ItemImage);

            if (ItemImage != null)
            {

                ItemImage.raycastTarget = true;

                Button b = ItemImage.GetComponent<Button>();

                if (b == null)
                {
                    b = ItemImage.gameObject.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(b);
                }
                // item is declared inside the loop, so each closure shows the item of its own
                // slot.
                AddButtonEventListener(b, (button) =>
                {
                    OnCilckShowItemInfo(button, item.ID);
                });
            }

            Image Frame = FindElement<Image>(goItem, "ImgFrame");
            UIUtility.FillFrameByID(item.ID,Frame);
            Text ItemNum = FindElement<Text>(goItem, "LblNumberLevel");

            UIBasePage.FillText(ItemNum, item.Count);
        }
        for (int j = itemCount; j < rewardItemChildCount; j++)
        {
            GameObject go = FindElementGo(rewardGo, "reward" + j);
            if (go != null)
            {
                UIBasePage.DisActiveGo(go);
            }
        }

        UIBasePage.DisActiveGo(rewardItemGo);

        GameObject buyTimeGo = FindElementGo(imgBg, "BtnPlus");

        mCurVipItem = GameMgr.Instance.LocalPlayerInfo.VIP.CurVipItem;

        // Remaining purchases are the VIP allowance minus purchases made: allowance 5 with 3
        // bought leaves 2 and shows the plus button, while 0 or below hides it.
        mMaxBuyCnt = mCurVipItem.GoldClashBuyTimes - mGoldClashData.HaveBuyCount;
        if (mMaxBuyCnt > 0)
        {
            UIBasePage.ActiveGo(buyTimeGo);
        }
        else
        {
            UIBasePage.DisActiveGo(buyTimeGo);
        }

        Text fight = FindElement<Text>(rightGo, "Fight");
        FillText(fight, mCurSceneItem.RecommendMight);

        fight = FindElement<Text>(rightGo, "FightMine");
        FillText(fight, mLocalPlayer.FightPower);

        Text rewardMax=FindElement<Text>(rightGo, "RewardMax");
        FillText(rewardMax, mCurSceneItem.MaxGold);

        Image goBtn = FindElement<Image>(rightGo, "BtnGo");
        Image sweepBtn = FindElement<Image>(rightGo, "BtnSweep");
        GameObject mask = FindElementGo(rightGo, "BtnSweep/Lock");

        Text times = FindElement<Text>(rightGo, "Times/Amount");

        bool sweepCondition = mCurSceneItem.CheckSweepCondition();
        if (mGoldClashData != null)
        {
            // Sweep looks active only when the sweep condition holds, plays remain and the level
            // is passed; otherwise it is grey, and the lock overlay appears only when the sweep
            // condition itself fails.
            if (sweepCondition && mGoldClashData.RestPlayCount > 0 && mCurSceneItem.IsPass)
            {
                UIBasePage.FillImage(sweepBtn, "res/atlas_newcommon", "btn_yellow");
                UIBasePage.DisActiveGo(mask);
            }
            else
            {
                if (!sweepCondition)
                {
                    UIBasePage.ActiveGo(mask);

                }
                else
                {
                    UIBasePage.DisActiveGo(mask);
                }
                UIBasePage.FillImage(sweepBtn, "res/atlas_newcommon", "btn_grey");

            }

            // With no plays left the battle button turns grey and the remaining count is drawn in
            // red, for example 0/3.
            if (mGoldClashData.RestPlayCount <= 0)
            {

                UIBasePage.FillImage(goBtn, "res/atlas_newcommon", "btn_grey");
                UIBasePage.FillText(times, string.Format("<color={0}>{1}</color>", "#f43e35", mGoldClashData.RestPlayCount) + "/" + mGoldClashData.MaxPlayCount);
            }
            else
            {
                UIBasePage.FillImage(goBtn, "res/atlas_newcommon", "btn_yellow");
                UIBasePage.FillText(times, mGoldClashData.RestPlayCount + "/" + mGoldClashData.MaxPlayCount);
            }

        }
    }
	#endregion

	#region 购买次数
	/// <summary>
	/// The popup prefab is loaded on the first click; mIsLoadBuyCntPart blocks a second load while
	/// the asynchronous load is pending, and later clicks refill the popup already loaded.
	/// </summary>
	void OnBtnAdd()
	{
		if (mBuyCntPart == null)
		{
			if (!mIsLoadBuyCntPart)
			{
				mIsLoadBuyCntPart = true;
				ResMgr.Instance.LoadGameObjectAsset("ui/commprefab", "PopupBuyTimes", OnBuyCntGoLoad);
			}		
		}
		else
		{
			FillBuyCntPart();
		}
	}

	/// <summary>
	/// 加载出来的购买次数界面
	/// </summary> 
	private void OnBuyCntGoLoad(GameObject go)
	{
		// Parents the popup under the page root with a reset transform. Its own Canvas is sorted
		// three above the page so it draws on top, and a GraphicRaycaster is added if absent so
		// its buttons receive clicks.
		if (go != null)
		{
			mBuyCntPart = go;
			mBuyCntPart.transform.SetParent(mRoot.transform);
			mBuyCntPart.transform.localPosition = Vector3.zero;
			mBuyCntPart.transform.localScale = Vector3.one;
			UIBasePage.ActiveGo(mBuyCntPart);
			GraphicRaycaster gr = mBuyCntPart.GetComponent<GraphicRaycaster>();
			if (gr == null)
			{
				mBuyCntPart.AddComponent<GraphicRaycaster>();
			}
			Canvas c = mBuyCntPart.GetComponent<Canvas>();
			if (c != null)
			{
				c.overrideSorting = true;
				c.sortingOrder = SortingOrder + 3;
			}

			Button btnClose = FindElement<Button>(mBuyCntPart, "GrpFrame/BtnClose");
			AddButtonEventListener(btnClose, OnClickCloseBuyCntPart);

			btnClose = FindElement<Button>(mBuyCntPart, "GrpFrame/BtnBuy");
			AddButtonEventListener(btnClose, OnClickBuyCnt);

			mMinisBtn = FindElement<Button>(mBuyCntPart, "GrpFrame/ImgOperateInfoBG/BtnMinus");
			AddButtonEventListener(mMinisBtn, OnClickMinusBuyCnt);

			mAddBtn = FindElement<Button>(mBuyCntPart, "GrpFrame/ImgOperateInfoBG/BtnAdd");
			AddButtonEventListener(mAddBtn, OnClickAddBuyCnt);
			 
			mTimesInput = FindElement<InputField>(mBuyCntPart, "GrpFrame/ImgOperateInfoBG/ImgSellNumBG");

			FillBuyCntPart();
		}
	}

	private GameObject mBuyCntPart;
	private bool mIsLoadBuyCntPart;
	private InputField mTimesInput;
	private Button mMinisBtn;
	private Button mAddBtn;

	/// <summary>
	/// Number of plays selected in the popup; the step buttons keep it between 1 and mMaxBuyCnt,
	/// and each popup fill resets it to 1.
	/// </summary>
	private int count = 1;
	private int mMaxBuyCnt = 0;
	private VipItem mCurVipItem;
	/// <summary>
	/// Credit cost of the current selection, computed in SetBuyCntCost and checked in
	/// OnClickBuyCnt.
	/// </summary>
	private int mTotalCost = 0;

	/// <summary>
	/// 填充数据(显示购买次数包)
	/// </summary>
	private void FillBuyCntPart()
	{
		// Resets the selection to 1 and recomputes remaining purchases; with none left both step
		// buttons are disabled, but the popup still opens so OnClickBuyCnt can show the limit
		// message.
		count = 1;
		mMaxBuyCnt = mCurVipItem.GoldClashBuyTimes - mGoldClashData.HaveBuyCount;
		if (mMaxBuyCnt < 1)
		{
			UIUtility.DisableButton(mAddBtn);
			UIUtility.DisableButton(mMinisBtn);
		}
		else
		{
			UIUtility.EnableButton(mAddBtn);
			UIUtility.EnableButton(mMinisBtn);
		}

		ChangeBuyTimes(count);

		UIBasePage.ActiveGo(mBuyCntPart);
	}

	/// <summary>
	/// 改变剩余购买次数和花费信息
	/// </summary>
	/// <param name="times"></param>
	private void ChangeBuyTimes(int times)
	{
		// Both labels follow the same selection, and mTotalCost must be recomputed here before
		// OnClickBuyCnt reads it.
		SetCanBuyLeftCnt(times);
		SetBuyCntCost(times);
	}

	/// <summary>
	/// 改变购买次数包中 可购买次数信息
	/// </summary>
	/// <param name="times"></param>
	private void SetCanBuyLeftCnt(int times)
	{
		Text text = FindElement<Text>(mBuyCntPart, "GrpFrame/LblTimeHint");

		// Shows what would remain after buying the selection, over the VIP total: 2 remaining, 2
		// selected and allowance 5 show 0/5 in red; any non-zero result is green.
		int cnt = mMaxBuyCnt - times;
		string str = string.Empty;
		if (cnt == 0)
		{
			str = string.Format("<color=#f43e35>{0}/{1}</color>", cnt, mCurVipItem.GoldClashBuyTimes);
		}
		else
		{
			str = string.Format("<color=#a8ee39>{0}/{1}</color>", cnt, mCurVipItem.GoldClashBuyTimes);
		}

		UIBasePage.FillText(text, str);
	}

	/// <summary>
	/// 改变购买次数包中 购买次数所造成花费信息
	/// </summary>
	/// <param name="times"></param>
	private void SetBuyCntCost(int times)
	{
		mTimesInput.text = times.ToString();

		Text text = FindElement<Text>(mBuyCntPart, "GrpFrame/ImgCurrency0/LblNum");
		VipData vipData = GameMgr.Instance.LocalPlayerInfo.VIP;
		int currentCnt = mGoldClashData.HaveBuyCount;
		mTotalCost = 0;
		// Each purchase has its own price by purchase index, so the total adds indices from the
		// number already bought: 3 bought and 2 selected sums the costs for indices 3 and 4. The
		// loop bound reads the field count, which every caller here passes as times.
		for (int i = currentCnt; i < currentCnt + count; i++)
		{	
			mTotalCost += vipData.GetBuyGoldClashCntCost(i);
		}
		// The cost is drawn black when the player's credit covers it and red when it does not.
		if (GameMgr.Instance.LocalPlayerInfo.Credit >= mTotalCost)
		{
			UIBasePage.FillText(text, string.Format("<color=#000000>{0}</color>", mTotalCost));
		}
		else
		{
			UIBasePage.FillText(text, string.Format("<color=#f43e35>{0}</color>", mTotalCost));
		}
	}

	/// <summary>
	/// 购买次数包中[-]按钮点击回调
	/// </summary>
	private void OnClickMinusBuyCnt()
	{
		// The selection never drops below 1; any decrease re-enables plus, and reaching 1 greys
		// minus.
		if (count <= 1)
			return;

		//点减后加按钮变为可选状态
		UIUtility.EnableButton(mAddBtn);
		count -= 1;

		if (count <= 1)
		{
			//置灰减号
			UIUtility.DisableButton(mMinisBtn);
		}

		ChangeBuyTimes(count);
	}

	/// <summary>
	/// 购买次数包中[+]按钮点击回调
	/// </summary>
	private void OnClickAddBuyCnt()
	{
		// At the maximum the click only greys plus and returns, so plus turns grey on the click
		// after the limit is reached: with 2 remaining, the first click moves 1 to 2 and the
		// second greys the button.
		if (count >= mMaxBuyCnt) //加到最大之后就变成置灰状态
		{
			//置灰加号
			UIUtility.DisableButton(mAddBtn);
			return;
		}

		//点加后减号变可用状态
		UIUtility.EnableButton(mMinisBtn);
		count += 1;

		ChangeBuyTimes(count);
	}

	/// <summary>
	///  点击购买次数包中 购买按钮回调
	/// </summary>
	private void OnClickBuyCnt()
	{
		// A purchase needs remaining purchases, a selection within them and enough credit for
		// mTotalCost. The loading overlay is shown only when the send returns 0, while the popup
		// is hidden either way; OnGoldClashRefresh clears the overlay by mAnimActionId.
		if (mMaxBuyCnt > 0 && mMaxBuyCnt >= count)
		{
			if (GameMgr.Instance.LocalPlayerInfo.Credit >= mTotalCost)
			{

				int sendResult = mGoldClashData.RequestGetGoldClashBuyCount(count);

				if (sendResult == 0)
				{
					mAnimActionId = UIManager.Instance.PopupAnimLoading();
				}
				UIBasePage.DisActiveGo(mBuyCntPart);
			}
			else
			{
				UIManager.Instance.MessagePopUp(KeywordsMgr.T("CURRENCY_CREDIT_NOT_ENOUGH"));
			}

		}
		else
		{
			UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_MAX_BUY_TIME"));
		}
	}

	/// <summary>
	/// 点击关闭购买次数包回调
	/// </summary>
	private void OnClickCloseBuyCntPart()
	{
		UIBasePage.DisActiveGo(mBuyCntPart);
		// Refilling the info panel on close also resends the ranking request.
		FillDungeonInfo();
	}
	#endregion

	#region 其他
	/// <summary>
	/// Switches to the ranking tab and redraws it from the last ranking received; no new request is
	/// sent.
	/// </summary>
	void OnBtnRank()
	{   
		 
		Image Rankbtn = FindElement<Image>(mRank, "BtnRankGo");
		Image Rewardbtn = FindElement<Image>(mRank, "BtnRewardGo");
		UIBasePage.ActiveGo(mGoldClashRank);
		UIBasePage.DisActiveGo(mGoldClashReward);
		UIBasePage.FillImage(Rankbtn, "res/atlas_newcommon", "btn_yellow");
		UIBasePage.FillImage(Rewardbtn, "res/atlas_newcommon", "btn_normal");
		FillRankPart();
	}

	/// <summary>
	/// Switches to the reward tab and rebuilds one Task row per tier in the current scene's reward
	/// table, reusing rows by name and hiding extras, then sets each row's claim state through
	/// RefreshReward. A successful claim reply also runs this method.
	/// </summary>
	void OnBtnReward()
	{
		Image Rankbtn = FindElement<Image>(mRank, "BtnRankGo");
		Image Rewardbtn = FindElement<Image>(mRank, "BtnRewardGo");
		UIBasePage.DisActiveGo(mGoldClashRank);
		UIBasePage.ActiveGo(mGoldClashReward);

		UIBasePage.FillImage(Rankbtn, "res/atlas_newcommon", "btn_normal");
		UIBasePage.FillImage(Rewardbtn, "res/atlas_newcommon", "btn_yellow");

		GoldClashRewardsTable GoldClashReward = DataTableMgr.Instance.GetGoldClashRewardsTable(mCurSceneItem.SceneID);

		int rewardNum = GoldClashReward.GetRewardNum();

		GameObject list = FindElementGo(mGoldClashReward, "PlayerReward/List1");
		GameObject task = FindElementGo(mGoldClashReward, "PlayerReward/Task0");

		for (int i = 0; i < rewardNum; i++)
		{
			GameObject taskGo = FindElementGo(list, "Task" + i);
			if (taskGo == null)
			{
				taskGo = Instantiate(task) as GameObject;
				taskGo.name = "Task" + i;
				taskGo.transform.SetParent(list.transform);
				taskGo.transform.localScale = Vector3.one;
			}

			// Tier time limit in milliseconds, formatted like the ranking times: 120000 shows
			// 02:00:000.
			int rewardTot = GoldClashReward.GetTimeNodeByIndex(i);
			Text time = FindElement<Text>(taskGo, "Text");
			int mins = rewardTot / (60 * 1000);
			int seconds = (rewardTot % (60 * 1000)) / 1000;
			int mses = (rewardTot % (60 * 1000)) % 1000;
			UIBasePage.FillText(time, string.Format("{0:D2}:{1:D2}:{2:D3}", mins, seconds, mses) + "内通关本难度");

			Text pos = FindElement<Text>(taskGo, "pos");
			// Shows the zero-based tier index.
			UIBasePage.FillText(pos, i);
			GameObject reward = FindElementGo(taskGo, "Reward");
			GameObject rewardItemGo = FindElementGo(reward, "Item");
			ItemData[] rewards = GoldClashReward.GetRewardByIndex(i);
			int rewardCount = rewards.Length;
			for (int j = 0; j < rewardCount; j++)
			{
				GameObject goItem = FindElementGo(reward, "reward" + j);
				if (goItem == null)
				{
					goItem = Instantiate(rewardItemGo) as GameObject;
					goItem.name = "reward" + j;
					goItem.transform.SetParent(reward.transform);
					goItem.transform.localScale = Vector3.one;
				}

				Image imgItem = FindElement<Image>(goItem, "ImgItem");

				ItemData item = rewards[j];
				UIUtility.FillIcon(item.ID, imgItem);

				if (imgItem != null)
				{

					imgItem.raycastTarget = true;

					Button imgItembutton = imgItem.GetComponent<Button>();
					if (imgItembutton == null)
					{
						imgItembutton = imgItem.gameObject.AddComponent<Button>();
					}
					else
					{
						RemoveAllButtonListeners(imgItembutton);
					}
					AddButtonEventListener(imgItembutton, (button) =>
					{
						OnCilckShowItemInfo(button, item.ID);
					});
				}
				Image Frame = FindElement<Image>(goItem, "ImgFrame");
				UIUtility.FillFrameByID(item.ID, Frame);
				Text Count = FindElement<Text>(goItem, "LblNumberLevel");
				
				UIBasePage.FillText(Count, item.Count);
			}

			UIBasePage.ActiveGo(taskGo);

			// Each tier row keeps its own item template, hidden once that row's slots are filled.
			UIBasePage.DisActiveGo(rewardItemGo);
		}
		for (int j = rewardNum; j < list.transform.childCount; j++)
		{
			GameObject go = FindElementGo(list, "Task" + j);
			if (go != null)
			{
				UIBasePage.DisActiveGo(go);
			}
		}

		RefreshReward();
	}

	/// <summary>
	/// Sets each tier's buttons from mGoldClashData.RewardList by index, which needs at least as
	/// many entries as the reward table has tiers. A state of 0 shows the not-reached button with a
	/// failure message, 1 shows a claim button bound to the tier index, and 2 shows the claimed
	/// marker.
	/// </summary>
	void RefreshReward()
	{
		mCurrentType = 2;
		GoldClashRewardsTable GoldClashReward = DataTableMgr.Instance.GetGoldClashRewardsTable(mCurSceneItem.SceneID);

		int rewardNum = GoldClashReward.GetRewardNum();

		mAchievementCheck = mGoldClashData.RewardList;

		for (int i = 0; i < rewardNum; i++)
		{
			GameObject list = FindElementGo(mGoldClashReward, "PlayerReward/List1");

			GameObject taskGo = FindElementGo(list, "Task" + i);

			GameObject BtnNoGo = FindElementGo(taskGo, "BtnNo");
			GameObject BtnGoGo = FindElementGo(taskGo, "BtnGo");
			GameObject BtnDoneGo = FindElementGo(taskGo, "yilingqu");

			if (mAchievementCheck[i].rewardCheck == 0)
			{
				UIBasePage.ActiveGo(BtnNoGo);
				UIBasePage.DisActiveGo(BtnGoGo);
				UIBasePage.DisActiveGo(BtnDoneGo);
				Button cBtn = FindElement<Button>(taskGo, "BtnNo");
				AddButtonEventListener(cBtn, OnBtnNoReward);
			}
			else if (mAchievementCheck[i].rewardCheck == 1)
			{
				UIBasePage.DisActiveGo(BtnNoGo);
				UIBasePage.ActiveGo(BtnGoGo);
				UIBasePage.DisActiveGo(BtnDoneGo);
				Button cBtn = FindElement<Button>(taskGo, "BtnGo");
				int postion = i;
				RemoveAllButtonListeners(cBtn);
				// The tier index is boxed as the click parameter and unboxed in OnBtnGoReward.
				AddButtonEventListener(cBtn, OnBtnGoReward, postion);
			}
			else if (mAchievementCheck[i].rewardCheck == 2)
			{
				UIBasePage.DisActiveGo(BtnNoGo);
				UIBasePage.DisActiveGo(BtnGoGo);
				UIBasePage.ActiveGo(BtnDoneGo);
				Button cBtn = FindElement<Button>(taskGo, "yilingqu");
				AddButtonEventListener(cBtn, OnBtnYiLingQu);
			}
		}
	}

	#endregion
	#region 副本数据更新

	/// <summary>
	/// Takes the data object's current scene as the selection, then fills the list and the info
	/// panel; the list needs mCurSceneItem to place the Select marker, and FillDungeonInfo reads it
	/// for every label.
	/// </summary>
	private void FirstFill()
    {
        if (mGoldClashData != null)
        {
            mCurSceneItem = mGoldClashData.CurrentScene;
        }

        FillDungeonList();
        FillDungeonInfo();
    }

    #endregion

    #region 按键回调

    /// <summary>
    /// Handles a level row click; param is the ResourceSceneItem bound to that row in
    /// FillDungeonList.
    /// </summary>
    void OnBtnChooseDungeon(Button btn, object param)
    {
        ResourceSceneItem sceneItem = (ResourceSceneItem)param;

        bool isAllowEnter = true;
        ResourceSceneItem preSceneItem = null;

        Log.d("当前页面id为："+sceneItem.SceneID);

        // SceneID is used here as an index into mScenes by subtracting 10, so the rule holds only
        // while scene IDs start at 9 and follow list order. For example, SceneID 12 checks
        // mScenes[2] as the previous level. IDs 9 and below skip the previous-level check.
        if (sceneItem.SceneID > 9)
        {
            preSceneItem = mScenes[sceneItem.SceneID - 10];
            if (!preSceneItem.IsPass)
            {
                isAllowEnter = false;
            }
        }

        // An enterable level becomes the selection and the info panel is refilled, which also
        // requests its ranking; the Select marker then moves from the old row to the clicked one,
        // and clicking the row already selected only refills.
        if (sceneItem.CheckUnLockCondition() && isAllowEnter != false)
        {
            mCurSceneItem = sceneItem;
            FillDungeonInfo();

            if (mCurrentChooseGo != btn.gameObject)
            {
                GameObject selectNew = FindElementGo(btn.gameObject, "Unlock/Select");
                GameObject selectOld = FindElementGo(mCurrentChooseGo, "Unlock/Select");
                UIBasePage.DisActiveGo(selectOld);
                mCurrentChooseGo = btn.gameObject;
                UIBasePage.ActiveGo(selectNew);
            }
        }
        else
        {
            // A blocked level shows its unlock text, a comma when that text is non-empty, then the
            // previous-level hint; with empty condition text and scene 12 only the hint for
            // mScenes[2] appears. Without a previous level the open notice is appended instead.
            string des = sceneItem.UnLockConditionDes;
            if (preSceneItem != null)
            {
                if (des != string.Empty)
                {
                    des += ",";

                }
                des += string.Format(KeywordsMgr.T("MSG_RESOURCE_PRE_PASS"), preSceneItem.Description);
            }
            else
            {
                des += KeywordsMgr.T("NOTICE_OPEN");
            }

            UIManager.Instance.MessagePopUp(des);
        }
    }


    void OnClickBack()
    {
        Close();
    }

    /// <summary>
    /// Checks run in order: sweep condition, level passed, plays left, and the first that fails
    /// shows its message. When all pass it stores the selection as the data object's current scene,
    /// installs a resource scene with this level's fight dungeon on the scene manager, and opens
    /// team selection with overlap set, the numeric value 1 and the find item ID when one was
    /// given.
    /// </summary>
    void OnBtnSweep()
    {
        bool sweepCondition = mCurSceneItem.CheckSweepCondition();

        if (!sweepCondition)
        {
            UIManager.Instance.MessagePopUp(mCurSceneItem.GetSweepDes());
        }
        else if (!mCurSceneItem.IsPass)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RESOURCE_PASS"));
        }
        else
        {
            if (mGoldClashData != null)
            {
                if (mGoldClashData.RestPlayCount <= 0)
                {
                    UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
                }
                else
                {
                    mGoldClashData.CurrentScene = mCurSceneItem;
                    SceneItem sceneItem = new SceneItem(UIPageID.ID_GOLD_CLASH_PAGE, (int)SceneType.RESOURCE);
                    DungeonItem dungeonItem = new DungeonItem(UIPageID.ID_GOLD_CLASH_PAGE, mCurSceneItem.FightDungeonID);
                    sceneItem.CurrentDungeon = dungeonItem;
                    mLocalPlayer.SceneMgr.CurSceneItem = sceneItem;

                    JSONObject jd = new JSONObject();
                    jd.AddBoolField("overlap", true);
                    jd.n = 1;
                    if (mFindID != 0)
                    {
                        jd.AddField("findItemID", mFindID);
                    }

                    //打开挑战队伍界面
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jd);
                }
            }
        }
    }

    /// <summary>
    /// Starts the battle directly with the same scene setup as sweep, without the pass or sweep
    /// checks. With no plays left the tip is shown and, since no scene item was built, the scene
    /// error is logged as well.
    /// </summary>
    void OnBtnStartBattle()
    {
        SceneItem sceneItem = null;
        DungeonItem dungeonItem = null;
        if (mGoldClashData.RestPlayCount <= 0)
        {
            UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
        }
        else
        {
            mGoldClashData.CurrentScene = mCurSceneItem;
            sceneItem = new SceneItem(UIPageID.ID_GOLD_CLASH_PAGE, (int)SceneType.RESOURCE);
            dungeonItem = new DungeonItem(UIPageID.ID_GOLD_CLASH_PAGE, mCurSceneItem.FightDungeonID);

        }

        if (sceneItem != null && dungeonItem != null)
        {
            sceneItem.CurrentDungeon = dungeonItem;
            mLocalPlayer.SceneMgr.CurSceneItem = sceneItem;
            BattleStartEndMgr battleStartEndMgr = GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr;
            battleStartEndMgr.StartBattle();
        }
        else
        {
            if (sceneItem == null)
            {
                Log.e("resource scene == null");
            }
            else
            {
                Log.e("resource dungeon == null");
            }
        }
    }

    #endregion

    #region 服务器消息

    /// <summary>
    /// Event data 0 means success and any other value is an error code; the info panel is refilled
    /// only once a scene is selected, because mCurSceneItem is null before FirstFill.
    /// </summary>
    private void OnMoneyChange(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
            if (mCurSceneItem != null)
            {
                FillDungeonInfo();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// The rest-count and info replies can arrive in either order, and FirstFill runs from
    /// whichever comes second. Because mIsGetResourceInfo stays true, each later successful count
    /// event runs FirstFill again, which resets the selection to the data object's current scene.
    /// </summary>
    private void OnGetcount(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            if (mIsGetResourceInfo)
            {
                FirstFill();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Clears the loading overlay from InitializePage whether the reply succeeded or failed, then
    /// marks the info as received.
    /// </summary>
    void OnGetGoldClashInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        if ((int)evt.Data == 0)
        {   

            mIsGetResourceInfo = true;
            if (mGoldClashData.IsGetRestCount)
            {
                FirstFill();
            }

        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }

    }

    /// <summary>
    /// Requests the rest count and redraws the list and panel from the data held at this moment.
    /// </summary>
    private void OnBattleResultResponse(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            Log.d("剩余次数为："+mGoldClashData.RestPlayCount);
            mGoldClashData.RequestGetGoldClashRestCount();
            Log.d("剩余次数为：" + mGoldClashData.RestPlayCount);
            FillDungeonList();
            FillDungeonInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }


    #endregion


    /// <summary>
    /// Opens the ranking detail page with the zero-based row index and the scene ID.
    /// </summary>
    void OnCheckItem1(int rank,int SceenId)
    {
        JSONObject jd = new JSONObject();
        jd.AddField("rank", rank);
        jd.AddField("SceenId", SceenId);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GOLDCLASH_RANK, jd);
    }

    void OnBtnNoReward()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RESOURCE_REWORD_FAIL"));
    }
    /// <summary>
    /// Asks the server to claim this tier of the current scene; OnGoldClashReward rebuilds the
    /// reward tab on success.
    /// </summary>
    void OnBtnGoReward(object obj)
    {

        int Position = (int)obj;
        Log.d("pos数值为"+Position);

        mGoldClashData.RequestGetGoldClashReward(mCurSceneItem.SceneID, Position);

    }

    void OnBtnYiLingQu()
    {
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BOX_HAVEGET"));
    }

    void OnGoldClashRefresh(CoreEvent evt)
    {
        // Clears the overlay shown by OnClickBuyCnt before checking the result, so it closes on
        // errors too.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
            FillDungeonInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Reply to the ranking request that FillDungeonInfo sends.
    /// </summary>
    void OnGoldClashRank(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            FillRankPart();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    /// <summary>
    /// A successful claim rebuilds the reward tab, which also makes it the visible tab.
    /// </summary>
    void OnGoldClashReward(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            OnBtnReward();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
    /// <summary>
    /// Ranking panel, shown by OnBtnRank.
    /// </summary>
    GameObject mGoldClashRank;
    /// <summary>
    /// Reward tier panel, shown by OnBtnReward.
    /// </summary>
    GameObject mGoldClashReward;
    /// <summary>
    /// Container of both panels and their tab buttons.
    /// </summary>
    GameObject mRank;

    GameObject mRoot;
    private LoopVerticalScrollRect mScrollRect;

    /// <summary>
    /// Ranking rows from the last ranking reply, read by FillRankPart.
    /// </summary>
    private List<GoldClashSceneData> mItems;
    /// <summary>
    /// Claim state per reward tier, read by index in RefreshReward.
    /// </summary>
    private List<GoldClashSceneData> mAchievementCheck;
    /// <summary>
    /// Player's best clear time in milliseconds; 0 means none yet.
    /// </summary>
    private int mTimeCost=0;
    private int pos;
    int mCurrentType;
}
