/*
 * Holds the client's guild state: the player's current guild, the paged guild list, search
 * results, and icon and color choices that are built on first use. Each Request method checks one
 * shared mbRequesting flag, sends an RPC and returns at once. The matching OnRequest callback
 * clears the flag, parses the positional JSON reply into GuildItem objects and dispatches an
 * EventMgr event, usually carrying the server code. Because the flag is shared, only one guild
 * request can be pending at a time, and a connection event resets it. Static and property helpers
 * work out the guild battle opening time and which weekly war stage and daily sub-stage the local
 * clock is in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DateTime = System.DateTime;

public class GuildData
{
    /// <summary>
    /// Set by InitGuildBattleTime; before this moment GuildWarStage returns -1.
    /// </summary>
    public static DateTime GuildBattleOpenTime { get; private set; }

    /// <summary>
    /// 初始化公会战开启时间
    /// 规则：开服后第三周的周三凌晨5点可以访问联盟副本
    /// </summary>
    /// <param name="serverOpenTime">服务器开始运营的时间戳</param>
    public static void InitGuildBattleTime(int serverOpenTime)
    {
        var openTime = DateTimeUtil.fromUTP(serverOpenTime);

        // DayOfWeek counts Sunday as 0; remapping it to 7 gives Monday=1 through Sunday=7, so the
        // week starts on Monday.
        var weekDayIndex = (int)openTime.DayOfWeek;
        if(weekDayIndex == 0) // 周日
            weekDayIndex = 7;

        // Moves back or forward to the Wednesday of that Monday-based week. Example: an opening on
        // a Friday (5) shifts by -2 days to Wednesday, and one on a Sunday (7) shifts by -4 days.
        openTime = openTime.AddDays(-weekDayIndex + 3);
        // Two weeks on, which is the third Wednesday counting the opening week.
        openTime = openTime.AddDays(14d);
        // Drops the time of day so the following line lands exactly on 05:00.
        openTime = openTime.Subtract(openTime.TimeOfDay);
        openTime = openTime.AddHours(5);

        GuildBattleOpenTime = openTime;
    }

    public void Dispose()
    {

    }

    public static bool IsGuildBattleFighting;    //周日挑战BOSS
    public const int FRESH_AND_OPEN =0;
    public const int FRESH_DATA_AND_UI = 1;
    public const int FRESH_DATA = 2;

    /// <summary>
    /// Pages received so far, in page order, each page sorted as it arrives.
    /// </summary>
    private List<GuildItem> mAllGuild = new List<GuildItem>();
    /// <summary>
    /// Scratch list for a single page, so the page can be sorted before it is appended to
    /// mAllGuild.
    /// </summary>
    private List<GuildItem> mTempGuild = new List<GuildItem>();
    private GuildItem mCurGuildItem;

    private List<GuildItem> mSearchResult = new List<GuildItem>();//搜索结果
    private List<GuildItem> mRankResult = new List<GuildItem>();  //排行榜结果

    /// <summary>
    /// Ids whose common info was applied by the latest getAllianceCommonInfo reply; it is cleared
    /// at the start of each reply and sent as the event payload.
    /// </summary>
    private List<int> mRequestAllianceIds = new List<int>(); //当前请求过Alliance公共消息的Id

    private List<int> mIconIdList;
    private List<int> mColorIdList;

    /// <summary>
    /// Shared by every request in this class; while it is true, Request methods return early.
    /// </summary>
    private bool mbRequesting;

    //标记哪种联盟贡献，将用于聊天
    private int mContributionKind;

    //是哪个联盟建筑升级了
    private int mLevelUpIndex;

    //success lastTime
    private long mRefreshLastTime;

    public void Clear()
    {
        mCurGuildItem = null;
        mAllGuild.Clear();
        mTempGuild.Clear();
        mSearchResult.Clear();
        mRankResult.Clear();
        // Forces the next RequestGuildInfo to go to the server.
        HasGotGuildInfo = false;
        GuildIndex = 0;
        // Removes the listener added in the constructor, so after Clear connection events no
        // longer reset mbRequesting.
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionEvt);
    }

    public int GuildWarStage
    {
        get
        {
            try
            {
                var now = TimeSync.LocalDateTime;
                // There is no stage before the first battle opening.
                if (now.Ticks < GuildBattleOpenTime.Ticks)
                {
                    return -1;
                }

                // Seconds since Sunday 00:00 local time. Adding one week gives a second candidate,
                // so a window that runs past Saturday still matches.
                var timespan = (((int) now.DayOfWeek*24 + now.TimeOfDay.TotalHours)*3600);
                var cycleTimespan = timespan + 7*24*3600;
                // Five stages, each running from its table WeekDay at 05:00 to the next stage's
                // WeekDay at 05:00, with the last one wrapping to stage 0. Example: stage 0 on
                // WeekDay 1 and stage 1 on WeekDay 3 give the window 104400 to 277200 seconds;
                // Tuesday 12:00 is 216000, so the result is stage 0.
                for (var i = 0; i < 5; ++i)
                {
                    // The %7 maps a WeekDay of 7 to 0, which is how DayOfWeek counts Sunday.
                    var beginWeekDay = DataTableMgr.Instance.GetAllianceWarSettingTable(i).WeekDay%7;
                    var endWeekDay = DataTableMgr.Instance.GetAllianceWarSettingTable((i + 1)%5).WeekDay%7;

                    // 跨周期
                    if (endWeekDay < beginWeekDay)
                        endWeekDay = beginWeekDay + 7;


                    var beginTime = beginWeekDay*24*3600 + 5*3600;
                    var endTime = endWeekDay*24*3600 + 5*3600;
                    if ((timespan >= beginTime && timespan < endTime) ||
                        (cycleTimespan >= beginTime && cycleTimespan < endTime))
                    {
                        return i;
                    }
                }
            }
            catch
            {
                
            }

            // Reached when no window matches or a table lookup throws.
            return 0;
        }
    }

    public int GuildWarSubStage
    {
        get
        {
            // Hour boundaries include the start of each range, so 05:00 exactly is sub-stage 0 and
            // 19:30 exactly is sub-stage 2.
            var timespan = TimeSync.LocalDateTime.TimeOfDay;
            if (timespan.Hours >= 5 && timespan.Hours < 19) // 05:00-19:00
                return 0;

            if (timespan.Hours == 19 && timespan.Minutes < 30) // 19:00-19:30
                return 1;

            return 2; // 19:30-05:00
        }
    }

    public GuildData()
    {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_CONNECTION_EVENT, OnConnectionEvt);
    }

	private void OnConnectionEvt(CoreEvent evt)
	{
		// Any connection event clears the shared flag, so a reply that never arrives cannot leave
		// every Request method returning early.
		mbRequesting = false;
	}
	public long RefreshLastTime
	{
		get { return mRefreshLastTime; }
		set { mRefreshLastTime = value; }
	}

    //是否请求过
    public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }
    //先获取数据
    public List<GuildItem> AllGuilds 
    {
        get
        {
            return mAllGuild;
        }
    }
    private GuildItem GetGuild(long id)
    {
        // Looks only in the paged list, not in the search results; returns null when the id is
        // absent.
        for (int i = 0; i < mAllGuild.Count; i++)
        {
            if (mAllGuild[i].Id == id)
            {
                return mAllGuild[i];
            }
        }
        return null;
    }
    private GuildItem GetSearchGuild(long id)
    {
        for (int i = 0; i < mSearchResult.Count; i++)
        {
            if (mSearchResult[i].Id == id)
            {
                return mSearchResult[i];
            }
        }
        return null;
    }
    //当前联盟
    public GuildItem CurGuildItem
    {
        get { return mCurGuildItem; }
        set
        {
            // Keeps the player's GuildID in step: 0 when the guild is cleared, otherwise the
            // guild's id.
            mCurGuildItem = value;
            if (mCurGuildItem == null)
            {
                GameMgr.Instance.LocalPlayerInfo.GuildID = 0;
            }
            else
            {
                GameMgr.Instance.LocalPlayerInfo.GuildID = mCurGuildItem.Id;
            }            
        }
    }

    //搜索列表
    public List<GuildItem> SearchResult
    {
        get { return mSearchResult; }
    }

    public List<GuildItem> RankResult
    {
        get { return mRankResult; }
    }

    //创建联盟的两个icon，color列表
    public List<int> IconIdList
    {
        get
        {
            // The first read of either list fills both lists.
            if (mIconIdList == null)
            {
                ConfigIconAndColor();
            }
            return mIconIdList;
        }
    }
    public List<int> ColorIdList
    {
        get
        {
            if (mColorIdList == null)
            {
                ConfigIconAndColor();
            }
            return mColorIdList;
        }
    }

    //是否已加入联盟
    public bool HasJoinedGuild()
    {
        if (mCurGuildItem != null)
        {
            return true;
        }
        return false;
    }

    //是否拉去过联盟列表
    public bool IsGotGuildList()
    {
        if (mAllGuild.Count > 0)
        {
            return true;
        }
        return false;
    }

    private void ConfigIconAndColor()
    {
        if (mIconIdList == null)
        {
            mIconIdList = new List<int>();
        }

        if (mColorIdList == null)
        {
            mColorIdList = new List<int>();
        }

        Dictionary<int, TableBase> table = DataTableMgr.Instance.GetTableByName("alliance_icon_and_color");
        foreach (KeyValuePair<int, TableBase> kvp in table)
        {
            AllianceIconAndColorTable item = (AllianceIconAndColorTable)kvp.Value;
            // Rows of any other entry type go into neither list.
            if (item.EntryType == (int)IconOrColorType.ICON)
            {
                mIconIdList.Add(kvp.Key);
            }
            else if (item.EntryType == (int)IconOrColorType.COLOR)
            {
                mColorIdList.Add(kvp.Key);
            }
        }
    }

    //创建联盟
    public void RequestCreateGuild( string name, int iconId, int colorId)
    {
        if (mbRequesting) { return; }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_create", new object[] { name, iconId, colorId, 2 }, OnRequestCreate);
    }
    private void OnRequestCreate(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            LocalPlayerInfoData data = GameMgr.Instance.LocalPlayerInfo;
            // In the reply, response[1][0] holds player fields (index 1 is gold, index 2 is
            // credit) and response[1][1] holds the new guild.
            JSONObject playerInfo = response[1][0];
            data.Gold = (int)playerInfo[1].n;
            data.Credit = (int)playerInfo[2].n;
            JSONObject alliance = response[1][1];
            // Assigned to the field, which bypasses the setter, so GuildID is set explicitly
            // further down.
            mCurGuildItem = new GuildItem(alliance);
            mCurGuildItem.JoinType = GuildItem.JoinTypeLimite;

            // The creator becomes the only member, as boss, and the member count is 1.
            GuildMemberData member = new GuildMemberData();
            member.InitBySelf();
            member.Position = GuildMemberData.Pos_Boss;        //默认为盟主
            mCurGuildItem.CurrentMember = member;
            mCurGuildItem.OnLineMemberCount = 0;
            mCurGuildItem.AddMember(member);  //添加成员
            mCurGuildItem.StickMemberNum = 1;

            GameMgr.Instance.LocalPlayerInfo.GuildName = mCurGuildItem.Name;
            GameMgr.Instance.LocalPlayerInfo.GuildID = mCurGuildItem.Id;
			GameMgr.Instance.tpSDKUpdateRole("join_guild", string.Empty);
        }
        // Fires on failure too, carrying the server code.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_Create_Done, ret));
    }

	private bool DataOutOfDate()
	{
		// Cached guild info counts as stale 10 or more seconds after the last reply.
		// GetGuildInfoTime starts at 0, so before any reply the data is stale for any server time
		// of 10 seconds or more.
		return TimeSync.ServerTimeSeconds - GetGuildInfoTime >= 10;
	}
    public bool HasGotGuildInfo;
	private double GetGuildInfoTime;
    //获取当前联盟的所有数据
    public int RequestGuildInfo()
    {
	    // Returns 1 while busy and 2 when cached data is fresh, and both cases still fire the done
	    // event with OK so listeners refresh from current data. A return of 0 means a call was
	    // sent.
	    if (mbRequesting)
	    {
		    EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_done, (int)PlayerServerErrorCode.OK));
		    return 1;
	    }

		if ((!DataOutOfDate()) && HasGotGuildInfo)
	    {
		    EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_done, (int)PlayerServerErrorCode.OK));
		    return 2;
	    }

	    mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_info", null, OnRequestGuildInfo);
        return 0;
    }
    private void OnRequestGuildInfo(JSONObject response)
    {
        mbRequesting = false;
	    // Stamped even on failure, so a failed reply also starts the 10-second window, while
	    // HasGotGuildInfo keeps its earlier value.
	    GetGuildInfoTime = TimeSync.ServerTimeSeconds;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            HasGotGuildInfo = true;
            // Reply layout: [1][0] is guild info, [1][1] buildings, [1][2] the count of pending
            // join requests, and [1][3] the member list.
            JSONObject guildInfo = response[1][0];
            if (CurGuildItem == null)
            {
                CurGuildItem = new GuildItem(guildInfo);
            }
            else
            {
                mCurGuildItem.SetGuildInfo(guildInfo);
            }

            JSONObject building = response[1][1];
            mCurGuildItem.SetBuildInfo(building);       //获取联盟建筑

            mCurGuildItem.HasJoinRequest = (int)response[1][2].n > 0;      //判断是否有加入联盟的申请

            // Members and role counters are reset and rebuilt from the reply, so members who have
            // left drop out.
            mCurGuildItem.ClearMember();
            mCurGuildItem.OnLineMemberCount = 0;
            mCurGuildItem.CurrentManagerNumber = 0;
            mCurGuildItem.CurrentViceNumber = 0;
            JSONObject member = response[1][3];
            for (int i = 0; i < member.Count; i++)
            {
                JSONObject info = member[i];
                GuildMemberData data = new GuildMemberData(info);
                mCurGuildItem.AddMember(data);      //添加成员
            }
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_done, ret));
    }

    /// <summary>
    /// Page of the last list request; 1 means the list was fetched fresh.
    /// </summary>
    private int GuildIndex = 0;
    private int mMaxGuildPageNum;

    /// <summary>
    /// 请求联盟列表
    /// </summary>
    /// <param name="NeedMore">为true时表示拉取更多的数据</param>
    public void RequestGuildList(bool NeedMore)
    {
        if (mbRequesting) { return; }
        if (NeedMore)
        {            
            // At the last known page nothing is sent and the list event fires with a null payload.
            // Before any reply the page count is 0, so a NeedMore call sends nothing.
            if (GuildIndex < mMaxGuildPageNum)
            {
                GuildIndex++;
            }
            else
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildList_list, null));
                return;
            }
        }
        else
        {
            GuildIndex = 1;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_list", new object[] { GuildIndex }, OnRequestGuildList);
    }
    private void OnRequestGuildList(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            // Page 1 replaces the list; later pages are appended to it.
            if (GuildIndex == 1)
            {
                mAllGuild.Clear();
            }            
            mTempGuild.Clear();

            JSONObject guilds = response[1][0];
            for (int i = 0; i < guilds.Count; i++)
            {
                JSONObject info = guilds[i];
                GuildItem item = new GuildItem();
                // Fields are positional: id, level, name, icon, color, minimum level, join type,
                // achievement level, member count and join-request flag.
                int index = 0;
                // Tagged with its page, which Sort compares to keep pages in order.
                item.GuildIndex = GuildIndex;
                item.Id = (int)info[index++].n;
                item.GuildLevel = (int)info[index++].n;
                item.Name = info[index++].str;
                item.IconId = (int)info[index++].n;
                item.ColorId = (int)info[index++].n;
                item.MinLevel = (int)info[index++].n;
                item.JoinType = (int)info[index++].n;
                item.AchievementLevel = (int)info[index++].n;
                item.StickMemberNum = (int)info[index++].n;
                item.HasSendJoinRequest = (int)info[index++].n > 0 ? true : false; ;
                mTempGuild.Add(item);           //每一个联盟在添加到总联盟前都需要进行排序
            }
            // Total page count from the server, which is the upper bound for NeedMore.
            mMaxGuildPageNum = (int)response[1][1].n;
            // Each page is sorted before it is appended, so earlier pages stay ahead of later ones
            // in mAllGuild.
            Sort(ref mTempGuild);
            for (int j = 0; j < mTempGuild.Count; j++)
            {
                mAllGuild.Add(mTempGuild[j]);
            }

        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildList_list, ret));
    }
    private void Sort(ref List<GuildItem> itemList)
    {
        if (itemList == null || itemList.Count == 0)
        {
            return;
        }
        List<GuildItem> list = itemList;
        list.Sort(
                 (GuildItem a, GuildItem b) =>
                 {
                     // Sort order is: guilds that are not full first, then lower page, then higher
                     // guild level, then more members. Example: two non-full guilds on the same
                     // page, both level 3, with 10 and 12 members end up with the 12-member guild
                     // first.
                     if (b.IsFull != a.IsFull)
                     {
                         if (b.IsFull) {
                             return -1;
                         }
                         return 1;
                     }
                     if (b.GuildIndex != a.GuildIndex)
                     {
                         if (a.GuildIndex > b.GuildIndex)
                         { Log.d("第" + b.GuildIndex + "页的" + b.Name + "和第" + a.GuildIndex + "页的" + a.Name + "调换位置"); }
                         else
                         { Log.d("第" + b.GuildIndex + "页的" + b.Name + "和第" + a.GuildIndex + "页的" + a.Name + "没有调换位置"); }
                         return a.GuildIndex - b.GuildIndex;
                     }
                     if (b.GuildLevel > a.GuildLevel) { return 1; }
                     if (b.GuildLevel == a.GuildLevel)
                     {
                         return b.StickMemberNum - a.StickMemberNum;
                     }
                     return -1;
                 });
    }
    private long JoinID;
    public void RequestJionGuild(long id)
    {
        if (mbRequesting) { return; }
        mbRequesting = true;
        // Kept so the reply can mark the matching guild in both the paged list and the search
        // results.
        JoinID = id;
        GameMgr.Instance.rpc.Call("alliance_req", id, OnRequestJoinGuild);
    }


    private void OnRequestJoinGuild(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            GuildItem gItem = GetGuild(JoinID);
            if (gItem != null)
            {
                gItem.HasSendJoinRequest = true;
            }
            gItem = GetSearchGuild(JoinID);
            if (gItem != null)
            {
                gItem.HasSendJoinRequest = true;
            }

            GameMgr.Instance.tpSDKUpdateRole("join_guild", string.Empty);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildList_join, ret));
    }
    public void RequestSearch(string name)
    {
        if (mbRequesting) { return; }
        mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_search_by_name", new object[] { name }, OnRequestSearch);
    }

	/// <summary>
	/// Same RPC name, with the id as the argument; the reply goes through the same handler as the
	/// name search.
	/// </summary>
	public void RequestSearch(int  id)
	{
		if (mbRequesting) { return; }
		mbRequesting = true;
		GameMgr.Instance.rpc.Call("alliance_search_by_name", new object[] { id }, OnRequestSearch);
	}

    private void OnRequestSearch(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            // Cleared only on success, so a failed search keeps the previous results.
            mSearchResult.Clear();
            JSONObject guilds = response[1];
            for (int i = 0; i < guilds.Count; i++)
            {
                JSONObject info = guilds[i];
                GuildItem item = new GuildItem();
                int index = 0;
                item.Id = (int)info[index++].n;
                item.GuildLevel = (int)info[index++].n;
                item.Name = info[index++].str;
                item.IconId = (int)info[index++].n;
                item.ColorId = (int)info[index++].n;
                item.MinLevel = (int)info[index++].n;
                item.JoinType = (int)info[index++].n;
                item.AchievementLevel = (int)info[index++].n;
                item.StickMemberNum = (int)info[index++].n;
                item.HasSendJoinRequest = (int)info[index++].n > 0 ? true : false; ;
                mSearchResult.Add(item);
            }
            // GuildIndex is not assigned to these items, so only fullness, level and member count
            // decide the order.
            Sort(ref mSearchResult);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildList_search, ret));
    }

    public int RequestSelfAllianceCommonInfo()
    {
        // Returns 2 when the player is not in a guild (after firing RefreshGuildData_Now), 1 while
        // busy, and 0 when the request is sent.
        long selfAllianceId = GameMgr.Instance.LocalPlayerInfo.GuildID;
        if (selfAllianceId == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_Now, null));
            return 2;
        }
        if (mbRequesting) { return 1; }
        mbRequesting = true;
        JSONObject param = new JSONObject();
        param.Add(selfAllianceId);
        SendAllianceCommonInfoCmd(param);
        return 0;
    }


    public void RequestGetAllianceCommonInfo(List<int> allianceIds)
    {
        // A null or empty list sends nothing and fires no event.
        if (allianceIds == null || allianceIds.Count == 0) { return; }
        if (mbRequesting) { return; }
        mbRequesting = true;

        JSONObject param = new JSONObject();
        for(int i = 0; i < allianceIds.Count; i++)
        {
            param.Add(allianceIds[i]);
        }
        SendAllianceCommonInfoCmd(param);
    }

    private void SendAllianceCommonInfoCmd(JSONObject param)
    {
        GameMgr.Instance.rpc.Call("getAllianceCommonInfo", param, OnRequestGetAllianceCommonInfo);
    }

    private void OnRequestGetAllianceCommonInfo(JSONObject response)
    {
        // Cleared first, so a failed reply reports an empty id list.
        mRequestAllianceIds.Clear();
        mbRequesting = false;

        var ret = (int)response[0].n;
        if (ret == (int)PlayerServerErrorCode.OK)
        {
            JSONObject infos = response[1];
            int length = infos.Count;
            // An empty reply list returns without firing any event.
            if (length == 0)
            {
                return;
            }
            for (int i = 0; i < length; ++i)
            {
                var info = infos[i];
                if (info.Count == 0)
                    continue;

                var allianceId = (int)info[0].n;
                GuildItem guild = null;

                // The player's own guild is updated through the guild manager's current item.
                // Other guilds are looked up only in the paged list, so search results are not
                // updated.
                if (allianceId == GameMgr.Instance.LocalPlayerInfo.GuildID)
                {
                    guild = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
                }
                else
                {              
                    guild = GetGuild(allianceId);
                }
                if (guild == null) {
                    continue;
                }
                // Only guilds that were actually found are recorded for the done event.
                mRequestAllianceIds.Add(allianceId);
                // Fields are positional: id, chairman, name, icon, frame, type, announcement,
                // minimum level, level, contribution, today's contribution and member count.
                guild.ChairmanId = (int)info[1].n;
                guild.Name = info[2].str;
                guild.IconId = (int)info[3].n;
                guild.FrameId = (int)info[4].n;

                guild.Type = (int)info[5].n;
                guild.Anno = info[6].str;
                guild.MinLevel = (int)info[7].n;
                guild.GuildLevel = (int)info[8].n;
                guild.Contribution = (int)info[9].n;
                guild.TodayContribution = (int)info[10].n;
                guild.StickMemberNum = (int)info[11].n;  //当前成员数量

                guild.InitGuildLevelInfo(guild.GuildLevel);
            }

            // A reply holding only the player's own guild fires RefreshGuildData_Now instead of
            // the common-info event, which is the path a RequestSelfAllianceCommonInfo reply
            // takes.
            if (length == 1)
            {
                var info = response[1][0];
                if (info.Count == 0)
                    return;

                var allianceId = (int)info[0].n;
                if(allianceId == GameMgr.Instance.LocalPlayerInfo.GuildID)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildData_Now, null));
                    return;
                }
            }
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent(CoreEvent.RefreshGuildCommonInfoDone, mRequestAllianceIds));
    }
}
