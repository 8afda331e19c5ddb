/*
 * Drives the relic war lobby page: Creator builds it on the UI root, InitializePage finds the
 * widgets, wires the buttons and registers four event listeners, and FillContent fills the menu,
 * shows the page and starts an endless per-frame refresh coroutine. Most buttons only send a
 * request to RelicFightMgr, and the matching event handler opens the next page once the reply
 * event is raised: map update opens the fight page, participant update opens the information page,
 * rank update opens the rank page. InitializePage must run before FillContent, because the
 * coroutine and FillContent read mRoot and BtnJoinFighting set there. Dispose removes the same
 * four listeners.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRelicWarPage : UIBasePage
{
    /// <summary>
    /// Root "RelicsWar" object found in InitializePage; nearly every later lookup is a path
    /// relative to it, so it must be set before FillContent or any handler runs.
    /// </summary>
    private GameObject mRoot;
    /// <summary>
    /// Frame image hidden on initialization; only ImgFrame2 stays visible and carries the effect.
    /// </summary>
    private Image mImgBg1;
    private Image mImgBg2;

    /// <summary>
    /// Join button kept as a field because the refresh coroutine swaps its sprite and click handler
    /// every frame; each swap calls RemoveAllButtonListeners first so only one handler is attached
    /// at a time.
    /// </summary>
    private Button BtnJoinFighting;

    #region Page Impl

    /// <summary>
    /// Factory for the page framework: adds this component to the shared UI root and sets the page
    /// flags before returning it as a UIBasePage.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIRelicWarPage page = UIManager.Instance.UIRoot.AddComponent<UIRelicWarPage>();
        page.PageID = UIPageIDs.PAGE_ID_RELIC_START;
        page.IsTop = true;
        page.PageAnimInType = UIPageAnimType.Fade;
        page.IsLoadFromResource = false;
        // Reads IsResidentPage at this moment, so a page marked resident is never auto-disposed
        // and any other page is.
        page.IsAutoDispose = !page.IsResidentPage;
        page.IsShow3DBackground = false;

        // This second assignment overrides the Fade set a few lines above, so the page opens with
        // ANIM_SCALEIN and closes with Fade.
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = UIPageAnimType.Fade;

        // The name after the colon matches the "RelicsWar" root looked up in InitializePage.
        page.StrAssetBundle = new string[] { "ui/dungeon:RelicsWar" };

        return page;
    }

    //1:设置打开参数
    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    //2:初始化页面
    public override void InitializePage()
    {
        base.InitializePage();
        // Switches to the war music; OnClose restores "Music_Maincity" before closing, so the two
        // calls form a pair.
        MusicMgr.Instance.PlayBGMusic("warPage");

        // Each listener turns a server-driven event into a page opening; all four must be removed
        // in Dispose, which removes exactly these four.
        EventMgr.Instance.AddEventListener(EventID.UPDATE_ALLIANCE_WAR_MAP, OnFighting);
        EventMgr.Instance.AddEventListener(EventID.UPDATE_ALLIANCE_WAR_PARTICIPANT, OnInfomation);
        EventMgr.Instance.AddEventListener(EventID.UPDATE_TIME, OnRefreshEffect);
        EventMgr.Instance.AddEventListener(EventID.UPDATE_ALLIANCE_WAR_GET_RANK, OnRank);

        mRoot = FindElementGo("RelicsWar");
        mImgBg1 = FindElement<Image>(mRoot, "ImgFrame1");
        mImgBg2 = FindElement<Image>(mRoot, "ImgFrame2");
        // Only ImgFrame2 stays visible, and FillContent attaches the FX_UIRelicsWar effect to it.
        DisActiveGo(mImgBg1.gameObject);
        ActiveGo(mImgBg2.gameObject);
        // InitMenu prepares the top menu here; FillName later calls FillMenu on the same "TopMenu"
        // object to fill it.
        GameObject go = FindElementGo("RelicsWar/TopMenu");
        InitMenu(go);

        InitBtn();
    }

    /// <summary>
    /// 初始化所有按钮监听
    /// </summary>
    private void InitBtn()
    {
        var btnBack = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        // Back goes through OnClose rather than Close directly so the background music is changed
        // first.
        AddButtonEventListener(btnBack, OnClose);

        var btnReward = FindElement<Button>(mRoot, "ImgDown/ButtonReward");
        AddButtonEventListener(btnReward, OnWarReward);

        // OnJoinFighting is only the first handler: the refresh coroutine replaces it on nearly
        // every frame, leaving it in place only while a current stage exists and the match list is
        // empty.
        BtnJoinFighting = FindElement<Button>(mRoot, "ImgDown/ButtonJoinBattle");
        AddButtonEventListener(BtnJoinFighting, OnJoinFighting);

        var btnCast = FindElement<Button>(mRoot, "ImgDown/BtnCast");
        AddButtonEventListener(btnCast, OnBtnCast);

        var btnInformation = FindElement<Button>(mRoot, "ImgDown/BtnInformation");
        AddButtonEventListener(btnInformation, OnWarInfomation);

        var btnRank = FindElement<Button>(mRoot, "ImgDown/BtnRank");
        AddButtonEventListener(btnRank, OnBtnRank);

        var btnLastChampion = FindElement<Button>(mRoot, "BtnShowLastChampion");
        AddButtonEventListener(btnLastChampion, OnOpenLastChampion);

        GameObject go = FindElementGo(mRoot, "BtnShowLastChampion");
        // The last-champion button is visible only when the local player info flags it.
        if (GameMgr.Instance.LocalPlayerInfo.ShowChampionGuildName)
        {
            ActiveGo(go);
        }
        else
        {
            DisActiveGo(go);
        }

        var lblLastChampion = FindElement<Text>(mRoot, "BtnShowLastChampion/LastChampion/LblFight");
        // A null guild name falls back to a localized keyword; an empty string is shown as is.
        if (GameMgr.Instance.LocalPlayerInfo.ChampionGuildName != null)
        {
            FillText(lblLastChampion, GameMgr.Instance.LocalPlayerInfo.ChampionGuildName);
        }
        else
        {
            FillText(lblLastChampion, KeywordsMgr.T("MSG_ADJUTANT_PALYER_IS_NULL"));
        }
    }

    /// <summary>
    /// 点击赛事奖励
    /// </summary>
    private void OnWarReward()
    {
        Debug.Log("赛事奖励");
        // Opened as an overlap page, so this page stays underneath.
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_RELIC_REWARD);
    }

    private void OnClose()
    {
        // Restores the main city music before closing, undoing the PlayBGMusic call made in
        // InitializePage.
        MusicMgr.Instance.PlayBGMusic("Music_Maincity");
        Close();
    }

    /// <summary>
    /// 参战
    /// </summary>
    private void OnJoinFighting()
    {
        Debug.Log("加入战斗");
        // Sends the map request and then the join request; no page change happens here, the fight
        // page is opened by OnFighting when UPDATE_ALLIANCE_WAR_MAP is raised.
        RelicFightMgr.Instance.RequestMap();
        RelicFightMgr.Instance.RequestJoin();
    }

    /// <summary>
    /// 加入战斗
    /// </summary>
    /// <param name="evt"></param>
    private void OnFighting(CoreEvent evt)
    {
        // Runs on UPDATE_ALLIANCE_WAR_MAP; the event data is not read, so any map update while
        // this page listens opens the fight page.
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RELIC_FIGHT);
    }

    /// <summary>
    /// 参战 跳转到战斗界面 申请次数不够跳转战斗界面 无法进行战斗.
    /// </summary>
    public static void OpenBattlePage()
    {
        Debug.LogError("我执行了");
        RelicFightMgr.Instance.RequestMap();
        RelicFightMgr.Instance.RequestJoin();
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_RELIC_FIGHT);
        BattleShareData.isRelicBattle = false;
    }

    /// <summary>
    /// 阵容
    /// </summary>
    private void OnBtnCast()
    {
        Debug.Log("打开战队");
        // Hides the ImgFrame2 effect before leaving for team selection; OnRefreshEffect shows it
        // again on the next UPDATE_TIME event.
        GameObject go = FindElementGo(mRoot, "ImgFrame2/FX_UIRelicsWar");
        DisActiveGo(go);
        JSONObject jo = new JSONObject();
        // The "openFromRelicPage" flag is passed to the team selection page inside its open
        // parameters.
        jo.AddField("openFromRelicPage", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, jo);
    }

    /// <summary>
    /// 赛事详情
    /// </summary>
    private void OnWarInfomation()
    {
        Debug.Log("赛事详情");

        // The information page is not opened here; OnInfomation opens it when
        // UPDATE_ALLIANCE_WAR_PARTICIPANT is raised.
        RelicFightMgr.Instance.RequestBattleInformationToButton();
    }

    private void OnOpenLastChampion()
    {
        Log.d("点击OnOpenLastChampion");
        // Hands the click to the Lua side by running a script string on the Lua state.
        LuaScriptMgr.Instance.DoString("MainScreen.Instance:OnBtnLastChampion()");
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    private void OnBtnRank()
    {
        // Only sends the request; OnRank opens the rank page when UPDATE_ALLIANCE_WAR_GET_RANK
        // arrives.
        RelicFightMgr.Instance.RequestRank();
    }

    private void OnRank(CoreEvent ev)
    {
        var data = ev.Data as ProtoNewAllianceWarGetRank;
        // Opens the rank page as an overlap page whatever the payload holds, including when the
        // cast above yields null.
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_RELIC_KILL_HONOR_RANK);
    }

    /// <summary>
    /// 赛事详情界面
    /// </summary>
    /// <param name="evt"></param>
    private void OnInfomation(CoreEvent evt)
    {
        // Runs on UPDATE_ALLIANCE_WAR_PARTICIPANT and opens the information page as an overlap
        // page without reading the event data.
        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_RELIC_INFORMATION);
    }

    private void OnRefreshEffect(CoreEvent evt)
    {
        // Shows the effect again on every UPDATE_TIME event, undoing the hide done in OnBtnCast.
        var go = FindElementGo(mRoot, "ImgFrame2/FX_UIRelicsWar");

        ActiveGo(go);
    }

    //3:连接丢失
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

    #endregion Page Impl

    #region Data && UI

    //4:绘制数据
    public override void FillContent()
    {
        // Order matters: the menu is filled, the refresh coroutine starts, the page is shown, and
        // then the effect is spawned under ImgFrame2. The coroutine never ends by itself, so
        // calling FillContent again starts a second loop next to the first.
        base.FillContent();
        FillName();
        StartCoroutine(RefeshConent());
        Show();
        // The effect is created under ImgFrame2 with the page's SortingOrder; OnBtnCast and
        // OnRefreshEffect toggle it later through the path "ImgFrame2/FX_UIRelicsWar".
        EffectUtility.Instance.ShowEffectNewSync(FindElementGo(mRoot, "ImgFrame2"), EffectCfg, "FX_UIRelicsWar", SortingOrder, true);
    }

    private void FillName()
    {
        GameObject go = FindElementGo(mRoot, "TopMenu");
        FillMenu(go);
    }

    #endregion Data && UI

    #region 自定义函数

    public override void Dispose()
    {
        // Removes the same four handlers added in InitializePage before the base class disposes
        // the page, so no event can reach a disposed page.
        EventMgr.Instance.RemoveEventListener(EventID.UPDATE_ALLIANCE_WAR_MAP, OnFighting);
        EventMgr.Instance.RemoveEventListener(EventID.UPDATE_ALLIANCE_WAR_PARTICIPANT, OnInfomation);
        EventMgr.Instance.RemoveEventListener(EventID.UPDATE_TIME, OnRefreshEffect);
        EventMgr.Instance.RemoveEventListener(EventID.UPDATE_ALLIANCE_WAR_GET_RANK, OnRank);

        base.Dispose();
    }

    /// <summary>
    /// Recomputes the current and next stage, then sets the join button and status text from them.
    /// RequestBattleInformatin is not awaited, so the match loop below reads whatever
    /// BattleInformationData already holds.
    /// </summary>
    private void InitTime()
    {
        RelicFightMgr.Instance.RecalculateCurrentStage();
        RelicFightMgr.Instance.RecalculateNextStage();
        // With a current stage the button is enabled and yellow; without one it is disabled and
        // grey.
        if (RelicFightMgr.Instance.CurrentStageInfo != null)
        {
            Debug.LogError(RelicFightMgr.Instance.CurrentStageInfo.remaining);
            BtnJoinFighting.enabled = true;
            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_yellow");
            RelicFightMgr.Instance.RequestBattleInformatin();
            // Type 1 picks the MYSELF text keys and any other type the ALLSELF keys; both formats
            // get participant as {0} and remaining as {1}.
            if (RelicFightMgr.Instance.CurrentStageInfo.type == 1)
            {
                // The "cannot join" text is written first and is replaced in the loop below only
                // if the local guild appears in a match.
                FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
            }
            else
            {
                FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
            }

            // Example: three matches with the local GuildID on the right side of index 1; the loop
            // writes the "can join" text at i = 1 and stops there.
            for (int i = 0; i < RelicFightMgr.Instance.BattleInformationData.match_info_list.Length; i++)
            {
                if (RelicFightMgr.Instance.BattleInformationData.match_info_list[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID || RelicFightMgr.Instance.BattleInformationData.match_info_list[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
                {
                    if (RelicFightMgr.Instance.CurrentStageInfo.type == 1)
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                    }
                    else
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                    }
                    break;
                }
            }
            ActiveGo(FindElementGo(mRoot, "Text"));
        }
        else
        {
            // Setting enabled on the Button component stops clicks, and the grey sprite shows that
            // state.
            BtnJoinFighting.enabled = false;
            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
            FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_SEVER"));
        }
    }

    /// <summary>
    /// Repeats InitTime without recalculating the stages; when there is no current stage it hides
    /// the status text instead of writing the "not begun" message.
    /// </summary>
    private void OnRefeshButton(CoreEvent evt)
    {
        Debug.LogError("响应");
        if (RelicFightMgr.Instance.CurrentStageInfo != null)
        {
            Debug.LogError(RelicFightMgr.Instance.CurrentStageInfo.remaining);
            BtnJoinFighting.enabled = true;
            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_yellow");
            RelicFightMgr.Instance.RequestBattleInformatin();
            if (RelicFightMgr.Instance.CurrentStageInfo.type == 1)
            {
                FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
            }
            else
            {
                FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
            }

            for (int i = 0; i < RelicFightMgr.Instance.BattleInformationData.match_info_list.Length; i++)
            {
                if (RelicFightMgr.Instance.BattleInformationData.match_info_list[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID || RelicFightMgr.Instance.BattleInformationData.match_info_list[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
                {
                    if (RelicFightMgr.Instance.CurrentStageInfo.type == 1)
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                    }
                    else
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                    }
                    break;
                }
            }
            ActiveGo(FindElementGo(mRoot, "Text"));
        }
        else
        {
            BtnJoinFighting.enabled = false;
            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
            // Unlike InitTime, the no-stage case hides the status text rather than filling it.
            DisActiveGo(FindElementGo(mRoot, "Text"));
        }
    }

    /// <summary>
    /// Rebuilds the join button and status text once per frame from RelicFightMgr's stage and match
    /// data, choosing one state per frame: closed with countdown, guild in a match, guild not in
    /// any match, war ended, or not yet begun.
    /// </summary>
    private IEnumerator RefeshConent()
    {
        while (true)
        {
            // The button label is reset to BUTTON_2 on each frame and overwritten later only by
            // the branches that need another label, so a label never carries over from an earlier
            // state.
            FillText(FindElement<Text>("RelicsWar/ImgDown/ButtonJoinBattle/LblCD"), KeywordsMgr.T("MSG_RELIC_BATTLE_BUTTON_2"));
            if (RelicFightMgr.Instance.CurrentStageInfo != null)
            {
                // When the battle is closed and counting down, the button is greyed with popup 1
                // and the text describes the next stage; continue skips the match checks until the
                // next frame.
                if (RelicFightMgr.Instance.IsBattleCloseAnCount())
                {
                    ActiveGo(FindElementGo(mRoot, "Text"));
                    RemoveAllButtonListeners(BtnJoinFighting);
                    AddButtonEventListener(BtnJoinFighting, () => { UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_1")); });
                    FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
                    if (RelicFightMgr.Instance.NextStageInfo.type == 1)
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_MY_SEVER"), RelicFightMgr.Instance.NextStageInfo.participant, RelicFightMgr.Instance.NextStageInfo.remaining));
                    }
                    else
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_ALL_SEVER"), RelicFightMgr.Instance.NextStageInfo.participant, RelicFightMgr.Instance.NextStageInfo.remaining));
                    }
                    yield return null;
                    continue;
                }
                // Scans the match list for a match with the local guild on either side; an empty
                // list leaves the button and text as the previous frame set them.
                for (int i = 0; i < RelicFightMgr.Instance.BattleInformationData.match_info_list.Length; i++)
                {
                    if (RelicFightMgr.Instance.BattleInformationData.match_info_list[i].left_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID || RelicFightMgr.Instance.BattleInformationData.match_info_list[i].right_alliance_info.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
                    {
                        if (RelicFightMgr.Instance.CurrentStageInfo.type == 1)
                        {
                            if (RelicFightMgr.Instance.IsReadyTime())
                            {
                                // With participant equal to 2 a fixed "_2_1" message is used
                                // without format arguments; any other count fills {0} and {1} with
                                // participant and remaining.
                                if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_READY_CAN_JOIN_2_1"));
                                }
                                else
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_READY_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                }
                            }
                            else
                            {
                                if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_CAN_JOIN_2_1"));
                                }
                                else
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                }
                            }
                            // The guild is in a match, so the button is enabled, turned yellow and
                            // bound to send the map and join requests.
                            BtnJoinFighting.enabled = true;
                            RemoveAllButtonListeners(BtnJoinFighting);
                            AddButtonEventListener(BtnJoinFighting, () =>
                            {
                                RelicFightMgr.Instance.RequestMap();
                                RelicFightMgr.Instance.RequestJoin();
                            });
                            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_yellow");
                        }
                        else
                        {
                            if (RelicFightMgr.Instance.IsReadyTime())
                            {
                                if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_READY_CAN_JOIN_2_1"));
                                }
                                else
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_READY_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                }
                            }
                            else
                            {
                                if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_CAN_JOIN_2_1"));
                                }
                                else
                                {
                                    FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_CAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                }
                            }
                            BtnJoinFighting.enabled = true;
                            RemoveAllButtonListeners(BtnJoinFighting);
                            AddButtonEventListener(BtnJoinFighting, () =>
                            {
                                RelicFightMgr.Instance.RequestMap();
                                RelicFightMgr.Instance.RequestJoin();
                            });
                            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_yellow");
                        }

                        // If either side of the guild's match has alliance id 0, the join state is
                        // overridden: grey sprite, popup 2 and label BUTTON_1, while the "can
                        // join" text stays.
                        if (RelicFightMgr.Instance.BattleInformationData.match_info_list[i].left_alliance_info.alliance_id == 0 || RelicFightMgr.Instance.BattleInformationData.match_info_list[i].right_alliance_info.alliance_id == 0)
                        {
                            RemoveAllButtonListeners(BtnJoinFighting);
                            AddButtonEventListener(BtnJoinFighting, () => { UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_2")); });
                            FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
                            FillText(FindElement<Text>("RelicsWar/ImgDown/ButtonJoinBattle/LblCD"), KeywordsMgr.T("MSG_RELIC_BATTLE_BUTTON_1"));
                        }
                        // Stops at the first match containing the guild, so any later entries are
                        // not checked.
                        break;
                    }
                    else
                    {
                        // Reached only for entries without the local guild, and acts only at the
                        // last index, meaning no entry matched. Example: two matches, neither
                        // holding the guild; i = 0 is skipped and i = 1 applies the "cannot join"
                        // state.
                        if (i == RelicFightMgr.Instance.BattleInformationData.match_info_list.Length - 1)
                        {
                            // The outer test already failed, so both ids differ from GuildID and
                            // this condition holds whenever it is reached.
                            if (RelicFightMgr.Instance.BattleInformationData.match_info_list[i].left_alliance_info.alliance_id != GameMgr.Instance.LocalPlayerInfo.GuildID || RelicFightMgr.Instance.BattleInformationData.match_info_list[i].right_alliance_info.alliance_id != GameMgr.Instance.LocalPlayerInfo.GuildID)
                            {
                                if (RelicFightMgr.Instance.CurrentStageInfo.type == 1)
                                {
                                    if (RelicFightMgr.Instance.IsReadyTime())
                                    {
                                        if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_READY_NOTCAN_JOIN_2_1"));
                                        }
                                        else
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_READY_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                        }
                                    }
                                    else
                                    {
                                        if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_NOTCAN_JOIN_2_1"));
                                        }
                                        else
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_MYSELF_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                        }
                                    }
                                    // enabled is left as set earlier, so the click still reaches
                                    // the button and runs the popup 3 handler instead of joining.
                                    RemoveAllButtonListeners(BtnJoinFighting);
                                    AddButtonEventListener(BtnJoinFighting, () => { UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_3")); });
                                    FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
                                }
                                else
                                {
                                    if (RelicFightMgr.Instance.IsReadyTime())
                                    {
                                        if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_READY_NOTCAN_JOIN_2_1"));
                                        }
                                        else
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_READY_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                        }
                                    }
                                    else
                                    {
                                        if (RelicFightMgr.Instance.CurrentStageInfo.participant == 2)
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_NOTCAN_JOIN_2_1"));
                                        }
                                        else
                                        {
                                            FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_ALLSELF_NOTCAN_JOIN"), RelicFightMgr.Instance.CurrentStageInfo.participant, RelicFightMgr.Instance.CurrentStageInfo.remaining));
                                        }
                                    }
                                    FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
                                    RemoveAllButtonListeners(BtnJoinFighting);
                                    AddButtonEventListener(BtnJoinFighting, () => { UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_3")); });
                                }
                                break;
                            }
                        }
                    }
                }
                // The status text is shown after every branch of the match scan.
                ActiveGo(FindElementGo(mRoot, "Text"));
            }
            else
            {
                // Without a current stage, a known top two with a nonzero champion id plus a
                // finished war leads to the war-over state; any other case falls through to "not
                // begun".
                if (RelicFightMgr.Instance.BattleTopTwo != null && RelicFightMgr.Instance.BattleTopTwo.champion.alliance_id != 0)
                {
                    if (RelicFightMgr.Instance.IsWarEnd())
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_4"));
                        RemoveAllButtonListeners(BtnJoinFighting);
                        AddButtonEventListener(BtnJoinFighting, () => { UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_5")); });
                        FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
                        // FinalOneHour replaces the BUTTON_2 label only when it is non-empty.
                        if (RelicFightMgr.Instance.FinalOneHour != string.Empty)
                        {
                            FillText(FindElement<Text>("RelicsWar/ImgDown/ButtonJoinBattle/LblCD"), RelicFightMgr.Instance.FinalOneHour);
                        }
                        ActiveGo(FindElementGo(mRoot, "Text"));
                        // The war-over state is complete here, so the "not begun" code below is
                        // skipped for this frame.
                        yield return null;
                        continue;
                    }
                }
                // Not-begun state: grey button with popup 1, and text taken from NextStageInfo,
                // using type 1 for MYSELF keys and participant 2 for the fixed "_2_1" messages.
                ActiveGo(FindElementGo(mRoot, "Text"));
                RemoveAllButtonListeners(BtnJoinFighting);
                AddButtonEventListener(BtnJoinFighting, () => { UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_RELIC_BATTLE_POPUP_1")); });
                FillImage(BtnJoinFighting.gameObject.GetComponent<Image>(), "res/atlas_newcommon", "btn_grey");
                if (RelicFightMgr.Instance.NextStageInfo.type == 1)
                {
                    if (RelicFightMgr.Instance.NextStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_MY_SEVER_2_1"));
                    }
                    else
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_MY_SEVER"), RelicFightMgr.Instance.NextStageInfo.participant, RelicFightMgr.Instance.NextStageInfo.remaining));
                    }
                }
                else
                {
                    if (RelicFightMgr.Instance.NextStageInfo.participant == 2)
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_ALL_SEVER_2_1"));
                    }
                    else
                    {
                        FillText(FindElement<Text>(mRoot, "Text"), string.Format(KeywordsMgr.T("MSG_RELIC_BATTLE_NOT_BEGIN_IN_ALL_SEVER"), RelicFightMgr.Instance.NextStageInfo.participant, RelicFightMgr.Instance.NextStageInfo.remaining));
                    }
                }
                // When the value is non-empty it replaces the BUTTON_2 label written at the top of
                // the loop.
                if (RelicFightMgr.Instance.FinalOneHour != string.Empty)
                {
                    FillText(FindElement<Text>("RelicsWar/ImgDown/ButtonJoinBattle/LblCD"), RelicFightMgr.Instance.FinalOneHour);
                }
            }
            // Yielding null resumes the loop on the next frame, so the whole state is recomputed
            // once per frame.
            yield return null;
        }
    }
    #endregion 自定义函数
}
