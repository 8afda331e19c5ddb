/*
 * Lets the player pick a port and one of its difficulty tasks for the cross-server raid, and opens
 * the team, rank and report pages. Initialization builds one toggle tab per port from the
 * manager's port array, greys out closed ports and turns on the first open one. OnToggleChanged
 * records the selected index in mCurIndex, and FillPortTasks binds that port's difficulty list to
 * a recycled scroll rect whose rows are drawn by OnUpdateTaskCellData. A row's go button stores
 * the difficulty on the manager and calls into Lua to switch to the freight map. When a current
 * ship exists, a reward request is sent, and its reply event refills the task list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using LuaInterface;

/// <summary>
/// 跨服突袭难度选择界面
/// </summary>
public class UICrossServiceResourceDifficultyPage : UIBasePage
{
    private GameObject mRoot = null;               // 根节点
    private GameObject mBottomGo;                    // 底部节点
    private GameObject mMidGo;                      // 中间主节点

    private CrossServiceResourceData mResourceMgr;   // 联合开采数据管理
    /// <summary>
    /// Taken from the manager once at initialization; tab names tab0, tab1, ... follow the indices
    /// of this array.
    /// </summary>
    private ResourcePortItem[] mAllPort;  // 港口列表
    private LoopVerticalScrollRect mTaskListScrollRect;             // 难度列表滚动条
    /// <summary>
    /// The selected port's difficulty list; the scroll rect's row count and cell callback both read
    /// it.
    /// </summary>
    private List<ResourceDifficultyItem> mTaskList;     // 难度列表
    /// <summary>
    /// Loaded once and applied to the icons of closed ports so that they draw greyed out.
    /// </summary>
    private Material mGreyMaterial;    // 一个灰白材质Material
    /// <summary>
    /// Holds -1 until an open port's tab is turned on. OnToggleChanged compares against it to skip
    /// repeated events, and FillPortTasks, OnUpdateTaskCellData and OnGoToSailing index mAllPort
    /// with it.
    /// </summary>
    private int mCurIndex = -1;        // 当前选中的港口索引

    //new
    public static UIBasePage Creator()
    {
        // Adds the page to the UI root and configures it like the other raid pages: full show on
        // open, direct close, loaded from its asset bundle entry, kept on top and disposed
        // automatically.
        UICrossServiceResourceDifficultyPage page = UIManager.Instance.UIRoot.AddComponent<UICrossServiceResourceDifficultyPage>();
        page.PageID = UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_CHOOSE_DIFFICULTY;
        page.PageAnimInType = UIAnimInType.ANIM_IN_FULLY_SHOW;
        page.PageAnimOutType = UIAnimOutType.ANIM_OUT_DIRECTLY;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/resource:CrossServiceResourceDifficultyUIPage" };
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
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_REWARD, OnGetReward);

        //Root
        mRoot = FindElementGo("CrossServiceResourceDifficultyUIPage");
        mResourceMgr = GameMgr.Instance.LocalPlayerInfo.CrossServiceResourceMgr;
        mAllPort = mResourceMgr.Ports;

        mGreyMaterial = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");   // 加载灰白Material

        // 顶部菜单
        GameObject topMenuGo = FindElementGo(mRoot, "TopMenu");
        InitAutoRefreshTopMenu(topMenuGo);

        mBottomGo = FindElementGo(mRoot, "Bottom");
        //组队
        Button btnTeam = this.FindElement<Button>(mBottomGo, "BtnTeam");
        AddButtonEventListener(btnTeam, OnClickTeam);

        //排行榜
        Button btnRank = this.FindElement<Button>(mBottomGo, "BtnRank");
        AddButtonEventListener(btnRank, OnClickRank);

        //战报
        Button btnReport = this.FindElement<Button>(mBottomGo, "BtnReport");
        AddButtonEventListener(btnReport, OnClickReport);

        mMidGo = FindElementGo(mRoot, "Mid");
        //去掠夺
        Button btnGoRob = this.FindElement<Button>(mMidGo, "BtnRob");
        AddButtonEventListener(btnGoRob, OnClickGoRob);

        //任务列表
        GameObject maskGo = FindElementGo(mMidGo, "Mask");
        //任务列表Item
        GameObject taskItemGo = FindElementGo(mMidGo, "TaskItem");
        DisActiveGo(taskItemGo);
        if (maskGo != null) {
            mTaskListScrollRect = maskGo.GetComponent<LoopVerticalScrollRect>();
            mTaskListScrollRect.CellCallback = OnUpdateTaskCellData;
        }
        // Both the template under Mid and any TaskItem under Mask are hidden, so visible rows come
        // only from the scroll rect callback.
        DisActiveGo(FindElementGo(maskGo, "TaskItem"));

        //港口状态
        GameObject gridGo = FindElementGo(mMidGo, "Masktab/GrpTab");
        GameObject gridItemGo = FindElementGo(gridGo, "tab0");
        // The default tab is the first open port; if no port is open it stays 0.
        int initialIndex = 0;
        for (int i = 0; i < mAllPort.Length; i++)
        {
            if (mAllPort[i].IsOpen == true)
            {
                initialIndex = i;
                break;
            }
        }
        //港口列表
        for (int i = 0; i < mAllPort.Length; i++)
        {
            ResourcePortItem portInfo = mAllPort[i];
            if (portInfo == null)
            {
                continue;
            }
            //Item
            GameObject itemGo = FindElementGo(gridGo, "tab" + i);
            if (itemGo == null)
            {
                itemGo = Instantiate(gridItemGo);
                itemGo.name = "tab" + i;
                itemGo.transform.SetParent(gridGo.transform);
                itemGo.transform.localScale = gridItemGo.transform.localScale;
            }
            ActiveGo(itemGo);
            //港口名
            Text label = this.FindElement<Text>(itemGo, "Checkmark/LblUp");
            FillText(label, portInfo.PortName);
            label = this.FindElement<Text>(itemGo, "LblDown");
            FillText(label, portInfo.PortName);
            //港口Icon
            Image icon = this.FindElement<Image>(itemGo, "Image");
            FillImage(icon, "ui/comm/herolib", portInfo.PortIcon);
            RectTransform rt = icon.GetComponent<RectTransform>();
            // Each icon is resized to its sprite's own rectangle.
            rt.sizeDelta = new Vector2(icon.sprite.rect.size.x, icon.sprite.rect.size.y);
            icon = this.FindElement<Image>(itemGo, "Checkmark/Image");
            FillImage(icon, "ui/comm/herolib", portInfo.PortIcon);
            rt = icon.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(icon.sprite.rect.size.x, icon.sprite.rect.size.y);

            //开启时间
            label = this.FindElement<Text>(itemGo, "LblOpenTime");
            string strTime = string.Empty;
            // Builds the open-day text. For example, OpenDay [1, 3] gives the WEEK_1 text, a
            // comma, the WEEK_3 text, then the open suffix; an empty list leaves the text empty.
            for (int j = 0; j < portInfo.OpenDay.Count; j++)
            {
                strTime += KeywordsMgr.T("MSG_RESOURCE_WEEK_" + portInfo.OpenDay[j]);
                if (j != (portInfo.OpenDay.Count - 1))
                {
                    strTime += ",";
                } else
                {
                    strTime += KeywordsMgr.T("MSG_RESOURCE_OPEN");
                }
            }
            FillText(label, strTime);

            Image imgBg = FindElement<Image>(itemGo, "Background");
            Image imgMask = FindElement<Image>(itemGo, "Image");
            //是否开启
            if (mAllPort[i].IsOpen)
            {
                FillImage(imgBg, "res/atlas_newcommon", "Activity_btn_off");
                imgMask.material = null;
            } else
            {
                FillImage(imgBg, "res/atlas_newcommon", "Activity_btn_hui");
                imgMask.material = mGreyMaterial;
            }

            //按钮
            if (itemGo != null)
            {
                Toggle tog = itemGo.GetComponent<Toggle>();
                // The loop variable is copied because every lambda in a C# for loop shares the
                // same i; without the copy, all tabs would pass the final index.
                int curIndex = i;
                AddToggleEventListener(tog, (IsOn) => { OnToggleChanged(IsOn, curIndex); });
                //设置默认的选项
                if (i == initialIndex)
                {
                    // Turning on the default tab is what first selects a port, because mCurIndex
                    // is set only in OnToggleChanged.
                    tog.isOn = true;
                } else {
                    tog.isOn = false;
                }
            }
        }
        GameObject tabEndGo = FindElementGo(gridGo, "tabEnd");
        // tabEnd is moved after every tab, including the newly cloned ones.
        tabEndGo.transform.SetAsLastSibling();

        // Rewards are requested only when a current ship exists. On success a loading popup is
        // shown, and OnGetReward clears it and refills the task list.
        if (mResourceMgr.CurrentShip != null)
        {
            int error = mResourceMgr.RequestGetReward();
            if (error == (int)GameErrorCode.ERROR_CODE_SUCCESS)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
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
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CROSS_SERVICE_RESOURCE_GET_REWARD, OnGetReward);

        mRoot = null;
        mBottomGo = null;
        mMidGo = null;
        mResourceMgr = null;
        mAllPort = null;
        mTaskListScrollRect = null;
        mTaskList = null;
        mGreyMaterial = null;

        // 调用基类的Dispose方法
        base.Dispose();
    }

    // 更新界面显示的接口
    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override int Close(JSONObject parameter)
    {
        if (mTaskListScrollRect != null)
        {
            mTaskListScrollRect.DestroyCells();
        }
        return base.Close(parameter);
    }

    private void OnToggleChanged(bool IsOn, int index)
    {
        // Repeated events for the already selected port do nothing, which also stops the reselect
        // in the closed-port branch from refilling the list.
        if (mCurIndex == index)
        {  //没有要变化的
            return;
        }
        if (mAllPort[index].IsOpen == false)
        { //没有开启的情况
            // Turning on a closed port shows its open days, then moves the selection back to the
            // previous tab if that port is open, or otherwise to the first open port through
            // ResetToggle.
            if (IsOn == true)
            {
                string strTime = string.Empty;
                for (int i = 0; i < mAllPort[index].OpenDay.Count; i++)
                {
                    // Unlike the tab label, each day here gets the open-day prefix: OpenDay [2, 5]
                    // gives prefix + WEEK_2, a comma, prefix + WEEK_5, then the open suffix.
                    strTime += (KeywordsMgr.T("EXPEDITION_BATTLEFIELD_OPEN_DAY") + KeywordsMgr.T("MSG_RESOURCE_WEEK_" + mAllPort[index].OpenDay[i]));
                    if (i != (mAllPort[index].OpenDay.Count - 1))
                    {
                        strTime += ",";
                    } else
                    {
                        strTime += KeywordsMgr.T("MSG_RESOURCE_OPEN");
                    }
                }
                UIManager.Instance.MessagePopUp(strTime);

                //设置toggle为上一个进行状态
                Toggle tog = FindElement<Toggle>(mMidGo, "Masktab/GrpTab/tab" + mCurIndex);
                if (mCurIndex >= 0 && mAllPort[mCurIndex].IsOpen == true)
                {
                    tog.isOn = true;
                } else {
                    ResetToggle();
                }
            }
        }
        else { //开启的情况
            // Only the turn-on event of an open port changes the selection; the turn-off event of
            // the previously selected tab is ignored.
            if (IsOn == true)
            {
                mCurIndex = index;
                FillPortTasks();
            }
        }
    }

    //根据港口填充任务列表
    private void FillPortTasks()
    {
        // Refreshes the bottom labels and rebinds the task list to the current port's
        // difficulties; the scroll rect then draws the rows through OnUpdateTaskCellData.
        ResourcePortItem portInfo = mAllPort[mCurIndex];
        //通用刷新
        Text label = FindElement<Text>(mBottomGo, "LblSailingTime");
        FillText(label, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_PORT_SAILING_TIMES"), portInfo.PortName, portInfo.SailingNum));
        label = FindElement<Text>(mBottomGo, "LblNextSailingTime");
        int nextSailingNum = portInfo.NextSailingNum;
        // A next-sailing count of exactly 9999 empties the label instead of showing the number.
        if (nextSailingNum == 9999)
        {
            FillText(label, string.Empty);
        } else {
            FillText(label, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_PORT_NEXT_SAILING_TIMES"), nextSailingNum));
        }

        mTaskList = mAllPort[mCurIndex].DifficultList;
        // Cells are cleared before the new count is set, so rows of the previous port are not
        // kept.
        mTaskListScrollRect.ClearCells();
        mTaskListScrollRect.totalCount = mTaskList == null ? 0 : mTaskList.Count;
    }

    /// <summary>
    /// Called by the scroll rect for each cell it shows; an index outside the bound list is
    /// ignored, as is any call made before a port is filled.
    /// </summary>
    private void OnUpdateTaskCellData(GameObject taskItemGo, int idx)
    {
        if (mTaskList == null)
        {
            return;
        }

        if (idx < 0 || idx >= mTaskList.Count)
        {
            return;
        }

        taskItemGo.name = "TaskItem" + idx;

        ResourceDifficultyItem difficultyInfo = mTaskList[idx];
        //任务名
        Text label = FindElement<Text>(taskItemGo, "LblName");
        FillText(label, difficultyInfo.Name);

        //难度
        Image img = FindElement<Image>(taskItemGo, "ImgQuality");
        FillImage(img, "res/atlas_shipments", difficultyInfo.QualityName);

        //奖励
        ItemData[] rewardList = difficultyInfo.BaseReward;

        GameObject grpRewardGo = FindElementGo(taskItemGo, "GrpDaily/GridContent");
        // item0 is the clone source for extra reward slots, which are matched by name item0,
        // item1, ... like the port tabs.
        GameObject itemGo = FindElementGo(grpRewardGo, "item0");
        for (int i = 0; i < rewardList.Length; i++)
        {
            ItemData reward = rewardList[i];
            
            GameObject itemEachGo = FindElementGo(grpRewardGo, "item" + i);
            if (itemEachGo == null)
            {
                itemEachGo = Instantiate(itemGo);
                itemEachGo.name = "item" + i;
                itemEachGo.transform.SetParent(grpRewardGo.transform);
                itemEachGo.transform.localScale = itemGo.transform.localScale;
            }
            ActiveGo(itemEachGo);

            img = FindElement<Image>(itemEachGo, "ImgReward");
            UIUtility.FillSpesialIcon(reward.ID, img); ;
            Button btn = img.GetComponent<Button>();
            // If the reward image has no button, one is added and raycastTarget is turned on so
            // the image can be clicked; an existing button is cleared first because cells are
            // reused.
            if (btn == null)
            {
                if (img != null)
                {
                    img.raycastTarget = true;
                    btn = img.gameObject.AddComponent<Button>();
                }
            } else {
                RemoveAllButtonListeners(btn);
            }
            // reward is declared inside the loop, so each lambda keeps its own item ID.
            AddButtonEventListener(btn, (b) => { OnCilckShowItemInfo(b, reward.ID); });
            
            label = FindElement<Text>(itemEachGo, "LblReward");
            FillText(label, "x" + GetNumString(reward.Count));
        }
        //删除多余的
        for (int i = rewardList.Length; i < grpRewardGo.transform.childCount; i++)
        {
            GameObject eachItemGo = FindElementGo(grpRewardGo, "item" + i);
            if (eachItemGo != null)
            {
                DisActiveGo(eachItemGo);
            }
        }

        //解锁条件
        Text lblUnlock = FindElement<Text>(taskItemGo, "LblUnlockCondition");
        Button btnGo = FindElement<Button>(taskItemGo, "BtnGo");

        //这两个控件除非意外都不会为空
        if (lblUnlock != null && btnGo != null) {
            // A task unlocks once the port's sailing count reaches the requirement. With
            // OpenNeedSailingNum 5, a SailingNum of 5 shows the go button, while 3 shows the
            // condition text.
            if (mAllPort[mCurIndex].SailingNum >= difficultyInfo.OpenNeedSailingNum) 
            {
                DisActiveGo(lblUnlock.gameObject);
                ActiveGo(btnGo.gameObject);
                RemoveAllButtonListeners(btnGo);
                AddButtonEventListener(btnGo, OnGoToSailing, idx);
            } else {
                FillText(lblUnlock, string.Format(KeywordsMgr.T("MSG_CROSS_SERVICE_RESOURCE_OPEN_CONDITION"), difficultyInfo.OpenNeedSailingNum));
                ActiveGo(lblUnlock.gameObject);
                DisActiveGo(btnGo.gameObject);
            }
        }
        ActiveGo(taskItemGo); //激活item
    }

    //重置toggle
    private void ResetToggle()
    {
        int initialIndex = 0;
        for (int i = 0; i < mAllPort.Length; i++)
        {
            if (mAllPort[i].IsOpen == true)
            {
                initialIndex = i;
                break;
            }
        }
        for (int i = 0; i < mAllPort.Length; i++)
        {
            Image imgBg = FindElement<Image>(mMidGo, "Masktab/GrpTab/tab" + i + "/Background");
            Image imgFlag = FindElement<Image>(mMidGo, "Masktab/GrpTab/tab" + i + "/Image");
            if (mAllPort[i].IsOpen == true)
            {
                FillImage(imgBg, "res/atlas_newcommon", "Activity_btn_off");
                imgFlag.material = null;
            } else
            {
                FillImage(imgBg, "res/atlas_newcommon", "Activity_btn_hui");
                imgFlag.material = mGreyMaterial;
            }
        }
        Toggle tog = FindElement<Toggle>(mMidGo, "Masktab/GrpTab/tab" + initialIndex);
        tog.isOn = true;
    }

    //前往对应港口航行
    private void OnGoToSailing(object param)
    {
        int index = (int)param;
        //如果港口没开启，跳转回去
        if (mAllPort[mCurIndex].IsOpen == false)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("EXPEDITION_BATTLEFIELD_NO_OPEN"));
            ResetToggle();
            return;
        }
        // The chosen difficulty is stored on the manager before the map switch is requested.
        mResourceMgr.CurrentDifficulty = mTaskList[index];

        // Whether a MainCity object exists in the scene picks the Lua call: GoFreightWorld when it
        // is absent, SwitchFreightMap when it is present. The Lua instance's isMainCity flag picks
        // the map type, and the trailing argument is 1 here but 0 in OnClickGoRob.
        GameObject gameObj = GameObject.Find("MainCity");
        //lua那边是要用公共的MainCity
        LuaTable luaTable = LuaScriptMgr.Instance.GetLuaTable("MainCity");
        luaTable = (LuaTable)luaTable["Instance"];
        if (luaTable != null)
        {
            if (gameObj == null)
            { //如果是跨场景调用，lua这边没有，创建的情况
                //主城
                if ((bool)luaTable["isMainCity"] == true)
                {
                    LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():GoFreightWorld({0},{1})", (int)GLOBAL_MAP_TYPE.TRHEE_MAIN_KING_CITY, 1));
                } else {
                    LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():GoFreightWorld({0},{1})", (int)GLOBAL_MAP_TYPE.TWE_MAIN_KING_CITY, 1));
                }
            } else {
                //主城
                if ((bool)luaTable["isMainCity"] == true)
                {
                    LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchFreightMap({0},{1})", (int)GLOBAL_MAP_TYPE.TRHEE_MAIN_KING_CITY, 1));
                } else {
                    LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchFreightMap({0},{1})", (int)GLOBAL_MAP_TYPE.TWE_MAIN_KING_CITY, 1));
                }
            }
        }
    }

    //组队
    private void OnClickTeam()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
    }

    //战报
    private void OnClickReport()
    {
        // The report page is opened with the overlap flag, as the rank page and the enemy page
        // are.
        JSONObject jsonObj = new JSONObject();
        jsonObj.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_BATTLEFIELD_REPORT, jsonObj);
    }

    //排行榜
    private void OnClickRank()
    {
        JSONObject jsonObj = new JSONObject();
        jsonObj.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CROSS_SERVICE_RESOURCE_SCORE_RANK, jsonObj);
    }

    //去掠夺
    private void OnClickGoRob()
    {
        // Runs the same map switch as OnGoToSailing but with 0 as the trailing argument, and
        // without checking the port or setting a difficulty.
        GameObject gameObj = GameObject.Find("MainCity");
        //lua那边是要用公共的MainCity
        LuaTable luaTable = LuaScriptMgr.Instance.GetLuaTable("MainCity");
        luaTable = (LuaTable)luaTable["Instance"];
        if (luaTable != null)
        {
            if (gameObj == null)
            { //如果是跨场景调用，lua这边没有，创建的情况
                //主城
                if ((bool)luaTable["isMainCity"] == true)
                {
                    LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():GoFreightWorld({0},{1})", (int)GLOBAL_MAP_TYPE.TRHEE_MAIN_KING_CITY, 0));
                } else {
                    LuaScriptMgr.Instance.DoString(string.Format("FreightWorldMgr:GetInstance():GoFreightWorld({0},{1})", (int)GLOBAL_MAP_TYPE.TWE_MAIN_KING_CITY, 0));
                }
            } else {
                //主城
                if ((bool)luaTable["isMainCity"] == true)
                {
                    LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchFreightMap({0},{1})", (int)GLOBAL_MAP_TYPE.TRHEE_MAIN_KING_CITY, 0));
                } else {
                    LuaScriptMgr.Instance.DoString(string.Format("MainScreen.Instance:SwitchFreightMap({0},{1})", (int)GLOBAL_MAP_TYPE.TWE_MAIN_KING_CITY, 0));
                }
            }
        }
    }

    //任务的奖励
    private void OnGetReward(CoreEvent evt)
    {
        // Clears the loading popup, then either refills the selected port's tasks on success or
        // passes the error code to the server error handler.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == (int)GameErrorCode.ERROR_CODE_SUCCESS)
        {
            FillPortTasks();
        }  else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }
}
