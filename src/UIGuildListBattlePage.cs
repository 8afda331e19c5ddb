/*
 * Drives the guild battle bracket page: it shows the competing guilds, the bracket lines, the
 * guess buttons, the countdown to the next battle and the entry button, and opens side panels for
 * rules, guesses, guess records and last season's ranking. Data comes from the player's
 * GuildBattleData, which is asked for fresh info in FillContent; the answer arrives as an event,
 * and only then are the buttons wired, the bracket filled and the page shown. Guess, rule, record
 * and rank panels are prefabs loaded on first use, parented under PageBody and kept for reuse. One
 * shared mbLoading flag guards the guess, record and rank loads, so while one of them loads,
 * clicks on the others are dropped. Update ticks once a second to refresh the countdown, re-grey
 * the entry button and, once the start time has passed, hide guesses and re-request data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class UIGuildListBattlePage : UIBasePage
{
    /// <summary>
    /// Cached from the local player in InitializePage and read by nearly every fill method; Dispose
    /// sets it to null.
    /// </summary>
    private GuildBattleData mGuildBattleData;

    /// <summary>
    /// Handle of the loading spinner opened in FillContent; -1 means no spinner was opened, and
    /// OnBattleInfoEvt only cleans handles above zero.
    /// </summary>
    private int mIndexGuildBattleData = -1;

    private GameObject GrpSystem;
    private GameObject RulePart;
    private GameObject RankPart;
    private GameObject GuessPart;
    private GameObject GuessRecordPart;
    private LoopVerticalScrollRect mGuildRankScrollRect;

    /// <summary>
    /// Guess number of the last guess button clicked; FillGuessPart and OnClickSupport use it to
    /// fetch the pair of guilds being guessed on.
    /// </summary>
    private int mCurGuessNum;

    /// <summary>
    /// Tracks whether the enter-battle button was last set to its active (non-grey) look, so
    /// FillTimeText only calls SetEnterBattleBtnState when the state must change; starts true.
    /// </summary>
    private bool mBtnState = true;
    public UIGuildListBattlePage() { }

    /// <summary>
    /// Factory used by the UI manager: attaches the page component to the UI root and sets its page
    /// options.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIGuildListBattlePage _ret = UIManager.Instance.UIRoot.AddComponent<UIGuildListBattlePage>();
        
        _ret.PageID = UIPageIDs.PAGE_GUILD_BATTLE_LIST;
        _ret.PageAnimInType = 1;
        _ret.PageAnimOutType = 2;
        _ret.IsLoadFromResource = false;
        _ret.IsAutoDispose = true;
        _ret.IsTop = true;
        _ret.IsShow3DBackground = false;
        // The asset name after the colon matches the root name "GuildFightUIPage" that the element
        // lookups below start from.
        _ret.StrAssetBundle = new string[] { "ui/guild:GuildFightUIPage" };

        return _ret;
    }

#region http

    /// <summary>
    /// Clears the pending-request flag when the connection drops, so the next FillContent opens its
    /// loading spinner again.
    /// </summary>
    public override void ConnectionLost(int type) {
        base.ConnectionLost(type);
        mGuildBattleData.IsRequesting = false;
    }
#endregion


#region Open Param

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

#endregion

#region Init UI

    /// <summary>
    /// Registers seven battle event handlers, which Dispose removes again, caches the battle data,
    /// and wires the top menu; the top-menu guess button is hidden, not wired.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_TOTAL_END, OnBattleEndEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_INFO, OnBattleInfoEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_GUESS, OnGuessEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_ENTER_FIELD, OnEnterBattleFieldEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_TIME_NOTIFY, OnBattleEndNotify);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_FRESH_SUPPORTCOUNT, OnFreshSupportEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GUILD_BATTLE_FIELD_END, OnBattleFieldEndEvt);

        mGuildBattleData = GameMgr.Instance.LocalPlayerInfo.GuildBattleData;

        //TopMenu
        GameObject topmenuGo = FindElementGo("GuildFightUIPage/TopMenu");

        var backBtn = this.FindElement<Button>(topmenuGo, "BtnBack");
        AddButtonEventListener(backBtn, OnClickClose );

        var infoBtn = this.FindElement<Button>(topmenuGo, "BtnInfo");
        AddButtonEventListener(infoBtn, OnClickShowRule );

        var rankBtn = this.FindElement<Button>(topmenuGo, "BtnRank");
        AddButtonEventListener(rankBtn, OnClickShowRank);

        var guessBtn = this.FindElement<Button>(topmenuGo, "BtnGuess");
        DisActiveButton(guessBtn);
    }

    /// <summary>
    /// Runs on every successful info event, so each button first loses its old listeners before a
    /// new one is added; without that, repeated refreshes would stack handlers and open pages
    /// several times per click. Players who are not fight members get all five buttons hidden
    /// instead.
    /// </summary>
    private void InitButton()
    {
        GrpSystem = FindElementGo("GuildFightUIPage/GrpBattle/GrpSystem");

        var backpackBtn = this.FindElement<Button>(GrpSystem, "GrpBackpack/BtnBackpack");
        if (mGuildBattleData.IsFightMember)
        {
            RemoveAllButtonListeners(backpackBtn);
            AddButtonEventListener(backpackBtn, this.OnClickOpenTeamChoosePage);
        }
        else
        {
            DisActiveButton(backpackBtn);
        }

        var hero = this.FindElement<Button>(GrpSystem, "GrpHero/BtnHero");
        if (mGuildBattleData.IsFightMember)
        {
            RemoveAllButtonListeners(hero);
            AddButtonEventListener(hero, OnClickOpenHeroPage);
        }
        else
        {
            DisActiveButton(hero);
        }
        var bag = this.FindElement<Button>(GrpSystem, "GrpBag/BtnBag");
        if (mGuildBattleData.IsFightMember)
        {
            RemoveAllButtonListeners(bag);
            AddButtonEventListener(bag, OnClickOpenBagPage);
        }
        else
        {
            DisActiveButton(bag);
        }

        var task = this.FindElement<Button>(GrpSystem, "GrpTask/BtnTask");
        if (mGuildBattleData.IsFightMember)
        {
            RemoveAllButtonListeners(task);
            AddButtonEventListener(task, OnClickOpenTaskPage);
        }
        else
        {
            DisActiveButton(task);
        }

        Button okBtn = this.FindElement<Button>("GuildFightUIPage/GrpBattle/BtnGO");
        if (mGuildBattleData.IsFightMember)
        {
            RemoveAllButtonListeners(okBtn);
            AddButtonEventListener(okBtn, OnClickStartBattle);
        }
        else
        {
            DisActiveButton(okBtn);
        }
    }

    private void DisActiveButton(Button btn)
    {
        if (btn != null)
        {
            DisActiveGo(btn.gameObject);
        }
    }

    /// <summary>
    /// Opens the spinner only if no request is already pending, but always sends the request; the
    /// reply comes back through OnBattleInfoEvt.
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();
        if (!mGuildBattleData.IsRequesting)
        {
            mIndexGuildBattleData = UIManager.Instance.PopupAnimLoading();
        }
        mGuildBattleData.RequestGuildBattleInfo(false);
    }

#endregion

#region BattleInfo

    /// <summary>
    /// evt.Data holds the server status: 0 fills and shows the page, any other value reports the
    /// error, shows the page and then closes it.
    /// </summary>
    private void OnBattleInfoEvt(CoreEvent evt)
    {
        if (mIndexGuildBattleData > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndexGuildBattleData);
        }
        if ((int)evt.Data == 0)
        {
            InitButton();
            FillGuildList();
            FillBattleInfo();
            Show();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);

            Show();
            this.OnClickClose();
        }
    }

    /// <summary>
    /// Guild slots are laid out two per row, so index i goes to row i / 2 and column i % 2; for
    /// example i = 5 fills "Grp2/GrpGuild1". A null list leaves the slots, lines and guesses
    /// untouched.
    /// </summary>
    private void FillGuildList()
    {
        List<GuildBattleItem> list = mGuildBattleData.GuildItems;

        if (list != null)
        {
            var guildRegion = FindElementGo("GuildFightUIPage/GrpGuilds");
            int i,
            xIdx,
            yIdx;
            GameObject itemGo;
            for (i = 0; i < list.Count; i++)
            {
                yIdx = i / 2;
                xIdx = i % 2;

                itemGo = FindElementGo(guildRegion, string.Format("Grp{0}/GrpGuild{1}", yIdx, xIdx));
                FillGuild(itemGo, list[i]);
            }

            GameObject line = FindElementGo("GuildFightUIPage/GrpLine");
            FillLine(line);

            FillGuessState();
        }
    }

    /// <summary>
    /// Guilds that are out of the running are dimmed to one third alpha, and the local player's own
    /// guild name is wrapped in an orange rich-text color tag.
    /// </summary>
    private void FillGuild(GameObject itemGo, GuildBattleItem guild)
    {
        if (itemGo == null)
            return;
        CanvasGroup cg = itemGo.GetComponent<CanvasGroup>();
        if (guild.Active)
        {
            cg.alpha = 1;
        }
        else
        {
            cg.alpha = 0.33f;

        }
        
        var Text = this.FindElement<Text>(itemGo, "Name");

        if (guild.ID != GameMgr.Instance.LocalPlayerInfo.GuildID)
        {
            FillText(Text, guild.Name);
        }
        else
        {
            FillText(Text, string.Format("<color={0}>{1}</color>", ColorInfo.orange, guild.Name));  
        }

        //Support
        var supportGo = FindElementGo(itemGo, "Support");
        if (guild.Support)
        {        
            ActiveGo(supportGo);
        }
        else
        {
            DisActiveGo(supportGo);
        }
    }

    /// <summary>
    /// Walks the line hierarchy depth first; only leaf objects are drawn, and only those whose name
    /// parses as an integer, which is used as the line ID.
    /// </summary>
    private void FillLine(GameObject line)
    {
        if (line != null)
        {
            if (line.transform.childCount > 0)
            {
                for (int i = 0; i < line.transform.childCount; i++)
                {
                    GameObject subLine = line.transform.GetChild(i).gameObject;

                    FillLine(subLine);
                }
            }
            else
            {
                int lineId = 0;
                if (int.TryParse(line.name, out lineId))
                {
                    // The sprite name is the state appended to "Guildwar_line", so state 2 loads
                    // "Guildwar_line2"; when no sprite is found the image keeps its current one.
                    int state = mGuildBattleData.GetLineState(lineId);
                    FillLineState(line, state);
                }
            }
        }
    }

    private void FillLineState(GameObject line, int state)
    {
        var img = line.GetComponent<Image>();
        if (img != null)
        {
            Sprite s = ResMgr.Instance.LoadSprite("res/guildatlas", "Guildwar_line" + state);
            if (s != null)
                img.sprite = s;
        }
    }

    /// <summary>
    /// With forceHide set, or while a battle is in progress, every bracket guess button is hidden;
    /// the final guess button at the end is handled by FillGuessGo, which hides it during a battle
    /// too.
    /// </summary>
    private void FillGuessState(bool forceHide = false)
    {
        GameObject guessGroup = FindElementGo("GuildFightUIPage/GrpGuess");
        ActiveGo(guessGroup);
        if (guessGroup == null)
            return;

        for (int i = 0; i < guessGroup.transform.childCount; i++)
        {
            GameObject guessGo = guessGroup.transform.GetChild(i).gameObject;
            // The guess number is read from the child's name after its first eight characters; a
            // name that does not parse is logged and that child is left as it is.
            string numStr = guessGo.name.Substring(8, guessGo.name.Length - 8);

            int num = 0;
            if (int.TryParse(numStr, out num))
            {
                int guessState = mGuildBattleData.GetGuessState(num);
                if (!forceHide && !mGuildBattleData.BattleFighting)
                {
                    FillGuessGo(guessGo, guessState, num);
                }
                else
                { 
                    DisActiveGo(guessGo);
                }

            }
            else
            {
                Log.e("cast error,cast string :{0}",numStr);
            }
        }

        var finalGuessGo = FindElementGo("GuildFightUIPage/GrpBattle/BtnGuess");
        int finalGuessState = mGuildBattleData.GetFinalGuessState();
        
        // The final guess button always uses guess number 14.
        FillGuessGo(finalGuessGo, finalGuessState, 14);
    }

    /// <summary>
    /// guessNum is a guess state, not a count: zero or less, or a battle in progress, hides the
    /// button; 2 shows the "guess" look; any other positive value shows the "already guessed" look.
    /// Both visible looks open the guess panel for num.
    /// </summary>
    private void FillGuessGo(GameObject guessGo, int guessNum, int num)
    {
        if (guessNum > 0 && !mGuildBattleData.BattleFighting)
        {
            ActiveGo(guessGo);
            GameObject normalGo = FindElementGo(guessGo, "Guess");
            GameObject supportGo = FindElementGo(guessGo, "AlreadyGuess");

            Text Text = this.FindElement<Text>(guessGo, "Text");

            if (guessNum == 2)
            {
                Button btn = guessGo.GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                AddButtonEventListener(btn, OnClickGuess, num);

                FillText(Text, KeywordsMgr.T("MSG_GUILD_BATTLE_GUESS"));

                ActiveGo(normalGo);
                DisActiveGo(supportGo);
            }
            else
            {
                Button btn = guessGo.GetComponent<Button>();
                btn.onClick.RemoveAllListeners();
                AddButtonEventListener(btn, OnClickGuess, num);

                DisActiveGo(normalGo);
                ActiveGo(supportGo);
                FillText(Text, KeywordsMgr.T("MSG_GUILD_BATTLE_HAS_GUESS"));
            }
        }
        else
        {
            DisActiveGo(guessGo);
        }
    }

    /// <summary>
    /// Picks one of three layouts: on Sunday with two guilds still active it shows the final
    /// visuals; on Sunday with one active it hides the battle group and names the champion; any
    /// other day shows the plain battle group.
    /// </summary>
    private void FillBattleInfo()
    {
        GameObject final = FindElementGo("GuildFightUIPage/GrpCenter/Final");
        GameObject battle = FindElementGo("GuildFightUIPage/GrpBattle");
        GameObject battle1 = FindElementGo(battle, "Image1");
        GameObject battle2 = FindElementGo(battle, "Image");
        GameObject finish = FindElementGo("GuildFightUIPage/GrpFinish");

        int activeGuildNum = mGuildBattleData.ActiveGuildCount();
        if (mGuildBattleData.Date == DayOfWeek.Sunday && activeGuildNum == 2)
        {
            ActiveGo(final);
            ActiveGo(battle1);
            ActiveGo(battle2);
            DisActiveGo(finish);
            ActiveGo(battle);
        }
        else if (mGuildBattleData.Date == DayOfWeek.Sunday && activeGuildNum == 1)
        {
            DisActiveGo(battle);
            ActiveGo(finish);
            Text name = this.FindElement<Text>(finish, "Name");
            FillText(name, mGuildBattleData.ChampionGuild.Name);
        }
        else
        {
            ActiveGo(battle);
            DisActiveGo(battle1);
            DisActiveGo(battle2);
            DisActiveGo(final);
            DisActiveGo(finish);
        }

    }

    //猜夺冠
    bool mbLoading = false;

    /// <summary>
    /// Load callback for the guess panel; the loading flag is cleared even when the load fails, so
    /// a later click can try again.
    /// </summary>
    private void OnGuessPartLoad(GameObject go)
    {
        mbLoading = false;

        if (go != null)
        {
            GuessPart = go;
            GuessPart.transform.SetParent(PageBody.transform);
            GuessPart.transform.localPosition = Vector3.zero;
            GuessPart.transform.localScale = Vector3.one;

            var closeBtn = this.FindElement<Button>(GuessPart, "BtnClose");
            AddButtonEventListener(closeBtn, OnClickCloseGuessPart);

            closeBtn = this.FindElement<Button>(GuessPart, "GrpFrame/BtnClose");
            AddButtonEventListener(closeBtn, OnClickCloseGuessPart);
            Button okBtn = this.FindElement<Button>(GuessPart, "GrpFrame/Guild0/BtnGo");
            // The two support buttons pass indices 0 and 1, which OnClickSupport uses to pick a
            // guild from the current guess pair.
            AddButtonEventListener(okBtn, OnClickSupport, 0);
            okBtn = this.FindElement<Button>(GuessPart, "GrpFrame/Guild1/BtnGo");
            AddButtonEventListener(okBtn, OnClickSupport, 1);

            
            FillGuessPart();

            ActiveGo(GuessPart);
        
        }
    }

    /// <summary>
    /// An index outside the returned guild array sends no guess, but the panel is closed in every
    /// case.
    /// </summary>
    private void OnClickSupport(object param)
    {
        int index = (int)param;

        var guilds = mGuildBattleData.GetGuessGuild(mCurGuessNum);
        if (index >= 0 && index < guilds.Length)
        {
            //支持
            mGuildBattleData.RequestGuess(guilds[index].ID);
        }
        OnClickCloseGuessPart();
    }

    /// <summary>
    /// Only the first two guilds of the current guess are shown; if either is already supported,
    /// both "go" buttons are hidden so a second guess on the same pair cannot be placed. Fewer than
    /// two guilds leaves the slots as they were.
    /// </summary>
    private void FillGuessPart()
    {
        //Lblname
        //支持 support
        //icon
        //lblNum
        //btnGo

        var guilds = mGuildBattleData.GetGuessGuild(mCurGuessNum);
        GameObject frame = FindElementGo("GuildFightGuessUIPage/GrpFrame");
        if (guilds.Length >= 2)
        {
            bool haveSupport = false;
            for (int i = 0; i < 2; i++)
            {
                if (guilds[i].Support)
                    haveSupport = true;
            }
            for (int i = 0; i < 2; i++)
            {
                GameObject item = FindElementGo(frame, "Guild" + i);
                FillGuessGuild(item, guilds[i], haveSupport);
            }
        }

        Text mainTitle = this.FindElement<Text>(frame, "Title");
        FillText(mainTitle, mGuildBattleData.BattleTitle + KeywordsMgr.T("MSG_GUILD_BATTLE_GUESS"));

        // The reward icon and count are filled only when a reward exists; otherwise they keep what
        // they last showed.
        ItemData reward = mGuildBattleData.GetGuessReward();

        Image rewardIcon = this.FindElement<Image>(frame, "Reward");
        if (reward != null)
        {
            UIUtility.FillSpesialIcon(reward.ID, rewardIcon);
        }

        Text rewardNum = this.FindElement<Text>(frame, "Reward/LblNum");
        if (reward != null)
        {
            FillText(rewardNum, reward.Count);
        }
    }

    /// <summary>
    /// b says whether either guild of the pair is already supported: then only the supported
    /// guild's marker is shown and the button is hidden; otherwise the marker is hidden and the
    /// button is shown.
    /// </summary>
    private void FillGuessGuild(GameObject itemGo, GuildBattleItem guild, bool b)
    {
        Text nameText = this.FindElement<Text>(itemGo, "Name");
        FillText(nameText, guild.Name);

        nameText = this.FindElement<Text>(itemGo, "ImgBGFight/GrpAmount/Text");
        FillText(nameText, guild.FightForce);

        GameObject supportGo = FindElementGo(itemGo, "Support");
        GameObject btnGo = FindElementGo(itemGo, "BtnGo");
        if (b)
        {
            if (guild.Support)
            {
                ActiveGo(supportGo);
            }
            else
            { 
                DisActiveGo(supportGo);
            }
            DisActiveGo(btnGo);
        }
        else
        {
            DisActiveGo(supportGo);
            ActiveGo(btnGo);
        }

    }

    //dispose
    public override void Dispose()
    {
        // A second Dispose call returns at once, so listeners and the material are not released
        // twice.
        if (IsDisposed)
            return;
        
        if(grey != null)
        {
            UnityEngine.UnityEngineExtends.DestroyImmediate(grey);
        }
        mGuildBattleData = null;
        GrpSystem = null;
        RulePart = null;
        RankPart = null;
        GuessPart = null;
        GuessRecordPart = null;
        mGuildRankScrollRect = null;
        tipLbl = null;
        grey = null;


        // These removals must match the registrations in InitializePage; a missing one would leave
        // the event manager calling back into a disposed page.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_TOTAL_END, OnBattleEndEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_INFO, OnBattleInfoEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_GUESS, OnGuessEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_ENTER_FIELD, OnEnterBattleFieldEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_TIME_NOTIFY, OnBattleEndNotify);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_FRESH_SUPPORTCOUNT, OnFreshSupportEvt);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GUILD_BATTLE_FIELD_END, OnBattleFieldEndEvt);

        base.Dispose();
    }

#endregion

#region GuildBattleEnd

    private void OnBattleEndEvt(CoreEvent evt)
    {
        FillGuildList();
    }

#endregion


#region 猜夺冠

    /// <summary>
    /// The guess number is stored before the loading check, so a click made while the panel is
    /// still loading still decides which pair is shown when the load callback fills it.
    /// </summary>
    private void OnClickGuess(object num)
    {
        Log.d("OnClickGuess:{0}", num);
        mCurGuessNum = (int)num;

        if (GuessPart == null)
        {
            if (mbLoading)
            { 
                return;
            }
            mbLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/guild", "GuildFightGuessUIPage", OnGuessPartLoad);
        }
        else
        {
            ActiveGo(GuessPart);

            FillGuessPart();
        }
    }

    private void OnClickCloseGuessPart()
    {
        DisActiveGo(GuessPart);
    }

    private void OnClickOpenTeamChoosePage()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, null);
    }

    private void OnClickOpenBagPage()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_INVENTORY, null);
    }

    private void OnClickOpenHeroPage()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, null);
    }

    private void OnClickOpenTaskPage()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_DETAIL, null);
    }

    /// <summary>
    /// Sends the enter request only when the data allows it; the reply comes back through
    /// OnEnterBattleFieldEvt, while a refusal shows the data's own error message.
    /// </summary>
    private void OnClickStartBattle()
    {
        if (mGuildBattleData.CanEnterBattleField())
        {
            mGuildBattleData.MySelf.RequestEnterGuildBattleField();
        }
        else
        { 
            UIManager.Instance.MessagePopUp(mGuildBattleData.EnterFieldErrorMsg);
        }
    }

#endregion

#region 玩法规则

    /// <summary>
    /// Separate from mbLoading, so loading the rules panel never blocks the guess, record or rank
    /// panels.
    /// </summary>
    private bool mbRuleLoading = false;

    private void OnClickShowRule()
    {
        if (RulePart == null)
        {
            if (mbRuleLoading)
            {
                return;
            }
            mbRuleLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/guild", "GuildFightRuleUIPage", OnRulePartLoad);
        }
        else
        {
            ActiveGo(RulePart);
        }
    }

    private void OnRulePartLoad(GameObject go)
    {
        mbRuleLoading = false;

        if (go != null)
        {
            RulePart = go;
            RulePart.transform.SetParent(PageBody.transform);
            RulePart.transform.localScale = Vector3.one;
            RulePart.transform.localPosition = Vector3.zero;

            Button okBtn = this.FindElement<Button>(go, "GrpFrame/BtnClose");
            AddButtonEventListener(okBtn, OnClickCloseRule);

            FillRulePart();

            ActiveGo(RulePart);

        }
    }

    private void FillRulePart()
    {
        Text ruleText = this.FindElement<Text>(RulePart, "GrpFrame/Mask/List/Item");
        FillText(ruleText, mGuildBattleData.GetRule());
    }

    private void OnClickCloseRule()
    {
        DisActiveGo(RulePart);
    }

#endregion

#region 猜夺冠记录

    /// <summary>
    /// Refills an already loaded record panel; FillGuessRecordPart decides whether it is shown or
    /// hidden.
    /// </summary>
    private void OnClickShowGuessPart()
    {
        if (GuessRecordPart == null)
        {
            if (mbLoading)
            {
                return;
            }
            mbLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/guild", "MyGuessUIPage", OnGuessRecordPartLoad);
        }
        else
        {
            FillGuessRecordPart();
        }
    }

    private void OnGuessRecordPartLoad(GameObject go)
    {
        mbLoading = false;

        if (go != null)
        {
            GuessRecordPart = go;
            GuessRecordPart.transform.SetParent(PageBody.transform);
            GuessRecordPart.transform.localPosition = Vector3.zero;
            GuessRecordPart.transform.localScale = Vector3.one;

            Button okBtn = this.FindElement<Button>(GuessRecordPart, "ImgFrame/BtnClose");
            AddButtonEventListener(okBtn, OnClickCloseGuessRecord);

            FillGuessRecordPart();
        }
    }
    /// <summary>
    /// Only groups with both teams present are listed. If there are none, a message pops up and an
    /// open panel is hidden. Items are matched by name Item0, Item1 and so on, counting full groups
    /// only, so groups [full, half empty, full] fill Item0 and Item1; missing items are cloned from
    /// Item0.
    /// </summary>
    private void FillGuessRecordPart()
    {
        GuildBattleData.GroupInfo[] guilds = mGuildBattleData.GroupedGuilds;

        bool hasFullGroup = false;
        for (int i = 0; i < guilds.Length; i++)
        {
            if (!guilds[i].HaveNullTeam())
            {
                hasFullGroup = true;
                break;
            }
        }

        if (!hasFullGroup)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_BATTLE_NO_GUESSMATCH"));
            if (GuessRecordPart != null && GuessRecordPart.activeInHierarchy)
            {
                DisActiveGo(GuessRecordPart);
            }
            return;
        }

        ActiveGo(GuessRecordPart);

        Text title = this.FindElement<Text>(GuessRecordPart, "ImgFrame/Mid/Text");
        FillText(title, mGuildBattleData.BattleTitle);

        var list = FindElementGo(GuessRecordPart, "ImgFrame/Mask/List");
        GameObject firstItem = FindElementGo(list, "Item0");
        if (firstItem != null)
        {
            int idx = 0;
            for (int i = 0; i < guilds.Length; i++)
            {
                if (guilds[i].HaveNullTeam())
                {
                    continue;
                }
                GameObject itemGo = FindElementGo(list, "Item" + idx);
                if (itemGo == null)
                {
                    itemGo = GameObject.Instantiate(firstItem);
                    itemGo.name = "Item" + idx;
                    itemGo.transform.SetParent(list.transform);
                    itemGo.transform.localPosition = Vector3.zero;
                    itemGo.transform.localScale = Vector3.one;
                }
                idx++;

                FillGroupGuild(itemGo, guilds[i]);
            }
        }
    }

    /// <summary>
    /// Each side is filled with the other side as its opponent, so one team's guess button depends
    /// on whether the other team already has support.
    /// </summary>
    private void FillGroupGuild(GameObject itemGo, GuildBattleData.GroupInfo group)
    {
        GameObject left = FindElementGo(itemGo, "ImgLeft");
        FillRecordGuild(left, group.TeamA, group.TeamB, group.GameOvered);

        GameObject right = FindElementGo(itemGo, "ImgRight");
        FillRecordGuild(right, group.TeamB, group.TeamA, group.GameOvered);
    }

    /// <summary>
    /// All four markers are reset first, so a reused item never keeps a marker from an earlier
    /// fill; a missing team or opponent leaves just the name, blank when the team itself is
    /// missing.
    /// </summary>
    private void FillRecordGuild(GameObject itemGo, GuildBattleItem guild, GuildBattleItem other, bool over)
    {
        Text nameText = this.FindElement<Text>(itemGo, "Name");
        if (guild != null)
        {
            FillText(nameText, guild.Name);
        }
        else
        {
            FillText(nameText, string.Empty);
        }

        GameObject btnGuess = FindElementGo(itemGo, "BtnGuess");
        GameObject imgRight = FindElementGo(itemGo, "ImgRight");
        GameObject imgSupport = FindElementGo(itemGo, "ImgSupport");
        GameObject imgRed = FindElementGo(itemGo, "ImgRed");

        DisActiveGo(btnGuess);
        DisActiveGo(imgRight);
        DisActiveGo(imgSupport);
        DisActiveGo(imgRed);

        if (guild == null || other == null)
        {
            return;
        }

        // A supported guild shows ImgRight when SupportRight is set, otherwise ImgSupport; the
        // guess button appears only while the match is not over, the opponent is not supported and
        // no battle is in progress.
        if (guild.Support)
        {
            if (guild.SupportRight)
            {
                ActiveGo(imgRight);
            }
            else
            {
                ActiveGo(imgSupport);
            }
        }
        else if (!over && !other.Support && !mGuildBattleData.BattleFighting )
        {
            ActiveGo(btnGuess);

            Button btn = btnGuess.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            AddButtonEventListener(btn, OnClickSupportGuild, guild.ID);
        }

        // ImgRed marks a guild that is still active once its match is over.
        if (over && guild.Active)
        {
            ActiveGo(imgRed);
        }
    }

    private void OnClickSupportGuild(object id)
    {
        mGuildBattleData.RequestGuess((int)id);

    }

    private void OnClickCloseGuessRecord()
    {
        DisActiveGo(GuessRecordPart);
    }

#endregion

#region 上届排名

    /// <summary>
    /// Only asks for fresh support counts; the rank panel is opened or refreshed when
    /// OnFreshSupportEvt fires.
    /// </summary>
    private void OnClickShowRank()
    {
        mGuildBattleData.RequestFreshSupportInfo();
    }

    /// <summary>
    /// On first use the panel is loaded and filled in OnRankPartLoad; later events reshow it and
    /// refill it from the current data.
    /// </summary>
    private void OnFreshSupportEvt(CoreEvent evt)
    {
        if (RankPart == null)
        {
            if (mbLoading)
            {
                return;
            }
            mbLoading = true;
            ResMgr.Instance.LoadGameObjectAsset("ui/guild", "GuildFightRankUIPage", OnRankPartLoad);
        }
        else
        {
            ActiveGo(RankPart);

            FillRankPart();
        }
    }

    private void OnBattleFieldEndEvt(CoreEvent evt)
    { 
        FillGuildList();
    }


    private void OnRankPartLoad(GameObject go)
    {
        mbLoading = false;

        if (go != null)
        {
            RankPart = go;
            RankPart.transform.SetParent(PageBody.transform);
            RankPart.transform.localPosition = Vector3.zero;
            RankPart.transform.localScale = Vector3.one;

            Button okBtn = this.FindElement<Button>(go, "ImgFrame/BtnClose");
            AddButtonEventListener(okBtn, OnClickCloseRank);

            InitGuildRankScrollRect(go);

            FillRankPart();

            ActiveGo(go);
        }
    }

    /// <summary>
    /// Sets the cell callback that the loop scroll rect calls for each visible row.
    /// </summary>
    private void InitGuildRankScrollRect(GameObject go)
    {
        GameObject scrollRect = FindElementGo(go, "ImgFrame/Mask");
        if (scrollRect != null)
        {
            mGuildRankScrollRect = scrollRect.GetComponent<LoopVerticalScrollRect>();
            mGuildRankScrollRect.CellCallback = OnUpdateRankScrollRect;
        }
    }

    /// <summary>
    /// Rows outside the sorted list, rows arriving before the rank panel exists, and guilds with ID
    /// 0 are left unfilled and are not activated.
    /// </summary>
    private void OnUpdateRankScrollRect(GameObject item, int idx)
    {
        List<GuildBattleItem> items = mGuildBattleData.SortedGuilds;
        if (idx < 0 || idx >= items.Count)
        {
            return;
        }

        if (RankPart == null)
        {
            return;
        }

        GuildBattleItem guild = items[idx];

        if (guild.ID == 0)
            return;

        item.name = "Item" + idx;

        FillRankItem(item, guild, idx);

        ActiveGo(item);

    }

    /// <summary>
    /// Setting totalCount and calling RefreshCells makes the scroll rect call
    /// OnUpdateRankScrollRect for its visible rows; a null list gives zero rows.
    /// </summary>
    private void FillRankPart()
    {
        if (RankPart == null || mGuildRankScrollRect == null)
            return;
        List<GuildBattleItem> items = mGuildBattleData.SortedGuilds;

        mGuildRankScrollRect.totalCount = items == null ? 0 : items.Count;
        mGuildRankScrollRect.RefreshCells();

    }

    /// <summary>
    /// The first three places show medal images by index (0, 1, 2); from index 3 on, the text shows
    /// index + 1, so index 3 reads "4".
    /// </summary>
    private void FillRankItem(GameObject itemGo, GuildBattleItem guild, int index)
    { 
        //rank
        //name
        //support
        Text Text = this.FindElement<Text>(itemGo, "GrpRank/RankTxt");
        Image rankImg = this.FindElement<Image>(itemGo, "GrpRank/RankImg");

        if (index >= 3)
        {
            if (Text != null)
            {
                ActiveGo(Text.gameObject);
            }

            if (rankImg != null)
            {
                DisActiveGo(rankImg.gameObject);
            }

            FillText(Text, index + 1);
        }
        else
        {
            if (Text != null)
            {
                DisActiveGo(Text.gameObject);
            }

            if (rankImg != null)
            {
                ActiveGo(rankImg.gameObject);
            }

            string img = "arena_num_1st";
            if (index == 1)
            {
                img = "arena_num_2nd";
            }
            else if (index == 2)
            {
                img = "arena_num_3rd";
            }
            UIUtility.FilleGuildRankImg(rankImg, img);
        }

        Text = this.FindElement<Text>(itemGo, "GrpRank/Name");
        FillText(Text, guild.Name);

        Text = this.FindElement<Text>(itemGo, "GrpRank/Support");
        FillText(Text, guild.SupportCount);
    }

    private void OnClickCloseRank()
    {
        DisActiveGo(RankPart);
    }

#endregion

#region Guess Result

    /// <summary>
    /// On success the record panel is refilled only if it is open, and the bracket is refilled so
    /// its guess buttons show the new state; any other status is reported as a server error.
    /// </summary>
    private void OnGuessEvt(CoreEvent evt)
    {
        if ((int)evt.Data == 0)
        {
            if (GuessRecordPart != null && GuessRecordPart.activeInHierarchy)
            {
                FillGuessRecordPart();
            }
            FillGuildList();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }



#endregion

#region Enter BattleField


    /// <summary>
    /// A status of 515 opens the fight page just as 0 does; every other status goes to the error
    /// handler.
    /// </summary>
    private void OnEnterBattleFieldEvt(CoreEvent evt)
    { 
        if ((int)evt.Data == 0)
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_GUILD_BATTLE_FIGHT, null);
        }
        else if ((int)evt.Data == 515 )
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_GUILD_BATTLE_FIGHT, null);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

#endregion

    /// <summary>
    /// The refresh is delayed by one fixed update through a coroutine, so the data request is sent
    /// after the notification has been handled, not from inside it.
    /// </summary>
    private void OnBattleEndNotify(CoreEvent evt)
    { 
        StartCoroutine(DelayUpdateData());
    }
    

    IEnumerator DelayUpdateData()
    {
        yield return new WaitForFixedUpdate();
        
        mGuildBattleData.RequestGuildBattleInfo(false);
    }

    private float time = 0f;

    /// <summary>
    /// Adds up frame time and refreshes the countdown once it reaches a second; resetting to 0
    /// drops the leftover, so the tick can drift slightly later each time.
    /// </summary>
    void Update()
    {
        time += Time.deltaTime;
        if (time >= 1.0f)
        {
            time = 0;
            FillTimeText();
        }
    }

    Text tipLbl;
    Material grey;

    /// <summary>
    /// The label is looked up lazily and cached; until it is found nothing is updated.
    /// </summary>
    void FillTimeText()
    {
        if (tipLbl == null)
        {
            tipLbl = this.FindElement<Text>("GuildFightUIPage/GrpBattle/Tip");
        }
        if (tipLbl == null)
            return;


        long ticks;
        DateTime time = mGuildBattleData.StartTimeData;
        // ticks is the whole number of seconds until the start time. For example 3725 gives hour 1
        // and minute part (3725 - 3600) / 60 = 2, shown as "01:02" plus the suffix and title.
        ticks = (time.Ticks - TimeSync.LocalDateTime.Ticks) / TimeSpan.TicksPerSecond;
        
        int hour = (int)ticks / 3600;

        if (ticks > 0)
        {
            FillText(tipLbl, string.Format("{0:D2}:{1:D2}{2}", hour, (ticks - hour * 3600) / 60, KeywordsMgr.T("MSG_GUILD_AFTER_DO") + mGuildBattleData.BattleTitle));
        }
        else
        {
            FillText(tipLbl, KeywordsMgr.T("MSG_GUILD_IS_FIGHTINT"));
        }


        // Integer division rounds toward zero, so any start from 0 to 1199 seconds away, and also
        // up to 59 seconds past it, counts as minute 0 to 19 and lights the button. Only at 60 or
        // more seconds past does the ticks < 0 branch run, and from then on it hides the guesses
        // and requests info on every tick.
        int minute = (int)ticks / 60;
        if (minute < 20 && minute >= 0)
        {
            if (!mBtnState)
            { 
                SetEnterBattleBtnState(true);
            }
        }
        else
        {
            if (ticks < 0)
            {
                FillGuessState(true);
                mGuildBattleData.RequestGuildBattleInfo(true);
            }
            
            if (mBtnState)
            { 
                SetEnterBattleBtnState(false);
            }
        }
    }

    /// <summary>
    /// Returns without updating mBtnState when the button image or its material cannot be found, so
    /// the next tick tries again.
    /// </summary>
    void SetEnterBattleBtnState(bool b)
    {

        Image okBtnImg = this.FindElement<Image>("GuildFightUIPage/GrpBattle/BtnGO");
        if (okBtnImg == null || okBtnImg.material == null)
            return;
        UIUtility.SetGreyMaterial(okBtnImg, b);
        mBtnState = b;
    }

    private void OnClickClose()
    {
        Close(null);
    }
}
