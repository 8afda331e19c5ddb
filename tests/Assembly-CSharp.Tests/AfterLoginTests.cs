using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game after a login to the game-server stand-in (stubs/GameServer on a free port, with the data it ships: the
// methods file the client ships and player.json), started as the Host starts it: the player's state it pushes, and
// pages that read it or ask it.
[Collection("PlayerLoop")]
public partial class AfterLoginTests : IDisposable
{
    readonly ServerGame m_Started;
    readonly GameMgr m_Game;

    public AfterLoginTests()
    {
        m_Started = new ServerGame(player => player.DataReady);
        m_Game = m_Started.Game;
        try
        {
            Assert.True(m_Game.LocalPlayerInfo.DataReady);
        }
        catch
        {
            m_Started.Dispose();                                               // xunit calls no Dispose when this throws
            throw;
        }
    }

    public void Dispose()
    {
        m_Started.Dispose();
    }

    [Fact]
    public void TheCaptainsCombatPowerIsItsAttributesWeightedByTheShippedFormula()
    {
        var captain = (HeroPlayerActor)m_Game.LocalPlayerInfo.FellowInventory.GetFellow(10001);   // in the pushed team
        float weighted = 0;
        foreach (int attr in new[] { PlayerActor.Attr_Attack, PlayerActor.Attr_MagicAttack, PlayerActor.Attr_Defense, PlayerActor.Attr_MagicDefense })
        {
            weighted += captain.GetAttr(attr) * (int)m_Game.LocalPlayerInfo.Equip.FightFormula[attr] / 10000f;
        }
        Assert.True(weighted > 0);
        Assert.Equal((int)weighted, captain.CombatPower);
    }

    [Fact]
    public void TheFellowListOpensUnderItsTopMenuAndShows()
    {
        var page = Assert.IsType<UIFellowListPage>(UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_FELLOW));
        PlayerLoop.Run(30);
        Assert.True(page.IsShow);
        UITopMenu menu = Assert.Single(page.PageBody.GetComponentsInChildren<UITopMenu>());   // on the page's art
        Assert.NotNull(menu.transform.Find("TopMenu"));                                     // holding the shared top menu
    }

    [Fact]
    public void TheMailPageListsTheServersMailAndOpensTheOneClicked()
    {
        var page = Assert.IsType<UIMailPage>(UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_MAIL));
        ServerGame.PlayUntil(() => page.IsShow);
        Transform list = page.FindElementGo("MailUIPage/AnimeMidRect/MaskMail/List").transform;   // the list's cells
        Func<Text[]> titles = () => Array.FindAll(list.GetComponentsInChildren<Text>(), t => t.name == "LblName");
        ServerGame.PlayUntil(() => titles().Length == 2);
        Assert.Equal(new[] { "Fair winds", "Welcome aboard" }, Array.ConvertAll(titles(), t => t.text));   // the newer first
        Transform welcome = titles()[1].transform.parent;
        Assert.Equal("【Harbour master】", page.FindElement<Text>(welcome.gameObject, "LblSource").text);

        welcome.GetComponent<Button>().onClick.Invoke();
        ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.Mail.MAilList.TrueForAll(m => m.HasRead));
        Assert.Equal("Welcome aboard", page.FindElement<Text>("MailUIPage/AnimeMidRect/GrpContent/LblName").text);
        Assert.Equal("Your ship is ready, captain.", page.FindElement<Text>("MailUIPage/AnimeMidRect/GrpContent/GrpNoItem/MaskContent/List/Item/LblContent").text);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: update_email_status [1]", m_Started.Server.Heard);   // read, as the server keeps it
    }

    // The chat page (300) as the player chats on it: a world chat typed in and sent with its send button goes to the
    // server (gs_chat), comes back from the player (sync_chat) and stands in the page's list, the sender and the text.
    [Fact]
    public void AWorldChatSentFromTheChatPageComesBackOnItFromThePlayer()
    {
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_PUBLIC_CHAT);
        ServerGame.PlayUntil(() => page.IsShow);
        string area = "PublicChatUIPage/GrpFrame/GrpRange/GrpChatArea/";
        page.FindElement<InputField>(area + "ImgInput").text = "ahoy landlubber";   // a word of the ban-word list
        page.FindElement<Button>(area + "BtnSend").onClick.Invoke();
        Transform list = page.FindElementGo(area + "GrpWindow/Mask/List").transform;
        Func<Text[]> said = () => Array.FindAll(list.GetComponentsInChildren<Text>(), t => t.name == "LblContent" && t.text != "");
        ServerGame.PlayUntil(() => said().Length > 0);
        Transform bubble = Assert.Single(said()).transform.parent.parent.parent.parent;   // Item/ImgBubble/GrpContent/LblContent
        Assert.Equal("ahoy **********", said()[0].text);                           // masked
        Assert.Equal("Captain", page.FindElement<Text>(bubble.gameObject, "Name/BtnName/LblName").text);
    }

    // The chat manager disposed (as the game's quit disposes it) and made anew: a world chat sent (gs_chat) comes back
    // (sync_chat) into the new manager's world list.
    [Fact]
    public void AChatManagerMadeAnewAfterItsDisposeHearsTheChatsPushed()
    {
        Type chat = typeof(GameMgr).Assembly.GetType("ChatDataMgr");         // internal
        chat.GetMethod("Dispose").Invoke(null, null);
        var world = (System.Collections.IList)chat.GetProperty("WorldChatList").GetValue(chat.GetProperty("Instance").GetValue(null));
        m_Game.rpc.Call("gs_chat", new object[] { 1, "fair winds", 0 }, response => { });
        Assert.True(ServerGame.PlayUntil(() => world.Count == 1));
    }

    // The chat page opened on a whisper to a player (its private channel, 3): a plain whisper sent goes to the server
    // (gs_chat) with no cheat report (addCheatList), and the sender's own bubble shows it.
    [Fact]
    public void APlainWhisperSentFromTheChatPageShowsAndIsNotReportedAsACheat()
    {
        var param = new JSONObject();
        param.AddField("channel", 3);                                          // Chat_Private
        param.AddField("playerId", 102);
        param.AddField("name", "Bosun");
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_PUBLIC_CHAT, param);
        ServerGame.PlayUntil(() => page.IsShow);
        string area = "PublicChatUIPage/GrpFrame/GrpRange/GrpChatArea/";
        page.FindElement<InputField>(area + "ImgInput").text = "fair winds";
        page.FindElement<Button>(area + "BtnSend").onClick.Invoke();
        Func<bool> sent = () => { lock (m_Started.Server.Heard) return m_Started.Server.Heard.Contains("GameServer: gs_chat [3,\"fair winds\",102]"); };
        Assert.True(ServerGame.PlayUntil(sent));
        ServerGame.PlayUntil(() => false, 200);
        lock (m_Started.Server.Heard) Assert.DoesNotContain(m_Started.Server.Heard, h => h.Contains("addCheatList"));
        Transform list = page.FindElementGo(area + "GrpWindow/Mask/List").transform;
        Assert.Contains("fair winds", Array.ConvertAll(Array.FindAll(list.GetComponentsInChildren<Text>(), t => t.name == "LblContent"), t => t.text));
    }

    [Fact]
    public void TheShopPagesBuyButtonBuysTheGoodsAtTheirShownPrice()
    {
        var param = new JSONObject();
        param.AddField("shopType", (int)ShopType.Normal);
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_SHOP, param);   // UINewShopPage (internal)
        ServerGame.PlayUntil(() => page.IsShow);
        Transform rows = page.FindElementGo("ShopUIPage/ContentPanel/ScrollRectContent/GridItemContent").transform;
        ServerGame.PlayUntil(() => rows.childCount == 2);                               // the goods' rows
        string row = "ShopUIPage/ContentPanel/ScrollRectContent/GridItemContent/shopItem0/item/GrpNormal/";
        Assert.Equal("500", page.FindElement<Text>(row + "GrpCost1/LblPrice").text);   // the first goods: 5 Skill Notes at 100 gold each
        Assert.Equal(0, m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001));

        page.FindElement<Button>(row + "BtnBuy").onClick.Invoke();                   // opens the quantity popup
        page.FindElement<Button>("ShopUIPage/GrpSell/ImgFrame/BtnBuy").onClick.Invoke();
        ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001) > 0);
        Assert.Equal(5, m_Game.LocalPlayerInfo.Inventory.GetItemQuantity(30001));
        Assert.Equal(4500, m_Game.LocalPlayerInfo.Gold);
    }

    // The charge page's pay (VIP.RequestBuyRecharge, as UIVIPRechargePage.OnClickPay calls it) on the shipped channel (no
    // SDK, where the client takes an order as bought): the stand-in, a billing server, gives no order, so the pay answers
    // unpaid with its code (no pack is marked) and no credits come.
    [Fact]
    public void AChargePaidOnTheShippedChannelIsRefusedAndBringsNoCredits()
    {
        int credits = m_Game.LocalPlayerInfo.Credit, answer = -1;
        CoreEvent.EventCallback heard = evt => answer = (int)evt.Data;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BUY_VIP_RECHARGE, heard);
        try
        {
            m_Game.LocalPlayerInfo.VIP.RequestBuyRecharge(3, 0);                     // the double charge the page lists
            Assert.True(ServerGame.PlayUntil(() => answer != -1));
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BUY_VIP_RECHARGE, heard);
        }
        Assert.Equal(1, answer);
        Assert.Equal(credits, m_Game.LocalPlayerInfo.Credit);
    }

    // A relogin drops the player's lottery data (LocalPlayerInfo.InitDataState, as GameMgr.OnReloginOk calls it); the
    // day's reset (EID_SERVER_TIME_NOTIFY with GAME_RESET_HOUR, as GameMgr sends it) then asks none of it for its status.
    [Fact]
    public void TheDaysResetAsksNoLotteryDroppedByARelogin()
    {
        LocalPlayerInfoData player = m_Game.LocalPlayerInfo;
        Assert.NotNull(player.Lottery);
        Assert.NotNull(player.ActivityLottery);
        Assert.NotNull(player.EquipLottery);
        player.InitDataState();
        Func<int> asked = () => { lock (m_Started.Server.Heard) return m_Started.Server.Heard.Count(h => h.Contains("get_lottery_status") || h.Contains("get_activity_lottery_info")); };
        int before = asked();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.SERVER_RESET_TIME, TimeInfo.GAME_RESET_HOUR));
        ServerGame.PlayUntil(() => false, 500);
        Assert.Equal(before, asked());
    }

    // The lottery rank list paged on: the top row (get_activity_lottery_rank_list [1, 0, 1]), then the page after it
    // ([1, 1, 100]) appended without clearing: its row (Bosun) is ranked second, on from its start index, in the mystery
    // pub's lottery and the equipment pub's alike.
    [Fact]
    public void ALotteryRankPageAppendedIsRankedOnFromItsStartIndex()
    {
        int[] Ranks(Func<int, int, bool, int> request, Func<bool> requesting, List<LotteryRankItem> rows)
        {
            foreach (int start in new[] { 0, 1 })
            {
                Assert.True(ServerGame.PlayUntil(() => !requesting()));
                Assert.Equal(0, request(start, start == 0 ? 1 : 100, start == 0));
            }
            Assert.True(ServerGame.PlayUntil(() => !requesting() && rows.Count == 2));
            return rows.Select(row => row.Rank).ToArray();
        }
        ActivityLotteryData activity = m_Game.LocalPlayerInfo.ActivityLottery;
        EquipLotteryData equip = m_Game.LocalPlayerInfo.EquipLottery;
        Assert.Equal(new[] { 1, 2 }, Ranks(activity.RequestLotteryRank, () => activity.BRequesting, activity.RankInfoList));
        Assert.Equal(new[] { 1, 2 }, Ranks(equip.RequestLotteryRank, () => equip.BRequesting, equip.RankInfoList));
    }

    // The lottery status (get_activity_lottery_info) holds the player's score in entry 5 as [{"0": score}, rank]: both
    // lotteries read its 20 points.
    [Fact]
    public void TheLotteryStatusGivesTheScoreItHolds()
    {
        ActivityLotteryData activity = m_Game.LocalPlayerInfo.ActivityLottery;
        EquipLotteryData equip = m_Game.LocalPlayerInfo.EquipLottery;
        Assert.True(ServerGame.PlayUntil(() => !activity.BRequesting && !equip.BRequesting));
        activity.TotalScore = equip.TotalScore = 0;
        Assert.Equal(0, activity.RequestLotteryStatus());
        Assert.Equal(0, equip.RequestLotteryStatus());
        Assert.True(ServerGame.PlayUntil(() => !activity.BRequesting && !equip.BRequesting));
        Assert.Equal(new[] { 20, 20 }, new[] { activity.TotalScore, equip.TotalScore });
    }

    // The daily tasks: once the player's data is in, TaskMgr asks for them (daily_quest_task_list).
    [Fact]
    public void TaskMgrHoldsTheStandInsDailyTasks()
    {
        Assert.True(ServerGame.PlayUntil(() => TaskMgr.Instance.IsTaskListGot));
        Assert.Equal(new[] { 1001, 1002 }, Array.ConvertAll(TaskMgr.Instance.GetTaskList(1), task => task.ID));
    }

    // The music: PlayBGMusic plays the clip it names on MusicMgr's music source, and a second name switches it.
    [Fact]
    public void TheBackgroundMusicPlaysTheClipItNamesAndASecondNameSwitchesIt()
    {
        Transform music = MusicMgr.Instance.transform.Find("MusicMgr_BgMusic");
        foreach (string name in new[] { "Music_Pub", "Music_City" })
        {
            MusicMgr.Instance.PlayBGMusic(name);
            Assert.True(ServerGame.PlayUntil(() => music.GetComponents<AudioSource>().Length == 1 && music.GetComponent<AudioSource>().clip.name == name));
            Assert.True(music.GetComponent<AudioSource>().isPlaying);
        }
    }

    // The app sent to the background and back in a fight (OnApplicationPause, OnApplicationFocus): the pause stops the
    // battle's time under its pause page (203), as the pause button does, and the focus back turns the screen to
    // landscape again. (In the city a pause only schedules the device's notifications, which the platform bridge's
    // stand-in keeps none of.)
    [Fact]
    public void SendingTheAppToTheBackgroundPausesAFightAndItComesBackInLandscape()
    {
        m_Game.StartCoroutine(m_Game.LocalPlayerInfo.SceneMgr.FirstEnterDungeon());   // the first dungeon, as the game enters it
        ServerGame.PlayUntil(ServerGame.Fighting, 30000);
        LogicBattle battle = BattleSystemNew.Instance.Battle;
        Assert.False(battle.IsPaused);

        PlayerLoop.ApplicationPause(true);
        PlayerLoop.ApplicationFocus(false);
        Screen.orientation = ScreenOrientation.Portrait;                      // the device turned meanwhile
        PlayerLoop.Run(30);
        Assert.True(battle.IsPaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.IsType<UIBattlePausePage>(UIManager.Instance.CurrentPage);
        PlayerLoop.ApplicationPause(false);
        PlayerLoop.ApplicationFocus(true);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }

    // The guild: the hall (160) of a player with none hears so from the server (185) and opens the create page
    // (155) in its place; a name holding a ban word is refused there; a name typed there and created (its price confirmed by the
    // dialog's OK) makes the guild, and the hall shows it by that name.
    [Fact]
    public void AGuildCreatedWithANameFromTheCreatePageIsTheOneTheHallShows()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICreateGuildPage create && create.IsShow));
        Assert.True(ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.GuildMgr.AllGuilds.Count == 1));   // its list of guilds to join
        UIBasePage page = UIManager.Instance.CurrentPage;
        InputField name = page.FindElement<InputField>("GuildUIPage/ImgFrame/GuildCreate/GrpGuildName/ImgNameBG/Name");
        name.text = "Scurvy Gulls";                                            // a word of the ban-word list, which the login loaded
        page.FindElement<Button>("GuildUIPage/ImgFrame/GuildCreate/BtnFresh").onClick.Invoke();
        ServerGame.PlayUntil(() => false, 200);
        Assert.Same(page, UIManager.Instance.CurrentPage);                     // refused: no price to confirm
        var shown = CreateGuild(page, "Gulls");
        PlayerLoop.Run(10);
        Assert.Equal("Gulls", shown.FindElement<Text>("GuildHallUIPage/TopMenu/ImgFlag/GuildName").text);
        lock (m_Started.Server.Heard) Assert.Equal("GameServer: alliance_create [\"Gulls\",1,101,2]", Assert.Single(m_Started.Server.Heard, h => h.Contains("alliance_create")));
    }

    // The create page's create with the name typed (its price confirmed by the dialog's OK): the hall that shows the guild made.
    UIBasePage CreateGuild(UIBasePage page, string name)
    {
        page.FindElement<InputField>("GuildUIPage/ImgFrame/GuildCreate/GrpGuildName/ImgNameBG/Name").text = name;
        page.FindElement<Button>("GuildUIPage/ImgFrame/GuildCreate/BtnFresh").onClick.Invoke();   // asks to confirm its price
        UIDialogOkCancelPage confirm = null;
        Assert.True(ServerGame.PlayUntil(() => (confirm = UIManager.Instance.CurrentPage as UIDialogOkCancelPage) != null && confirm.IsShow));
        confirm.NotifyAnimEnd();                                               // its fade-in's end, as its clip would raise it
        confirm.FindElement<Button>("PopupAgainOK/GrpFrame/BtnOK").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIGuildHallPage hall && hall.IsShow));
        var shown = UIManager.Instance.CurrentPage;
        Assert.True(ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.GuildMgr.HasGotGuildInfo));   // alliance_info: the guild made
        return shown;
    }

    // The hall's logo panel and building hall, from a guild made: the icon saved is the guild's (alliance_setting
    // [1, icon, colour]), and one picked on the panel closed unsaved is not saved when it is reopened; the building hall (151) lists the guild's buildings, and a donation to the member hall (its alm 1,
    // 1000 gold) is answered (alliance_alms) with the player's gold, the donations left and the hall's new total. The cells
    // are blank art's, made with no listener: their handlers are called as their listeners would.
    [Fact]
    public void TheGuildHallSavesTheIconChosenAndItsBuildingHallTakesADonation()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICreateGuildPage create && create.IsShow));
        UIBasePage hall = CreateGuild(UIManager.Instance.CurrentPage, "Gulls");
        GuildItem guild = m_Game.LocalPlayerInfo.GuildMgr.CurGuildItem;
        hall.FindElement<Button>("GuildHallUIPage/GrpAnim/GuildInfoOn/BtnChange").onClick.Invoke();
        Handler(hall, "OnClickIcon", 1);                                       // the second icon's cell
        hall.FindElement<Button>("GuildHallUIPage/GrpLogo/ImgFrame/BtnGO").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => guild.IconId == 2));
        hall.FindElement<Button>("GuildHallUIPage/GrpAnim/GuildInfoOn/BtnChange").onClick.Invoke();
        Handler(hall, "OnClickIcon", 0);                                       // picked, then the panel closed unsaved
        hall.FindElement<Button>("GuildHallUIPage/GrpLogo/ImgFrame/BtnClose").onClick.Invoke();
        PlayerLoop.Run(10);
        hall.FindElement<Button>("GuildHallUIPage/GrpAnim/GuildInfoOn/BtnChange").onClick.Invoke();
        hall.FindElement<Button>("GuildHallUIPage/GrpLogo/ImgFrame/BtnGO").onClick.Invoke();
        ServerGame.PlayUntil(() => guild.IconId != 2, 500);
        Assert.Equal(2, guild.IconId);                                         // reopened and saved as shown: the guild's

        hall.FindElement<Button>("GuildHallUIPage/GrpBuildings/BuildHall").onClick.Invoke();
        UIBasePage page = null;
        Assert.True(ServerGame.PlayUntil(() => (page = UIManager.Instance.CurrentPage as UIGuildBuildingPage) != null && guild.BuildingData.HasGotBuildingInfo));
        Transform list = page.FindElementGo("GuildBulidUIPage/AnimeMidRect/ImgFrame/Mask/List").transform;
        Func<string[]> rows = () => Array.ConvertAll(Array.FindAll(list.GetComponentsInChildren<Text>(), t => t.name == "LblTitle"), t => t.text);
        Assert.True(ServerGame.PlayUntil(() => rows().Length == 4));
        Assert.Equal(new[] { "Member Hall", "Development Hall", "Training Camp", "Guild Dungeon" }, rows());
        Handler(page, "OnClickDonate", 0);                                      // the member hall's row
        page.FindElement<Button>("GuildBulidUIPage/DonatePart/ImgFrame/Mask/List/item0/BtnDonate").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => m_Game.LocalPlayerInfo.Gold == 4000));
        Assert.Equal(0, guild.BuildingData.DonateCount);                       // VIP 0's one a day
        Assert.Equal("10/100", page.FindElement<Text>(list.Find("Building0").gameObject, "GrpUnlock/ Not full level/Progress/text").text);
    }

    static void Handler(object page, string name, object arg)
    {
        page.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new[] { arg });
    }

    // A guild dungeon's scene info (alliance_scene_info's reply, which GuildDungeonItem reads) for scene 10001 whose two
    // stages have nothing left, both passed: the stages read as passed (2) and the reply is raised (9991) with its result.
    [Fact]
    public void AGuildDungeonsSceneInfoWithEveryStagePassedIsReadAndRaised()
    {
        var dungeon = new GuildDungeonItem { DungeonID = 10001 };
        int answer = -1;
        CoreEvent.EventCallback heard = evt => answer = (int)evt.Data;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GET_GUILD_DUNGEON_INFO, heard);
        try
        {
            Handler(dungeon, "OnRequestAllianceSceneInfo", new JSONObject("[0,[{\"1000101\":[0,[]],\"1000102\":[0,[]]},[]]]"));
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GET_GUILD_DUNGEON_INFO, heard);
        }
        Assert.Equal(0, answer);
        Assert.Equal(new[] { 2, 2 }, dungeon.GuildDungeonInfo.Select(stage => stage.State));
    }

    // A guild dungeon's stage being fought whose two enemy groups both hold the same NPC (60001, of the shipped rows):
    // the reply is read and raised, the stage is the current one, and both its enemies are there to fight.
    [Fact]
    public void AGuildDungeonStageWhoseGroupsShareAnNpcIsReadAndRaised()
    {
        var dungeon = new GuildDungeonItem { DungeonID = 10001 };
        m_Game.LocalPlayerInfo.GuildMgr.CurGuildItem = new GuildItem();
        int answer = -1;
        CoreEvent.EventCallback heard = evt => answer = (int)evt.Data;
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GET_GUILD_DUNGEON_INFO, heard);
        try
        {
            Handler(dungeon, "OnRequestAllianceSceneInfo", new JSONObject("[0,[{\"1000101\":[5000,[[[60001,5000]],[[60001,10000]]]]},[]]]"));
        }
        finally
        {
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GET_GUILD_DUNGEON_INFO, heard);
        }
        Assert.Equal(0, answer);
        Assert.Equal(2, m_Game.LocalPlayerInfo.GuildMgr.CurGuildItem.CurrentGuildDungeonInfo.EmeryList.Count);
    }

    // A guild dungeon's first stage won (GuildItem.RequestEndGuildDungeon(1)) in a scene of three stages with a chest after
    // each of the first two: the stage reached moves on to the second, and only the first stage's chest can be claimed.
    [Fact]
    public void AGuildDungeonStageWonMovesOnOneStageAndOpensOnlyItsChest()
    {
        var dungeon = new GuildDungeonItem { BattleIndex = 1, BoxIndex = { 1, 2 }, Chests = { new BoxData(30001), new BoxData(30001) } };
        dungeon.GuildDungeonInfo = new List<GuildDungeonInfo> { new GuildDungeonInfo(), new GuildDungeonInfo(), new GuildDungeonInfo() };
        var guild = new GuildItem { CurrentSceneType = 1, GulidDungeons = new List<GuildDungeonItem> { dungeon }, CurrentGuildDungeonInfo = new GuildDungeonInfo() };
        guild.CurrentGuildDungeonInfo.EmeryInfo.Add(60001, 100);               // an NPC of the shipped rows, hurt
        m_Game.LocalPlayerInfo.SceneMgr.CurSceneItem = m_Game.LocalPlayerInfo.SceneMgr.GetSceneFromConfig(10001);
        guild.RequestEndGuildDungeon(1);
        Assert.Equal(2, dungeon.BattleIndex);
        Assert.Equal(new[] { 1, 0 }, dungeon.Chests.Select(chest => chest.State));
    }

    // The guild's mission page (174), opened by the hall's Mission on a guild made.
    UIBasePage OpenGuildTasks()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UICreateGuildPage create && create.IsShow));
        UIBasePage hall = CreateGuild(UIManager.Instance.CurrentPage, "Gulls");
        hall.FindElement<Button>("GuildHallUIPage/GrpBuildings/Mission").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage?.PageID == UIPageIDs.PAGE_ID_GUILD_TASK && UIManager.Instance.CurrentPage.IsShow));
        return UIManager.Instance.CurrentPage;
    }

    // A task row of the given number of rewards (gold).
    static Dictionary<object, object> TaskRow(int rewards)
    {
        var row = new Dictionary<object, object> { { "description", "Pass a stage" }, { "task_aim", new List<object> { 0, 1 } }, { "rewards", new List<object>() } };
        for (int i = 0; i < rewards; i++) ((List<object>)row["rewards"]).Add(new List<object> { 1, 1, 100 + i });
        return row;
    }

    // The list's cell of the first of a task list's two tasks, handed the second, then the first again, as the list
    // reuses its cells: the reward slots the cell shows.
    static bool[] RewardsShownInAReusedCell(LoopVerticalScrollRect list)
    {
        list.totalCount = 1;
        list.RefreshCells();
        GameObject cell = list.content.GetChild(0).gameObject;
        list.CellCallback(cell, 1);
        list.CellCallback(cell, 0);
        Transform grid = cell.transform.Find("GrpRewards/GridContent");
        return Array.ConvertAll(new[] { 0, 1, 2 }, i => grid.Find("GrpRewardsDetail" + i).gameObject.activeSelf);
    }

    // A guild dungeon task cell filled for a task of three rewards, then one of one, then the first again: all three
    // rewards show again.
    [Fact]
    public void AReusedGuildDungeonTaskCellShowsEveryRewardOfItsTask()
    {
        DataTableMgr.Instance.ConvertJsonData2Table("alliance_honor_scene_task", new Dictionary<object, object> { { 69, new Dictionary<object, object> { { 1, TaskRow(3) }, { 2, TaskRow(1) } } } }, false);
        UIBasePage page = OpenGuildTasks();
        m_Game.LocalPlayerInfo.GuildMgr.CurGuildItem.GuildDungeonTask = new List<GuildDungeonTaskItem> { new GuildDungeonTaskItem(69, 1), new GuildDungeonTaskItem(69, 2) };
        Assert.Equal(new[] { true, true, true }, RewardsShownInAReusedCell(page.FindElement<LoopVerticalScrollRect>("GuildQuestUIPage/ImgFrame/GrpGuildDungeon/GrpRank/Mask")));
    }

    // A personal guild task cell filled for a task of three rewards, then one of one, then the first again: all three
    // rewards show again.
    [Fact]
    public void AReusedPersonalGuildTaskCellShowsEveryRewardOfItsTask()
    {
        var rows = new Dictionary<object, object> { { 1, TaskRow(3) }, { 2, TaskRow(1) } };
        foreach (Dictionary<object, object> row in rows.Values) { row["honor_build_limit"] = 0; row["task_type"] = 1; row["vip_limit"] = 0; row["honor"] = 10; }
        DataTableMgr.Instance.ConvertJsonData2Table("alliance_honor_daily_task", rows, false);
        UIBasePage page = OpenGuildTasks();
        m_Game.LocalPlayerInfo.GuildMgr.CurGuildItem.HonourPersonalTask = new List<PersonalHonourTaskItem> { new PersonalHonourTaskItem(1), new PersonalHonourTaskItem(2) };
        Assert.Equal(new[] { true, true, true }, RewardsShownInAReusedCell(page.FindElement<LoopVerticalScrollRect>("GuildQuestUIPage/ImgFrame/GrpMe/GrpRank/Mask")));
    }

    // The draw page (108): its gold draw's button draws one for the pool's price (lottery_group 1: one Draw Ticket, item 8,
    // of the player's five). The ticket comes off with the reply; when the draw's animation ends (its clip's end event,
    // which is art, calls DisActiveAnimEffect) the drawn Skill Notes and the extra Shop Voucher are in the inventory and
    // the outcome panel shows what was drawn.
    [Fact]
    public void TheDrawPagesGoldDrawTakesItsTicketAndBringsTheDrawnItems()
    {
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_DRAW_CARD);   // UIDrawCardPage (internal)
        Func<bool> statusIn = () => { lock (m_Started.Server.Heard) return m_Started.Server.Heard.Contains("GameServer: get_lottery_status null"); };
        Assert.True(ServerGame.PlayUntil(() => page.IsShow && statusIn() && !m_Game.LocalPlayerInfo.Lottery.BRequesting));
        InventoryData inventory = m_Game.LocalPlayerInfo.Inventory;
        Assert.Equal(5, inventory.GetItemQuantity(8));

        page.FindElement<Button>("DrawCardUIPage/DrawCardFrame/DrawCardPanel/GoldDrawPanel/Mask/GrpOff/GrpUp/BtnBuyOne").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => inventory.GetItemQuantity(8) == 4));
        Assert.Equal(0, inventory.GetItemQuantity(30001));                               // shown when the animation ends

        page.DisActiveAnimEffect(null);
        GameObject outcome = page.FindElementGo("DrawCardUIPage/OutcomePanel");
        Assert.True(ServerGame.PlayUntil(() => page.FindElementGo(outcome, "BtnOK").activeSelf));   // every item revealed
        Assert.Equal(1, inventory.GetItemQuantity(30001));
        Assert.Equal(2, inventory.GetItemQuantity(30002));
        Assert.True(outcome.activeInHierarchy);
        Assert.Contains("Skill Notes", page.FindElement<Text>(outcome, "ImgFrame/GrpTen/GridContent/item0/LblName").text);
    }

    // The name page (134): a name typed on it and confirmed (its commit button) goes to the server (create_nickname); its
    // reply (LocalPlayerInfoData raises it on 308, which the page waits on) closes the page and clears its spinner.
    [Fact]
    public void ANameTypedOnTheNamePageAndConfirmedIsThePlayersName()
    {
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_PLAYER_CHANGENAME);
        Assert.True(ServerGame.PlayUntil(() => page.IsShow));
        Assert.Equal("Captain", m_Game.LocalPlayerInfo.NickName);
        page.FindElement<InputField>("CreateNameUIPage/GrpFrame/ImgNameBG/LblName").text = "Bosun";
        page.FindElement<Button>("CreateNameUIPage/GrpFrame/BtnCommit").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => !page.IsShow));
        Assert.Equal("Bosun", m_Game.LocalPlayerInfo.NickName);
        Assert.False(UIManager.Instance.ShowAnimLoading);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: create_nickname [\"Bosun\"]", m_Started.Server.Heard);
    }

    // The bag (106) lists the items the login pushed (among them sync_send_equip_list's spare piece 7001, no one's, and from
    // sync_send_item_list a Shop Voucher, five Draw Tickets and three Stamina Rations, the cells this test follows, each with
    // its count; the other parts' pushed items stand between them); the Shop Voucher tapped and sold
    // with its sell button (the quantity popup's one) is answered (sell), leaves the list and brings its price (item
    // 30002's 50) in gold; a Stamina Ration tapped and used with its use button (item_use) brings its Value (20) in stamina,
    // which the got-item popup shows (item 3, the stamina).
    [Fact]
    public void TheBagListsThePushedItemsAndAnItemSoldLeavesIt()
    {
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_INVENTORY);
        Assert.True(ServerGame.PlayUntil(() => page.IsShow));
        page.FindElement<RectTransform>("InventoryUIPage/InventoryContent/Mask").sizeDelta = new Vector2(3000, 100);   // its viewport: a row of thirty cells (blank art's is one)
        Transform list = page.FindElementGo("InventoryUIPage/InventoryContent/Mask/List").transform;
        int[] followed = { 7001, 30002, 8, 248 };
        Func<string[]> shown = () => list.GetComponentsInChildren<DoubleClickItemPointerEvent>().Where(c => c.mItem != null && followed.Contains(c.mItem.ID))
            .OrderBy(c => ((RectTransform)c.transform).anchoredPosition.x)               // in the row's order
            .Select(c => c.mItem.ID + " x" + page.FindElement<Text>(c.gameObject, "LblNumber").text).ToArray();
        ServerGame.PlayUntil(() => shown().Length == 4);
        Assert.Equal(new[] { "7001 x1", "30002 x1", "8 x5", "248 x3" }, shown());

        Array.Find(list.GetComponentsInChildren<DoubleClickItemPointerEvent>(), c => c.mItem.ID == 30002).GetComponent<Button>().onClick.Invoke();
        page.FindElement<Button>("InventoryUIPage/InventoryInfo/ImgBasicInfoBG/ImgDescribeBG/BtnBack").onClick.Invoke();   // sell: the quantity popup
        page.FindElement<Button>("InventoryUIPage/GrpSell/ImgFrame/BtnBuy").onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => shown().Length == 3));
        Assert.Equal(new[] { "7001 x1", "8 x5", "248 x3" }, shown());
        Assert.Equal(5050, m_Game.LocalPlayerInfo.Gold);

        Assert.Equal(60, m_Game.LocalPlayerInfo.CurrentStamina);
        PlayerLoop.Run(5);                                                       // a cell tapped again within 0.1 s is dropped (UIBasePage.ClickButton)
        Array.Find(list.GetComponentsInChildren<DoubleClickItemPointerEvent>(), c => c.mItem.ID == 248).GetComponent<Button>().onClick.Invoke();
        page.FindElement<Button>("InventoryUIPage/InventoryInfo/ImgBasicInfoBG/ImgDescribeBG/BtnFront").onClick.Invoke();   // use
        Assert.True(ServerGame.PlayUntil(() => shown().Contains("248 x2")));
        Assert.Equal(new[] { "7001 x1", "8 x5", "248 x2" }, shown());
        Assert.Equal(80, m_Game.LocalPlayerInfo.CurrentStamina);
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.GetComponentsInChildren<Text>().Any(t => t.name == "LblGetNum" && t.text == "X 20")));
        Assert.False(UIManager.Instance.ShowAnimLoading);                        // no spinner left
    }

    // The bag's quantity popup (the Draw Tickets' sell) and the selective box's (89771, as the bag opens it for a stack):
    // with the field cleared and the plus held, a frame steps nothing, as the plus tapped does; with a number typed the
    // hold steps it.
    [Fact]
    public void AQuantityHeldOnAClearedFieldStepsNothingUntilANumberIsTyped()
    {
        UIBasePage bag = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_INVENTORY);
        Assert.True(ServerGame.PlayUntil(() => bag.IsShow));
        bag.FindElement<RectTransform>("InventoryUIPage/InventoryContent/Mask").sizeDelta = new Vector2(3000, 100);   // as above
        Transform list = bag.FindElementGo("InventoryUIPage/InventoryContent/Mask/List").transform;
        Func<Button> tickets = () => list.GetComponentsInChildren<DoubleClickItemPointerEvent>().Where(c => c.mItem != null && c.mItem.ID == 8).Select(c => c.GetComponent<Button>()).FirstOrDefault();
        Assert.True(ServerGame.PlayUntil(() => tickets() != null));
        tickets().onClick.Invoke();
        bag.FindElement<Button>("InventoryUIPage/InventoryInfo/ImgBasicInfoBG/ImgDescribeBG/BtnBack").onClick.Invoke();   // sell: the quantity popup
        HoldPlusOnAClearedField(bag, "InventoryUIPage/GrpSell/ImgFrame/ImgOperateInfoBG/");

        var para = new JSONObject();
        para.AddField("count", 5);
        UIBasePage box = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_SELECTIVE_BOX_QUICK, para);
        Assert.True(ServerGame.PlayUntil(() => box.IsShow));
        HoldPlusOnAClearedField(box, "SelectiveBoxQuickUIPage/ImgFrame/ImgOperateInfoBG/");
    }

    static void HoldPlusOnAClearedField(UIBasePage page, string popup)
    {
        InputField field = page.FindElement<InputField>(popup + "ImgSellNumBG");
        field.text = "";
        page.FindElement<UIEventTriggerListener>(popup + "BtnAdd").OnPointerDown(null);
        MethodInfo update = page.GetType().GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);   // a frame's, which logs what it throws
        update.Invoke(page, null);
        Assert.Equal("", field.text);
        field.text = "2";
        update.Invoke(page, null);
        Assert.Equal("3", field.text);
    }

    // The month card page (161) shows the card the login pushed (sync_send_month_card_info: vip_charge 4 held, last claimed
    // on a past day) with its claim button; the claim (month_card_gift with the server's key) shows the page's spinner
    // while it is asked and brings the card's daily credits (100), and the page, hearing the answer (964), shows the
    // finished mark and clears its spinner.
    [Fact]
    public void TheMonthCardPagesClaimBringsTheCardsDailyCredits()
    {
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_MONTH_CARD);
        Assert.True(ServerGame.PlayUntil(() => page.IsShow && !UIManager.Instance.ShowAnimLoading));
        GameObject card = page.FindElementGo("MonthCardUIPage/GameObject/Image/Image/Left");
        Assert.True(page.FindElementGo(card, "BtnHave").activeSelf);
        Assert.False(page.FindElementGo(card, "ImgFinishMark").activeSelf);
        Assert.Equal(500, m_Game.LocalPlayerInfo.Credit);

        page.FindElement<Button>(card, "BtnHave").onClick.Invoke();
        Assert.True(UIManager.Instance.ShowAnimLoading);                         // the claim's spinner, while it is asked
        Assert.True(ServerGame.PlayUntil(() => page.FindElementGo(card, "ImgFinishMark").activeSelf));
        Assert.False(page.FindElementGo(card, "BtnHave").activeSelf);
        Assert.Equal(600, m_Game.LocalPlayerInfo.Credit);
        Assert.False(UIManager.Instance.ShowAnimLoading);
        lock (m_Started.Server.Heard) Assert.Contains("GameServer: month_card_gift [1]", m_Started.Server.Heard);
    }

    // The sign-in page (255, opened by id) lists the month's days (activity_sign, the month's row) once the month's
    // sign-in is in (activity_load [1]: none signed); today's day, the first, tapped signs it (activity_use [1, 0]): the
    // day is signed in SignInMgr and its row shows the signed mark.
    [Fact]
    public void TheSignInPagesDayTappedIsSigned()
    {
        UIBasePage page = UIManager.Instance.OpenPageWithRet(UIPageIDs.PAGE_ID_SIGN_IN);
        SignInMgr sign = m_Game.LocalPlayerInfo.SignIn;
        Assert.True(ServerGame.PlayUntil(() => page.IsShow && sign.mbItemListGot));
        Transform list = page.FindElementGo("SignUIPage/GrpFrame/Mask/List").transform;
        Assert.Equal(DateTime.DaysInMonth(TimeSync.LocalDateTime.Year, TimeSync.LocalDateTime.Month), list.Cast<Transform>().Count(t => t.name.StartsWith("Day")));
        Assert.Equal(SignInMgr.State_CanSign, sign.SignInList[0].State);

        list.Find("Day1").GetComponent<Button>().onClick.Invoke();
        Assert.True(ServerGame.PlayUntil(() => sign.Sign_days.Contains(1)));
        Assert.Equal(SignInMgr.State_Signed, sign.SignInList[0].State);
        Assert.True(page.FindElementGo(list.Find("Day1").gameObject, "ImgAlpha").activeSelf);   // the signed mark
        Assert.False(UIManager.Instance.ShowAnimLoading);                        // no spinner left
    }

    // The daily activity page (172), opened as the week activity pages' task buttons open it: its requests are answered
    // (the adventure's scene list, get_scene_info, the ship trade's state, shipping_trade_status, the resource dungeons'
    // counts), its entries show their counts (challenge_game_info 2: three gold runs; three ship trades) and no spinner is
    // left, well before a spinner's time-out would clear it.
    [Fact]
    public void TheDailyActivityPageFillsItsEntriesWithNoSpinnerLeft()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DAILY_ACTIVITY, new JSONObject());
        Assert.True(ServerGame.PlayUntil(() => UIManager.Instance.CurrentPage is UIDailyActivityPage daily && daily.IsShow));
        UIBasePage page = UIManager.Instance.CurrentPage;
        Func<string, string> count = entry => page.FindElement<Text>("DailyActivityUIPage/MaskContent/GrpActivity/" + entry + "/GrpFunction/LblTimeText/LblTime").text;
        Assert.True(ServerGame.PlayUntil(() => count("GrpActivityTrade") == "3/3" && !UIManager.Instance.ShowAnimLoading, 1500));
        Assert.Equal("3/3", count("GrpActivityCoin"));
    }
}
