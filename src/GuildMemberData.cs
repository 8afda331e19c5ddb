/*
 * Holds one guild member's profile, rank, honour and training state, and sends this member's guild
 * requests to the server. A member is filled from a server array by the JSONObject constructor,
 * from the local player by InitBySelf, or from a join-list entry by InitForJoinList. Team fellows,
 * position permissions and honour level are worked out on first read and cached. The static
 * SortType and ReversedOrder are shared by every instance and choose the key CompareTo sorts by,
 * so set them before sorting. All requests share one busy flag, and each callback clears it.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class GuildMemberData : IComparable<GuildMemberData>
{
	public const int Pos_Boss = 1;
	public const int Pos_Vice_Boss = 2;
	public const int Pos_Admin = 3;
	public const int Pos_Normal = 4;

	public const int SortTypeDefault = 0;
	public const int SortTypeLevel = 1;
	public const int SortTypeCombatPower = 2;
	public const int SortTypeIdentity = 3;
	public const int SortTypeContribute = 4;
	public const int SortLastOnline = 5;

	public static int SortType = SortTypeDefault;
	public static bool ReversedOrder = false;

	bool mbRequesting;

	long mId;
	string mName;
	int mLevel;
	int mIconId;
	int mFrameId;
	int mAreaCode;
	int mPosition;
	int mRanking;
	int mContribution;
	bool mOnLine;
	int mTotalContribution;
	string mInvitationCode;
	int mVIPLevel;
	bool mIsGuildVIP;
	DateTime mLastTimeOnLine;
	int mWorshipNum;			//可翻牌次数
	int mWorshipMax;			//最大可翻牌次数
	long mLastOnline;
	int mCombatPower;
	int mFellowNum;
	List<PlayerActor> mTeamFellows;
	int mCaptainID;
	JSONObject mTeamData;
	long mTrainEndTime;
	int mBeAcceleratedCount;
	MemberFunctionData mPosFunc;

	//------------------荣誉排行榜-------------------
	int mHonour;	//联盟贡献值
	int mHonourLevel;	//贡献值等级，数据表中
	GuildMemberHonourData mHonourData;
	/// <summary>
	/// Rebuilt on each SetHonourLevel call, with one entry per alliance_honor row key.
	/// </summary>
	Dictionary<int, GuildMemberHonourData> mHonourDic;
	int mHonourRank;	//荣誉排行榜排名

	[NoToLua]
	public GuildMemberData(){}

	public GuildMemberData(long id)
	{
		mId = id;
	}

	/// <summary>
	/// Reads a positional array: id, name, level, VIP level, icon, frame, area code, combat power,
	/// position, honour, contribution and online flag, then the optional fields below. Honour is
	/// stored in the field directly, not through its setter, so the honour level is computed later,
	/// on the first read of CurrentHonourData. A parse exception is logged and swallowed, and any
	/// field not yet reached keeps its default.
	/// </summary>
	public GuildMemberData(JSONObject data)
	{
		try{
			int index = 0;
			mId = (Int32)data[index++].n;
			mName = data[index++].str;
			mLevel = (Int32)data[index++].n;
			mVIPLevel = (Int32)data[index++].n;
			mIconId = (Int32)data[index++].n;
			mFrameId = (Int32)data[index++].n;
			mAreaCode = (Int32)data[index++].n;
			mCombatPower = (Int32)data[index++].n;
			mPosition = (Int32)data[index++].n;
			mHonour = (Int32)data[index++].n;
			mContribution = (Int32)data[index++].n;
			mOnLine = (Int32)data[index++].n > 0 ? true : false;
			// The last-online timestamp is present only when more than 12 entries arrive; index
			// then shifts by one for the fields that follow.
			if (data.Count > index)
			{
				mLastOnline = data[index].l;
				// This is the number of seconds since the member was last online, floored at 1 so
				// the tick count stays positive. For example, 90 seconds gives 900,000,000 ticks,
				// which is 0001-01-01 00:01:30.
				long diff = (long)TimeSync.ServerTimeSeconds - data[index].l;
				diff = diff >= 1 ? diff : 1;
				mLastTimeOnLine = new DateTime(diff*10000000);
				index++;
			}
			mFellowNum = (Int32)data[index++].n;
			// Team data is expected as [captainId, fellowArray] and is read only when the array
			// has an entry after the fellow count.
			if (data.Count > index)
			{
				mCaptainID = (Int32)data[index][0].n;
				mTeamData = data[index][1];
				index++;
			}
		}
		catch (Exception)
		{
			Log.d("parse error");
		}
	}

	public bool IsRequesting
	{
		get { return mbRequesting; }
		set { mbRequesting = value; }
	}

	public int FellowNum
	{
		get {return mFellowNum;}
	}

	/// <summary>
	/// Built once from mTeamData. In each entry, the first two values go to CreatePlayerActor and
	/// the next two set Star and Quality, and the entry whose first value equals mCaptainID is
	/// marked as captain. The list is cached. It stays empty when there is no team data, and the
	/// setter replaces the cached list.
	/// </summary>
	public List<PlayerActor> TeamFellows
	{
		get
		{
			if (mTeamFellows == null)
			{
				mTeamFellows = new List<PlayerActor>();
				if (mTeamData != null)
				{
					for (int i = 0; i < mTeamData.Count; ++i)
					{
						JSONObject tmpData = mTeamData[i];
						PlayerActor tmpFellow = PlayerActor.CreatePlayerActor((int)tmpData[0].n, (int)tmpData[1].n);
						tmpFellow.Star = (int)tmpData[2].n;
						tmpFellow.Quality = (int)tmpData[3].n;
						tmpFellow.IsCaptain = (int)tmpData[0].n == mCaptainID ? true : false;
						mTeamFellows.Add(tmpFellow);
					}
				}
			}
			return mTeamFellows;
		}
		set
		{
			mTeamFellows = value;
		}
	}

	/// <summary>
	/// Created on first read from the normalised Position. The Position setter rebuilds it, so it
	/// follows later position changes.
	/// </summary>
	public MemberFunctionData PosFunc
	{
		get
		{
			if (mPosFunc == null)
			{
				mPosFunc = new MemberFunctionData(Position);
			}
			return mPosFunc;
		}
	}

	public long ID
	{
		get {return mId;}
	}

	public string Name
	{
		get {return mName;}
	}

	public int Level
	{
		get {return mLevel;}
	}

	public int IconId
	{
		get {return mIconId;}
	}
	public int FrameId
	{
		get {return mFrameId;}
	}

	public int AreaCode
	{
		get {return mAreaCode;}
	}

	public int Ranking
	{
		get {return mRanking;}
	}

	/// <summary>
	/// Online members report the current server time, so in the SortLastOnline order they count as
	/// the most recent.
	/// </summary>
	public long LastOnLine
	{
		get
		{
			if (OnLine)
			{
				return (long)TimeSync.ServerTimeSeconds;
			}
			return mLastOnline;
		}
	}
	public int Contribution
	{
		get {return mContribution;}
		set { mContribution = value; }
	}

	public bool OnLine
	{
		get {return mOnLine;}
	}

	public string InvitationCode
	{
		get { return mInvitationCode; }
	}

	public int VIPLevel
	{
		get {return mVIPLevel;}
	}

	/// <summary>
	/// 成员的战斗力
	/// </summary>
	/// <value>The combat power.</value>
	public int CombatPower
	{
		get { return mCombatPower; }
	}

	public int Honour
	{
		get { return mHonour; }
		// Setting honour recomputes the honour level and rebuilds HonourDic, which can open the
		// level-up page (see SetHonourLevel).
		set { mHonour = value; SetHonourLevel(); }
	}

	public int HonourRank
	{
		get { return mHonourRank; }
		set { mHonourRank = value; }
	}

	public long TrainEndTime
	{
		get { return mTrainEndTime; }
		set { mTrainEndTime = value; }
	}

	public int BeAcceleratedCount
	{
		get { return mBeAcceleratedCount; }
		set { mBeAcceleratedCount = value; }
	}

	/// <summary>
	/// The level is computed on the first read and afterwards only through the Honour setter. The
	/// value is null when HonourDic has no entry for the computed level.
	/// </summary>
	public GuildMemberHonourData CurrentHonourData
	{
		get
		{
			if (mHonourData == null)
			{
				SetHonourLevel();
			}

			return mHonourData;
		}
	}

	public Dictionary<int, GuildMemberHonourData> HonourDic
	{
		get { return mHonourDic; }
		set { mHonourDic = value; }
	}

	/// <summary>
	/// The level is the largest alliance_honor key whose MinHonor is at or below mHonour, and it is
	/// never below 1. For example, with keys 1, 2 and 3 at MinHonor 0, 100 and 300, an honour of
	/// 150 gives level 2. Every row gets a fresh GuildMemberHonourData, whether or not it
	/// qualifies.
	/// </summary>
	void SetHonourLevel()
	{
		if (mHonourDic == null)
		{
			mHonourDic = new Dictionary<int, GuildMemberHonourData>();
		}
		else
		{
			mHonourDic.Clear();
		}

		int level = 1;
		Dictionary<int, TableBase> guildHonourDic = DataTableMgr.Instance.GetTableByName("alliance_honor");
		foreach (KeyValuePair<int, TableBase> pair in guildHonourDic)
		{
			AllianceHonorTable table = pair.Value as AllianceHonorTable;
			if (mHonour >= table.MinHonor)
			{
				if (pair.Key > level)
				{
					level = pair.Key;
				}
			}
			mHonourDic.Add(pair.Key, new GuildMemberHonourData(pair.Key));
		}

		mHonourDic.TryGetValue(level, out mHonourData);

		// The level-up page opens only when a level was already recorded (not the first
		// computation), the level has risen, and this member is the current guild's own member.
		// Otherwise the level is recorded silently.
		GuildItem guildItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
		if (mHonourLevel != 0 && mHonourLevel < level && guildItem != null 
			&& mId == guildItem.CurrentMember.ID)
		{
			mHonourLevel = level;
			JSONObject jsonData = new JSONObject();
			jsonData.AddField("overlap", true);
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GUILD_HONOR_LEVEL_UP, jsonData);
		}
		else
		{
			mHonourLevel = level;
		}
	}

	public int CompareTo(GuildMemberData other)
	{
		if (SortType == SortTypeLevel)
		{
			if (Level == other.Level)
				return 0;

			// A positive result puts this member after the other one. So without ReversedOrder
			// higher levels come first: this level 30 against 20 gives 20 - 30 = -10, which places
			// 30 first.
			return ReversedOrder ? Level - other.Level : other.Level - Level;
		}
		else if (SortType == SortTypeCombatPower)
		{
			if (CombatPower == other.CombatPower)
				return 0;

			return ReversedOrder ? CombatPower - other.CombatPower : other.CombatPower - CombatPower;
		}
		else if (SortType == SortTypeIdentity)
		{
			if (Position == other.Position)
				return 0;

			// Same pattern as above: without ReversedOrder, the larger Position value (Pos_Normal
			// = 4) comes first.
			return ReversedOrder ? Position - other.Position : other.Position - Position;
		}
		else if (SortType == SortTypeContribute)
		{
			if (Contribution == other.Contribution)
				return 0;

			return ReversedOrder ? Contribution - other.Contribution : other.Contribution - Contribution;
		}
		else if (SortType == SortLastOnline)
		{
			if (LastOnLine == other.LastOnLine)
				return 0;

			// Compares by sign instead of returning the difference, because the difference is a
			// long and the method returns an int.
			if (ReversedOrder)
				return LastOnLine - other.LastOnLine > 0 ? 1 : -1;
			else
				return other.LastOnLine - LastOnLine > 0 ? 1 : -1;
		}
		else
		{
			// Default order: online members first, then ascending Position, so Boss (1) leads.
			if (OnLine == other.OnLine)
			{
				if (Position == other.Position)
					return 0;
				return Position - other.Position;
			}
			return OnLine ? -1 : 1;
		}
	}

	[NoToLua]
	public void InitBySelf()
	{
		LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
		mId = info.ID;
		mName = info.NickName;
		mIconId = info.PortraitIconID;
		mLevel = info.Level;
		mOnLine = true;
		mTotalContribution = 0;
	}

	[NoToLua]
	public void InitForJoinList(JSONObject data)
	{
		if (data.Count >= 6)
		{
			mId = (Int32)data[0].n;
			mName = data[1].str;
			mLevel = (Int32)data[2].n;
			mIconId = (Int32)data[3].n;
			mFrameId = (Int32)data[4].n;
			mAreaCode = (Int32)data[5].n;
		}

		if (data.Count >= 7)
		{
			mCombatPower = (Int32)data[6].n;
		}
	}

	/// <summary>
	/// Disposes each fellow and empties the cached list. The list stays non-null and mTeamData is
	/// dropped, so TeamFellows then returns the empty list instead of rebuilding it.
	/// </summary>
	public void Dispose()
	{
		mTeamData = null;
		if (mTeamFellows != null)
		{
			for (int i = 0; i < mTeamFellows.Count; ++i)
			{
				if (mTeamFellows[i] != null)
				{
					mTeamFellows[i].Dispose();
				}
			}
			mTeamFellows.Clear();
		}
	}

	/// <summary>
	/// Raw values 1 to 3 pass through. A value of 0, a negative value, 4 or anything larger reads
	/// as Pos_Normal. Setting the position also rebuilds PosFunc.
	/// </summary>
	public int Position
	{
		get
		{
			if (mPosition > 0 && mPosition <= Pos_Admin)
			{
				return mPosition;
			}
			return Pos_Normal;
		}
		set
		{
			mPosition = value;
			mPosFunc = new MemberFunctionData(Position);
		}
	}

	public string PositionName
	{
		get
		{
			string ret = string.Empty;
			// Switches on the raw value, so an out-of-range position also gets the normal-member
			// name.
			switch (mPosition)
			{
				case Pos_Boss:
					{
						ret = KeywordsMgr.T("MSG_GUILD_POSITION_BOSS");
						break;
					}
				case Pos_Vice_Boss:
					{
						ret = KeywordsMgr.T("MSG_GUILD_POSITION_VICE_BOSS");
						break;
					}
				case Pos_Admin:
					{
						ret = KeywordsMgr.T("MSG_GUILD_POSITION_ADMIN");
						break;
					}
				case Pos_Normal:
					{
						ret = KeywordsMgr.T("MSG_GUILD_POSITION_NOEMAL");
						break;
					}
				default:
					{
						ret = KeywordsMgr.T("MSG_GUILD_POSITION_NOEMAL");
						break;
					}
			}
			return ret;
		}
	}
	/// <summary>
	/// The elapsed seconds become a DateTime counted from 0001-01-01, so Day is one more than the
	/// number of whole days elapsed. For example, 3 days and 5 hours gives Day 4, which returns "3"
	/// plus the day suffix. Seven or more days (Day above 7, or a later month or year) is shown as
	/// 7 days.
	/// </summary>
	public string LastTimeOnLine
	{
		get
		{
			// A last-online time later than server time is clamped to now, so the elapsed time is
			// never negative.
			if(TimeSync.ServerTimeSeconds - mLastOnline<0)
			{
				mLastOnline = (long)TimeSync.ServerTimeSeconds;
			}
			mLastTimeOnLine = new DateTime(((long)TimeSync.ServerTimeSeconds-mLastOnline) * 10000000);
			if (mLastTimeOnLine.Year > 1 || (mLastTimeOnLine.Month>1)||mLastTimeOnLine.Day > 7)
			{
				return 7 + KeywordsMgr.T("MSG_BEFORE_DAY");
			}
			else
			{
				if (mLastTimeOnLine.Day > 1)
				{
					return (mLastTimeOnLine.Day - 1) + KeywordsMgr.T("MSG_BEFORE_DAY");
				}
				else if (mLastTimeOnLine.Hour >= 1)
				{
					return mLastTimeOnLine.Hour + KeywordsMgr.T("MSG_BEFORE_HOUR");
				}
				else
				{
					return mLastTimeOnLine.Minute + KeywordsMgr.T("MSG_BEFORE_MINUTE");
				}
			}
		}
	}

	/// <summary>
	/// Ignored while another request from this member object is still pending.
	/// </summary>
	public void RequestReplacePos(long PosId)
	{
		if (mbRequesting) return;
		mbRequesting = true;
		GameMgr.Instance.rpc.Call("alliance_transfer", new object[] {PosId}, OnRequestReplacePos);
	}
	/// <summary>
	/// Only clears the busy flag. Nothing else is updated and no event is raised.
	/// </summary>
	void OnRequestReplacePos(JSONObject response)
	{
		mbRequesting = false;
		int retCode = (Int32)response[0].n;
	}

	/// <summary>
	/// Returns 1 without sending when busy, and 0 once sent. Dissolving uses the leave callback, so
	/// both requests end in the same local cleanup.
	/// </summary>
	public int RequestDisMissGuild()
	{
		if (mbRequesting) return 1;
		mbRequesting = true;
		GameMgr.Instance.rpc.Call("alliance_dissolve", null, OnRequestLeaveGuild);
		return 0;
	}
	
	public int RequestLeaveGuild()
	{
		if (mbRequesting) return 1;
		mbRequesting = true;
		GameMgr.Instance.rpc.Call("alliance_leave", null, OnRequestLeaveGuild);
		return 0;
	}
	
	void OnRequestLeaveGuild(JSONObject response)
	{
		mbRequesting = false;
		int retCode = (Int32)response[0].n;

		// On success, the current guild item is cleared before the reference is dropped, and then
		// the guild manager and the player's guild id and name are reset. The LeaveGuild event
		// fires with retCode whether or not the call succeeded.
		if (retCode == 0)
		{
			Log.d ("OnRequestLeaveGuild successe");
			JSONObject contribute = response[1];
			GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Clear();
			GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem = null;
			GameMgr.Instance.LocalPlayerInfo.GuildMgr.Clear();
			GameMgr.Instance.LocalPlayerInfo.GuildID = 0;
			GameMgr.Instance.LocalPlayerInfo.GuildName = string.Empty;
		}
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.LeaveGuild, retCode));
	}
}
