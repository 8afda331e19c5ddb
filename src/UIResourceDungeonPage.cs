/*
 * Runs the gold or experience resource-dungeon screen, picked by the "sceneType" open parameter.
 * InitializePage registers for server events, binds the matching scene data and requests both
 * dungeon info and remaining attempts. FirstFill runs only once both replies have arrived,
 * whichever comes last, and it sets the current dungeon and draws the list and the detail panel.
 * After that, picking an unlocked dungeon redraws the right-hand panel. Sweep and Start write the
 * chosen dungeon into the scene manager before opening the sweep page or starting a battle.
 * Dispose removes the same listeners that InitializePage added.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 资源副本
/// </summary>
public class UIResourceDungeonPage : UIBasePage
{
    /// <summary>
    /// Any value other than SceneType.EXPERIENCE_SCENE, including the default 0, makes the page use
    /// gold data.
    /// </summary>
    private int mSceneType = 0;//11:经验，3:金钱
    private bool mFromBattle;
    /// <summary>
    /// Only one of the gold or experience data fields is non-null after InitializePage. The other
    /// methods use that to tell which mode is active.
    /// </summary>
    private LocalPlayerInfoData mLocalPlayer;
    private GoldResourceSceneData mGoldResourceData;
    private ExpResourceSceneData mExpResourceData;
    private List<ResourceSceneItem> mScenes;
    /// <summary>
    /// The dungeon whose rewards and buttons the right-hand panel currently shows.
    /// </summary>
    private ResourceSceneItem mCurSceneItem;
    /// <summary>
    /// Set by either info reply. The rest-count handlers use it to fill only once the info has also
    /// arrived.
    /// </summary>
    private bool mIsGetResourceInfo;//标记是否已经获取了剩余次数，防止重复获取
    /// <summary>
    /// The list entry whose "Unlock/Select" highlight is currently on, so OnBtnChooseDungeon can
    /// turn it off when the selection moves.
    /// </summary>
    private GameObject mCurrentChooseGo;
    /// <summary>
    /// Forwarded to the sweep page only when nonzero.
    /// </summary>
    private int mFindID;//新宠物寻找页面跳转携带宠物id

    /// <summary>
    /// Template list entry that missing "Item"+index entries are cloned from, and its container.
    /// </summary>
    private GameObject mOrigeItem;
    private GameObject mOrigeParent;
    private bool mRefreshing;

    private const string COLOR_FIGHT = "#d25600";//默认战力字符跳转色
    /// <summary>
    /// Wraps the remaining-attempts number when it has reached zero or below.
    /// </summary>
    private const string COLOR_UNFIGHT = "#f43e35";//战力不够字符跳转色

    public UIResourceDungeonPage()
    {
    }

    public static UIBasePage Creator()
    {

        var newPage = UIManager.Instance.UIRoot.AddComponent<UIResourceDungeonPage>();
        newPage.PageID = UIPageIDs.PAGE_ID_RESOURCE_DUNGEON;
        newPage.IsTop = true;
        newPage.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        newPage.IsTop = true;
        newPage.IsLoadFromResource = false;
        newPage.IsAutoDispose = true;
        newPage.IsShow3DBackground = false;

        newPage.StrAssetBundle = new string[] { "ui/dungeon:NewDunResUIPage" };

        return newPage;
    }

    public override void InitOpenParam()
    {
        if (OpenPara != null)
        {
            if (OpenPara.HasField("sceneType"))
            {
                // JSONObject keeps numbers as floats in n, so they are cast to int here and for
                // the other numeric fields.
                mSceneType = (int)OpenPara["sceneType"].n;
            }
            if (OpenPara.HasField("fromBattle"))
            {
                // Any positive number means true; zero or negative means false.
                mFromBattle = (int)OpenPara["fromBattle"].n > 0 ? true : false;
            }
            if (OpenPara.HasField("findItemID"))
            {
                mFindID = (int)OpenPara.GetField("findItemID").n;
            }
        }
        // The fields are read before the base call, unlike the popup page's InitOpenParam.
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        // Each listener added here has a matching RemoveEventListener in Dispose.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        //detail 信息回调
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RESOURCE_GOLD_GET_FINISH_COUNT, OnGetResourceGoldCount);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RESOURCE_EXP_GET_FINISH_COUNT, OnGetResourceExpCount);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RESOURCE_GOLD_GET_INFO, OnGetGoldResourceInfo);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_RESOURCE_EXP_GET_INFO, OnGetExpResourceInfo);
        //副本操作
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_END_DUNGEON, OnBattleResultResponse);

        GameObject topMenu = FindElementGo("NewDunResUIPage/TopMenu");
        InitMenu(topMenu);


        mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;

        mOrigeParent = FindElementGo("NewDunResUIPage/ImgFrame/GrpLeft/List");
        mOrigeItem = FindElementGo(mOrigeParent, "Item");

        GameObject goRight = FindElementGo("NewDunResUIPage/ImgFrame/GrpRight");
        GameObject goldo = FindElementGo(goRight, "Gold");
        GameObject experience = FindElementGo(goRight, "Exp");



        if (mSceneType == SceneType.EXPERIENCE_SCENE)
        {
            ActiveGo(experience);
            DisActiveGo(goldo);

            mExpResourceData = mLocalPlayer.SceneMgr.ExpResourceScene;
            mGoldResourceData = null;

            mScenes = mExpResourceData.ResourceSceneItem;
            // The loading overlay is shown only when no request is already in flight. A request is
            // sent either way, and each info handler clears the overlay by mAnimActionId.
            if (!mExpResourceData.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }

            mExpResourceData.RequestGetExpResourceInfo();
        }
        else
        {
            DisActiveGo(experience);
            ActiveGo(goldo);

            mGoldResourceData = mLocalPlayer.SceneMgr.GoldResourceScene;
            mExpResourceData = null;

            mScenes = mGoldResourceData.ResourceSceneItem;
            if (!mGoldResourceData.IsRequesting)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }

            mGoldResourceData.RequestGetGoldResourceInfo();
        }

        // Computes a weekday number from 1 (Monday) to 7 (Sunday), with the day rolling over at
        // 05:00 instead of midnight. For example, Monday 03:00 gives 1 − 1 = 0, then (0 + 7) % 7 =
        // 0, which becomes 7 (Sunday). Sunday 04:00 gives 0 − 1 = −1, and (−1 + 7) % 7 = 6
        // (Saturday). The +7 keeps the modulo non-negative.
        int today;
        today = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            today -= 1;
        }
        today = (today + 7) % 7;
        if (today == 0) today = 7;
        // Storing a value other than −1 here turns on the day-change check in Update.
        WeekdayPos = today;
        Log.d("初始界面：今天是周" + WeekdayPos);

        Initialize();
    }

    public override void Dispose()
    {
        // Makes repeated Dispose calls harmless, so listeners are removed only once.
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        //detail 信息回调
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RESOURCE_GOLD_GET_FINISH_COUNT, OnGetResourceGoldCount);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RESOURCE_EXP_GET_FINISH_COUNT, OnGetResourceExpCount);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RESOURCE_GOLD_GET_INFO, OnGetGoldResourceInfo);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_RESOURCE_EXP_GET_INFO, OnGetExpResourceInfo);
        //副本操作
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_END_DUNGEON, OnBattleResultResponse);

        mLocalPlayer = null;
        mGoldResourceData = null;
        mExpResourceData = null;
        mScenes = null;
        mCurSceneItem = null;
        mCurrentChooseGo = null;
        mOrigeItem = null;
        mOrigeParent = null;
        
        base.Dispose();
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the in-flight flags so a later open shows the loading overlay again and sends a
        // new request.
        if (mExpResourceData != null)
        {
            mExpResourceData.IsRequesting = false;
        }
        if (mGoldResourceData != null)
        {
            mGoldResourceData.IsRequesting = false;
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        FillTopMenu();

        Show();


        Animator trans = FindElement<Animator>("NewDunResUIPage/TopMenu");
        if (trans != null)
        {
            trans.enabled = true;
        }


        /// 播放战斗结束的界面
        switch (GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage)
        {
            case UIPageIDs.PAGE_ID_DRAW_CARD:
                {
                    GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD, null);
                }
                break;
            case UIPageIDs.PAGE_ID_FELLOW:
                {
                    GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                    // The star-level page is opened with the first fellow's ID and only when the
                    // inventory has at least one fellow; otherwise nothing opens.
                    var listUnits = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
                    if (listUnits != null && listUnits.Count > 0)
                    {
                        JSONObject pageData = new JSONObject();
                        pageData.AddField("starLevelUp", listUnits[0].ID);
                        pageData.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, pageData);
                    }
                }
                break;
            // For this value the team-selection page opens with its close animation skipped.
            case 129:
                {
                    GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                    JSONObject pageData = new JSONObject();
                    pageData.AddField("skipCloseAnimation", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, pageData);
                }
                break;
        }
    }

    /// <summary>
    /// FillTopMenu
    /// </summary>
    private void FillTopMenu()
    {
        GameObject topMenu = FindElementGo("NewDunResUIPage/TopMenu");
        FillMenu(topMenu);

        Text title = FindElement<Text>(topMenu, "ImgFlag/Title");
        if (title != null)
        {
            // Both checks run and the gold one comes second, but since only one data object is
            // non-null, exactly one title is set.
            if (mExpResourceData != null)
            {
                FillText(title, KeywordsMgr.T("MSG_RESOURCE_EXP"));
            }
            if (mGoldResourceData != null)
            {
                FillText(title, KeywordsMgr.T("MSG_RESOURCE_GOLD"));
            }
        }
    }

    private void Initialize()
    {
        GameObject topMenu = FindElementGo("NewDunResUIPage/TopMenu");
        Button btnBack = FindElement<Button>(topMenu, "BtnBack");
        AddButtonEventListener(btnBack, OnClickBack);

        GameObject goRight = FindElementGo("NewDunResUIPage/ImgFrame/GrpRight");
        Button btnSweep = FindElement<Button>(goRight, "BtnSweep");
        AddButtonEventListener(btnSweep, OnBtnSweep);
        Button btnSart = FindElement<Button>(goRight, "BtnGo");
        AddButtonEventListener(btnSart, OnBtnStartBattle);

        
    }


    /// <summary>
    /// Walks scene indices from last to first. New entries go through SetParent, which appends them
    /// as last child, so creation order sets their sibling order. Existing "Item"+index entries are
    /// reused, so calling this again after a battle only updates them. An entry counts as unlocked
    /// when its own unlock condition holds and the scene before it is passed; index 0 has no
    /// predecessor.
    /// </summary>
    private void FillDungeonList()
    {
        var count = mScenes.Count;

        for (int i = 0; i < count; ++i)
        {
            // Reversed index: with 3 scenes, i = 0, 1, 2 visits idx = 2, 1, 0.
            int idx = count - 1 - i;
            GameObject goItem = FindElementGo(mOrigeParent, "Item" + idx);
            if(goItem == null)
            {
				goItem = GameObject.Instantiate(mOrigeItem);
				goItem.transform.SetParent(mOrigeParent.transform);
				goItem.transform.localScale = Vector3.one;
				goItem.name = "Item" + idx;
            }


            ResourceSceneItem sceneItem = mScenes[idx];
            GameObject goLock = FindElementGo(goItem, "Lock");
            GameObject goUnLock = FindElementGo(goItem, "Unlock");
            bool isPre = true;
            bool isStart = false;

            // previewItem stays null for idx 0, and the later locked-branch code checks for that.
            ResourceSceneItem previewItem = null;
            if (idx > 0)
            {
                previewItem = mScenes[idx - 1];
                if (!previewItem.IsPass)
                {
                    isPre = false;
                }
            }

            // isStart decides whether a locked entry shows its requirement text. Index 1 always
            // does, index 0 never does, and a higher index does when the scene two back is passed
            // and the one just before meets its unlock condition. So only the locked entry right
            // after the reachable ones explains what is missing.
            if (idx > 1)
            {
                var preItem = mScenes[idx - 2];
                if (preItem.IsPass && previewItem.CheckUnLockCondition())
                {
                    isStart = true;
                }
            }
            else if (idx == 1)
            {
                isStart = true;
            }

            if (sceneItem.CheckUnLockCondition() && isPre != false)

            {
                Text level = FindElement<Text>(goUnLock, "Level");
                FillText(level, sceneItem.Description);

                GameObject goSelect = FindElementGo(goUnLock, "Select");

                if (sceneItem == mCurSceneItem)
                {
                    mCurrentChooseGo = goItem;
                    ActiveGo(goSelect);
                }
                else
                {
                    DisActiveGo(goSelect);
                }

                DisActiveGo(goLock);
                ActiveGo(goUnLock);
            }
            else
            {
                Text misson = FindElement<Text>(goLock, "Misson");
				if (isStart) {
					if (misson != null) {
						ActiveGo (misson.gameObject);
					}

					// A failed unlock condition shows its own description plus the "open" suffix.
					// Otherwise the lock comes from an unpassed predecessor, named through
					// MSG_RESOURCE_PRE_PASS.
					if (!sceneItem.CheckUnLockCondition ()) {
						FillText (misson, sceneItem.UnLockConditionDes + KeywordsMgr.T ("NOTICE_OPEN"));
					} else if (previewItem != null) {
						FillText (misson, string.Format (KeywordsMgr.T ("MSG_RESOURCE_PRE_PASS"), previewItem.Description));
					}

				} else {
					DisActiveGo (misson.gameObject);
				}

                Text name = FindElement<Text>(goLock, "Name");
                FillText(name, sceneItem.Description);

                ActiveGo(goLock);
                DisActiveGo(goUnLock);
            }


            ActiveGo(goItem);

            if (goItem != null)
            {
                Button btn = goItem.GetComponent<Button>();
                // Clears old listeners before adding one, so repeated fills do not stack click
                // handlers on the same button.
                RemoveAllButtonListeners(btn);
                AddButtonEventListener(btn, OnBtnChooseDungeon, sceneItem);
            }
        }

        // The template is hidden so it is not shown as an extra entry.
        DisActiveGo(mOrigeItem);
    }

    private void OnUpdateResourceDungeonCellData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= mScenes.Count)
        {
            return;
        }
    }

    /// <summary>
    /// Needs mCurSceneItem to be set, which FirstFill or OnBtnChooseDungeon does first. Reward
    /// slots named "reward"+i are reused or cloned from the "Item" template, and slots past the
    /// item count are hidden.
    /// </summary>
    private void FillDungeonInfo()
    {
        GameObject goRight = FindElementGo("NewDunResUIPage/ImgFrame/GrpRight");

        GameObject goRewardParent = FindElementGo(goRight, "Reward");

        GameObject rewardTemplate = FindElementGo(goRewardParent, "Item");
        // Taken before any cloning, so it counts only children that already existed, template
        // included. Those are the only slots that can need hiding.
        int rewardCount = goRewardParent.transform.childCount;
        ItemData[] items = mCurSceneItem.ShowItems;
        int items_len = items.Length;
        for (int i = 0; i < items_len; ++i)
        {
            GameObject goReward = FindElementGo(goRewardParent, "reward" + i);
            if (goReward == null)
            {
                goReward = GameObject.Instantiate(rewardTemplate);
                goReward.name = "reward" + i;
                goReward.transform.SetParent(goRewardParent.transform);
                goReward.transform.localScale = Vector3.one;
            }

            ActiveGo(goReward);

            Image imgReward = FindElement<Image>(goReward, "ImgItem");
            ItemData item = items[i];
            UIUtility.FillIcon(item.ID, imgReward);
            if (imgReward != null)
            {
                imgReward.raycastTarget = true;

                // The reward icon gets a Button on first use. Later it only has its listeners
                // cleared, so each slot keeps exactly one handler for its current item.
                Button btn = imgReward.GetComponent<Button>();
                if (btn == null)
                {
                    btn = imgReward.gameObject.AddComponent<Button>();
                }
                else
                {
                    RemoveAllButtonListeners(btn);
                }

                // The lambda captures this iteration's item, so each slot shows its own item's
                // details.
                AddButtonEventListener(btn, (b) =>
                {
                    OnCilckShowItemInfo(b, item.ID);
                });
            }

            Image imgFrame = FindElement<Image>(goReward, "ImgFrame");
            UIUtility.FillFrameByID(item.ID, imgFrame);

            Text lblValue = FindElement<Text>(goReward, "LblNumberLevel");
            FillText(lblValue, item.Count);
        }

        for (int i = items_len; i < rewardCount; ++i)
        {
            GameObject goReward = FindElementGo(goRewardParent, "reward" + i);
            if (goReward != null)
            {
                DisActiveGo(goReward);
            }
        }
        DisActiveGo(rewardTemplate);

        Text fight = FindElement<Text>(goRight, "Fight");
        FillText(fight, mCurSceneItem.RecommendMight);

        fight = FindElement<Text>(goRight, "FightMine");
        FillText(fight, mLocalPlayer.FightPower);

        Text reward = FindElement<Text>(goRight, "RewardMax");
        FillText(reward, mCurSceneItem.MaxGold);

        Image btnStart = FindElement<Image>(goRight, "BtnGo");
        Image btnSweep = FindElement<Image>(goRight, "BtnSweep");
        GameObject goMark = FindElementGo(goRight, "BtnSweep/Lock");

        Text lblTimes = FindElement<Text>(goRight, "Times/Amount");


        bool isOpenSweep = mCurSceneItem.CheckSweepCondition();

        if (mGoldResourceData != null)
        {
            // Sweep is drawn as available only when its condition holds, attempts remain and the
            // dungeon is passed. The lock mark appears only when the sweep condition itself fails;
            // a grey button without a mark means attempts are used up or the dungeon is unpassed.
            if (isOpenSweep && mGoldResourceData.RestPlayCount > 0 && mCurSceneItem.IsPass)
            {
                FillImage(btnSweep, "res/atlas_newcommon", "btn_yellow");
                DisActiveGo(goMark);

            }
            else
            {
                if (!isOpenSweep)
                {
                    ActiveGo(goMark);
                }
                else
                {
                    DisActiveGo(goMark);
                }
                FillImage(btnSweep, "res/atlas_newcommon", "btn_grey");

            }

            // With no attempts left, the remaining count is coloured. For example, 0 of 2 renders
            // as "<color=#f43e35>0</color>/2", while 1 of 2 renders as plain "1/2".
            if (mGoldResourceData.RestPlayCount <= 0)
            {
                FillImage(btnStart, "res/atlas_newcommon", "btn_grey");
                FillText(lblTimes, string.Format("<color={0}>{1}</color>", COLOR_UNFIGHT, mGoldResourceData.RestPlayCount) + "/" + mGoldResourceData.MaxPlayCount);
            }
            else
            {
                FillImage(btnStart, "res/atlas_newcommon", "btn_yellow");
                FillText(lblTimes, mGoldResourceData.RestPlayCount + "/" + mGoldResourceData.MaxPlayCount);
            }
        }
        else if (mExpResourceData != null)
        {
            if (isOpenSweep && mExpResourceData.RestPlayCount > 0 && mCurSceneItem.IsPass)
            {
                FillImage(btnSweep, "res/atlas_newcommon", "btn_yellow");
                DisActiveGo(goMark);

            }
            else
            {
                if (!isOpenSweep)
                {
                    ActiveGo(goMark);
                }
                else
                {
                    DisActiveGo(goMark);
                }
                FillImage(btnSweep, "res/atlas_newcommon", "btn_grey");
            }

            if (mExpResourceData.RestPlayCount <= 0)
            {
                FillImage(btnStart, "res/atlas_newcommon", "btn_grey");
                FillText(lblTimes, string.Format("<color={0}>{1}</color>", COLOR_UNFIGHT, mExpResourceData.RestPlayCount) + ("/" + mExpResourceData.MaxPlayCount));
            }
            else
            {
                FillImage(btnStart, "res/atlas_newcommon", "btn_yellow");
                FillText(lblTimes, mExpResourceData.RestPlayCount + ("/" + mExpResourceData.MaxPlayCount));
            }
        }
    }

    /// <summary>
    /// 第一次界面信息填充
    /// </summary>
    private void FirstFill()
    {
        // Takes the data object's own current scene as the initial selection. Sweep and Start
        // write the chosen dungeon back into CurrentScene.
        if (mExpResourceData != null)
        {
            mCurSceneItem = mExpResourceData.CurrentScene;
        }
        if (mGoldResourceData != null)
        {
            mCurSceneItem = mGoldResourceData.CurrentScene;
        }

        FillDungeonList();

        FillDungeonInfo();
    }
    #region Events Callback

    void OnBtnChooseDungeon(Button btn, object param)
    {
        ResourceSceneItem sceneItem = (ResourceSceneItem)param;
        bool isPre = true;

        ResourceSceneItem previewItem = null;
        // Takes the predecessor as mScenes[SceneID − 2], which assumes scene IDs start at 1 and
        // match list position + 1. Scene ID 1 has no predecessor.
        if (sceneItem.SceneID > 1)
        {
            previewItem = mScenes[sceneItem.SceneID - 2];
            if (!previewItem.IsPass)
            {
                isPre = false;
            }
        }

        if (sceneItem.CheckUnLockCondition() && isPre != false)
        {
            mCurSceneItem = sceneItem;
            Log.d("当前页面id为：" + sceneItem.SceneID);
            FillDungeonInfo();

            // Re-picking the already selected entry leaves the highlight as it is.
            if (mCurrentChooseGo != btn.gameObject)
            {
                GameObject goSelect = FindElementGo(btn.gameObject, "Unlock/Select");
                DisActiveGo(FindElementGo(mCurrentChooseGo, "Unlock/Select"));

                mCurrentChooseGo = btn.gameObject;
                ActiveGo(goSelect);
            }
        }
        else
        {
            // Builds the refusal message from the unlock description, adding a comma only if that
            // description is non-empty, then the predecessor requirement. When there is no
            // predecessor, the "open" suffix is appended instead.
            string msg = sceneItem.UnLockConditionDes;
            if (previewItem != null)
            {
                if (msg != string.Empty)
                {
                    msg += ",";
                }
                msg += string.Format(KeywordsMgr.T("MSG_RESOURCE_PRE_PASS"), previewItem.Description);
            }
            else
            {
                msg += KeywordsMgr.T("NOTICE_OPEN");
            }
            UIManager.Instance.MessagePopUp(msg);
        }
    }

    private int WeekdayPos = -1;
    private void RefreshPage() { }

    /// <summary>
    /// Recomputes the 05:00-based weekday each frame, with the same steps as InitializePage.
    /// RefreshPage is called only when the value changes after initialization has set it, so it
    /// runs at most once per rollover.
    /// </summary>
    void Update(){
        int today;
        today = (int)TimeSync.LocalDateTime.DayOfWeek;
        if (TimeSync.LocalDateTime.Hour < 5)
        {
            today -= 1;
        }
        today = (today + 7) % 7;
        if (today == 0) today = 7;
        if (WeekdayPos != -1 && WeekdayPos != today)
        {
            WeekdayPos = today;
            RefreshPage();
        }

    }

    void OnClickBack()
    {
        Close(null);
    }

    /// <summary>
    /// Checks run in a fixed order, each with its own message: sweep condition, then whether the
    /// dungeon is passed, then remaining attempts.
    /// </summary>
    void OnBtnSweep()
    {
        bool isOpenSweep = mCurSceneItem.CheckSweepCondition();

        if (!isOpenSweep)
        {
            UIManager.Instance.MessagePopUp(mCurSceneItem.GetSweepDes());
            return;
        }
        if (!mCurSceneItem.IsPass)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RESOURCE_PASS"));
            return;
        }
        if (mGoldResourceData != null)
        {
            if (mGoldResourceData.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
            }
            else
            {
                mGoldResourceData.CurrentScene = mCurSceneItem;
                SceneItem menuSceneItem = new SceneItem((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV, SceneType.GOLD_SCENE);
                DungeonItem dunItem = new DungeonItem((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV, mCurSceneItem.FightDungeonID);
                menuSceneItem.CurrentDungeon = dunItem;
                // The chosen dungeon is stored on the scene manager before the sweep page opens.
                mLocalPlayer.SceneMgr.CurSceneItem = menuSceneItem;
                var popPara = new JSONObject();
                popPara.AddBoolField("overlap", true);
                popPara.n = 1;

                // The find ID is forwarded only when a caller provided one.
                if (mFindID != 0)
                {
                    popPara.AddField("findItemID", mFindID);
                }
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SWEEP, popPara);
            }
        }
        else if (mExpResourceData != null)
        {
            if (mExpResourceData.RestPlayCount <= 0)
            {
                UITipsMgr.Instance.ShowNotEnoughTip(NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
            }
            else
            {
                mExpResourceData.CurrentScene = mCurSceneItem;
                SceneItem menuSceneItem = new SceneItem((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV, SceneType.EXPERIENCE_SCENE);
                DungeonItem dunItem = new DungeonItem((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV, mCurSceneItem.FightDungeonID);
                menuSceneItem.CurrentDungeon = dunItem;
                mLocalPlayer.SceneMgr.CurSceneItem = menuSceneItem;
                var popPara = new JSONObject();
                popPara.AddBoolField("overlap", true);
                popPara.n = 1;
                if (mFindID != 0)
                {
                    popPara.AddField("findItemID", mFindID);
                }
                UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SWEEP, popPara);
            }
        }
    }

    /// <summary>
    /// Unlike sweep, only remaining attempts are checked here.
    /// </summary>
    void OnBtnStartBattle()
    {
        SceneItem menuSceneItem = null;
        DungeonItem dunItem = null;
		if (mGoldResourceData != null) {
			if (mGoldResourceData.RestPlayCount <= 0) {
				UITipsMgr.Instance.ShowNotEnoughTip (NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
			} else {
				mGoldResourceData.CurrentScene = mCurSceneItem;
				menuSceneItem = new SceneItem ((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV, SceneType.GOLD_SCENE);
				dunItem = new DungeonItem ((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_COIN_ADV, mCurSceneItem.FightDungeonID);
			}
		} else if (mExpResourceData != null) {
			if (mExpResourceData.RestPlayCount <= 0) {
				UITipsMgr.Instance.ShowNotEnoughTip (NotEnoughType.ENTER_COUNT_NOT_ENOUGH);
			} else {
				mExpResourceData.CurrentScene = mCurSceneItem;
				menuSceneItem = new SceneItem ((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV, SceneType.EXPERIENCE_SCENE);
				dunItem = new DungeonItem ((int)MSG_DUNGEON_TYPE.MSG_DUNGEON_SYSTEM_TYPE_EXP_ADV, mCurSceneItem.FightDungeonID);
			}
		}

        // Both objects are built together, so they are null only when attempts are exhausted or no
        // data is bound; that case reaches the first log branch.
        if (menuSceneItem != null && dunItem != null) {
			menuSceneItem.CurrentDungeon = dunItem;
			mLocalPlayer.SceneMgr.CurSceneItem = menuSceneItem;

			BattleStartEndMgr battleMgr = GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr;
			battleMgr.StartBattle ();
		} else if (menuSceneItem == null) {
			Log.e ("resource scene == null");
		} else {
			Log.e ("resource dungeon == null");
		}
    }

    #endregion

    #region Command Event Callback

    /// <summary>
    /// 金钱发生变化监听回调
    /// </summary>
    /// <param name="evt">Evt.</param>
    void OnMoneyChange(CoreEvent evt)
    {
        // Event data is the server result code. Success redraws the title and panel, and any other
        // code goes to the shared server-error handler, as in the handlers below.
        int result = (int)evt.Data;

        if (result == (int)MSG_RESULT.MSG_RESULT_CODE__OK)
        {
            FillTopMenu();
            FillDungeonInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnGetResourceGoldCount(CoreEvent evt)
    {
        int result = (int)evt.Data;

        if (result == (int)MSG_RESULT.MSG_RESULT_CODE__OK)
        {
            // Fills only if the info reply has already arrived. Otherwise the info handler fills
            // once it sees IsGetRestCount.
            if (mIsGetResourceInfo)
            {
                FirstFill();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnGetResourceExpCount(CoreEvent evt)
    {
        int result = (int)evt.Data;

        if (result == (int)MSG_RESULT.MSG_RESULT_CODE__OK)
        {
            if (mIsGetResourceInfo)
            {
                FirstFill();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnGetGoldResourceInfo(CoreEvent evt)
    {
        // Clears the overlay before checking the result, so it is removed on failure too.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int result = (int)evt.Data;
        if (result == (int)MSG_RESULT.MSG_RESULT_CODE__OK)
        {
            mIsGetResourceInfo = true;
            if (mGoldResourceData.IsGetRestCount)
            {
                FirstFill();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnGetExpResourceInfo(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        int result = (int)evt.Data;
        if (result == (int)MSG_RESULT.MSG_RESULT_CODE__OK)
        {
            mIsGetResourceInfo = true;
            if (mExpResourceData.IsGetRestCount)
            {
                FirstFill();
            }
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnBattleResultResponse(CoreEvent evt)
    {
        int result = (int)evt.Data;
        if (result == (int)MSG_RESULT.MSG_RESULT_CODE__OK)
        {
            // After a battle, passed states and remaining attempts may have changed, so both the
            // list locks and the panel are redrawn.
            FillDungeonList();
            FillDungeonInfo();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    #endregion
}
