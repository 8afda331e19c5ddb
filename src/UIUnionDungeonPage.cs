/*
 * Drives the alliance dungeon screen. On setup it records the chosen instance and type as the
 * guild's current scene, subscribes to four server events and asks for the scene info; each reply
 * event is routed to one of the OnGet handlers. The scene-info reply draws the stage map and
 * chests. When the page was opened from a battle result, that reply also asks for the fought
 * stage's damage rank, and the rank reply builds the victory or failure panel. A single popup root
 * holds the threat, rules, rank and ending panels, and each view method switches them so only one
 * shows. The map, chest and popup handlers share currentDungeon, mCurrentIndex and mBoxIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 联盟副本界面
/// </summary>
public class UIUnionDungeonPage : UIBasePage
{
    /// <summary>
    /// Key for every server request and config lookup on this page, and the prefix of the stage id
    /// built in FillDungeonInfo.
    /// </summary>
    private int mInstanceID;                                           // 副本ID
    /// <summary>
    /// One-based: InitializePage and OnGetEnd subtract one from it to index GulidDungeons.
    /// </summary>
    private int mInstanceType;                                         // 副本类型
    /// <summary>
    /// Loading-popup handles, one per kind of request: mIndex1 for scene info, mIndex2 for the
    /// stage damage rank, mIndex3 for the overall rank and mIndex4 for chest claims. They start at
    /// -1, and each reply handler cleans only a handle greater than zero, so a reply that arrives
    /// when no popup was opened leaves the loading layer alone.
    /// </summary>
    private int mIndex1 = -1;
    private int mIndex3 = -1;
    private int mIndex2 = -1;
    private int mIndex4 = -1;
    private GameObject mGrpPopup;                                       // 弹窗界面
    private GameObject mGrpThreat;                                      // 威胁界面
    private GameObject mRules;                                          // 规则
    private GameObject mHarmRanking;                                    // 伤害排名
    private GameObject mEnd;                                            // 结束
    private Text mHarmRankTitle;                                        // 排名标题
    private Text mHarmRankText;                                         // 排名描述
    private string dungeonName;                                         // 副本名字
    /// <summary>
    /// One-based stage number copied from BattleIndex in FillInstanceContent; the chest checks
    /// compare against it.
    /// </summary>
    private int mCurrentIndex;                                          // 当前关卡
    /// <summary>
    /// Chest slot saved by OnClickBox before the claim request is sent.
    /// </summary>
    private int mBoxIndex;                                              // 当前宝箱
    private GuildDungeonItem currentDungeon = null;
    /// <summary>
    /// Set from the fromBattle open parameter. It decides whether the stage rank is requested after
    /// the scene info, and where the back button leads when no popup is open.
    /// </summary>
    private bool mFromBattle = false;                                  // 是否战斗结算回来

    #region 继承方法
    /// <summary>
    /// Factory for the UI manager: adds the page as a component on the UI root and sets its id,
    /// top-layer flag, fade-in animation and the asset bundle path the prefab loads from instead of
    /// Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIUnionDungeonPage page = UIManager.Instance.UIRoot.AddComponent<UIUnionDungeonPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_INSTANCE_GO;
        page.IsTop = true;
        page.PageAnimInType = (int)UILayerAnimType.LAYER_ANIM_FADEIN;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/union:GuildDungeonUIPage" };
        return page;
    }

    // 断线处理
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the in-flight flag so later actions open their loading popups again instead of
        // treating a request as still pending.
        currentDungeon.IsRequesting = false;
    }

    // 初始化打开界面的参数
    public override void InitOpenParam()
    {
        // Each field is optional, and a missing one keeps the field's current value. fromBattle
        // counts as true for any value above zero, so 1 gives true and 0 or a negative value gives
        // false.
        if (OpenPara != null && OpenPara.HasField("ID"))
        {
            mInstanceID = (int)OpenPara["ID"].n;
        }
        if (OpenPara != null && OpenPara.HasField("Type"))
        {
            mInstanceType = (int)OpenPara["Type"].n;
        }
        if (OpenPara != null && OpenPara.HasField("fromBattle"))
        {
            mFromBattle = (int)OpenPara["fromBattle"].n > 0 ? true : false;
        }

        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // The guard makes a second Dispose call do nothing.
        if (this.IsDisposed)
        {
            return;
        }
        this.mGrpPopup = null;
        this.mGrpThreat = null;
        this.mRules = null;
        this.mHarmRanking = null;
        this.mEnd = null;
        this.mHarmRankTitle = null;
        this.mHarmRankText = null;
        currentDungeon = null;
        // Removes the four listeners that InitializePage added, so server replies arriving after
        // the page closes don't reach a page whose fields are now null.
        EventMgr.Instance.RemoveEventListener(EventID.EVENT_ALLIANCESCENE_INFO, OnGetDungeonList);
        EventMgr.Instance.RemoveEventListener(EventID.EVENT_ALLIANCEGLOBAL_RANK, OnGetRankList);
        EventMgr.Instance.RemoveEventListener(EventID.EVENT_ALLIANCEDUNGEON_RANK, OnGetEnd);
        EventMgr.Instance.RemoveEventListener(EventID.EVENT_ALLIANCE_RECEIVECHEST, OnGetBox);
        base.Dispose();
    }

    /// <summary>
    /// Only Show() runs here; the map is drawn later, when the scene-info reply arrives.
    /// </summary>
    public override void FillContent()
    {
        Show();
    }
    #endregion

    #region 内部接口
    // 初始化界面
    public override void InitializePage()
    {
        // Listeners are registered before the scene-info request at the end of this method, so its
        // reply event cannot be missed.
        EventMgr.Instance.AddEventListener(EventID.EVENT_ALLIANCESCENE_INFO, OnGetDungeonList);
        EventMgr.Instance.AddEventListener(EventID.EVENT_ALLIANCEGLOBAL_RANK, OnGetRankList);
        EventMgr.Instance.AddEventListener(EventID.EVENT_ALLIANCEDUNGEON_RANK, OnGetEnd);
        EventMgr.Instance.AddEventListener(EventID.EVENT_ALLIANCE_RECEIVECHEST, OnGetBox);
        // Sets the shared scene and guild context first. OnGetEnd, OnShowEnd and
        // FillInstanceContent read CurSceneItem, CurrentSceneType and CurrentSceneID back from
        // these managers.
        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneFromConfig(mInstanceID);
        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentSceneType = mInstanceType;
        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentSceneID = mInstanceID;
        // The type is one-based, so type 1 selects GulidDungeons[0].
        currentDungeon = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.GulidDungeons[mInstanceType - 1];
        dungeonName = string.Empty;
        // The four panels are looked up under the popup root, and the view methods toggle them as
        // a set.
        this.mGrpPopup = this.FindElementGo("GuildDungeonUIPage/GrpPopup");
        this.mGrpThreat = this.FindElementGo(mGrpPopup, "GrpThreat");
        this.mRules = this.FindElementGo(mGrpPopup, "GrpRules");
        this.mHarmRanking = this.FindElementGo(mGrpPopup, "GrpHarmRanking");
        this.mEnd = this.FindElementGo(mGrpPopup, "GrpEniding");

        Button rule = FindElement<Button>("GuildDungeonUIPage/ImgDungeonMap0/GrpForm/BtnRules");
        AddButtonEventListener(rule, OnClickRule);
        Button harm = FindElement<Button>("GuildDungeonUIPage/ImgDungeonMap0/GrpForm/BtnHarmRanking");
        AddButtonEventListener(harm, OnClickAllHarm);
        mHarmRankTitle = FindElement<Text>(this.mHarmRanking, "ImgHeader/Text");
        mHarmRankText = FindElement<Text>(this.mHarmRanking, "LblInstructions");

        Button btnBack = FindElement<Button>("GuildDungeonUIPage/BtnBack");
        AddButtonEventListener(btnBack, OnClickClose);

        // The loading popup opens only when no request is already in flight, but the request is
        // sent either way; its reply reaches OnGetDungeonList.
        if (!currentDungeon.IsRequesting)
        {
            mIndex1 = UIManager.Instance.PopupAnimLoading();
        }
        currentDungeon.RequestAllianceSceneInfo(mInstanceID);
    }

    // 显示规则
    void OnClickRule()
    {
        ActiveGo(mGrpPopup);
        DisActiveGo(mGrpThreat);
        ActiveGo(mRules);
        DisActiveGo(mHarmRanking);
        DisActiveGo(mEnd);
    }

    // 总排名
    void OnClickAllHarm()
    {
        // The overall-rank heading is set before the request; FillRankList fills the rows once
        // OnGetRankList sees a zero result.
        FillText(mHarmRankTitle, KeywordsMgr.T("MSG_GUILD_INSTANCE_HARM_RANK_ALL"));
        FillText(mHarmRankText, KeywordsMgr.T("MSG_GUILD_INSTANCE_HARM_RANK_ALL_TITLE"));
        if (!currentDungeon.IsRequesting)
        {
            mIndex3 = UIManager.Instance.PopupAnimLoading();
        }
        currentDungeon.RequestAllianceGlobalRank(mInstanceID);
    }

    //总排名列表
    private void OnGetRankList(CoreEvent evt)
    {
        if (this.mIndex3 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex3);
        }
        // A zero result means success; any other value is passed as an error code to the shared
        // server-error handler.
        int result = (int)evt.Data;
        if (result == 0)
        {
            FillRankList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    // 填充排名只有前三名
    void FillRankOnlyTopList()
    {
        // The ending panel shows at most three rows. Every Item child under the list is hidden
        // first, then rows 0 to min(count, 3) - 1 are filled and shown, so with one ranked player
        // only Item0 is visible.
        GameObject itemGo = FindElementGo(mEnd, "Mask/List/Item0");
        int childCount = itemGo.transform.parent.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject item = FindElementGo(mEnd, string.Format("Mask/List/Item{0}", i));
            if (item != null)
            {
                DisActiveGo(item);
            }
        }
        // No rows are created here, so this loop expects the prefab to hold Item0 up to Item2.
        for (int i = 0; i < Mathf.Min(currentDungeon.HarmRank.Count, 3); i++)
        {
            GameObject item = FindElementGo(mEnd, string.Format("Mask/List/Item{0}", i));
            Image icon = FindElement<Image>(item, "ImgMask/Image");
            Image frame = FindElement<Image>(item, "ImgFrame");
            // When the player's icon cannot be loaded the sprite stays null, and the fixed
            // fallback picon-101 is loaded instead; the frame below follows the same fallback
            // pattern.
            FillImage(icon, "ui/comm/herolib", "picon-" + currentDungeon.HarmRank[i].IconId);
            if (icon.sprite == null)
            {
                FillImage(icon, "ui/comm/herolib", "picon-" + 101);
            }
            FillImage(frame, "ui/comm/framelib", "pframe-" + currentDungeon.HarmRank[i].FramId);
            if (frame.sprite == null)
            {
                FillImage(frame, "ui/comm/framelib", "pframe-" + 101);
            }
            Text level = FindElement<Text>(item, "Lv");
            FillText(level, currentDungeon.HarmRank[i].Level.ToString());
            Text nick = FindElement<Text>(item, "Name");
            FillText(nick, currentDungeon.HarmRank[i].Nick);
            Text fighting = FindElement<Text>(item, "LblFighting/Fighting");
            // The fighting-power label is blanked rather than filled.
            FillText(fighting, "");
            Text harm = FindElement<Text>(item, "LblDamage/Damage");
            FillText(harm, currentDungeon.HarmRank[i].Harm.ToString());
            ActiveGo(item);
        }
    }

    // 填充排名排行
    void FillRankList()
    {
        // Item3 serves as the clone template for rows beyond those in the prefab. It is hidden
        // along with all other children, then one row is reactivated per HarmRank entry.
        GameObject itemGo = FindElementGo(mHarmRanking, "Mask/List/Item3");
        DisActiveGo(itemGo);
        // childCount is read at call time, so clones made on earlier calls are hidden too. For
        // example, with Item0 to Item5 present and two ranked players, rows 2 to 5 stay hidden.
        int childCount = itemGo.transform.parent.childCount;
        for (int i = 0; i < childCount; i++)
        {
            GameObject item = FindElementGo(mHarmRanking, string.Format("Mask/List/Item{0}", i));
            if (item != null)
            {
                DisActiveGo(item);
            }
        }
        for (int i = 0; i < currentDungeon.HarmRank.Count; i++)
        {
            GameObject item = FindElementGo(mHarmRanking, string.Format("Mask/List/Item{0}", i));
            // A missing row is cloned from the hidden template under the same parent and named
            // Item{i}, so later calls find and reuse it instead of cloning again. ActiveGo at the
            // end of the loop shows it.
            if (item == null)
            {
                item = GameObject.Instantiate(itemGo);
                item.transform.SetParent(itemGo.transform.parent);
                item.transform.localScale = itemGo.transform.localScale;
                item.name = "Item" + i;
            }

            Image icon = FindElement<Image>(item, "ImgMask/Image");
            Image frame = FindElement<Image>(item, "ImgFrame");
            FillImage(icon, "ui/comm/herolib", "picon-" + currentDungeon.HarmRank[i].IconId);
            if (icon.sprite == null)
            {
                FillImage(icon, "ui/comm/herolib", "picon-" + 101);
            }
            FillImage(frame, "ui/comm/framelib", "pframe-" + currentDungeon.HarmRank[i].FramId);
            if (frame.sprite == null)
            {
                FillImage(frame, "ui/comm/framelib", "pframe-" + 101);
            }
            Text level = FindElement<Text>(item, "Lv");
            FillText(level, currentDungeon.HarmRank[i].Level.ToString());
            Text nick = FindElement<Text>(item, "Name");
            FillText(nick, currentDungeon.HarmRank[i].Nick);
            Text fighting = FindElement<Text>(item, "LblFighting/Fighting");
            FillText(fighting, "");
            Text harm = FindElement<Text>(item, "LblDamage/Damage");
            FillText(harm, currentDungeon.HarmRank[i].Harm.ToString());
            ActiveGo(item);
        }

        // The rank panel is switched on only after its rows are filled.
        ActiveGo(mGrpPopup);
        DisActiveGo(mGrpThreat);
        DisActiveGo(mRules);
        ActiveGo(mHarmRanking);
        DisActiveGo(mEnd);
    }

    // 显示排名
    void OnClickHarm(int index, int bossState)
    {
        // bossState comes from OnShowEnd, with 1 for failure and 2 for victory. Each picks its own
        // formatted title with the stage number, and any other value leaves the title unchanged.
        if (bossState == 1)
        {
            FillText(mHarmRankTitle, string.Format(KeywordsMgr.T("MSG_GUILD_INSTANCE_HARM_RANK_DUNGEON"), index));
        }
        else
        if (bossState == 2)
        {
            FillText(mHarmRankTitle, string.Format(KeywordsMgr.T("MSG_GUILD_INSTANCE_HARM_RANK_DUNGEON_END"), index));
        }

        FillText(mHarmRankText, KeywordsMgr.T("MSG_GUILD_INSTANCE_HARM_RANK_DUNGEON_TITLE"));

        // The rows come from the HarmRank list already held, with no new request.
        FillRankList();
    }

    // 关闭界面
    void OnClickClose(Button btn)
    {
        // The back button closes an open popup first. Only with no popup open does it leave the
        // page: it closes normally, or, after a battle, returns to the main city or world map
        // through TranscriptTool.
        if (mGrpPopup.activeSelf)
        {
            DisActiveGo(mGrpPopup);
        }
        else
        if (!mFromBattle)
        {
            this.Close(null);
        }
        else
        {
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap(0, null);
        }
    }

    // 接收到副本信息
    private void OnGetDungeonList(CoreEvent evt)
    {
        if (this.mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex1);
        }
        int result = (int)evt.Data;
        if (result == 0)
        {
            // After a battle the page also requests the rank of the stage just fought, using
            // CurrentDungeonID (which FillDungeonInfo writes when a stage is opened); OnGetEnd
            // builds the ending panel from that reply. The map is filled at once without waiting
            // for it.
            if (mFromBattle)
            {
                long curSceneID = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentSceneID;
                long curDungeonID = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentDungeonID;
                if (!currentDungeon.IsRequesting)
                {
                    mIndex2 = UIManager.Instance.PopupAnimLoading();
                }
                currentDungeon.RequestAllianceDungeonRank(mInstanceID, (int)curDungeonID);
            }
            FillInstanceContent();
        }
    }

    // 通关请求
    void OnGetEnd(CoreEvent evt)
    {
        if (this.mIndex2 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex2);
        }
        int result = (int)evt.Data;
        if (result == 0)
        {
            // CurrentWon is mapped to the state code used by OnShowEnd and OnClickHarm: a win
            // gives 2 and a loss gives 1. The station is the one-based BattleIndex of the current
            // type's dungeon.
            GuildItem guildItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
            int curType = guildItem.CurrentSceneType;
            int index = guildItem.CurrentWon ? 2 : 1;
            int currentStation = guildItem.GulidDungeons[curType - 1].BattleIndex;
            OnShowEnd(currentStation, index);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    // 副本宝箱领取

    void OnGetBox(CoreEvent evt)
    {
        if (this.mIndex4 > 0)
        {
            UIManager.Instance.CleanAnimLoading(this.mIndex4);
        }
        int result = (int)evt.Data;
        if (result == 0)
        {
            // Reads the slot saved in OnClickBox to show what that chest held, then resets the
            // slot to 0.
            UIManager.Instance.MessagePopupGet(currentDungeon.Chests[mBoxIndex].BoxContent);
            mBoxIndex = 0;
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    // 通关表现
    void OnShowEnd(int currentStation, int index)
    {
        // index 1 builds the failure panel and any other value builds the victory panel. Both then
        // share the damage figure, the top-three list and the panel switch at the end.
        GameObject resultFailGo = FindElementGo(mEnd, "ImgResultFailure");
        GameObject resultWinGo = FindElementGo(mEnd, "ImgResultVictory");
        long curSceneId = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentSceneID;
        long curDungeonId = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentDungeonID;
        if (index == 1)
        {
            Button harm = FindElement<Button>(resultFailGo, "BtnHarmRanking");
            RemoveAllButtonListeners(harm);
            // Old listeners are removed first so repeated endings leave a single handler; it
            // captures this call's station and state for the rank title.
            harm.onClick.AddListener(delegate ()
            {
                OnClickHarm(currentStation, index);
            });
            Slider progress = FindElement<Slider>(mEnd, "ImgResultFailure/Progress");
            // EndBattleScale divided by 10000 gives the slider fraction, and the station's
            // TotalBlood (one-based, hence -1) is the full value. Above 10000 both sides are
            // divided by 10000 and shown with a W suffix: fraction 0.4 and total 250000 give 25
            // and the text 10W/25W. Otherwise, with a total of 8000, the text is 3200/8000.
            float bloodPer = (float)GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.EndBattleScale / 10000;
            long totalBlood = currentDungeon.GuildDungeonInfo[currentStation - 1].TotalBlood;            
            FillSlider(progress, bloodPer);
            if (totalBlood > 10000)
            {
                totalBlood = totalBlood / 10000;
                FillText(FindElement<Text>(progress.gameObject, "text"), bloodPer * totalBlood + "W" + "/" + totalBlood + "W");
            }
            else
            {
                FillText(FindElement<Text>(progress.gameObject, "text"), bloodPer * totalBlood + "/" + totalBlood);
            }
            Button contine = FindElement<Button>(resultFailGo, "BtnContinue");
            RemoveAllButtonListeners(contine);
            // The continue button runs the same handler as the back button, so it closes the
            // popup.
            AddButtonEventListener(contine, OnClickClose);
            ActiveGo(resultFailGo);
            DisActiveGo(resultWinGo);
        }
        else
        {
            Button harm = FindElement<Button>(resultWinGo, "BtnHarmRanking");
            RemoveAllButtonListeners(harm);
            harm.onClick.AddListener(delegate ()
            {
                OnClickHarm(currentStation, index);
            });
            // boxId stays 0 when the scene table or the stage row is missing, and then only the
            // title text is shown.
            int boxId = 0;
            string dungeonBoss = KeywordsMgr.T("MSG_GUILD_INSTANCE_BOSS_DEAD_TITLE");
           
            // The scene and stage ids come from the guild's current context, and the stage row's
            // MonsterBox names the reward item.
            SceneTable sceneTable = DataTableMgr.Instance.GetSceneTable((int)curSceneId);
            stSceneItem sceneItem;
            if (sceneTable != null && sceneTable.Items.TryGetValue((int)curDungeonId, out sceneItem))
            {
                boxId = sceneItem.MonsterBox;
            }
            if (boxId != 0)
            {
                ItemTable boxTable = DataTableMgr.Instance.GetItemTable(boxId);
                if (boxTable != null && boxTable.ChangeList.Length > 0)
                {
                    // Each ChangeList entry is read as three ints and passed to
                    // VirtualItem.Creator as elements 1, 0 and 2. Element 2 is also used as the
                    // count in the text, which appends the item name, X, the count and two spaces.
                    // The temporary item is disposed once its name has been read.
                    for (int i = 0; i < boxTable.ChangeList.Length; ++i)
                    {
                        int[] content = boxTable.ChangeList[i];
                        VirtualItem item = VirtualItem.Creator(content[1], content[0], content[2]);
                        dungeonBoss = dungeonBoss + item.Name + "X" + content[2] + "  ";
                        item.Dispose();
                        item = null;
                    }
                }
            }
            Text way = FindElement<Text>(resultWinGo, "LblResult");
            FillText(way, dungeonBoss);
            DisActiveGo(resultFailGo);
            ActiveGo(resultWinGo);
        }
        // The player's damage and the top-three list are shown for both outcomes, and then the
        // ending panel is made the only visible panel.
        FillText(FindElement<Text>(mEnd, "ImgHarmBG/Harm"), GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Harm + "");
        FillRankOnlyTopList();
        ActiveGo(mGrpPopup);
        DisActiveGo(mGrpThreat);
        DisActiveGo(mRules);
        DisActiveGo(mHarmRanking);
        ActiveGo(mEnd);
    }

    // 填充副本信息
    void FillInstanceContent()
    {
        // Redrawn on every scene-info reply: the header name, remaining attempts, chest images and
        // one button per stage.
        GameObject form = FindElementGo("GuildDungeonUIPage/ImgDungeonMap0/GrpForm");
        GameObject level = FindElementGo(form, "GrpLevelSet");

        SceneSettingTable sceneSet = DataTableMgr.Instance.GetSceneSettingTable(mInstanceID);
        if (sceneSet != null)
        {
            // Without a settings row, the name stays the empty string set in InitializePage.
            dungeonName = sceneSet.Name;
        }

        FillText(FindElement<Text>("GuildDungeonUIPage/TopMenu/ImgHeader/Text"), dungeonName);

        // BattleIndex is one-based, so stage 3 makes DungeonItems[2] the scene's current dungeon.
        mCurrentIndex = currentDungeon.BattleIndex;

        GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon =
               GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.DungeonItems[mCurrentIndex - 1];

        // OnClickStartBattle checks this same RestNumbers value before allowing a fight.
        FillText(FindElement<Text>(form, "ImgCountBG/Count"), currentDungeon.RestNumbers + "");
        ShowBoxState();
        // Old chest and stage click listeners are removed before adding, so each keeps a single
        // handler however often the dungeon info arrives.
        for (int i = 0; i < currentDungeon.Chests.Count; i++)
        {
            Button boxBtn = FindElement<Button>(level, "GrpBox" + i);
            // Copying i into j gives each closure its own index; capturing i would hand every
            // handler the loop's final value.
            int j = i;
            if (boxBtn != null)
            {
                RemoveAllButtonListeners(boxBtn);
                boxBtn.onClick.AddListener(delegate ()
                {
                    OnClickBox(j);
                });
            }
        }
        for (int i = 0; i < currentDungeon.GuildDungeonInfo.Count; i++)
        {
            // Stage buttons are looked up by position from Grplevel0 upward, so one is expected
            // for each GuildDungeonInfo entry.
            Button btn = FindElement<Button>(level, "Grplevel" + i);
            int j = i;
            RemoveAllButtonListeners(btn);
            btn.onClick.AddListener(delegate ()
            {
                OnClickDungeon(j);
            });
            GameObject ImageArrow = FindElementGo(btn.gameObject, "ImgArrow");
            Slider slider = FindElement<Slider>(btn.gameObject, "Progress");
            GameObject imgPassMark = FindElementGo(btn.gameObject, "ImgPassMark");
            Image icon = FindElement<Image>(btn.gameObject, "ImgMask/Image");
            Image frame = FindElement<Image>(btn.gameObject, "ImgFrame");

            long bossId = 0;
            int bossQuality = 0;
            NpcTable bossTable = DataTableMgr.Instance.GetNpcTable((int)currentDungeon.GuildDungeonInfo[i].BossID);
            if (bossTable != null)
            {
                bossId = bossTable.NpcId;
                bossQuality = bossTable.Quality;
            }
            FillImage(icon, "ui/comm/herolib", "icon-" + bossId);
            // The frame sprite name uses the quality minus one, so quality 3 loads
            // BorderFrame_Square2.
            FillImage(frame, "ui/comm/framelib", "BorderFrame_Square" + (bossQuality - 1));

            // Only the LevelMark matching the stage state is shown; a state outside 0 to 2 hides
            // all three marks.
            for (int k = 0; k < 3; k++)
            {
                GameObject hard = FindElementGo(btn.gameObject, "LevelMark" + k);
                if (k == currentDungeon.GuildDungeonInfo[i].State)
                {
                    ActiveGo(hard);
                }
                else
                {
                    DisActiveGo(hard);
                }
            }
            // 0：挑战 1：当前 2：通关
            if (currentDungeon.GuildDungeonInfo[i].State == 0)
            {
                DisActiveGo(ImageArrow);
                // Stages not yet reached show a full bar with no arrow and no pass mark.
                FillSlider(slider, 1);
                ActiveGo(slider.gameObject);
                DisActiveGo(imgPassMark);
            }
            else if (currentDungeon.GuildDungeonInfo[i].State == 1)
            {
                ActiveGo(ImageArrow);
                // Schedule divided by 10000 gives the bar fraction, so 2500 shows a quarter bar.
                slider.value = (float)currentDungeon.GuildDungeonInfo[i].Schedule / 10000;
                ActiveGo(slider.gameObject);
                DisActiveGo(imgPassMark);
            }
            else
            {
                DisActiveGo(ImageArrow);
                DisActiveGo(slider.gameObject);
                ActiveGo(imgPassMark);
            }
        }
    }

    // 点击副本
    void OnClickDungeon(int index)
    {
        // Only the stage in state 1 opens the threat panel; state 0 and any other state just show
        // a message.
        if (currentDungeon.GuildDungeonInfo[index].State == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXPEDITION_CANNOTPASS"));
        }
        else
        if (currentDungeon.GuildDungeonInfo[index].State == 1)//当前关卡
        {
            FillDungeonInfo(index);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXPEDITION_HAVEPASS"));
        }
    }

    // 点击宝箱
    void OnClickBox(int index)
    {
        // A chest unlocks once the current stage is past its threshold: with BoxIndex 3, stage 3
        // is still refused and stage 4 allows the claim. A claimed chest (state 2) is refused
        // next; otherwise the slot is saved and the claim is sent, and OnGetBox handles the reply.
        if (mCurrentIndex <= currentDungeon.BoxIndex[index])//未完成
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EXPEDITION_CANNOTGET"));
        }
        else
        {
            if (currentDungeon.Chests[index].State == 2)//已领取 
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BOX_HAVEGET"));
            }
            else
            {
                mBoxIndex = index;
                if (!currentDungeon.IsRequesting)
                {
                    mIndex4 = UIManager.Instance.PopupAnimLoading();
                }
                currentDungeon.RequestAllianceReceiveChest(mInstanceID, index);
            } 
        }
    }

    // 刷新宝箱状态
    void ShowBoxState()
    {
        // Recomputes each chest's state before drawing it. The state is 0 (locked) while the
        // current stage is at or below the chest's threshold; otherwise it becomes 1 (claimable),
        // except that 2 (claimed) is kept. The three sprite names match these three states.
        string no = "Mark_Box20";
        string yes = "Mark_Box21";
        string got = "Mark_Box22";
        Image box = null;
        GameObject form = FindElementGo("GuildDungeonUIPage/ImgDungeonMap0/GrpForm");
        GameObject level = FindElementGo(form, "GrpLevelSet");
        for (int i = 0; i < currentDungeon.Chests.Count; i++)
        {
            box = FindElement<Image>(level, string.Format("GrpBox{0}/BtnBoxOff", i));
            if (mCurrentIndex <= currentDungeon.BoxIndex[i])//未完成
            {
                currentDungeon.Chests[i].State = 0;
            }
            else
            {
                if (currentDungeon.Chests[i].State != 2)
                {
                    currentDungeon.Chests[i].State = 1;
                }

            }
            // A chest without an image is skipped when drawing, but its state is still updated
            // above.
            if (box != null)
            {
                if (currentDungeon.Chests[i].State == 1)// 可领取
                {
                    FillImage(box, "ui/comm/skin", yes);
                }
                else
                if (currentDungeon.Chests[i].State == 0)// 未完成
                {
                    FillImage(box, "ui/comm/skin", no);
                }
                else
                {
                    FillImage(box, "ui/comm/skin", got);
                }
            }
        }
    }

    // 填充当前关卡信息
    void FillDungeonInfo(int index)
    {
        // The stage id is the instance id followed by the one-based stage number as two digits:
        // instance 3 and index 0 give 3 then 01, which parses as 301.
        GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentDungeonID = int.Parse(mInstanceID + string.Empty + (index + 1).ToString("D2"));
        FillText(FindElement<Text>(mGrpThreat, "ImgTitleBG/Text"), currentDungeon.GuildDungeonInfo[index].Name);
        FillText(FindElement<Text>(mGrpThreat, "ImgConsumeBG/CurrencyNum"), currentDungeon.GuildDungeonInfo[index].NeedEnergy + "");
        Image icon = FindElement<Image>(mGrpThreat, "ImgContentBG/ImgMask/Image");
        Image frame = FindElement<Image>(mGrpThreat, "ImgContentBG/ImgFrame");
        long bossId = 0;
        int bossQuality = 0;
        int bossLevel = 0;
        string name = string.Empty;
        string description = string.Empty;
        NpcTable npc = DataTableMgr.Instance.GetNpcTable((int)currentDungeon.GuildDungeonInfo[index].BossID);
        if (npc != null)
        {
            bossId = npc.NpcId;
            bossQuality = npc.Quality;
            bossLevel = npc.Level;
            name = npc.NpcName;
            description = npc.Description;
        }
        FillImage(icon, "ui/comm/herolib", "icon-" + bossId);
        FillImage(frame, "ui/comm/framelib", "BorderFrame_Square" + (bossQuality - 1));
        FillText(FindElement<Text>(mGrpThreat, "ImgContentBG/LblLv"), bossLevel+"");
        FillText(FindElement<Text>(mGrpThreat, "ImgContentBG/LblName"), name);
        FillText(FindElement<Text>(mGrpThreat, "ImgContentBG/LblDescribe"), description);
        Slider progress = FindElement<Slider>(mGrpThreat, "ImgContentBG/Progress");
        // Same blood display as the failure panel, but it uses this stage's Schedule instead of
        // the guild's EndBattleScale.
        float bloodPer = (float)currentDungeon.GuildDungeonInfo[index].Schedule / 10000;
        long totalBlood = currentDungeon.GuildDungeonInfo[index].TotalBlood;
        FillSlider(progress, bloodPer);
        if (totalBlood > 10000)
        {
            totalBlood = totalBlood / 10000;
            FillText(FindElement<Text>(progress.gameObject, "text"), bloodPer * totalBlood + "W" + "/" + totalBlood + "W");
        }
        else
        {
            FillText(FindElement<Text>(progress.gameObject, "text"), bloodPer * totalBlood + "/" + totalBlood);
        }


        Button btn = FindElement<Button>(mGrpThreat, "BtnFighting");
        // Listeners are cleared first, so reopening the panel keeps a single start-battle handler.
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickStartBattle);

        ActiveGo(mGrpPopup);
        ActiveGo(mGrpThreat);
        DisActiveGo(mRules);
        DisActiveGo(mHarmRanking);
        DisActiveGo(mEnd);
    }

    // 点击开始战斗
    void OnClickStartBattle()
    {
        // With no attempts left a message is shown; otherwise the team selection page opens with
        // no parameters.
        if (currentDungeon.RestNumbers<=0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_INSTANCE_ENTER_COUNT_NULL"));
        }
        else
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
        }
    }

    #endregion

}
