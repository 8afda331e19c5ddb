using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Ids, events and constants as the program joins them (issue 26): a page's button opens the page registered for its
// id, pushed equipment lands in its slot. The game
// logs in to the game-server stand-in (stubs/GameServer) on a free loopback port, answering from the test's files.
[Collection("PlayerLoop")]
public class IdsEventsTests : IDisposable
{
    ServerGame m_Started;
    GameMgr m_Game;
    string m_Dir = Path.Combine(Path.GetTempPath(), "IdsEventsTests" + Guid.NewGuid().ToString("N"));

    // Starts the game as `Host.exe --server` does (ServerGame), the stand-in answering from the given methods file
    // (OfflineRPC's format), and logs in.
    GameMgr LogIn(string methods)
    {
        Directory.CreateDirectory(m_Dir);
        File.WriteAllText(Path.Combine(m_Dir, "methods.json"), methods);
        m_Started = new ServerGame(player => GameMgr.Instance.Logined, Path.Combine(m_Dir, "methods.json"));
        Assert.True(DataMgr.Instance.LoadedLocalCfg);
        Assert.True(m_Started.Game.Logined);
        return m_Started.Game;
    }

    static object Field(object o, string name)
    {
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void TheBadgeDetailPagesUpgradeOpensTheBadgeListToPickTheBadgeToUpgrade()
    {
        m_Game = StartedGame.Start();
        var detail = (BadgeDetailUIPage)BadgeDetailUIPage.Creator();
        typeof(BadgeDetailUIPage).GetField("mCurrentItem", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(detail, new BadgeItem(0, 77, 1));
        typeof(BadgeDetailUIPage).GetMethod("OnClickUpgradeAdd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(detail, null);
        PlayerLoop.Run(10);

        var list = Assert.IsType<BadgeUIPage>(UIManager.Instance.CurrentPage);
        Assert.Equal(77, (int)Field(list, "mToUpgradeBadge"));            // the badge whose upgrade was asked for
    }

    [Fact]
    public void AWornEquipmentPieceIsCachedInItsSlotOnceThePlayersDataIsIn()
    {
        // The pushes that make the player's data ready; equipment 5001 is item 7006 (slot 6, its equip row's Pos),
        // worn by fellow 10001.
        GameMgr game = LogIn("{\"remoteMethods\":[],\"pushMethods\":[" +
            "{\"name\":\"sync_send_family_portrait\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_illustrations_combination\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_item_list\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_treasure_list\",\"responseData\":[]}," +
            "{\"name\":\"sync_send_fellow_list\",\"responseData\":[[10001,[1,1,0,1,[],[]],[]]]}," +
            "{\"name\":\"sync_send_team_list\",\"responseData\":[[0,\"Team 1\",1,[[10001,1,[],[]],[0,0,[],[]],[0,0,[],[]],[0,0,[],[]],[0,0,[],[]]]]]}," +
            "{\"name\":\"sync_send_equip_list\",\"responseData\":[[5001,7006,10001,1,0,0]]}]}");
        ServerGame.PlayUntil(() => game.LocalPlayerInfo.DataReady);
        PlayerLoop.Run(2);

        var fellow = (HeroPlayerActor)game.LocalPlayerInfo.FellowInventory.GetFellow(10001);
        EquipItemNew worn = fellow.EquipmentNew[6 - 1];
        Assert.NotNull(worn);
        Assert.Equal(5001L, worn.EquipID);
        Assert.Equal(6, worn.EquipSeq);
    }

    // The first dungeon's battle after a login (as the Host plays it, on the shipped data): the battle's skill panel,
    // auto mode and speed changes reach the battle screen, and a fighter's skill reaches its skill panel. The blank
    // art holds no panel slot: the test asks the placeholder for one, as the screen's art would hold it.
    [Fact]
    public void ARealBattlesFighterAndBattleEventsReachTheBattleScreenAndItsSkillPanels()
    {
        m_Started = new ServerGame(player => player.FightTeamData.CurrentActiveTeamPrefab != null);
        m_Started.EnterTheFirstDungeon();
        ServerGame.PlayUntil(ServerGame.Fighting, 30000);
        LogicBattle battle = BattleSystemNew.Instance.Battle;
        var screen = Assert.IsType<UIBattleScreen>(UIManager.Instance.CurrentScreen);
        Transform slots = screen.FindElementGo("BattleUIScreen/SkillPanel").transform;
        GameObject slot = slots.Find("Slot").gameObject;
        slot.transform.Find("GrpHero0/AnimeSkillEnable/GrpFellow/Fellow");   // the portrait the panel fills

        BattleSystemNew.Instance.SetSkillPanelsEnable(false);
        Assert.False(slot.activeSelf);                                       // the screen hid its panels
        BattleSystemNew.Instance.SetSkillPanelsEnable(true);
        Assert.True(slot.activeSelf);                                        // and gave the team's fighter one again
        Fighter fighter = slot.GetComponent<FighterSkillPanel>().Fighter;
        Assert.Equal(TeamSide.Left, fighter.TeamSide);

        battle.SwitchAutoMode();
        Assert.True(screen.FindElementGo("BattleUIScreen/ToggleAuto").GetComponent<UnityEngine.UI.Toggle>().isOn);
        var speedUp = screen.FindElementGo("BattleUIScreen/SpeedUp").GetComponent<UnityEngine.UI.Toggle>();
        BattleSystemNew.SetSpeedUp(true);
        Assert.True(speedUp.isOn);
        BattleSystemNew.SetSpeedUp(false);                                   // (the speed is the game's, not the battle's)
        Assert.False(speedUp.isOn);

        Transform flywords = slot.transform.Find("GrpFlyword");              // the panel's template and the words it shows
        ServerGame.PlayUntil(() => flywords.childCount > 1 || battle.CurrentState == LogicBattleStateType.End, 30000);
        Assert.True(flywords.childCount > 1);
        Assert.Equal(fighter.AdvanceSkill.SkillName, flywords.GetChild(1).GetComponent<UnityEngine.UI.Text>().text);   // its skill cast
    }

    public void Dispose()
    {
        if (m_Started != null) m_Started.Dispose();
        if (m_Game != null) StartedGame.Stop(m_Game);
        if (Directory.Exists(m_Dir)) Directory.Delete(m_Dir, true);
    }
}
