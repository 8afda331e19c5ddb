/*
 * Shows the guild activity tasks in three tabs (personal, guild and guild dungeon), each backed by
 * a list held on the current guild item and fetched from the server on demand. InitOpenParam picks
 * the starting tab and caches player, scene and guild data. InitializePage wires events, scroll
 * lists and tab toggles, and Show then requests the current tab's list through ReGetTaskInfo. Each
 * request shows a loading spinner; the matching refresh event clears it, marks that list as loaded
 * and fills the tab's header and row count. The scroll lists then call the cell callbacks per row,
 * whose buttons claim rewards or jump to other pages by task type.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 联盟-联盟活动
/// </summary>
class UIGuildTaskPage : UIBasePage
{
    /// <summary>
    /// Tab ids double as the suffix of the toggle names Tab1 to Tab3 and as the sub id of each
    /// tab's red point. The loop in InitializePage walks them from TabPersonal to TabGuildDungeon,
    /// so they must stay consecutive.
    /// </summary>
    public const int TabPersonal = 1;
    public const int TabGuild = 2;
    public const int TabGuildDungeon = 3;

    /// <summary>
    /// Scene objects are found in InitializePage and cleared in Dispose. The three groups are the
    /// tab bodies, and whichever Fill method ran last leaves exactly one of them active.
    /// </summary>
    private GameObject mRoot = null;
    private GameObject mGrpPersonalTask = null;
    private GameObject mGrpGuildTask = null;
    private GameObject mGrpGuildDungeonTask = null;
    /// <summary>
    /// Recycling scroll lists, one per tab. Each gets a CellCallback that fills one row from the
    /// matching task list by index.
    /// </summary>
    private LoopVerticalScrollRect mGuildTaskListScrollRect = null;
    private LoopVerticalScrollRect mPersonalTaskListScrollRect = null;
    private LoopVerticalScrollRect mGuildDungeonTaskListScrollRect = null;
    /// <summary>
    /// Data references are cached in InitOpenParam. mCurGuild supplies all three task lists, the
    /// honour boxes and the request methods, so it must be set before any other method runs.
    /// </summary>
    private LocalPlayerInfoData mLocal = null;
    private SceneData mSceneMgr = null;
    private GuildItem mCurGuild = null;
    private GuildMemberData mCurMember = null;
    /// <summary>
    /// The tab currently chosen. It is set from the tabType open parameter, changed only by
    /// OnToggleChanged, and read by ReGetTaskInfo to choose which list to request.
    /// </summary>
    private int mTabType = TabPersonal;
    /// <summary>
    /// Guild score boxes keyed by the effort value each one needs. FillGuildTaskPart shows the keys
    /// as labels and uses the largest shown key as the progress bar's full value.
    /// </summary>
    private Dictionary<int, BoxData> mHonourBoxs = null;
    /// <summary>
    /// Each flag is true once the matching list has arrived. OnToggleChanged then refills from the
    /// cached data instead of requesting again, and ReGetTaskInfo resets the flags of the two tabs
    /// it does not request.
    /// </summary>
    private bool mIsGetPersonalTaskList = false;
    private bool mIsGetGuildTaskList = false;
    private bool mIsGetGuildDungeonTaskList = false;

    private static DialogCallback dbk;

    public UIGuildTaskPage()
    {

    }

    /// <summary>
    /// Factory for the UI manager. It adds the page as a component on the shared UI root and sets
    /// its open animation, auto dispose and top-most flags. The asset bundle entry is a bundle path
    /// and an asset name separated by a colon, and that asset name is the root object looked up in
    /// InitializePage.
    /// </summary>
    public static UIBasePage Creator()
    {
        var ui = UIManager.Instance.UIRoot.AddComponent<UIGuildTaskPage>();

        // The page id is parsed from the class name, the same way the jump handlers below name the
        // pages they open.
        ui.PageID = UIManager.ParseUIPageName(typeof(UIGuildTaskPage).Name);
        ui.PageAnimInType = UIBasePage.ANIM_TOPIN;
        ui.PageAnimOutType = UIBasePage.ANIM_NO;
        ui.IsAutoDispose = true;
        ui.IsTop = true;
        ui.IsLoadFromResource = false;
        ui.IsShow3DBackground = false;
        ui.StrAssetBundle = new string[] { "ui/guild:GuildQuestUIPage" };

        return ui;
    }

    /// <summary>
    /// Runs before InitializePage. It reads the optional tabType field from the open parameters, a
    /// JSON number truncated to int, and caches data. CurrentMember and HonourBoxs are read off the
    /// current guild item, so the player must be in a guild when the page opens.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara.HasField("tabType"))
        {
            mTabType = (int)OpenPara.GetField("tabType").n;
        }

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mSceneMgr = mLocal.SceneMgr;

        mCurGuild = mLocal.GuildMgr.CurGuildItem;
        mCurMember = mCurGuild.CurrentMember;
        mHonourBoxs = mCurGuild.HonourBoxs;

        // Sound stays off while the page builds itself and is turned back on at the end of
        // FillContent.
        CanPlaySound = false;
    }

    /// <summary>
    /// Registers the three list refresh events and the re-get event, finds the tab groups and
    /// scroll lists, and builds the tab toggles. Every event listener added here is removed again
    /// in Dispose.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_PERSONAL_TASK_FRESH, OnFreshPersonalTask);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_GUILD_TASK_FRESH, OnFreshGuildTask);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_GUILD_DUNGEON_TASK_FRESH, OnFreshGuildDungeonTask);
        EventMgr.Instance.AddEventListener(EventName.ReGetInfo, OnReGetInfoEvt);

        this.mRoot = this.FindElementGo("GuildQuestUIPage");
        this.mGrpGuildTask = this.FindElementGo(this.mRoot, "ImgFrame/GrpGuild");
        this.mGrpPersonalTask = this.FindElementGo(this.mRoot, "ImgFrame/GrpMe");
        this.mGrpGuildDungeonTask = this.FindElementGo(this.mRoot, "ImgFrame/GrpGuildDungeon");


        var topMenu = this.FindElementGo(this.mRoot, "TopMenu");
        this.InitAutoRefreshTopMenu(topMenu);

        // The Item object under GrpGuest is hidden at start, so the rows shown in the guild list
        // are the ones the scroll list fills.
        UIBasePage.DisActiveGo(this.FindElementGo(this.mGrpGuildTask, "GrpGuest/Item"));
        this.mGuildTaskListScrollRect = this.FindElement<LoopVerticalScrollRect>(this.mGrpGuildTask, "GrpGuest/Mask");
        // Each cell callback receives a row object and its index, and reads that row's data from
        // mCurGuild by the index.
        this.mGuildTaskListScrollRect.CellCallback = OnUpdateGuildTaskItemCellData;

        this.mPersonalTaskListScrollRect = this.FindElement<LoopVerticalScrollRect>(this.mGrpPersonalTask, "GrpRank/Mask");
        this.mPersonalTaskListScrollRect.CellCallback = OnUpdatePersonalTaskItemCellData;

        this.mGuildDungeonTaskListScrollRect = this.FindElement<LoopVerticalScrollRect>(this.mGrpGuildDungeonTask, "GrpRank/Mask");
        this.mGuildDungeonTaskListScrollRect.CellCallback = OnUpdateGuildDungeonTaskItemCellData;

        GameObject titleRoot = this.FindElementGo(this.mRoot, "GrpTap");
        GameObject tab;
        Toggle tgTab;
        // Walks Tab1 to Tab3. A tab object that cannot be found is skipped without error.
        for (int i = TabPersonal; i <= TabGuildDungeon ; i++)
        {
            tab = this.FindElementGo(titleRoot, "Tab" + i);
            if (null != tab)
            {
                tgTab = tab.GetComponent<Toggle>();

                // isOn is set before the listener is attached, so this initial state does not
                // reach OnToggleChanged.
                if (mTabType == i)
                {
                    tgTab.isOn = true;
                }
                else
                {
                    tgTab.isOn = false;
                }

                // A for loop's variable is shared by every iteration, so each lambda captures its
                // own copy here. Capturing i directly would make every tab report 4 once the loop
                // has ended.
                int type = i;
                AddToggleEventListener(tgTab, (IsOn) => { OnToggleChanged(IsOn, type); });
            }
        }

        GameObject tabGo = this.FindElementGo(this.mRoot, "GrpTap/Tab" + TabPersonal);
        // Red points for the three tabs are registered here and registered again in each refresh
        // handler when that tab's list arrives.
        RedPointMgr.Instance.AddRedPoint(tabGo, FindElement<RectTransform>(tabGo, "Background"), ERedPointIDs.ERD_GUILD_TASK_TAB, TabPersonal);


        tabGo = this.FindElementGo(this.mRoot, "GrpTap/Tab" + TabGuild);
        RedPointMgr.Instance.AddRedPoint(tabGo, FindElement<RectTransform>(tabGo, "Background"), ERedPointIDs.ERD_GUILD_TASK_TAB, TabGuild);

        tabGo = this.FindElementGo(this.mRoot, "GrpTap/Tab" + TabGuildDungeon);
        RedPointMgr.Instance.AddRedPoint(tabGo, FindElement<RectTransform>(tabGo, "Background"), ERedPointIDs.ERD_GUILD_TASK_TAB, TabGuildDungeon);
    }

    /// <summary>
    /// The IsDisposed guard makes repeated calls return at once. Event listeners are removed before
    /// references are dropped, and base.Dispose runs last.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_PERSONAL_TASK_FRESH, OnFreshPersonalTask);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_GUILD_TASK_FRESH, OnFreshGuildTask);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_GUILD_DUNGEON_TASK_FRESH, OnFreshGuildDungeonTask);
        EventMgr.Instance.RemoveEventListener(EventName.ReGetInfo, OnReGetInfoEvt);

        // Once these are null, the null checks in Close pass over the scroll lists.
        this.mRoot = null;
        this.mGrpPersonalTask = null;
        this.mGrpGuildDungeonTask = null;
        this.mGrpGuildTask = null;
        this.mGuildTaskListScrollRect = null;
        this.mPersonalTaskListScrollRect = null;
        this.mGuildDungeonTaskListScrollRect = null;
        this.mLocal = null;
        this.mSceneMgr = null;
        this.mCurGuild = null;
        this.mCurMember = null;
        this.mHonourBoxs = null;

        base.Dispose();
    }

    /// <summary>
    /// Destroys the cells of each scroll list that exists, dispatches ChangeMainTaskPanelState with
    /// argument 0, and then runs the base close. Several jump handlers call this before opening
    /// another page.
    /// </summary>
    public override int Close(JSONObject parameter = null)
    {
        if (null != this.mGuildTaskListScrollRect)
        {
            this.mGuildTaskListScrollRect.DestroyCells();
        }

        if (null != this.mPersonalTaskListScrollRect)
        {
            this.mPersonalTaskListScrollRect.DestroyCells();
        }

        if (null != this.mGuildDungeonTaskListScrollRect)
        {
            this.mGuildDungeonTaskListScrollRect.DestroyCells();
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(EventName.ChangeMainTaskPanelState, 0));

        return base.Close(parameter);
    }

    /// <summary>
    /// Filling the page comes down to Show, which sends the request for the current tab. Rows only
    /// appear once the refresh event for that request arrives.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        this.Show();

        CanPlaySound = true;
    }

    /// <summary>
    /// Every show, including the one from FillContent, requests the current tab's list again so the
    /// data is fresh.
    /// </summary>
    public override void Show()
    {
        base.Show();

        ReGetTaskInfo();        
    }

    /// <summary>
    /// Handles a tab toggle. A call for the tab already chosen returns at once, and a toggle
    /// turning off is ignored. As a result, only the newly selected tab acts, whichever order the
    /// old and new toggles fire in. If that tab's list is already loaded, it is filled from the
    /// cache; otherwise a request is sent and the loading spinner shown.
    /// </summary>
    private void OnToggleChanged(bool IsOn, int type)
    {
        if (mTabType == type)
        {
            return;
        }

        if (IsOn)
        {
            mTabType = type;

            if (mTabType == TabPersonal)
            {
                if (mIsGetPersonalTaskList)
                {
                    this.FillPersonalTaskPart();
                }
                else
                {
                    // A return value of 0 means the request went out. Only then is a spinner
                    // shown, and its id is kept so the refresh handler can clear it.
                    var ret = mCurGuild.RequestAllianceHonourDailyTaskList();
                    if (0 == ret)
                    {
                        this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                }
            }
            else if (mTabType == TabGuild)
            {
                if (mIsGetGuildTaskList)
                {
                    this.FillGuildTaskPart();
                }
                else
                {
                    var ret = mCurGuild.RequestAllianceHonourPublicTaskList();
                    if (0 == ret)
                    {
                        this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                }
            }
            else
            {
                if (mIsGetGuildDungeonTaskList)
                {
                    FillGuildDungeonTaskPart();
                }
                else
                {
                    var ret = mCurGuild.RequestAllianceDungeonTaskList();
                    if (0 == ret)
                    {
                        mAnimActionId = UIManager.Instance.PopupAnimLoading();
                    }
                }
            }            
        }
    }

    /// <summary>
    /// Fills one guild task row. An index outside HonourGuildTask returns early and leaves the cell
    /// untouched. Rows are reused by the scroll list, so every button listener is removed before a
    /// new one is added, and every state object is switched on or off explicitly.
    /// </summary>
    private void OnUpdateGuildTaskItemCellData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= this.mCurGuild.HonourGuildTask.Count)
        {
            return;
        }

        GuildHonourTaskItem task = mCurGuild.HonourGuildTask[idx];
        itemGo.name = "Item" + idx;

        GameObject grp = FindElementGo(itemGo, "GrpQuest");

        Slider sliderPro = FindElement<Slider>(grp, "SliderFellowStone");        
        // The 1f forces float division. CurValue 3 of Target 5 gives 0.6, where integer division
        // would give 0.
        sliderPro.value = 1f * task.CurValue / task.Target;

          


        Text text = FindElement<Text>(grp, "Text");
        FillText(text, task.Description);


        Text amount = FindElement<Text>(grp, "Amount");
        FillText(amount, task.CurValue + "/" + task.Target);


        Text reward = FindElement<Text>(grp, "GrpReward/num");
        // The first reward label shows the task's score. The second, filled only when Rewards has
        // entries, shows the count of the first reward item.
        FillText(reward, "x" + task.Score);

        // Guild rows show only Rewards[0]; any further entries are not displayed.
        if (task.Rewards.Length > 0)
        {
            reward = FindElement<Text>(grp, "GrpReward/num (1)");
            FillText(reward, "x" + task.Rewards[0].Count);


            Image icon = FindElement<Image>(grp, "GrpReward/Image");
            Button btnIcon = icon.GetComponent<Button>();
            // The first time, the icon becomes clickable by adding a Button, with raycastTarget
            // turned on so the image takes clicks. On a reused row, the existing button's
            // listeners are cleared instead.
            if (null == btnIcon)
            {
                if (null != icon)
                {
                    icon.raycastTarget = true;

                    btnIcon = icon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(btnIcon);
            }

            // The lambda captures this call's task, and since the listener is replaced on every
            // fill, a reused cell opens item info for the reward of the row it now shows.
            AddButtonEventListener(btnIcon, (btn) => OnCilckShowItemInfo(btn, task.Rewards[0].ID));
        }


        GameObject finishState = FindElementGo(grp, "ImgFinish");
        GameObject btnGet = FindElementGo(grp, "BtnGet");
        Button btnGo = FindElement<Button>(grp, "BtnGo");

        // There are three exclusive states. Reward taken shows the finish mark only. Finished but
        // not taken shows the get button only. Otherwise the finish mark and get button are
        // hidden, and the go button is shown only when the task type can be tracked.
        if (task.IsGetReward)
        {
            if (null != btnGo)
            {
                DisActiveGo(btnGo.gameObject);
            }

            ActiveGo(finishState);
            DisActiveGo(btnGet);
        }
        else
        {
            if (task.IsFinish)
            {
                if (null != btnGo)
                {
                    DisActiveGo(btnGo.gameObject);
                }

                DisActiveGo(finishState);
                ActiveGo(btnGet);

                // BtnGet is looked up again as a Button so its listener can be replaced. The task
                // object travels as the listener parameter to OnClickGetGuildTaskReward.
                Button btnGt = FindElement<Button>(grp, "BtnGet");
                UIBasePage.RemoveAllButtonListeners(btnGt);
                AddButtonEventListener(btnGt, OnClickGetGuildTaskReward, task);
            }
            else
            {
                if (null != btnGo)
                {
                    // Task types that TaskIDs.CanTrack rejects get no go button. The rest jump
                    // through OnClickJumpGuildTask with this row's task.
                    if (!TaskIDs.CanTrack(task.TaskType))
                    {
                        DisActiveGo(btnGo.gameObject);
                    }
                    else
                    {
                        ActiveGo(btnGo.gameObject);
                        RemoveAllButtonListeners(btnGo);
                        AddButtonEventListener(btnGo, OnClickJumpGuildTask, task);
                    }
                }


                DisActiveGo(finishState);
                DisActiveGo(btnGet);
            }
        }
        
        // The row is activated last, after all its parts are set.
        ActiveGo(itemGo);
    }

    /// <summary>
    /// Fills one guild dungeon row with its description, a status text taken from the task, the
    /// claim state and a variable number of reward slots. Like the other callbacks, it returns
    /// early for an index outside GuildDungeonTask.
    /// </summary>
    private void OnUpdateGuildDungeonTaskItemCellData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= this.mCurGuild.GuildDungeonTask.Count)
        {
            return;
        }

        GuildDungeonTaskItem task = mCurGuild.GuildDungeonTask[idx];
        itemGo.name = "Item" + idx;

        
        Text text = FindElement<Text>(itemGo, "GrpDaily/LblName");
        FillText(text, task.Description);

        //任务状态
        Text state = FindElement<Text>(itemGo, "GrpDaily/LblName/LblTaskState");
        FillText(state, task.GetStatus());



        GameObject finishState = FindElementGo(itemGo, "ImgFinishMark");
        GameObject btnGet = FindElementGo(itemGo, "BtnGet");
        Button btnGo = FindElement<Button>(itemGo, "BtnGo");

        // Uses the same three-state button logic as the guild rows. Finished but unclaimed tasks
        // claim through OnClickGetGuildDungeonTaskReward. Trackable open tasks jump through
        // OnClickJumpDungoneTask, which does not read the task it is given.
        if (task.IsGetReward)
        {
            ActiveGo(finishState);
            DisActiveGo(btnGet);
            if(null != btnGo)
            {
                DisActiveGo(btnGo.gameObject);
            }
        }
        else
        {
            if (task.IsFinish)
            {
                DisActiveGo(finishState);
                if (null != btnGo)
                {
                    DisActiveGo(btnGo.gameObject);
                }
                ActiveGo(btnGet);



                Button btnGt = FindElement<Button>(itemGo, "BtnGet");
                UIBasePage.RemoveAllButtonListeners(btnGt);
                AddButtonEventListener(btnGt, OnClickGetGuildDungeonTaskReward, task);
            }
            else
            {
                if (null != btnGo)
                {
                    if (!TaskIDs.CanTrack(task.TaskType))
                    {
                        DisActiveGo(btnGo.gameObject);
                    }
                    else
                    {
                        ActiveGo(btnGo.gameObject);
                        RemoveAllButtonListeners(btnGo);
                        AddButtonEventListener(btnGo, OnClickJumpDungoneTask, task);
                    }
                }

                DisActiveGo(finishState);
                DisActiveGo(btnGet);
            }
        }




        GameObject reward = FindElementGo(itemGo, "GrpRewards/GridContent");
        // GrpRewardsDetail0 is the template for extra slots, so it must exist in the row. Every
        // clone is named with its index so it can be found again on the next fill.
        GameObject rewardTpl = FindElementGo(reward, "GrpRewardsDetail0");

        // The child count is taken before the loop, so slots cloned below are not counted. It sets
        // the upper bound of the hide loop that follows.
        int rewardCount = reward.transform.childCount;
        // A slot hidden by an earlier fill of this reused cell is shown again.
        for (int i = 0; i < task.Rewards.Count; i++)
        {
            // Slots are found by name. A missing one is cloned from the template, parented under
            // the grid and given the template's local scale, because SetParent keeps the world
            // transform by default and could otherwise change the scale.
            GameObject holder = FindElementGo(reward, "GrpRewardsDetail" + i);
            if (null == holder)
            {
                holder = UnityEngine.GameObject.Instantiate(rewardTpl) as GameObject;
                holder.name = "GrpRewardsDetail" + i;
                holder.transform.SetParent(reward.transform);
                holder.transform.localScale = rewardTpl.transform.localScale;
            }
            ActiveGo(holder);

            // rewardData is declared inside the loop body, so each icon's lambda captures the
            // reward of its own slot rather than the last one.
            ItemData rewardData = task.Rewards[i];
            Image icon = FindElement<Image>(holder, "Image");
            Image frame = FindElement<Image>(holder, "ImgFrame");
            Text amountText = FindElement<Text>(holder, "Amount");
            FillText(amountText, rewardData.Count);

            Button iconBtn = icon.GetComponent<Button>();
            if (null == iconBtn)
            {
                if (null != icon)
                {
                    icon.raycastTarget = true;

                    iconBtn = icon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(iconBtn);
            }

            AddButtonEventListener(iconBtn, (btn) => OnCilckShowItemInfo(btn, rewardData.ID));


            // The icon and frame images come from a VirtualItem built from the reward item's ID.
            VirtualItem vItem = VirtualItem.Creator(rewardData.ID);
            UIUtility.FillIcon(vItem, icon);
            UIUtility.FillFrame(vItem, frame);
        }

        // Slots beyond this task's rewards are hidden, not destroyed. A row that showed 4 rewards
        // and is refilled with 2 hides slots 2 and 3 and keeps them for later fills.
        for (int i = task.Rewards.Count; i < rewardCount; i++)
        {
            GameObject holder = FindElementGo(reward, "GrpRewardsDetail" + i);
            if (null != holder)
            {
                DisActiveGo(holder);
            }
        }

        ActiveGo(itemGo);
    }

    /// <summary>
    /// Fills one personal task row. The state label shows progress in brackets, such as (3/5). The
    /// active label puts the localised honour text in front of the honour this task grants. Buttons
    /// and reward slots follow the same rules as the guild dungeon rows.
    /// </summary>
    private void OnUpdatePersonalTaskItemCellData(GameObject itemGo, int idx)
    {
        if (idx < 0 || idx >= this.mCurGuild.HonourPersonalTask.Count)
        {
            return;
        }

        PersonalHonourTaskItem task = mCurGuild.HonourPersonalTask[idx];
        itemGo.name = "Item" + idx;


        Text text = FindElement<Text>(itemGo, "GrpDaily/LblName");
        FillText(text, task.Description);

        //任务状态
        Text state = FindElement<Text>(itemGo, "GrpDaily/LblName/LblTaskState");
        FillText(state, "(" + task.CurValue + "/" + task.Target + ")");


        Text honor = FindElement<Text>(itemGo, "GrpDaily/LblActive");
        FillText(honor, KeywordsMgr.T("MSG_GUILD_HONOR") + task.Honor);



        GameObject finishState = FindElementGo(itemGo, "ImgFinishMark");
        GameObject btnGet = FindElementGo(itemGo, "BtnGet");
        Button btnGo = FindElement<Button>(itemGo, "BtnGo");

        // Claimed tasks show the finish mark. Finished unclaimed ones claim through
        // OnClickGetPersonalTaskReward, and open trackable ones jump through
        // OnClickJumpPersonalTask with the task as parameter.
        if (task.IsGetReward)
        {
            ActiveGo(finishState);
            DisActiveGo(btnGet);
            if (null != btnGo)
            {
                DisActiveGo(btnGo.gameObject);
            }
        }
        else
        {
            if (task.IsFinish)
            {
                DisActiveGo(finishState);
                if (null != btnGo)
                {
                    DisActiveGo(btnGo.gameObject);
                }
                ActiveGo(btnGet);



                Button btnGt = FindElement<Button>(itemGo, "BtnGet");
                UIBasePage.RemoveAllButtonListeners(btnGt);
                AddButtonEventListener(btnGt, OnClickGetPersonalTaskReward, task);
            }
            else
            {
                if (null != btnGo)
                {
                    if(!TaskIDs.CanTrack( task.TaskType))
                    {
                        DisActiveGo(btnGo.gameObject);
                    }
                    else
                    {
                        ActiveGo(btnGo.gameObject);
                        RemoveAllButtonListeners(btnGo);
                        AddButtonEventListener(btnGo, OnClickJumpPersonalTask, task);
                    }
                }

                DisActiveGo(finishState);
                DisActiveGo(btnGet);
            }
        }




        GameObject reward = FindElementGo(itemGo, "GrpRewards/GridContent");
        GameObject rewardTpl = FindElementGo(reward, "GrpRewardsDetail0");

        // Reward slots are reused and extended exactly as in the guild dungeon rows. Existing
        // GrpRewardsDetail children are reused by index, missing ones are cloned from
        // GrpRewardsDetail0, and extras are hidden.
        int rewardCount = reward.transform.childCount;
        for (int i = 0; i < task.Rewards.Count; i++)
        {
            GameObject holder = FindElementGo(reward, "GrpRewardsDetail" + i);
            if (null == holder)
            {
                holder = UnityEngine.GameObject.Instantiate(rewardTpl) as GameObject;
                holder.name = "GrpRewardsDetail" + i;
                holder.transform.SetParent(reward.transform);
                holder.transform.localScale = rewardTpl.transform.localScale;
            }
            ActiveGo(holder);

            ItemData rewardData = task.Rewards[i];
            Image icon = FindElement<Image>(holder, "Image");
            Image frame = FindElement<Image>(holder, "ImgFrame");
            Text amountText = FindElement<Text>(holder, "Amount");
            FillText(amountText, rewardData.Count);

            Button iconBtn = icon.GetComponent<Button>();
            if (null == iconBtn)
            {
                if (null != icon)
                {
                    icon.raycastTarget = true;

                    iconBtn = icon.gameObject.AddComponent<Button>();
                }
            }
            else
            {
                RemoveAllButtonListeners(iconBtn);
            }

            // The captured rewardData belongs to this iteration, so each icon opens item info for
            // its own reward.
            AddButtonEventListener(iconBtn, (btn) => OnCilckShowItemInfo(btn, rewardData.ID));


            VirtualItem vItem = VirtualItem.Creator(rewardData.ID);
            UIUtility.FillIcon(vItem, icon);
            UIUtility.FillFrame(vItem, frame);
        }

        for (int i = task.Rewards.Count; i < rewardCount; i++)
        {
            GameObject holder = FindElementGo(reward, "GrpRewardsDetail" + i);
            if (null != holder)
            {
                DisActiveGo(holder);
            }
        }

        ActiveGo(itemGo);
    }

    /// <summary>
    /// Fills the personal tab header from the current member's honour, then sizes the personal list
    /// and leaves the personal group as the only visible one. It runs from cached data in
    /// OnToggleChanged or after a successful refresh.
    /// </summary>
    private void FillPersonalTaskPart()
    {
        GameObject grpUp = FindElementGo(this.mGrpPersonalTask, "GrpUp");

        Image icon = FindElement<Image>(grpUp, "FellowBG/ImgFellow");
        UIUtility.FillPortrait(mCurMember.IconId, icon);

        icon = FindElement<Image>(grpUp, "FellowBG/Honor");
        UIUtility.FillGuildHonourNameIcon(icon, mCurMember.CurrentHonourData.Icon);



        GuildMemberHonourData curHonourData = mCurMember.CurrentHonourData;
        Dictionary<int, GuildMemberHonourData> honourDic = mCurMember.HonourDic;
        GuildMemberHonourData nextHonourData = null;
        int maxHonour = 0;


        // The next honour level is looked up as Level + 1. A missing entry means the member is at
        // the top level.
        honourDic.TryGetValue(curHonourData.Level + 1, out nextHonourData);
        Text honourName = FindElement<Text>(grpUp, "NextRank/text");

        // With a next level, that level's MinHonor is the bar's full value: Honour 150 against a
        // next MinHonor of 200 shows 150/200 and a bar at 0.75. At the top level, the current
        // level's MinHonor is used instead and the NextRank block is hidden.
        if (null != nextHonourData)
        {
            ActiveGo(FindElementGo(grpUp, "NextRank"));
            FillText(honourName, nextHonourData.Name);

            maxHonour = nextHonourData.MinHonor;
        }
        else
        {
            DisActiveGo(FindElementGo(grpUp, "NextRank"));

            maxHonour = curHonourData.MinHonor;
        }




        Text curHonour = FindElement<Text>(grpUp, "Honor/num");
        FillText(curHonour, mCurMember.Honour + "/" + maxHonour);
        


        Slider pro = FindElement<Slider>(grpUp, "SliderFellowStone");
        // Unity's Slider clamps its value between its min and max, so honour beyond the full value
        // shows a full bar.
        pro.value = 1f * mCurMember.Honour / maxHonour;




        Text finish = FindElement<Text>(grpUp, "Finish/num");
        // The finished count comes from the guild item and is shown against the list size, for
        // example 4/10.
        FillText(finish, this.mCurGuild.GetFinishPersonalTaskNum() + "/" + this.mCurGuild.HonourPersonalTask.Count);



        // Cells are cleared before the row count is set, so no row keeps data from the previous
        // list. A null list gives zero rows.
        this.mPersonalTaskListScrollRect.ClearCells();
        this.mPersonalTaskListScrollRect.totalCount = this.mCurGuild.HonourPersonalTask == null ? 0 : this.mCurGuild.HonourPersonalTask.Count;


        DisActiveGo(this.mGrpGuildTask);
        ActiveGo(this.mGrpPersonalTask);
        DisActiveGo(this.mGrpGuildDungeonTask);
    }

    /// <summary>
    /// Fills the guild dungeon tab header with the same member honour block as the personal tab,
    /// but counts finished dungeon tasks. It then sizes the dungeon list and shows only the dungeon
    /// group.
    /// </summary>
    private void FillGuildDungeonTaskPart()
    {
        GameObject grpUp = FindElementGo(this.mGrpGuildDungeonTask, "GrpUp");

        Image icon = FindElement<Image>(grpUp, "FellowBG/ImgFellow");
        UIUtility.FillPortrait(mCurMember.IconId, icon);

        icon = FindElement<Image>(grpUp, "FellowBG/Honor");
        UIUtility.FillGuildHonourNameIcon(icon, mCurMember.CurrentHonourData.Icon);



        GuildMemberHonourData curHonourData = mCurMember.CurrentHonourData;
        Dictionary<int, GuildMemberHonourData> honourDic = mCurMember.HonourDic;
        GuildMemberHonourData nextHonourData = null;
        int maxHonour = 0;


        // Uses the same next-level lookup and full-value rule as FillPersonalTaskPart.
        honourDic.TryGetValue(curHonourData.Level + 1, out nextHonourData);
        Text honourName = FindElement<Text>(grpUp, "NextRank/text");

        if (null != nextHonourData)
        {
            ActiveGo(FindElementGo(grpUp, "NextRank"));
            FillText(honourName, nextHonourData.Name);

            maxHonour = nextHonourData.MinHonor;
        }
        else
        {
            DisActiveGo(FindElementGo(grpUp, "NextRank"));

            maxHonour = curHonourData.MinHonor;
        }




        Text curHonour = FindElement<Text>(grpUp, "Honor/num");
        FillText(curHonour, mCurMember.Honour + "/" + maxHonour);



        Slider pro = FindElement<Slider>(grpUp, "SliderFellowStone");
        pro.value = 1f * mCurMember.Honour / maxHonour;




        Text finish = FindElement<Text>(grpUp, "Finish/num");
        FillText(finish, this.mCurGuild.GetFinishGuildDungeonTaskNum() + "/" + this.mCurGuild.GuildDungeonTask.Count);



        // Clearing before setting totalCount keeps personal or guild rows from surviving into the
        // dungeon list; a null list gives zero rows.
        this.mGuildDungeonTaskListScrollRect.ClearCells();
        this.mGuildDungeonTaskListScrollRect.totalCount =this.mCurGuild.GuildDungeonTask == null ? 0 : this.mCurGuild.GuildDungeonTask.Count;


        DisActiveGo(this.mGrpGuildTask);
        DisActiveGo(this.mGrpPersonalTask);
        ActiveGo(this.mGrpGuildDungeonTask);
    }

    /// <summary>
    /// Fills the guild tab with the guild's effort value, one button per score box and a bar of
    /// effort against the highest box threshold. It then sizes the guild list and shows only the
    /// guild group.
    /// </summary>
    private void FillGuildTaskPart()
    {
        Text readBoxCount = FindElement<Text>(this.mGrpGuildTask, "GrpUp/num");
        FillText(readBoxCount, this.mCurGuild.EffortValue);




        int index = 0;
        int max = 0;
        // Boxes are paired with BtnBox0, BtnBox1 and so on in the dictionary's enumeration order.
        // The index advances even when a button is missing, so a box without a button is skipped
        // without shifting the others.
        foreach (var pair in this.mHonourBoxs)
        {
            BoxData box = pair.Value;
            GameObject btnBox = FindElementGo(this.mGrpGuildTask, "GrpUp/BtnBox" + index);

            if (null != btnBox)
            {
                GameObject normal = FindElementGo(btnBox, "ImgBox0");
                GameObject openning = FindElementGo(btnBox, "ImgBox1");
                GameObject opended = FindElementGo(btnBox, "ImgBox2");
                // Box state picks one of three images: 0 shows ImgBox0, 1 shows ImgBox1, and any
                // other value shows ImgBox2.
                if (box.State == 0)
                {
                    ActiveGo(normal);
                    DisActiveGo(openning);
                    DisActiveGo(opended);
                }
                else if (box.State == 1)
                {
                    ActiveGo(openning);
                    DisActiveGo(normal);
                    DisActiveGo(opended);
                }
                else
                {
                    ActiveGo(opended);
                    DisActiveGo(openning);
                    DisActiveGo(normal);
                }


                Text needValue = FindElement<Text>(btnBox, "LblStarNum");
                // The key, the effort a box needs, is its label. max tracks the largest key among
                // boxes that have a button.
                FillText(needValue, pair.Key);
                if (max < pair.Key)
                {
                    max = pair.Key;
                }



                Button btn = btnBox.GetComponent<Button>();
                RemoveAllButtonListeners(btn);
                // Each fill replaces the box button's listener and passes the box itself to
                // OnClickGetGuildTaskBoxReward.
                AddButtonEventListener(btn, OnClickGetGuildTaskBoxReward, box);
            }

            index++;
        }


        {
            Slider pro = FindElement<Slider>(this.mGrpGuildTask, "GrpUp/SliderFellowStone");
            // Effort 150 with box thresholds 100, 200 and 300 gives max 300 and a bar at 0.5.
            pro.value = 1f * this.mCurGuild.EffortValue / max;




            this.mGuildTaskListScrollRect.ClearCells();
            this.mGuildTaskListScrollRect.totalCount = this.mCurGuild.HonourGuildTask == null ? 0 : this.mCurGuild.HonourGuildTask.Count;

            ActiveGo(this.mGrpGuildTask);
            DisActiveGo(this.mGrpPersonalTask);
            DisActiveGo(this.mGrpGuildDungeonTask);
        }
    }

    /// <summary>
    /// Claims a guild task reward; param is the task attached to the row's get button. A 0 return
    /// means the request was sent, and a loading spinner is shown with its id kept for clearing.
    /// </summary>
    private void OnClickGetGuildTaskReward(object param)
    {
        GuildHonourTaskItem task = param as GuildHonourTaskItem;
        var ret = task.RequestReceiveReward();
        if (0 == ret)
        {
            this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Claims a personal task reward from the row's get button. The spinner appears only when the
    /// request call returns 0.
    /// </summary>
    private void OnClickGetPersonalTaskReward(object param)
    {
        PersonalHonourTaskItem task = param as PersonalHonourTaskItem;
        var ret = task.RequestReceiveReward();
        if (0 == ret)
        {
            this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Claims a guild dungeon task reward. The same return-code rule governs the spinner as for the
    /// other claim handlers.
    /// </summary>
    private void OnClickGetGuildDungeonTaskReward(object param)
    {
        GuildDungeonTaskItem task = param as GuildDungeonTaskItem;
        var ret = task.RequestReceiveReward();
        if (0 == ret)
        {
            this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    /// <summary>
    /// Jump for guild dungeon tasks; the task parameter is not read. Hot assets must be downloaded
    /// and the common dungeon function must be open. The UI object pool is then cleared, this page
    /// closed, and a Lua snippet run that turns the ocean off and switches the main screen from the
    /// main city state to the alliance world map state. A closed function shows its unlock
    /// description instead.
    /// </summary>
    private void OnClickJumpDungoneTask(object param)
    {
        if(!hotAssetsReady())
        {
            return;
        }

        if (UIManager.Instance.CheckFunction(FunctionID.CommonDungeon))
        {
            UIGameObjectPool.Clear();
            this.Close();
            string field = @"
               UIUtility.SetOceanEnabled(0);
               MainScreen.Instance:SwitchScene(LuaConstants.STATE_ALLIANCEWORLDMAP,LuaConstants.STATE_MAINCITY);
        ";
            LuaScriptMgr.Instance.DoString(field);
        }
        else
        {
            UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.CommonDungeon));
        }
    }

    /// <summary>
    /// Returns true only when hot assets are downloaded. Otherwise it shows the not-ready message
    /// with the current download progress filled into the localised text and returns false, so the
    /// caller stops and the player has to tap again later.
    /// </summary>
    bool hotAssetsReady()
    {
        if(HotAssetsMgr.Instance.HotAssetsDownloaded)
        {
            return true;
        }

        // Without Wi-Fi and without permission for mobile downloads, a dialog also asks to allow
        // it. Pressing button 1 sets EnableDowloadNotWifi, and the OR keeps an earlier permission
        // from being cleared when any other button is pressed.
        if (!HotAssetsMgr.Instance.IsWifiState && 
            !HotAssetsMgr.Instance.EnableDowloadNotWifi)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_NONE_WIFI_DOWNLOAD"),
                            KeywordsMgr.T("BTN_OK"),
                            KeywordsMgr.T("BTN_CANCEL"),
                            (int btn) => { HotAssetsMgr.Instance.EnableDowloadNotWifi |= (btn == 1); });
        }
        else
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_HOT_ASSETS_NOT_READY"), HotAssetsMgr.Instance.DownloadProgress));
        }
        return false;
    }

    /// <summary>
    /// Jump for a personal task. It picks a destination page from TaskType and, for some types,
    /// from Param. Most branches first check that the target function is open and otherwise show
    /// its unlock description. Some branches clear the UI object pool and close this page before
    /// opening the target; others open it over this page. Types not listed fall to the last branch,
    /// which only closes the page.
    /// </summary>
    private void OnClickJumpPersonalTask(object param)
    {
        PersonalHonourTaskItem task = param as PersonalHonourTaskItem;
        // param comes from the row's go button; anything that is not a PersonalHonourTaskItem ends
        // here.
        if (null == task)
        {
            return;
        }

        //任务类型
        //1,章節任務:每通關1次自己或聯盟成員通過主線任務完成1次, 參數無;
        if (task.TaskType == 1 || task.TaskType == 14)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWorldMapPage).Name), null);
        }
        //2,酒馆任務:每完成1次招募或提升最高累積招募次數會增加招募兵魂的任務完成1次, 參數無;
        //6,兵魂強化:每完成1次兵魂升級任務完成1次, 參數無;
        //13,人物招募:每完成1次人物招募任務完成1次, 參數無;
        //21,人物升階:每完成1次人物升階任務完成1次, 參數無;
        else if (task.TaskType == 2 || task.TaskType == 6 || task.TaskType == 13 || task.TaskType == 21 || task.TaskType == 23 || task.TaskType == 27)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITavernPage).Name), null);
        }
        //3,NormalLostFlourish:每击败1次指定普通(参数)必出愿灵型怪物任务完成1次, 参数;
        //7,EliteLostFlourish:每击败1次指定精英(参数)必出愿灵型怪物任务完成1次, 參數;
        else if (task.TaskType == 3 || task.TaskType == 7)
        {
            // Param is read as digits: the whole number is the scene id and its first digit is the
            // scene type. Param 10023 gives type 1 and id 10023. The scene counts as reached when
            // the player's count for type 1 is at least 10023 - 10000 = 23.
            string str;
            str = task.Param.ToString();
            int sceneType = int.Parse(str.Substring(0, 1));
            int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(sceneType);
            if (sceneCount >= int.Parse(str) - 10000)
            {
                int sceneId = int.Parse(str);
                // lastId stays 0 for a type that is neither common nor elite, and the locked check
                // below is then skipped because it needs lastId > 0.
                int lastId = 0;
                if (sceneType == SceneData.SCENE_TYPE_COMMON)
                {
                    lastId = mSceneMgr.GetLastSceneID();
                }
                else if (sceneType == SceneData.SCENE_TYPE_ELITE)
                {
                    lastId = mSceneMgr.GetLastEliteSceneID();
                }
                // A scene past the last one reached shows that scene's unlock description, or a
                // general locked message if none is found. Otherwise the dungeon chooser opens on
                // the scene over this page.
                if (sceneId > lastId && lastId > 0)
                {
                    UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                    if (unLockItem != null)
                    {
                        UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                    }
                }
                else
                {
                    JSONObject paramData = new JSONObject();
                    paramData.AddField("sceneId", sceneId);
                    paramData.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //10,NormalPvE:挑战指定普通(参数)副本任务完成1次, 参数;
        else if (task.TaskType == 10)
        {
            // Uses the same id and type derivation as types 3 and 7, but the reach check is left
            // to GetEliteSceneList, which waits for the elite list first.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str);
            int sceneType = int.Parse(str.Substring(0, 1));
            int lastId = 0;
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (sceneType == SceneData.SCENE_TYPE_ELITE)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            // Only the past-the-last-scene case is decided here; reachable scenes go to the
            // coroutine.
            if (sceneId > lastId && lastId > 0)
            {
                UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, sceneType));
            }
        }
        //11,DailyExpense:玩家創建經驗召喚陣(參數), 並進入召喚64次任務完成1次, 參數;                
        //39經驗召喚陣-熔火：玩家創建經驗召喚陣(參數封印魔法陣(circleMagicCircle_exp_hard))，並進入召喚64次任務完成1次，參數為封印カード編號
        else if (task.TaskType == 11 || task.TaskType == 39)
        {
            string str;
            str = task.Param.ToString();
            // Param values other than 1 and 2 name a daily play type. The exp and gold resource
            // values start GetDailyPlaying after a function check, and any other value does
            // nothing. Params 1 and 2 are scene types and lead to the dungeon chooser.
            if (int.Parse(str) != 1 && int.Parse(str) != 2)
            {
                if (int.Parse(str) == (int)eDailyPlayType.eSceneType_ExpResource)
                {
                    if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_EXP_SUMMON))
                    {
                        StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_EXP_SUMMON));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_EXP_SUMMON));
                    }
                }
                else if (int.Parse(str) == (int)eDailyPlayType.eSceneType_GoldResource)
                {
                    if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_GOLD_SUMMON))
                    {
                        StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_GOLD_SUMMON));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_GOLD_SUMMON));
                    }
                }
            }
            else
            {
                // The player's scene count for the Param's type is read before the type-specific
                // checks below.
                int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(int.Parse(str));
                int sceneId = 10000 + sceneCount;
                int lastId = 0;
                if (int.Parse(str) == 1)
                {
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(str) == 2)
                {
                    // Elite scenes need the elite dungeon function. If it is closed, the handler
                    // stops after the unlock message.
                    if (!UIManager.Instance.CheckFunction(FunctionID.EliteDungeon))
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.EliteDungeon));
                        return;
                    }
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastId && lastId > 0)
                {
                    sceneId = lastId;
                }
                // The chooser receives lastId as its scene id and the Param as its scene type.
                JSONObject paramData = new JSONObject();
                paramData.AddField("sceneId", lastId);
                paramData.AddField("sceneType", int.Parse(str));
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
            }
        }
        //12,PvP:進入競技場挑戰任務完成1次, 參數無;
        //30三場PVP: 使用競技場功能任務完成1次, 參數無;
        else if (task.TaskType == 12 || task.TaskType == 30)
        {
            // Types 12 and 30 share the arena page and its function gate, as type 52 does further
            // down.
            if (UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIPvpArenaPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
            }
        }
        //15,商品購買:進入商店頁面並購買1次商品任務完成1次, 參數無;
        else if (task.TaskType == 15)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Shop))
            {
                JSONObject param1 = new JSONObject();     
                param1.AddField("shopType", (int)EShopType.NORMAL); //默认首页是{id=1,name="每日",shopids = {10005,10006,10007,10008,10009,10010}}，可购10005-10010
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UINewShopPage).Name), param1);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Shop));
            }
        }
        //17,商品購買:進入商店頁面並購買體力任務完成1次, 參數無;
        else if (task.TaskType == 17)
        {
            // 购买体力任务--- 10007
            // 购买购货币任务--- 10008
            if (task.Param == 1)
            {
                UITipsMgr.Instance.ShowBuyGoldDlg();
            }
            else
            {
                UITipsMgr.Instance.ShowBuyStaminaDlg();
            }
        }
        //18,PVE主线任务:挑战普通任务完成X关任务完成1次, 参数;
        else if (task.TaskType == 18)
        {
            // The first five digits are the scene id and the first digit is the scene type, so
            // Param 100235 gives id 10023 and type 1. Substring throws if Param has fewer than
            // five digits.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str.Substring(0, 5));
            int sceneType = int.Parse(str.Substring(0, 1));
            int lastId = 0;
            if (int.Parse(str) == 1)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (int.Parse(str) == 2)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }

            if (sceneId > lastId && lastId > 0)
            {
                UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                // Common scenes open the chooser directly, closing this page first, once the count
                // reaches sceneId - 10000. Other types go through GetEliteSceneList.
                int sceneCount = mSceneMgr.GetSceneCount(sceneType);
                if (sceneCount >= sceneId - 10000)
                {
                    UIGameObjectPool.Clear();
                    this.Close();
                    JSONObject paramData = new JSONObject();
                    paramData.AddField("sceneId", sceneId);
                    paramData.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                }
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, sceneType));
            }
        }
        //19,PVE精英线任务:挑战精英副本X关任务完成1次, 参数;
        else if (task.TaskType == 19)
        {
            // Param is a scene type alone, and appending 0001 gives the first scene of that type,
            // so Param 2 gives 20001.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str + "0001");
            int sceneType = int.Parse(str);
            // The common type closes this page and opens the chooser, pulling the id down to the
            // last reached scene when it lies beyond it. Other types use GetEliteSceneList.
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                UIGameObjectPool.Clear();
                this.Close();
                int lastId = 0;
                if (int.Parse(str) == 1)
                {
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(str) == 2)
                {
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastId && lastId > 0)
                {
                    sceneId = lastId;
                }
                JSONObject paramData = new JSONObject();
                paramData.AddField("sceneId", sceneId);
                paramData.AddField("sceneType", sceneType);

                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, sceneType));
            }
        }
        //20,公會任務:完成聯盟任務1次, 參數無;
        //24,聯盟RANK:聯盟排行榜頁面最佳排名改善1%任務完成1次, 參數無;
        //26奥义:每完1次奥义任务完成1次, 参数无;
        //28兵魂獲得:每获得1件兵魂任务完成1次, 参数无;
        //29兵魂登入:每获得1件兵魂任务完成1次, 参数无;
        else if (task.TaskType == 20 || task.TaskType == 24 || task.TaskType == 26 || task.TaskType == 28 || task.TaskType == 29)
        {
            // These guild-related types open the guild arena page with no function check.
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildArenaPage).Name), null);
        }
        //22,精英困難副本任務:挑戰精英困難副本X關任務完成1次, 參數;                
        else if (task.TaskType == 22)
        {
            // Uses the same derivation as type 19, but always goes through GetEliteSceneList.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str + "0001");
            int sceneType = int.Parse(str);
            StartCoroutine(GetEliteSceneList(sceneId, sceneType));
        }
        //32,聯盟商店任務:聯盟商店購買X次任務完成1次, 參數;   
        else if (task.TaskType == 32)
        {
            // Two gates apply in order: the guild shop function must be open, then the player must
            // have a guild ID other than 0.
            if (!UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_GUILDSHOP))
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_GUILDSHOP));
                return;
            }
            if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK"));
                return;
            }
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildShopPage).Name), null);
        }
        //33宝石精炼 -- 7天任务跳转宝石精炼
        //34宝石合成 -- 7天任务跳转宝石精炼【可能会改跳转目标】
        else if (task.TaskType == 33 || task.TaskType == 34)
        {
            // 宝石功能判断
            if (UIManager.Instance.CheckFunction(FunctionID.Gem))
            {
                // Pages reached this way clear the UI object pool and close this page before the
                // target opens.
                UIGameObjectPool.Clear();
                Close();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGemListPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
            }
        }
        //49愿灵挑战, 48愿灵提炼
        else if (task.TaskType == 49 || task.TaskType == 48)
        {
            // 愿灵功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_WISH_SPRITE_CHALLENGE))
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject paramData = new JSONObject();
                // The wish sprite page is opened with an empty JSON object rather than null.
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWishSpriteBasePage).Name), paramData);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //38交易所交易-- 7天任务跳转灵脉兑换
        else if (task.TaskType == 38)
        {
            // 灵脉兑换功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_LINGMAI_EXCHANGE))
            {
                UIGameObjectPool.Clear();
                Close();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UILingmaiExchangePage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_TRADE_NOT_OPEN"));
            }
        }
        //---------  第二次需求 2015年11月 --begin-----------
        //41 海上戰場
        else if (task.TaskType == 41)
        {
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_SEABATTERFIELD))
            {
                // Types 41, 50 and 51 all lead to the same island page behind the same sea
                // battlefield gate.
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(TreasurePlayIslandUIPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_SEABATTERFIELD));
            }
        }
        //42, 世界探險
        //62, 世界探险限定版
        else if (task.TaskType == 42 || task.TaskType == 62)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.WorldExplore))
            {
		        // World explore data has to be fetched first, so the page opens from the
		        // GetDailyPlaying coroutine rather than directly.
		        StartCoroutine(GetDailyPlaying(FunctionID.WorldExplore));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.WorldExplore));
            }
        }
        //46, 海贼退治
        else if (task.TaskType == 46)
        {
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_PIRATE_ATTACK))
            {
                // Types 46 and 53 share the pirate attack gate and coroutine branch.
                StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
        }
        //---------  第二次需求 2015年11月 --end-------------

        //47船員招募
        else if (task.TaskType == 47)
        {
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                // Types 47 and 56 to 58 open the treasure ship page behind the oversea summon
                // gate.
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //50造物工坊
        else if (task.TaskType == 50)
        {
            // 出海功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_SEABATTERFIELD))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(TreasurePlayIslandUIPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_SEABATTERFIELD));
            }
        }
        //51化学置换
        else if (task.TaskType == 51)
        {
            // 出海功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_SEABATTERFIELD))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(TreasurePlayIslandUIPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_SEABATTERFIELD));
            }
        }
        //52Rank提升 -- 7天任务跳转聯盟RANK
        else if (task.TaskType == 52)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIPvpArenaPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
            }
        }
        //53贵金属挑战
        else if (task.TaskType == 53)
        {
            // 出海功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_PIRATE_ATTACK))
            {
                StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
        }
        //54开启愿灵池 -- 7天任务跳转愿灵挑战
        else if (task.TaskType == 54)
        {
            // 愿灵功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_WISH_SPRITE_CHALLENGE))
            {
                UIGameObjectPool.Clear();
                Close();
                JSONObject paramData = new JSONObject();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWishSpriteBasePage).Name), paramData);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //55愿灵挑战 -- 7天任务跳转愿灵挑战
        else if (task.TaskType == 55)
        {
            // 愿灵功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_WISH_SPRITE_CHALLENGE))
            {
                UIGameObjectPool.Clear();
                Close();
                JSONObject paramData = new JSONObject();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWishSpriteBasePage).Name), paramData);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //56活动首抽 -- 7天任务跳转出海召唤
        else if (task.TaskType == 56)
        {
            // 出海召唤功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //57限时召唤 -- 7天任务跳转出海召唤
        else if (task.TaskType == 57)
        {
            // 出海召唤功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //58寻求抽卡 -- 7天任务跳转出海召唤
        else if (task.TaskType == 58)
        {
            // 出海召唤功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //59,公會離職:解散再加入聯盟任務完成1次, 參數無;
        //60,公會邀請:加入聯盟任務完成1次, 參數無;
        else if (task.TaskType == 59 || task.TaskType == 60)
        {
            // Both types open the guild hall page with no function check.
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildHallPage).Name), null);
        }
        else
        {
            // Task types not matched above clear the UI object pool and only close this page.
            UIGameObjectPool.Clear();

            Close();
        }
    }

    /// <summary>
    /// Jump for a guild task row. It branches identically to OnClickJumpPersonalTask on every
    /// listed TaskType, reading the parameter as a GuildHonourTaskItem instead. A change to one
    /// table therefore needs the same change in the other to keep the two tabs consistent.
    /// </summary>
    private void OnClickJumpGuildTask(object param)
    {
        GuildHonourTaskItem task = param as GuildHonourTaskItem;
        if (null == task)
        {
            return;
        }
        //任务类型
        //1,章節任務:每通關1次自己或聯盟成員通過主線任務完成1次, 參數無;
        if (task.TaskType == 1 || task.TaskType == 14)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWorldMapPage).Name), null);
        }
        //2,酒馆任務:每完成1次招募或提升最高累積招募次數會增加招募兵魂的任務完成1次, 參數無;
        //6,兵魂強化:每完成1次兵魂升級任務完成1次, 參數無;
        //13,人物招募:每完成1次人物招募任務完成1次, 參數無;
        //21,人物升階:每完成1次人物升階任務完成1次, 參數無;
        else if (task.TaskType == 2 || task.TaskType == 6 || task.TaskType == 13 || task.TaskType == 21 || task.TaskType == 23 || task.TaskType == 27)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITavernPage).Name), null);
        }
        //3,NormalLostFlourish:每击败1次指定普通(参数)必出愿灵型怪物任务完成1次, 参数;
        //7,EliteLostFlourish:每击败1次指定精英(参数)必出愿灵型怪物任务完成1次, 參數;
        else if (task.TaskType == 3 || task.TaskType == 7)
        {
            // Param 10023 gives scene type 1 and scene id 10023, and the reach check needs a type
            // 1 count of at least 23.
            string str;
            str = task.Param.ToString();
            int sceneType = int.Parse(str.Substring(0, 1));
            int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(sceneType);
            if (sceneCount >= int.Parse(str) - 10000)
            {
                int sceneId = int.Parse(str);
                // lastId 0 leaves the locked check below inactive.
                int lastId = 0;
                if (sceneType == SceneData.SCENE_TYPE_COMMON)
                {
                    lastId = mSceneMgr.GetLastSceneID();
                }
                else if (sceneType == SceneData.SCENE_TYPE_ELITE)
                {
                    lastId = mSceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastId && lastId > 0)
                {
                    UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                    if (unLockItem != null)
                    {
                        UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                    }
                }
                else
                {
                    JSONObject paramData = new JSONObject();
                    paramData.AddField("sceneId", sceneId);
                    paramData.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //10,NormalPvE:挑战指定普通(参数)副本任务完成1次, 参数;
        else if (task.TaskType == 10)
        {
            // The scene id and type come from Param as for types 3 and 7; reachable scenes are
            // checked by GetEliteSceneList.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str);
            int sceneType = int.Parse(str.Substring(0, 1));
            int lastId = 0;
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (sceneType == SceneData.SCENE_TYPE_ELITE)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }
            if (sceneId > lastId && lastId > 0)
            {
                UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, sceneType));
            }
        }
        //11,DailyExpense:玩家創建經驗召喚陣(參數), 並進入召喚64次任務完成1次, 參數;                
        //39經驗召喚陣-熔火：玩家創建經驗召喚陣(參數封印魔法陣(circleMagicCircle_exp_hard))，並進入召喚64次任務完成1次，參數為封印カード編號
        else if (task.TaskType == 11 || task.TaskType == 39)
        {
            string str;
            str = task.Param.ToString();
            // Params 1 and 2 are scene types. Other values are matched against the exp and gold
            // resource play types, and anything else does nothing.
            if (int.Parse(str) != 1 && int.Parse(str) != 2)
            {
                if (int.Parse(str) == (int)eDailyPlayType.eSceneType_ExpResource)
                {
                    if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_EXP_SUMMON))
                    {
                        StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_EXP_SUMMON));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_EXP_SUMMON));
                    }
                }
                else if (int.Parse(str) == (int)eDailyPlayType.eSceneType_GoldResource)
                {
                    if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_GOLD_SUMMON))
                    {
                        StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_GOLD_SUMMON));
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_GOLD_SUMMON));
                    }
                }
            }
            else
            {
                int sceneCount = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneCount(int.Parse(str));
                int sceneId = 10000 + sceneCount;
                int lastId = 0;
                if (int.Parse(str) == 1)
                {
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(str) == 2)
                {
                    // The elite type returns after the unlock message when the elite dungeon
                    // function is closed.
                    if (!UIManager.Instance.CheckFunction(FunctionID.EliteDungeon))
                    {
                        UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.EliteDungeon));
                        return;
                    }
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastId && lastId > 0)
                {
                    sceneId = lastId;
                }
                // The chooser is opened with lastId as the scene id and the Param as the scene
                // type.
                JSONObject paramData = new JSONObject();
                paramData.AddField("sceneId", lastId);
                paramData.AddField("sceneType", int.Parse(str));
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
            }
        }
        //12,PvP:進入競技場挑戰任務完成1次, 參數無;
        //30三場PVP: 使用競技場功能任務完成1次, 參數無;
        else if (task.TaskType == 12 || task.TaskType == 30)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIPvpArenaPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
            }
        }
        //15,商品購買:進入商店頁面並購買1次商品任務完成1次, 參數無;
        else if (task.TaskType == 15)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Shop))
            {
                JSONObject param1 = new JSONObject();
                param1.AddField("shopType", (int)EShopType.NORMAL); //默认首页是{id=1,name="每日",shopids = {10005,10006,10007,10008,10009,10010}}，可购10005-10010
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UINewShopPage).Name), param1);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Shop));
            }
        }
        //17,商品購買:進入商店頁面並購買體力任務完成1次, 參數無;
        else if (task.TaskType == 17)
        {
            // 购买体力任务--- 10007
            // 购买购货币任务--- 10008
            if (task.Param == 1)
            {
                UITipsMgr.Instance.ShowBuyGoldDlg();
            }
            else
            {
                UITipsMgr.Instance.ShowBuyStaminaDlg();
            }
        }
        //18,PVE主线任务:挑战普通任务完成X关任务完成1次, 参数;
        else if (task.TaskType == 18)
        {
            // Param 100235 gives scene id 10023 and type 1. Fewer than five digits makes Substring
            // throw.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str.Substring(0, 5));
            int sceneType = int.Parse(str.Substring(0, 1));
            int lastId = 0;
            if (int.Parse(str) == 1)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
            }
            else if (int.Parse(str) == 2)
            {
                lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
            }

            if (sceneId > lastId && lastId > 0)
            {
                UnLockItem unLockItem = UnLockData.Instance.GetUnLockItemBySceneID(sceneId);
                if (unLockItem != null)
                {
                    UIManager.Instance.MessagePopUp(unLockItem.GetEnterDes());
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_LOCKED_COPY"));
                }
            }
            else if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                // A reached common scene closes this page and opens the chooser; a scene not
                // reached shows the locked message.
                int sceneCount = mSceneMgr.GetSceneCount(sceneType);
                if (sceneCount >= sceneId - 10000)
                {
                    UIGameObjectPool.Clear();
                    this.Close();
                    JSONObject paramData = new JSONObject();
                    paramData.AddField("sceneId", sceneId);
                    paramData.AddField("sceneType", sceneType);
                    UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
                }
                else
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
                }
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, sceneType));
            }
        }
        //19,PVE精英线任务:挑战精英副本X关任务完成1次, 参数;
        else if (task.TaskType == 19)
        {
            // Param 1 gives scene id 10001 and type 1; Param 2 gives 20001 and type 2.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str + "0001");
            int sceneType = int.Parse(str);
            // Only the common type closes this page here. Other types are left to
            // GetEliteSceneList, which closes the page itself on success.
            if (sceneType == SceneData.SCENE_TYPE_COMMON)
            {
                UIGameObjectPool.Clear();
                this.Close();
                int lastId = 0;
                if (int.Parse(str) == 1)
                {
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastSceneID();
                }
                else if (int.Parse(str) == 2)
                {
                    lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                }
                if (sceneId > lastId && lastId > 0)
                {
                    sceneId = lastId;
                }
                JSONObject paramData = new JSONObject();
                paramData.AddField("sceneId", sceneId);
                paramData.AddField("sceneType", sceneType);
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), paramData);
            }
            else
            {
                StartCoroutine(GetEliteSceneList(sceneId, sceneType));
            }
        }
        //20,公會任務:完成聯盟任務1次, 參數無;
        //24,聯盟RANK:聯盟排行榜頁面最佳排名改善1%任務完成1次, 參數無;
        //26奥义:每完1次奥义任务完成1次, 参数无;
        //28兵魂獲得:每获得1件兵魂任务完成1次, 参数无;
        //29兵魂登入:每获得1件兵魂任务完成1次, 参数无;
        else if (task.TaskType == 20 || task.TaskType == 24 || task.TaskType == 26 || task.TaskType == 28 || task.TaskType == 29)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildArenaPage).Name), null);
        }
        //22,精英困難副本任務:挑戰精英困難副本X關任務完成1次, 參數;                
        else if (task.TaskType == 22)
        {
            // Always routed through GetEliteSceneList with the first scene of the Param's type.
            string str;
            str = task.Param.ToString();
            int sceneId = int.Parse(str + "0001");
            int sceneType = int.Parse(str);
            StartCoroutine(GetEliteSceneList(sceneId, sceneType));
        }
        //32,聯盟商店任務:聯盟商店購買X次任務完成1次, 參數;   
        else if (task.TaskType == 32)
        {
            // The guild shop needs its function open and a guild ID other than 0, checked in that
            // order.
            if (!UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_GUILDSHOP))
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_GUILDSHOP));
                return;
            }
            if (GameMgr.Instance.LocalPlayerInfo.GuildID == 0)
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_GUILD_UNLOCK"));
                return;
            }
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildShopPage).Name), null);
        }
        //33宝石精炼 -- 7天任务跳转宝石精炼
        //34宝石合成 -- 7天任务跳转宝石精炼【可能会改跳转目标】
        else if (task.TaskType == 33 || task.TaskType == 34)
        {
            // 宝石功能判断
            if (UIManager.Instance.CheckFunction(FunctionID.Gem))
            {
                // Clearing the pool and closing this page comes before the gem page opens.
                UIGameObjectPool.Clear();
                Close();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGemListPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_GEM_NOT_OPEN"));
            }
        }
        //49愿灵挑战, 48愿灵提炼
        else if (task.TaskType == 49 || task.TaskType == 48)
        {
            // 愿灵功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_WISH_SPRITE_CHALLENGE))
            {
                UIGameObjectPool.Clear();
                this.Close();
                JSONObject paramData = new JSONObject();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWishSpriteBasePage).Name), paramData);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //38交易所交易-- 7天任务跳转灵脉兑换
        else if (task.TaskType == 38)
        {
            // 灵脉兑换功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_LINGMAI_EXCHANGE))
            {
                UIGameObjectPool.Clear();
                Close();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UILingmaiExchangePage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEVEN_TASK_TRADE_NOT_OPEN"));
            }
        }
        //---------  第二次需求 2015年11月 --begin-----------
        //41 海上戰場
        else if (task.TaskType == 41)
        {
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_SEABATTERFIELD))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(TreasurePlayIslandUIPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_SEABATTERFIELD));
            }
        }
        //42, 世界探險
        //62, 世界探险限定版
        else if (task.TaskType == 42 || task.TaskType == 62)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.WorldExplore))
            {
                // World explore opens only after GetDailyPlaying has its explore count.
                StartCoroutine(GetDailyPlaying(FunctionID.WorldExplore));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionID.WorldExplore));
            }
        }
        //46, 海贼退治
        else if (task.TaskType == 46)
        {
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_PIRATE_ATTACK))
            {
                StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
        }
        //---------  第二次需求 2015年11月 --end-------------

        //47船員招募
        else if (task.TaskType == 47)
        {
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //50造物工坊
        else if (task.TaskType == 50)
        {
            // 出海功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_SEABATTERFIELD))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(TreasurePlayIslandUIPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_SEABATTERFIELD));
            }
        }
        //51化学置换
        else if (task.TaskType == 51)
        {
            // 出海功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_SEABATTERFIELD))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(TreasurePlayIslandUIPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_SEABATTERFIELD));
            }
        }
        //52Rank提升 -- 7天任务跳转聯盟RANK
        else if (task.TaskType == 52)
        {
            if (UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIPvpArenaPage).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(mLocal.FunctionOpen.FunctionSpecUnLockDes(FunctionID.Arena));
            }
        }
        //53贵金属挑战
        else if (task.TaskType == 53)
        {
            // 出海功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_PIRATE_ATTACK))
            {
                StartCoroutine(GetDailyPlaying(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_PIRATE_ATTACK));
            }
        }
        //54开启愿灵池 -- 7天任务跳转愿灵挑战
        else if (task.TaskType == 54)
        {
            // 愿灵功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_WISH_SPRITE_CHALLENGE))
            {
                UIGameObjectPool.Clear();
                Close();
                JSONObject paramData = new JSONObject();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWishSpriteBasePage).Name), paramData);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //55愿灵挑战 -- 7天任务跳转愿灵挑战
        else if (task.TaskType == 55)
        {
            // 愿灵功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_WISH_SPRITE_CHALLENGE))
            {
                UIGameObjectPool.Clear();
                Close();
                JSONObject paramData = new JSONObject();
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWishSpriteBasePage).Name), paramData);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        //56活动首抽 -- 7天任务跳转出海召唤
        else if (task.TaskType == 56)
        {
            // 出海召唤功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //57限时召唤 -- 7天任务跳转出海召唤
        else if (task.TaskType == 57)
        {
            // 出海召唤功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //58寻求抽卡 -- 7天任务跳转出海召唤
        else if (task.TaskType == 58)
        {
            // 出海召唤功能判断
            if (UIManager.Instance.CheckFunction(FunctionOpenDefine.ID_OVERSEA_SUMMON))
            {
                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UITreasureShipGame).Name), null);
            }
            else
            {
                UIManager.Instance.MessagePopUp(GameMgr.Instance.LocalPlayerInfo.FunctionOpen.FunctionSpecUnLockDes(FunctionOpenDefine.ID_OVERSEA_SUMMON));
            }
        }
        //59,公會離職:解散再加入聯盟任務完成1次, 參數無;
        //60,公會邀請:加入聯盟任務完成1次, 參數無;
        else if (task.TaskType == 59 || task.TaskType == 60)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildHallPage).Name), null);
        }
        else
        {
            // Unlisted types clear the UI object pool and close the page.
            UIGameObjectPool.Clear();

            Close();
        }
    }

    /// <summary>
    /// Coroutine that waits until the elite scene list is known, requesting it if needed, then
    /// decides whether the target scene is open. It waits for the elite list whatever sceneType it
    /// is given.
    /// </summary>
    private IEnumerator GetEliteSceneList(int sceneID, int sceneType)
    {
        if (!mSceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE))
        {
            mSceneMgr.RequestSceneList(SceneData.SCENE_TYPE_ELITE);
        }

        // yield return 1 waits one frame, so this polls once per frame until the scene manager
        // reports the list.
        while (!(mSceneMgr.IsGotSceneList(SceneData.SCENE_TYPE_ELITE)))
            yield return 1;

        int scenecount = mSceneMgr.GetSceneCount(sceneType);
        // A count of 0 for the type shows the elite-not-open message. A count below sceneID -
        // 10000 shows the locked message instead.
        if (scenecount != 0)
        {
            if (scenecount >= sceneID - 10000)
            {
                // On success the page closes before the chooser opens. The code after Close still
                // runs because nothing yields in between.
                UIGameObjectPool.Clear();
                this.Close();

                //覆盖sceneID
                int lastId = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetLastEliteSceneID();
                // sceneID is pulled down to the last elite scene reached when it lies beyond it
                // and that id is positive.
                if (sceneID > lastId && lastId > 0)
                {
                    sceneID = lastId;
                }

                JSONObject param = new JSONObject();

                param.AddField("sceneId", sceneID);
                param.AddField("sceneType", sceneType);

                UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIDungeonChoosePage).Name), param);
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DUNGEONCHOOSE_LOCKED"));
            }
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_TASK_NOT_OPEN_ELITE"));
        }

        yield return 1;
    }

    /// <summary>
    /// Coroutine that loads the data a daily play page needs and then opens it. Each branch
    /// requests its data, polls once per frame until the data flag is set, and opens the page. A
    /// functionID that matches no branch ends without opening anything.
    /// </summary>
    private IEnumerator GetDailyPlaying(int functionID)
    {
        if (functionID == (int)eOpenFunction.WORLD_EXPLORE)
        {
            // World explore counts are requested on every call, not just the first, before waiting
            // on GetExploreCount.
            WorldExploreData.Instance.RequestWorldExploreCount(false);

            while (!(WorldExploreData.Instance.GetExploreCount))
                yield return 1;
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIWorldExplore).Name), null);
        }
        else if (functionID == (int)eOpenFunction.PIRATE_ATTACK)
        {
            // Sea battle data is requested only when it is not already held.
            if (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                SeaBattleManager.Instance.RequestRefresh();
            }
            while (!SeaBattleManager.Instance.HasGetDataFromServer)
            {
                yield return 1;
            }

            

            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UISeaBattleActivity).Name), null);
		}
        else if (functionID == (int)eOpenFunction.GOLD_SUMMON)
        {
            GoldResourceSceneData goldResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GoldResourceScene;
            if (!goldResourceData.IsGetRestCount)
            {
                goldResourceData.RequestGetGoldResourceRestCount();
            }
            while (!goldResourceData.IsGetRestCount)
                yield return 1;

            // The gold and exp branches open the same resource dungeon page and tell it which one
            // through the sceneType field.
            JSONObject param = new JSONObject();
            param.AddField("sceneType", (int)eDailyPlayType.eSceneType_GoldResource);
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIResourceDungeonPage).Name), param);
        }
        else if (functionID == (int)eOpenFunction.EXP_SUMMON)
        {
            ExpResourceSceneData expResourceData = GameMgr.Instance.LocalPlayerInfo.SceneMgr.ExpResourceScene;
            if (!expResourceData.IsGetRestCount)
            {
                expResourceData.RequestGetExpResourceRestCount();
            }
            while (!expResourceData.IsGetRestCount)
                yield return 1;

            JSONObject param = new JSONObject();
            param.AddField("sceneType", (int)eDailyPlayType.eSceneType_ExpResource);
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIResourceDungeonPage).Name), param);
        }
    }

    /// <summary>
    /// Box click. State 0 opens the box reward page over this one, with overlap set, the box id and
    /// the table its contents come from. State 1 requests the reward from the server and shows a
    /// spinner when the call returns 0. State 2 shows the already-opened notice, and other states
    /// do nothing.
    /// </summary>
    private void OnClickGetGuildTaskBoxReward(object param)
    {
        BoxData box = param as BoxData;
        if (0 == box.State)
        {
            JSONObject paramData = new JSONObject();
            paramData.AddField("overlap", true);
            paramData.AddField("title", KeywordsMgr.T("MSG_BOX_REWORD"));
            paramData.AddField("boxId", box.ID);
            paramData.AddField("tableName", "alliance_honor_public_task_score_box");
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIBoxRewordPage).Name), paramData);
        }
        else if (1 == box.State)
        {
            var ret = mCurGuild.RequestAllianceReceiveBoxReward(box.ID);
            if (0 == ret)
            {
                this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else if (2 == box.State)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("ADVENTURE_NOTICE_HAD_OPEONING_SCENE_BOX"));
        }
    }

    /// <summary>
    /// Clears the spinner and, when the event data (the server result code) is 0, opens the member
    /// honour page.
    /// </summary>
    private void OnHonorLeveUp(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        if (0 == (int)evt.Data)
        {
            UIManager.Instance.OpenPage(UIManager.ParseUIPageName(typeof(UIGuildMemberHonourPage).Name), null);
        }
    }

    /// <summary>
    /// Refresh handler for the personal list; the spinner is cleared whatever the result. On code 0
    /// the list is marked loaded, the personal tab filled, which also makes it the visible group,
    /// and its red point registered again. Any other code goes to the server error handler.
    /// </summary>
    private void OnFreshPersonalTask(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        if (0 == (int)evt.Data)
        {
            this.mIsGetPersonalTaskList = true;

            this.FillPersonalTaskPart();


            //显示红点
            GameObject tabGo = this.FindElementGo(this.mRoot, "GrpTap/Tab" + TabPersonal);
            RedPointMgr.Instance.AddRedPoint(tabGo, FindElement<RectTransform>(tabGo, "Background"), ERedPointIDs.ERD_GUILD_TASK_TAB, TabPersonal);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Refresh handler for the guild dungeon list. It clears the spinner, and on code 0 marks the
    /// list loaded, fills and shows the dungeon tab and re-registers its red point. Other codes are
    /// reported as server errors.
    /// </summary>
    private void OnFreshGuildDungeonTask(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        if (0 == (int)evt.Data)
        {
            this.mIsGetGuildDungeonTaskList = true;

            this.FillGuildDungeonTaskPart();


            //显示红点
            GameObject tabGo = this.FindElementGo(this.mRoot, "GrpTap/Tab" + TabGuildDungeon);
            RedPointMgr.Instance.AddRedPoint(tabGo, FindElement<RectTransform>(tabGo, "Background"), ERedPointIDs.ERD_GUILD_TASK_TAB, TabGuildDungeon);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Refresh handler for the guild list, following the same pattern. On success it fills the
    /// boxes, effort bar and list through FillGuildTaskPart.
    /// </summary>
    private void OnFreshGuildTask(CoreEvent evt)
    {
        UIManager.Instance.CleanAnimLoading(this.mAnimActionId);
        if (0 == (int)evt.Data)
        {
            this.mIsGetGuildTaskList = true;

            FillGuildTaskPart();

            GameObject tabGo = this.FindElementGo(this.mRoot, "GrpTap/Tab" + TabGuild);
            RedPointMgr.Instance.AddRedPoint(tabGo, FindElement<RectTransform>(tabGo, "Background"), ERedPointIDs.ERD_GUILD_TASK_TAB, TabGuild);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// ReGetInfo requests the current tab again, exactly as Show does.
    /// </summary>
    private void OnReGetInfoEvt(CoreEvent evt)
    {
        ReGetTaskInfo();
    }

    /// <summary>
    /// Requests the current tab's list and marks the other two as not loaded, so switching to them
    /// later fetches them again rather than showing older data. The current tab's flag is set when
    /// its refresh event arrives.
    /// </summary>
    private void ReGetTaskInfo()
    {
        if (mTabType == TabPersonal)
        {
            mIsGetGuildTaskList = false;
            mIsGetGuildDungeonTaskList = false;

            var ret = this.mCurGuild.RequestAllianceHonourDailyTaskList();
            if (0 == ret)
            {
                this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else if (mTabType == TabGuild)
        {
            mIsGetPersonalTaskList = false;
            mIsGetGuildDungeonTaskList = false;

            var ret = this.mCurGuild.RequestAllianceHonourPublicTaskList();
            if (0 == ret)
            {
                this.mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else
        {
            mIsGetGuildTaskList = false;
            mIsGetPersonalTaskList = false;

            var ret = mCurGuild.RequestAllianceDungeonTaskList();
            if (0 == ret)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }
}
