/// <summary>
/// The C# calls the Lua pages make through one object: each Get* asks the matching data manager
/// of the local player to refresh from the server, and GetArenaEnemyTeamData builds a team from
/// an arena enemy's fellows.
/// </summary>
public class LuaMethodTrans
{
    private static LuaMethodTrans m_Instance;

    public static LuaMethodTrans Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new LuaMethodTrans();
            }
            return m_Instance;
        }
    }

    private LocalPlayerInfoData Player
    {
        get { return GameMgr.Instance.LocalPlayerInfo; }
    }

    public void GetLotteryStatus()
    {
        Player.Lottery.RequestLotteryStatus();
    }

    public void GetTrainingState()
    {
        GuildItem guild = Player.GuildMgr.CurGuildItem;
        if (guild != null)
        {
            guild.TrainingData.RequestTrainingState();
        }
    }

    public void GetActivityLotteryStatus()
    {
        Player.ActivityLottery.RequestLotteryStatus();
    }

    public void GetMonthCardStatus()
    {
        Player.MonthCard.RequestMonthCardStatus();
    }

    public void GetXiaoWoStatus()
    {
        Player.LianTongPackage.RequestLianTongPackageStatus();
    }

    /// <summary>
    /// A team of the given fellows in slot order (empty slots for null), marked as another
    /// player's, with the given combat power.
    /// </summary>
    public FightTeamPrefab GetArenaEnemyTeamData(PlayerActor[] actors, int combatPower)
    {
        FightTeamPrefab team = new FightTeamPrefab();
        for (int i = 0; i < team.TeamActors.Length; ++i)
        {
            PlayerActor actor = actors != null && i < actors.Length ? actors[i] : null;
            team.TeamActors[i] = new TeamMember(actor == null ? 0 : actor.ID);
            team.TeamActors[i].Actor = actor;
            if (actor != null)
            {
                team.TeamActors[i].IsCaptain = actor.IsCaptain;
            }
        }
        team.IsOtherPlayer = true;
        team.CombatPower = (SInt)combatPower;
        return team;
    }

    /// <summary>
    /// Asks for the last world chat messages of the local player.
    /// </summary>
    public void GetWorldChatTen()
    {
        ChatDataMgr.Instance.RequestGetWorldChat(Player.Cid);
    }
}
