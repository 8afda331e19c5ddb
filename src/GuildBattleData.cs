/*
 * Keeps the client copy of a sixteen-guild knock-out battle and the player's part in it. Requests
 * go through GameMgr's rpc by method name. Each reply handler checks for result 0 and the reply
 * length, copies values into private fields, then always dispatches an event carrying the result
 * code so pages can refresh. The match chart is the fixed array mGroups: GroupGuilds fills the
 * first eight matches from the guild list in order and each later match from the winners of two
 * earlier ones. Pushed field messages update the own or the enemy guild item in DealServerMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The guild battle's state and requests (GuildBattleDataWrap lists its members). Sixteen guilds
/// play a knock-out from Thursday to Sunday: matches 0-7 on Thursday, 8-11 on Friday, 12-13 on
/// Saturday and the final, 14, on Sunday. The server replies [result, ...] as the other
/// "alliance_war_*" calls do; pushed messages come in through DealServerMessage.
/// </summary>
public class GuildBattleData
{
    /// <summary>Two guilds that meet in one match; a team is null while it is not decided.</summary>
    public class GroupInfo
    {
        public GuildBattleItem TeamA;
        public GuildBattleItem TeamB;
        public bool GameOvered;

        public bool HaveNullTeam()
        {
            // An id of 0 counts as no team, so a row the server sends with id 0 is treated like
            // null.
            return TeamA == null || TeamB == null || TeamA.ID == 0 || TeamB.ID == 0;
        }

        /// <summary>The team still active after the match is over; null before.</summary>
        public GuildBattleItem Winner
        {
            get
            {
                if (!GameOvered || HaveNullTeam())
                {
                    return null;
                }
                // If both teams are ActiveNow, TeamA wins; if neither is, the match has no winner.
                return TeamA.ActiveNow ? TeamA : (TeamB.ActiveNow ? TeamB : null);
            }
        }
    }

    /// <summary>
    /// Caps how many guild rows the info reply may load; rows past sixteen are ignored.
    /// </summary>
    public static int MaxGuildNum = 16;
    public static int LineDark = 0;
    public static int LineDotted = 1;
    public static int LineLight = 2;

    private const int FinalGroup = 14;
    /// <summary>
    /// 8 + 4 + 2 + 1 matches for sixteen guilds; the final is the last, at index 14.
    /// </summary>
    private const int GroupCount = 15;

    /// <summary>
    /// A lookup by guild id over the same items that mGuildList holds; only items with a non-zero
    /// id are entered.
    /// </summary>
    private Dictionary<int, GuildBattleItem> mGuildItems = new Dictionary<int, GuildBattleItem>();
    /// <summary>
    /// Guilds in chart order, including rows with id 0; a guild's chart position is its list index.
    /// </summary>
    private List<GuildBattleItem> mGuildList = new List<GuildBattleItem>();
    private GroupInfo[] mGroups = new GroupInfo[GroupCount];
    private List<GuildRankReward> mRewards;
    /// <summary>
    /// Text messages from push type 18, taken one at a time by GetBattleMsg.
    /// </summary>
    private Queue<string> mBattleMsgs = new Queue<string>();
    private GuildBattleMemberData mMySelf;
    private GuildBattleItem mEnemyGuildItem;
    private GuildBattleItem mMyGuildData;
    /// <summary>
    /// MinValue until the first successful info reply.
    /// </summary>
    private DateTime mStartTimeData = DateTime.MinValue;
    private bool mHasGotData;
    private string mLastChampionName = string.Empty;
    private bool mIsFightMember;
    private int mActiveRank;
    private int mActivePoint;
    private string mBattleTitle = string.Empty;
    private bool mBattleFighting;
    private int mFirstKillerID;
    private bool mBattleFieldEnd;

    public string EnterFieldErrorMsg { get; set; }
    public bool HaveNewPlayer { get; set; }
    public int StartTime { get; set; }
    public bool IsRequesting { get; set; }
    public bool NeedOpenGuildBattleField { get; set; }

    public GuildBattleData()
    {
        EnterFieldErrorMsg = string.Empty;
        mMySelf = new GuildBattleMemberData();
        mMyGuildData = new GuildBattleItem();
        mEnemyGuildItem = new GuildBattleItem();
        // Every match slot exists from the start, so mGroups[i] is never null and GroupGuilds can
        // fill the slots in place.
        for (int i = 0; i < GroupCount; i++)
        {
            mGroups[i] = new GroupInfo();
        }
    }

    public DateTime StartTimeData { get { return mStartTimeData; } }
    /// <summary>The local player's guild.</summary>
    public int ID { get { return (int)GameMgr.Instance.LocalPlayerInfo.GuildID; } }
    public bool HasGotData { get { return mHasGotData; } }
    public string LastChampionName { get { return mLastChampionName; } }
    public bool IsFightMember { get { return mIsFightMember; } }
    public int ActiveRank { get { return mActiveRank; } }
    public int ActivePoint { get { return mActivePoint; } }
    public GuildBattleMemberData MySelf { get { return mMySelf; } }
    public GuildBattleItem EnemyGuildItem { get { return mEnemyGuildItem; } }
    public GuildBattleItem MyGuildData { get { return mMyGuildData; } }
    public List<GuildBattleItem> GuildItems { get { return mGuildList; } }
    public GroupInfo[] GroupedGuilds { get { return mGroups; } }
    public string BattleTitle { get { return mBattleTitle; } }
    public bool BattleFighting { get { return mBattleFighting; } }
    public int FirstKillerID { get { return mFirstKillerID; } }
    public bool BattleFieldEnd { get { return mBattleFieldEnd; } }

    /// <summary>The day the battle runs on, by the server's clock.</summary>
    public DayOfWeek Date { get { return TimeSync.LocalDateTime.DayOfWeek; } }

    public List<GuildRankReward> Rewards
    {
        get
        {
            // Built on first read. ConfigReward leaves an empty list, so GetGuessReward then
            // returns an empty item.
            if (mRewards == null)
            {
                ConfigReward();
            }
            return mRewards;
        }
    }

    /// <summary>The guilds by support count, most first (GuildBattleItem.CompareTo).</summary>
    public List<GuildBattleItem> SortedGuilds
    {
        get
        {
            // Sorts a copy, so the chart order in mGuildList is left unchanged.
            List<GuildBattleItem> list = new List<GuildBattleItem>(mGuildList);
            list.Sort();
            return list;
        }
    }

    public GuildBattleItem ChampionGuild
    {
        get
        {
            GuildBattleItem winner = mGroups[FinalGroup].Winner;
            // Returns a new empty item instead of null until the final has a winner.
            return winner ?? new GuildBattleItem();
        }
    }

    public void SetMySelfData(GuildBattleMemberData data)
    {
        mMySelf = data;
    }

    public void SetEnemyGuild(GuildBattleItem item)
    {
        mEnemyGuildItem = item;
    }

    public GuildBattleItem GetGuildByID(int id)
    {
        GuildBattleItem item;
        // Returns null for an unknown id, since TryGetValue leaves item at its default.
        mGuildItems.TryGetValue(id, out item);
        return item;
    }

    public int ActiveGuildCount()
    {
        int count = 0;
        for (int i = 0; i < mGuildList.Count; i++)
        {
            if (mGuildList[i].Active)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>The first match of the day's round: Thursday 0, Friday 8, Saturday 12, Sunday 14; -1 on other days.</summary>
    private int RoundStart(DayOfWeek day)
    {
        switch (day)
        {
            case DayOfWeek.Thursday: return 0;
            case DayOfWeek.Friday: return 8;
            case DayOfWeek.Saturday: return 12;
            case DayOfWeek.Sunday: return FinalGroup;
            default: return -1;
        }
    }

    private bool IsTodayGroup(int groupIndex)
    {
        int start = RoundStart(Date);
        if (start < 0)
        {
            return false;
        }
        // A round ends where the next one starts: Thursday covers 0-7, Friday 8-11, Saturday 12-13
        // and Sunday only 14, so IsTodayGroup(10) is true only on Friday.
        int end = start == FinalGroup ? GroupCount : (start == 0 ? 8 : (start == 8 ? 12 : 14));
        return groupIndex >= start && groupIndex < end;
    }

    /// <summary>Line n of the chart leads to match n: light once decided, dotted while today's, else dark.</summary>
    public int GetLineState(int groupIndex)
    {
        if (groupIndex < 0 || groupIndex >= GroupCount)
        {
            return LineDark;
        }
        if (mGroups[groupIndex].GameOvered)
        {
            return LineLight;
        }
        // Today's match shows dotted only once both teams are known; a decided match is light on
        // any day.
        return IsTodayGroup(groupIndex) && !mGroups[groupIndex].HaveNullTeam() ? LineDotted : LineDark;
    }

    /// <summary>0: no guess, 1: already guessed, 2: can guess (today's match, both teams known).</summary>
    public int GetGuessState(int groupIndex)
    {
        if (groupIndex < 0 || groupIndex >= GroupCount)
        {
            return 0;
        }
        GroupInfo group = mGroups[groupIndex];
        if (group.HaveNullTeam() || group.GameOvered)
        {
            return 0;
        }
        // Support marks a guild the player has backed (RequestGuess sets it), so either side
        // having it means a guess was already made on this match.
        if (group.TeamA.Support || group.TeamB.Support)
        {
            return 1;
        }
        return IsTodayGroup(groupIndex) ? 2 : 0;
    }

    public int GetFinalGuessState()
    {
        return GetGuessState(FinalGroup);
    }

    public GuildBattleItem[] GetGuessGuild(int groupIndex)
    {
        if (groupIndex < 0 || groupIndex >= GroupCount)
        {
            return new GuildBattleItem[0];
        }
        // Either entry may be null while the match is undecided.
        return new GuildBattleItem[] { mGroups[groupIndex].TeamA, mGroups[groupIndex].TeamB };
    }

    public ItemData GetGuessReward()
    {
        ItemData reward = new ItemData();
        List<GuildRankReward> rewards = Rewards;
        if (rewards != null && rewards.Count > 0)
        {
            // The guess reward is the last entry of the reward list.
            reward.ID = rewards[rewards.Count - 1].ID;
            reward.Count = rewards[rewards.Count - 1].Count;
        }
        return reward;
    }

    /// <summary>Today's round has been played: every match of it is over.</summary>
    public bool BattleOveredToday()
    {
        int start = RoundStart(Date);
        if (start < 0)
        {
            return false;
        }
        // Starts at the round's first match and lets IsTodayGroup bound the rest. On Thursday,
        // with matches 0-7 over, it returns true even though matches 8-14 are still open.
        for (int i = start; i < GroupCount; i++)
        {
            if (IsTodayGroup(i) && !mGroups[i].GameOvered)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>Only a fight member of a guild still in today's round may enter, and only while it fights.</summary>
    public bool CanEnterBattleField()
    {
        if (!mIsFightMember)
        {
            EnterFieldErrorMsg = KeywordsMgr.T("MSG_GUILD_BATTLE_NOT_FIGHT_MEMBER");
            return false;
        }
        // The field must have started (push 19) and not yet ended (push 20).
        if (!mBattleFighting || mBattleFieldEnd)
        {
            EnterFieldErrorMsg = KeywordsMgr.T("MSG_GUILD_BATTLE_NOT_START");
            return false;
        }
        EnterFieldErrorMsg = string.Empty;
        return true;
    }

    public void ConfigReward()
    {
        mRewards = new List<GuildRankReward>();
    }

    public string GetRule()
    {
        return KeywordsMgr.T("MSG_GUILD_BATTLE_RULE");
    }

    /// <summary>Both guilds' members, by kills, most first.</summary>
    public List<GuildBattleMemberData> PrepareResultData()
    {
        List<GuildBattleMemberData> list = new List<GuildBattleMemberData>();
        AddMembers(list, mMyGuildData);
        AddMembers(list, mEnemyGuildItem);
        // The comparer b - a sorts by kills, highest first; ties have no set order, because
        // List.Sort is not stable.
        list.Sort((a, b) => b.Killed - a.Killed);
        for (int i = 0; i < list.Count; i++)
        {
            // Ranks start at 1 after sorting, so the top killer gets BattleRank 1.
            list[i].BattleRank = i + 1;
        }
        return list;
    }

    private static void AddMembers(List<GuildBattleMemberData> list, GuildBattleItem item)
    {
        GuildBattleMemberData[] members = item != null ? item.Members : null;
        if (members != null)
        {
            list.AddRange(members);
        }
    }

    public bool GetBattleMsg(out string msg)
    {
        // Dequeues only when something is queued, so it returns false with msg null once the queue
        // is empty.
        msg = mBattleMsgs.Count > 0 ? mBattleMsgs.Dequeue() : null;
        return msg != null;
    }

    /// <summary>Waits for the battle field to open, then shows it.</summary>
    public IEnumerator OpenGuildBattleField()
    {
        // Polls once per frame while an info request is pending, so the page opens only after that
        // reply has been applied.
        while (IsRequesting)
        {
            yield return null;
        }
        NeedOpenGuildBattleField = false;
        // 168 is the guild battle field page (UIProtocol registers UIGuildBattleFightPage there).
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_GUILD_BATTLE_FIGHT, null);
    }

    #region requests
    public void RequestBaseInfo()
    {
        GameMgr.Instance.rpc.Call("alliance_war_base_info", null, OnRequestBaseInfo);
    }

    /// <summary>[result, lastChampionName, activePoint, activeRank, isFightMember]</summary>
    private void OnRequestBaseInfo(JSONObject response)
    {
        // Fields are copied only on result 0 with all five entries present; the event goes out
        // either way with the result code.
        int ret = (int)response[0].n;
        if (ret == 0 && response.Count >= 5)
        {
            mLastChampionName = response[1].str ?? string.Empty;
            mActivePoint = (int)response[2].n;
            mActiveRank = (int)response[3].n;
            mIsFightMember = response[4].b;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_BASE, ret));
    }

    public void RequestGuildBattleInfo(bool enterField)
    {
        // Only one info request runs at a time; a call made while one is pending is dropped, along
        // with its enterField flag.
        if (IsRequesting)
        {
            return;
        }
        IsRequesting = true;
        NeedOpenGuildBattleField = enterField;
        GameMgr.Instance.rpc.Call("alliance_war_info", new object[] { ID }, OnRequestGuildBattleInfo);
    }

    /// <summary>
    /// [result, guild rows, start time (s), title, fighting, field ended, first killer, match results].
    /// A guild row is GuildBattleItem.InitBattleInfo's; guilds are listed in chart order, and the
    /// match results are 1 for each match played.
    /// </summary>
    private void OnRequestGuildBattleInfo(JSONObject response)
    {
        // Cleared before the result is checked, so a failed reply still allows the next request.
        IsRequesting = false;
        int ret = (int)response[0].n;
        if (ret == 0 && response.Count >= 8)
        {
            // The old guild items are discarded, so items held from before this reply are no
            // longer in the lookup.
            mGuildItems.Clear();
            mGuildList.Clear();
            JSONObject rows = response[1];
            for (int i = 0; i < rows.Count && i < MaxGuildNum; i++)
            {
                GuildBattleItem item = new GuildBattleItem();
                item.InitBattleInfo(rows[i]);
                mGuildList.Add(item);
                if (item.ID != 0)
                {
                    mGuildItems[item.ID] = item;
                    // The own guild's row replaces mMyGuildData; if the guild is not listed, the
                    // previous item is kept.
                    if (item.ID == ID)
                    {
                        mMyGuildData = item;
                    }
                }
            }
            mStartTimeData = TimeSync.ToLocalDateTime((int)response[2].n);
            mBattleTitle = response[3].str ?? string.Empty;
            mBattleFighting = response[4].b;
            mBattleFieldEnd = response[5].b;
            mFirstKillerID = (int)response[6].n;
            // Grouping reads mGuildList and the winners it implies, so it must run after the rows
            // above are loaded.
            GroupGuilds(response[7]);
            mHasGotData = true;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_INFO, ret));
    }

    /// <summary>Round one pairs chart neighbours; each later match pairs the winners of two earlier ones.</summary>
    private void GroupGuilds(JSONObject results)
    {
        for (int i = 0; i < GroupCount; i++)
        {
            // A match counts as over only where the results array holds exactly 1; missing entries
            // leave it open.
            mGroups[i].GameOvered = results != null && i < results.Count && results[i].n == 1;
        }
        for (int i = 0; i < 8; i++)
        {
            // Match i pairs list rows 2i and 2i+1, so match 3 is rows 6 and 7; a short list leaves
            // teams null.
            mGroups[i].TeamA = 2 * i < mGuildList.Count ? mGuildList[2 * i] : null;
            mGroups[i].TeamB = 2 * i + 1 < mGuildList.Count ? mGuildList[2 * i + 1] : null;
        }
        // from advances by two for each match: match 8 takes the winners of 0 and 1, match 9 those
        // of 2 and 3, and so on up to match 14, which takes those of 12 and 13. Earlier matches
        // are always filled first, so each Winner read here is already current.
        for (int i = 8, from = 0; i < GroupCount; i++, from += 2)
        {
            mGroups[i].TeamA = mGroups[from].Winner;
            mGroups[i].TeamB = mGroups[from + 1].Winner;
        }
        for (int i = 0; i < GroupCount; i++)
        {
            GroupInfo g = mGroups[i];
            // The enemy is the other side of the own guild's open match. If no such match exists,
            // mEnemyGuildItem keeps its previous value.
            if (!g.GameOvered && !g.HaveNullTeam() && (g.TeamA.ID == ID || g.TeamB.ID == ID))
            {
                mEnemyGuildItem = g.TeamA.ID == ID ? g.TeamB : g.TeamA;
            }
        }
    }

    public void RequestFreshSupportInfo()
    {
        GameMgr.Instance.rpc.Call("alliance_war_support_info", null, OnRequestFreshSupportInfo);
    }

    /// <summary>[result, [[guildID, supportCount, supported], ...]]</summary>
    private void OnRequestFreshSupportInfo(JSONObject response)
    {
        int ret = (int)response[0].n;
        if (ret == 0 && response.Count >= 2)
        {
            // Rows for guilds not in the lookup, or rows shorter than three entries, are skipped.
            for (int i = 0; i < response[1].Count; i++)
            {
                JSONObject row = response[1][i];
                GuildBattleItem item = GetGuildByID((int)row[0].n);
                if (item != null && row.Count >= 3)
                {
                    item.SupportCount = (int)row[1].n;
                    item.Support = row[2].b;
                }
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_FRESH_SUPPORTCOUNT, ret));
    }

    public void RequestGuess(int guildID)
    {
        GameMgr.Instance.rpc.Call("alliance_war_guess", new object[] { guildID }, delegate(JSONObject response)
        {
            int ret = (int)response[0].n;
            GuildBattleItem item = GetGuildByID(guildID);
            // Applied locally on success, so the count updates without another support request.
            if (ret == 0 && item != null)
            {
                item.Support = true;
                item.SupportCount++;
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_GUESS, ret));
        });
    }

    public void RequestEndBattle(int result)
    {
        GameMgr.Instance.rpc.Call("alliance_war_end_battle", new object[] { ID, result }, delegate(JSONObject response)
        {
            // Only the result code is passed on; nothing is stored.
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_END, (int)response[0].n));
        });
    }

    public void RequestQuiteBattleField()
    {
        GameMgr.Instance.rpc.Call("alliance_war_leave_scene", new object[] { ID }, delegate(JSONObject response)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_LEAVE_FIELD, (int)response[0].n));
        });
    }
    #endregion

    /// <summary>
    /// Pushed battle-field messages (types 10-22, see LocalPlayerInfoData.DispatchNotify): the
    /// payload is [guildID, message]; the message goes to that guild's item.
    /// </summary>
    public void DealServerMessage(int eventType, JSONObject data)
    {
        if (data == null || data.Count < 2)
        {
            return;
        }
        int guildID = (int)data[0].n;
        JSONObject msg = data[1];
        // Any guild id other than the own guild's is routed to the enemy item.
        GuildBattleItem item = guildID == ID ? mMyGuildData : mEnemyGuildItem;
        switch (eventType)
        {
            case 10:
                item.DealPosMsg(msg);
                break;
            case 11:
                item.DealPlayerStateMsg(msg);
                break;
            case 12:
                item.DealNewPlayerMsg(msg, guildID);
                // HaveNewPlayer stays true until a caller resets it through its setter.
                HaveNewPlayer = true;
                break;
            case 15:
                item.DealMemberLeaveFieldMsg(msg);
                break;
            case 16:
                item.DealOtherMemberBattleResultMsg(msg);
                // A kill message sets mFirstKillerID from msg[0] only if none was known, so later
                // kills do not change it.
                if (mFirstKillerID == 0 && msg.Count > 0)
                {
                    mFirstKillerID = (int)msg[0].n;
                }
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_MEMBER_DIE,
                    new object[] { (int)msg[0].n, (int)msg[1].n }));
                break;
            case 18:
                // A message that is not a string is queued as its printed JSON.
                mBattleMsgs.Enqueue(msg.str ?? msg.Print(false));
                break;
            case 19:
                mBattleFighting = true;
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_TIME_NOTIFY, null));
                break;
            case 20:
                mBattleFieldEnd = true;
                // Field end also stops fighting, so CanEnterBattleField fails from then on.
                mBattleFighting = false;
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_FIELD_END, null));
                break;
            case 22:
                mBattleFighting = false;
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_TOTAL_END, null));
                break;
        }
    }

    public void Dispose()
    {
        // Clears the lookup, the list and the message queue; the match array and the own and enemy
        // items keep their values.
        mGuildItems.Clear();
        mGuildList.Clear();
        mBattleMsgs.Clear();
        mRewards = null;
    }
}
