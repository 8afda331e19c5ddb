/*
 * Keeps a client-side estimate of server time as a tick offset from the local UTC clock, and runs
 * a repeating per-instance countdown against it. It also holds the client state for the snatch
 * feature and for tower levels. After TimeSync.SetServerTime records the offset from the server's
 * Unix seconds, every static time property derives from DateTime.UtcNow plus that offset.
 * SnatchData sends RPC requests guarded by one in-flight flag, parses the positional JSON replies
 * into player data, enemy lists and reward deltas, and announces each outcome through EventMgr.
 * TowerData builds one TowerItem per dungeon of the tower's configured scene, sorts them by level
 * id and links them into a chain, while TowerItem works out flag repair time and cost from
 * TimeSync.ServerTimeSeconds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


/// <summary>
/// 时间同步工具
/// </summary>
public class TimeSync
{
	/// <summary>
	/// A .NET tick is 100 ns, so a second is 10,000,000 ticks and a millisecond 10,000; every
	/// seconds-to-DateTime conversion here multiplies by these.
	/// </summary>
	public const int TICK_PER_SECOND = 10000000;
	public const int TICK_PER_MS = 10000;

	/// <summary>
	/// Hour offset added by ToLocalTime and LocalDateTime; time_zone_adjust_hours reads any value
	/// above 999 as 0.
	/// </summary>
	public static int TIME_ZONE_INT = 8;
	
	/// <summary>
	/// 和服务器时间的差值：服务器时间-本机时间
	/// </summary>
	private static long mDiffTicksServerDateTimeToNow;

	/// <summary>
	/// 上一次时所记录的时间
	/// </summary>
	private double mLastTimeSeconds;

	/// <summary>
	/// 几秒为一时。
	/// </summary>
	private double mIntervalSec;

	/// <summary>
	/// 到下一个时点所需要经过的时间
	/// </summary>
	private DateTime mCountDown;

	public TimeSync()
	{

	}

	public static int time_zone_adjust_hours
	{
		get
		{
			// For example, 8 gives +8 hours and 1000 gives 0; negative values pass through
			// unchanged.
			return TIME_ZONE_INT <= 999 ? TIME_ZONE_INT : 0;
		}
	}

	public static DateTime ToLocalTime(DateTime utcDt)
	{
		return utcDt.AddHours(time_zone_adjust_hours);
	}

	/// <summary>
	/// 系统时间0点0分0秒0毫秒
	/// </summary>
	public static DateTime TIME_ZERO
	{
		get
		{
			// The Unix epoch as UTC; SetServerTime and both ToLocalDateTime overloads add
			// seconds-since-epoch ticks to its Ticks.
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		}
	}

	/// <summary>
	/// 获取系统本地当前的时间（秒为单位）
	/// </summary>
	public static double ServerTimeSeconds
	{
		get
		{
			return DateTimeUtil.toUTP(ServerDateTime);
		}
	}

	/// <summary>
	/// 系统本地当前时间
	/// </summary>
	public static DateTime ServerDateTime
	{
		get
		{
			// Until SetServerTime is called the offset is 0, so this is just the device's UTC
			// clock; the offset is static and shared by every caller.
			return DateTime.UtcNow.AddTicks(mDiffTicksServerDateTimeToNow);
		}
	}

	/// <summary>
	/// 所在时区的今天（从0点0分0秒起算的24小时）
	/// </summary>
	public static DateTime ServerToday
	{
		get
		{
			DateTime dt = ServerDateTime;
			// The constructor keeps only the date, and the result has DateTimeKind.Unspecified,
			// dropping the Utc kind of ServerDateTime.
			DateTime dtToday = new DateTime(dt.Year, dt.Month, dt.Day);

			return dtToday;
		}
	}
	
	/// <summary>
	/// 在游服连接界面后被赋值
	/// 客户端服务器时间矫正，通常情况下使用  LocalDateTime，尝试直接使用ServerDateTime
	/// </summary>
	public static DateTime LocalDateTime
	{
		get
		{
			// For example, server UTC 20:30 with offset 8 gives 04:30 the next day; LocalToday
			// truncates this shifted value, so its day boundary follows the offset rather than
			// UTC.
			return ServerDateTime.AddHours(time_zone_adjust_hours);
		}
	}

	/// <summary>
	/// 双服测试时，使用当地的时间0时0分0秒起算的24小时
	/// </summary>
	public static DateTime LocalToday
	{
		get
		{
			DateTime dt = LocalDateTime;
			DateTime dtToday = new DateTime(dt.Year, dt.Month, dt.Day);

			return dtToday;
		}
	}
	public double LastTimeSeconds
	{
		get { return mLastTimeSeconds; }
		set { mLastTimeSeconds = value; }
	}

	/// <summary>
	/// 间隔的秒数
	/// </summary>
	public double IntervalSec
	{
		get { return mIntervalSec; }
		set { mIntervalSec = value; }
	}

	public DateTime CountDown
	{
		get { return mCountDown; }
	}

	/// <summary>
	/// 设置服务器时间,从 1970/1/1到时间为调用时的绝对时间。该方法主要用于客服务器同步后记录客户端与服务器时间差值。
	/// 目前服务器秒制，UnixTimeStamp在2037年会到达最大timestamp值。
	/// </summary>
	public static void SetServerTime(long seconds)
	{
		// seconds is long, so the product is 64-bit; for example, 100 seconds adds 1,000,000,000
		// ticks to the epoch.
		long serverTicks = TIME_ZERO.Ticks + seconds * TICK_PER_SECOND;
		// Stored as server minus local so ServerDateTime only has to add it; if the device clock
		// later changes, the estimate shifts with it until this is called again.
		mDiffTicksServerDateTimeToNow = serverTicks - DateTime.UtcNow.Ticks;
	}

	/// <summary>
	/// 驱使内部的UTCNow保持更新
	/// </summary>
	public static void UpdateServerTime()
	{
	}

	/// <summary>
	/// 重置时或倒计时部分。并返回经过的间隔数。
	/// </summary>
	public int AdjustLastTime()
	{
		// Catches the schedule up to now by counting whole intervals elapsed since
		// mLastTimeSeconds, moving mLastTimeSeconds to the latest boundary and setting mCountDown
		// to the time left until the next one.
		int intervals = 0;
		double timeDiftSec = ServerTimeSeconds - mLastTimeSeconds;

		// When the last time point lies in the future, mLastTimeSeconds stays as it is and no
		// interval is counted.
		if (timeDiftSec < 0)
		{
			mCountDown = new DateTime((long)((mIntervalSec - timeDiftSec) * TICK_PER_SECOND));
			return intervals; 
		}

		// Checked only after the negative case; a zero interval logs an error and leaves both
		// fields untouched.
		if (mIntervalSec != 0)
		{
			// Example: interval 60, last 1000, now 1150 gives diff 150, intervals 2 and remainder
			// 30; mLastTimeSeconds then becomes 1120 and mCountDown 30 seconds.
			intervals = (int)Math.Floor(timeDiftSec / mIntervalSec);
			timeDiftSec %= mIntervalSec;
		}
		else
		{
			Log.e("Interval time is 0!");
			return 0;
		}

		// ServerTimeSeconds is read again here, so a few ticks may have passed since the first
		// read.
		mLastTimeSeconds = ServerTimeSeconds - timeDiftSec;
		// mCountDown holds a duration as DateTime ticks, not a calendar time; UpdateCountDown
		// subtracts frame time from it.
		mCountDown = new DateTime((long)((mIntervalSec - timeDiftSec) * TICK_PER_SECOND));

		return intervals;
	}

	private void Reset()
	{
		// Starts a full new interval and advances the last time point by exactly one interval, so
		// each reset consumes one boundary.
		mCountDown = new DateTime((long)(mIntervalSec * TICK_PER_SECOND));
		mLastTimeSeconds += mIntervalSec;
	}

	private void Reset(long ticks)
	{
		// ticks is the overshoot past the boundary, taken off the next interval so frame lag does
		// not accumulate; the overshoot must stay below one interval because DateTime rejects
		// negative ticks.
		mCountDown = new DateTime((long)(mIntervalSec * TICK_PER_SECOND) - ticks);
		mLastTimeSeconds += mIntervalSec;
	}

	/// <summary>
	/// 返回倒计时剩余秒数
	/// </summary>
	public double UpdateCountDown(bool preciseReset = true)
	{
		// deltaTime is the previous frame's duration in seconds; for example, 0.016 s becomes
		// 160,000 ticks.
		TimeSpan lastFrameTimeSpan = new TimeSpan((long)(UnityEngine.Time.deltaTime * TICK_PER_SECOND));
		// Example with a 60 s interval: countdown 100,000 ticks and frame 160,000 give a precise
		// reset with overshoot 60,000, so the new countdown is 599,940,000 ticks (59.994 s); the
		// call returns 0 on the frame the boundary is crossed.
		if (mCountDown.Ticks <= lastFrameTimeSpan.Ticks)
		{
			if (preciseReset)
			{
				Reset(lastFrameTimeSpan.Ticks - mCountDown.Ticks);	// 标记精确重置，超出下一个整分的时间
			}
			else
			{
				Reset();
			}
			return 0;
		}

		mCountDown = mCountDown.Subtract(lastFrameTimeSpan);

		return mCountDown.Ticks / (double)TICK_PER_SECOND;
	}

	/// <summary>
	/// 返回倒计时剩余秒数
	/// </summary>
	public double UpdateCountDown(long ticks, bool preciseReset = true)
	{
		// Same steps as the deltaTime overload, with the elapsed time passed in directly as ticks.
		TimeSpan lastFrameTimeSpan = new TimeSpan(ticks);
		if (mCountDown.Ticks <= lastFrameTimeSpan.Ticks)
		{
			if (preciseReset)
			{
				Reset(lastFrameTimeSpan.Ticks - mCountDown.Ticks);	// 标记精确重置，超出下一个整分的时间
			}
			else
			{
				Reset();
			}
			return 0;
		}

		mCountDown = mCountDown.Subtract(lastFrameTimeSpan);

		return mCountDown.Ticks / (double)TICK_PER_SECOND;
	}

	/// <summary>
	/// 返回上一次时点秒数的当地时间
	/// </summary>
	public DateTime ToLocalDateTime()
	{
		// Only whole seconds are kept, counted from TIME_ZERO, and no time_zone_adjust_hours is
		// added.
		return new DateTime((long)Math.Floor(mLastTimeSeconds) * TICK_PER_SECOND + TIME_ZERO.Ticks);
	}

	public static DateTime ToLocalDateTime(int destTime)
	{
		// Casting TICK_PER_SECOND to long makes the multiply 64-bit; as int times int it would
		// overflow for any destTime above about 214 seconds.
		return new DateTime(destTime * (long)TICK_PER_SECOND + TIME_ZERO.Ticks);
	}

	/// <summary>
	/// 返回自进行游戏所经过的秒数
	/// </summary>
	public static float GameTime
	{
		// Engine time since startup, independent of the server offset.
		get { return UnityEngine.Time.time; }
	}
}

/// <summary>
/// Client state for one snatch session. Each request method sets mbRequesting and returns early
/// while it is set, and only the matching callback clears it, so the three requests share one
/// in-flight slot. StartBattle stores the fragment id that the parameterless RequestStartSnatch and
/// RequestEndSnatch send later.
/// </summary>
public class SnatchData
{
	public const int TypeSnatch = 0;
	public const int TypeSearch = 1;

	private bool mbRequesting;
	private bool mbHasGotFragment;

	/// <summary>
	/// 是否已经获得碎片
	/// </summary>
	public bool HasGotFragment
	{
		get { return mbHasGotFragment; }
	}

	public const int MaxLuckyStar = 100;
	public int LuckyStar
	{
		get;
		private set;
	}

	private bool mbDisposed;

	private EnemyData[] mEnemy;

	private List<VirtualItem> mRewards = new List<VirtualItem>();
	public VirtualItem[] Rewards
	{
		// ToArray builds a new array on each call, so callers cannot alter mRewards; after Dispose
		// mRewards is null and this throws.
		get { return mRewards.ToArray(); }
	}

	public EnemyData[] Enemy
	{
		get { return mEnemy; }
	}

	public void Dispose()
	{
		// Disposes every enemy and reward and drops the collections; mbDisposed makes repeated
		// calls do nothing, and the object must not be used afterwards.
		if (mbDisposed) return;

		if (mEnemy != null)
		{
			for (int i = 0; i < mEnemy.Length; i++)
			{
				if (mEnemy[i] != null)
				{
					mEnemy[i].Dispose();
					mEnemy[i] = null;
				}
			}
			mEnemy = null;
		}

		if (mRewards != null)
		{
			for (int i = 0; i < mRewards.Count; i++)
			{
				if (mRewards[i] != null)
				{
					mRewards[i].Dispose();
					mRewards[i] = null;
				}
			}
			mRewards.Clear();
			mRewards = null;
		}

		mbDisposed = true;
	}

	/// <summary>
	/// 开始战斗
	/// </summary>
	/// <param name="index"></param>
	/// <param name="fragmentid"></param>
	public void StartBattle(int index, int fragmentid)
	{
		// Remembered for the parameterless RequestStartSnatch and for RequestEndSnatch.
		FragmentID = fragmentid;

		LocalPlayerInfoData _LocalInfo = GameMgr.Instance.LocalPlayerInfo;
		_LocalInfo.SceneMgr.CurSceneItem = new SceneItem(60004, 6);
		_LocalInfo.SceneMgr.CurSceneItem.CurrentDungeon = _LocalInfo.SceneMgr.CurSceneItem.DungeonItems[0];
		// index is not range-checked here, unlike GetEnemyByIndex, and mEnemy must already hold
		// the list from OnRequestEnemyData.
		_LocalInfo.BattleStartEndMgr.SetEnemy(0, mEnemy[index].Heros);
		_LocalInfo.BattleStartEndMgr.StartBattle();
	}

	public EnemyData GetEnemyByIndex(int index)
	{
		// Out-of-range indices return null, but a null mEnemy, before enemy data arrives or after
		// Dispose, still throws.
		if (index >= 0 && index < mEnemy.Length)
		{
			return mEnemy[index];
		}
		return null;
	}

	public int CurFragment;
	private int FragmentID;
	private int StartSnatchType;
	private string BattleToken;
	private int StartTime;
	public int RealSnatchTime;

	public void RequestStartSnatch()
	{
		// Repeats a snatch (type 0) with the stored FragmentID and a count of 1.
		RequestStartSnatch(FragmentID, 1, 0);
	}
	private int mSearchCnt;
	public int SearchCnt
	{
		get { return mSearchCnt; }
	}

	public void RequestStartSnatch(int fragmentid, int cnt, int type)
	{
		if (mbRequesting) return;
		mbRequesting = true;

		// The fragment flag and rewards are cleared before the call so that the reply shows only
		// this request's results.
		mbHasGotFragment = false;
		mRewards.Clear();

		StartSnatchType = type;
		// The server always receives five hero ids; for a search they stay 0.
		int[] heros = new int[5];
		if (type == TypeSearch)
		{
			mSearchCnt = cnt;
		}
		else
		{
			for (int i = 0; i < heros.Length; i++)
			{
				// Needs at least five actors in the active team, otherwise the index goes out of
				// range.
				heros[i] = GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.TeamActors[i].ActorId;
			}
		}

		GameMgr.Instance.rpc.Call("snatch_treasure_enter_scene", new object[] { fragmentid, cnt, type, heros }, OnRequestStartSnatch);

	}

	private void OnRequestStartSnatch(JSONObject response)
	{
		// Cleared first so that a failed reply still lets new requests through.
		mbRequesting = false;

		// Reply layout is [0] result code and [1] payload; a nonzero code skips parsing, but the
		// event below still carries it.
		int _ret = (int)response[0].n;
		if (_ret == 0) // 正常请求，不一定找到对手
		{
			JSONObject _data = response[1];
			if (StartSnatchType == TypeSearch)
			{
				// Each entry is [item type, id, quantity]; the first field is read both as type
				// and as baseid.
				JSONObject _newProps = _data[0];
				for (int i = 0; i < _newProps.Count; i++)
				{
					int type = (int)_newProps[i][0].n;
					if (type == (int)EItemType.GEM_FRAGMENT)	// 碎片类型
					{
						mbHasGotFragment = true;
						GameMgr.Instance.LocalPlayerInfo.GemMgr.SetFragment((int)_newProps[i][1].n, (int)_newProps[i][2].n);
					}
					else
					{
						int baseid = (int)_newProps[i][0].n;
						int itemid = (int)_newProps[i][1].n;
						int quantity = (int)_newProps[i][2].n;
						if (baseid == 1)
						{
							// The server sends new totals, so the reward is the difference from
							// what is held now, taken before the total is stored; for example, 100
							// held and 150 sent gives a reward of 50. Base id 1 goes to base data,
							// other types to the inventory.
							mRewards.Add(VirtualItem.Creator(itemid, baseid, quantity - GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(itemid)));
							GameMgr.Instance.LocalPlayerInfo.SetBaseData(itemid, quantity);
						}
						else
						{
							mRewards.Add(VirtualItem.Creator(itemid, baseid, quantity - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(itemid)));
							GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(itemid, baseid, quantity);
						}
					}
				}

				// Search payload: [0] items, [1] energy, [2] LuckyStar, [3] RealSnatchTime.
				GameMgr.Instance.LocalPlayerInfo.Energy = (int)_data[1].n;
				LuckyStar = (int)_data[2].n;
				RealSnatchTime = (int)_data[3].n;
			}
			else if (StartSnatchType == TypeSnatch)
			{
				// Snatch payload: [0] battle token string, which RequestEndSnatch sends back, and
				// [1] start time.
				BattleToken = _data[0].str;
				StartTime = (int)_data[1].n;
			}
			else
			{
				Log.e("error type");
			}
		}

		// A snatch reports its start, while a search reports an end because its results are
		// already final here.
		if (StartSnatchType == TypeSnatch)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_START_SNATCH, _ret));
		}
		else
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_END_SNATCH, _ret));
		}
	}

	public void RequestEndSnatch(int won)
	{
		if (mbRequesting) return;
		mbRequesting = true;

		// Rewards are not cleared here, so items from this reply are appended to the list.
		mbHasGotFragment = false;

		// Sends the fragment id from StartBattle and the token from OnRequestStartSnatch; won is
		// passed through as given.
		GameMgr.Instance.rpc.Call("snatch_treasure_end_scene", new object[] { FragmentID, BattleToken, won },
			OnRequestEndSnatch);
	}

	private void OnRequestEndSnatch(JSONObject response)
	{
		mbRequesting = false;

		int _ret = (int)response[0].n;
		if (_ret == 0)
		{
			JSONObject _data = response[1];
			// Payload here is [0] items, [1] energy, [2] LuckyStar; a missing or empty payload
			// changes nothing.
			if (_data != null && _data.Count > 0)
			{
				JSONObject _NewProps = _data[0];
				for (int i = 0; i < _NewProps.Count; i++)
				{
					int type = (int)_NewProps[i][0].n;
					if (type == (int)EItemType.GEM_FRAGMENT)	//    碎片类型
					{
						mbHasGotFragment = true;
						GameMgr.Instance.LocalPlayerInfo.GemMgr.SetFragment((int)_NewProps[i][1].n, (int)_NewProps[i][2].n);
					}
					else
					{
						int baseid = (int)_NewProps[i][0].n;
						int itemid = (int)_NewProps[i][1].n;
						int quantity = (int)_NewProps[i][2].n;
						if (baseid == 1)
						{
							mRewards.Add(VirtualItem.Creator(itemid, baseid, quantity - GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(itemid)));
							GameMgr.Instance.LocalPlayerInfo.SetBaseData(itemid, quantity);
						}
						else
						{
							mRewards.Add(VirtualItem.Creator(itemid, baseid, quantity - GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(itemid)));
							GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(itemid, baseid, quantity);
						}
					}
				}

				GameMgr.Instance.LocalPlayerInfo.Energy = (int)_data[1].n;
				LuckyStar = (int)_data[2].n;
			}
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_END_SNATCH, _ret));
	}

	private bool mbHasGotEnemyData;

	/// <summary>
	/// 请求敌人信息
	/// </summary>
	public void RequestEnemyData()
	{
		if (mbRequesting) return;
		// Once loaded, enemies are reused: nothing in SnatchData clears mbHasGotEnemyData, so
		// later calls dispatch success at once without an RPC.
		if (mbHasGotEnemyData)
		{
			EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_SNATCH_GOT_ENEMY, 0));
			return;
		}
		mbRequesting = true;

		GameMgr.Instance.rpc.Call("snatch_match_oppo", new object[] { },
			OnRequestEnemyData);
	}

	/// <summary>
	/// 敌人返回
	/// </summary>
	/// <param name="response"></param>
	private void OnRequestEnemyData(JSONObject response)
	{
		Log.d("OnRequestEnemyData:{0}", response.Print(false));
		mbRequesting = false;

		int _ret = (int)response[0].n;
		if (_ret == 0)
		{
			JSONObject _data = response[1];
			// The payload is an object whose first key is the LuckyStar count as text and whose
			// value is the enemy list.
			if (_data.keys != null && _data.keys.Count > 0)
			{
				string key = _data.keys[0];
				JSONObject _enemys = _data.GetField(key);
				if (_enemys != null && _enemys.Count > 0)
				{
					// Replaces mEnemy; mbHasGotEnemyData is set only for a non-empty list, so an
					// empty reply lets the next call ask again.
					mEnemy = new EnemyData[_enemys.Count];
					for (int i = 0; i < _enemys.Count; i++)
					{
						JSONObject _enemy = _enemys[i];
						EnemyData _t = new EnemyData();
						_t.InitForSnatch(_enemy);
						mEnemy[i] = _t;
					}
					mbHasGotEnemyData = true;
				}

				int luckyStar;
				// A non-numeric key leaves LuckyStar unchanged.
				if (int.TryParse(key, out luckyStar))
				{
					LuckyStar = luckyStar;
				}
			}
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GEM_SNATCH_GOT_ENEMY, _ret));
	}
}

/// <summary>
/// One opponent's profile and hero line-up, filled from a positional JSON array by InitForSnatch,
/// whose heroes can then be handed to battle setup.
/// </summary>
public class EnemyData
{
	// 战力
	private int mFightForce;

	//=玩家账户ID
	private string cid;

	//=玩家名称
	private string name;

	//=等级
	private int level;

	//=头像
	private int icon;

	//=相框
	private int frame;

	//=VIP图标(counterpart_ranking)
	private bool rate;

	private bool mbDisposed;

	private int fragmentNum;
	
	/// <summary>
	/// Starts empty so that HasHero is false until heroes are loaded.
	/// </summary>
	private PlayerActor[] mHeros = new PlayerActor[0];

	public EnemyData()
	{
	}

	public void Dispose()
	{
		// Disposes each hero once; afterwards Heros returns null.
		if (mbDisposed) return;

		if (mHeros != null)
		{
			for (int h = 0; h < mHeros.Length; h++)
			{
				if (mHeros[h] != null)
				{
					mHeros[h].Dispose();
					mHeros[h] = null;
				}
			}

			mHeros = null;
		}

		mbDisposed = true;
	}



	/// <summary>
	/// 从战斗服务器获取敌人数据
	/// </summary>
	/// <param name="data"></param>
	public void InitForSnatch(JSONObject data)
	{
		// Layout: [0] id string, [1] level, [2] fight force, [3] name, [4] icon, [5] frame, [6]
		// heroes, [7] rate, [8] captain id.
		cid = data[0].str;
		level = (int)data[1].n; ;
		mFightForce = (int)data[2].n;
		name = data[3].str;
		icon = (int)data[4].n;
		frame = (int)data[5].n;
		JSONObject _heros = data[6];
		// Any value above 0 counts as true.
		rate = (int)data[7].n <= 0 ? false : true;
		int capId = (int)data[8].n;
		// Without a hero array, mHeros keeps its earlier value.
		if (_heros != null)
		{
			InitPlayerHero(_heros, capId);
		}
    }

	public bool HasHero
	{
		get
		{
			if (mHeros != null && mHeros.Length > 0) return true;
			return false;
		}
	}
	
	public string Cid
	{
		get { return cid; }
	}
	/// <summary>
	/// 玩家Nickname
	/// </summary>
	public string Name
	{
		get { return name; }
	}
	public int FightForce
	{
		get { return mFightForce; }
    }
	
	public int Level
	{
		get { return level; }
	}
	public int Icon
	{
		get { return icon; }
	}
	public int Frame
	{
		get { return frame; }
	}

	public bool Rate
	{
		get
		{
			return rate;
		}
		set
		{
			rate = value;
		}
	}

	public PlayerActor[] Heros
	{
		get { return mHeros; }
	}

	private void InitPlayerHero(JSONObject heros, int caprainID)
	{
		// Sized to the JSON list; every hero whose ID equals caprainID is marked captain, and if
		// none matches there is no captain.
		mHeros = new PlayerActor[heros.Count];
		for (int i = 0; i < heros.Count; i++)
		{
			JSONObject _hero = heros[i];
			PlayerActor _tempHero = PlayerActor.CreatePlayerActor(_hero);
			if (_tempHero.ID == caprainID)
			{
				_tempHero.IsCaptain = true;
			}

			mHeros[i] = _tempHero;
		}
	}
}

/// <summary>
/// 征伐数据
/// </summary>
public class TowerData
{
	private SceneItem mTowerScene;
	public SceneItem TowerScene
	{
		get { return mTowerScene; }
	}
	private DungeonItem mTowerDungeon;
	public DungeonItem TowerDungeon
	{
		get { return mTowerDungeon; }
	}
	private int mType;
	public int Type
	{
		get { return mType; }
	}
	private int mNextLevel;
	public int NextLevel
	{
		get { return mNextLevel; }
		set { mNextLevel = value; }
	}
	private int mCurrentLevel;
	public int CurrentLevel
	{
		get { return mCurrentLevel; }
		set { mCurrentLevel = value; }
	}
	private int mLevelCount;
	public int LevelCount
	{
		get { return mLevelCount; }
	}
	public TowerItem NextTowerLevel
	{
		// mNextLevel must be a valid array index; nothing here checks it.
		get { return mTowerItems[mNextLevel]; }
	}
	public TowerItem CurrentTowerLevel
	{
		get { return mTowerItems[mCurrentLevel]; }
	}

	public int FlagCount
	{
		get
		{
			int result = 0;
			for (int i = 0; i < mTowerItems.Length; i++)
			{
				// Total flags across all levels.
				result += mTowerItems[i].Flags;
			}

			return result;
		}
	}

	public bool IsPassed
	{
		get
		{
			// True only when every level has at least one flag; an empty tower counts as passed.
			for (int i = 0; i < mTowerItems.Length; i++)
			{
				if (mTowerItems[i].Flags == 0)
				{
					return false;
				}
			}
			return true;
		}
	}

	private TowerItem[] mTowerItems;
	public TowerItem[] TowerItems
	{
		get { return mTowerItems; }
	}

	public bool IsRequestingInfo { get; set; }
	public bool IsRequestingStartBattle { get; set; }
	public bool IsRequestingEndBattle { get; set; }
	public bool IsRequestingBridgeRepairing { get; set; }
	public bool HasInfoGot { get; set; }

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="type">关卡类型</param>
	public TowerData(int type)
	{
		// ReadFromConfig runs inside the constructor, so scene config must be loaded before a
		// TowerData is created.
		mType = type;
		ReadFromConfig();
	}

	/// <summary>
	/// 从配置中读征伐数据
	/// </summary>
	private void ReadFromConfig()
	{
		// The tower scene id is type + 60000, the same id TowerItem looks up for its dungeon.
		mTowerScene = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneFromConfig(mType + 60000);
		mTowerDungeon = mTowerScene.DungeonItems[0];

		// One level a dungeon of the tower's scene, in the scene's order.
		mLevelCount = mTowerScene.DungeonItems.Length;
		mTowerItems = new TowerItem[mLevelCount];
		for (int i = 0; i < mLevelCount; i++)
		{
			// Levels are numbered from 1, so level ids run upward from type * 1000 + 1.
			mTowerItems[i] = new TowerItem(mType, i + 1);
		}

		// Next and current level are array indexes, not level ids.
		mNextLevel = 0;
		mCurrentLevel = 0;
		SortTowerItem();
	}

	/// <summary>
	/// This swap sort leaves the smallest LevelID at index 0; ReadFromConfig creates ids in
	/// ascending order, so items normally stay in place.
	/// </summary>
	private void SortTowerItem()
	{
		// 从大到小排序，使索引和levelID一一对应
		for (int i = 0; i < mTowerItems.Length; i++)
		{
			for (int j = i + 1; j < mTowerItems.Length; j++)
			{
				if (mTowerItems[j].LevelID < mTowerItems[i].LevelID)
				{
					TowerItem temp = mTowerItems[i];
					mTowerItems[i] = mTowerItems[j];
					mTowerItems[j] = temp;
				}
			}

			// For type 2, index 0 must hold 2001 and index 1 2002; a mismatch is only logged.
			if (i + 1 + (mType * 1000) != mTowerItems[i].LevelID)
			{
				Log.oe("有断层！LevelID: " + mTowerItems[i].LevelID + " 应该是 " + (i + 1 + mType * 1000));
			}

			int index = i;
			TowerItem item = mTowerItems[i];
			// Links are made in one pass: each item points back to the previous one, and the
			// previous item's NextLv is set when this one is reached, so the last item's NextLv
			// stays null.
			mTowerItems[i].LvIndex = index;
			// A single-level tower takes this branch, so its only level never gets LvType 3.
			if (index == 0)
			{
				item.PrevLv = null;
				item.NextLv = null;
			}
			else if (index == mLevelCount - 1)
			{
				if (index - 1 >= 0)
				{
					item.PrevLv = mTowerItems[index - 1];
					mTowerItems[index - 1].NextLv = item;
				}
				else
				{
					item.PrevLv = null;
				}
				item.NextLv = null;
				// Marks the final level.
				item.LvType = 3;
			}
			else
			{
				item.PrevLv = mTowerItems[index - 1];
				item.NextLv = null;
				mTowerItems[index - 1].NextLv = item;
			}

		}
	}

	public TowerItem this[int index]
	{
		get
		{
			// No bounds check; an out-of-range index throws.
			return mTowerItems[index];
		}
	}

	/// <summary>
	/// 按照索引号返回数组中的关卡
	/// </summary>
	public TowerItem GetLevelByIndex(int index)
	{
		// Returns null past the end, but a negative index throws.
		if (index >= mTowerItems.Length)
		{
			return null;
		}
		return mTowerItems[index];
	}

	/// <summary>
	/// 按照ID号返回数组中的关卡
	/// </summary>
	/// <param name="levelID">关卡ID</param>
	public TowerItem GetLevelByID(int levelID)
	{
		for (int i = 0; i < mTowerItems.Length; i++)
		{
			// Stops at the first null entry and returns null even if a later entry would match.
			if (mTowerItems[i] == null)
			{
				Log.oe("TowerItem Null! This should not be null! LevelID: " + levelID);
				return null;
			}
			if (mTowerItems[i].LevelID == levelID)
			{
				return mTowerItems[i];
			}
		}
		return null;
	}

}

/// <summary>
/// 征伐关卡数据
/// </summary>
public class TowerItem
{

	private bool mIsInitialized;
	/// <summary>
	/// 关卡是否已经初始化
	/// </summary>
	public bool IsInitialized
	{
		get { return mIsInitialized; }
		set { mIsInitialized = value; }
	}

	private int mLvIndex;
	/// <summary>
	/// 在数组中的索引号
	/// </summary>
	public int LvIndex
	{
		get
		{
			return mLvIndex;
		}
		set
		{
			mLvIndex = value;
		}
	}

	private TowerData mParent;
	/// <summary>
	/// 关卡所属的征伐类型数据
	/// </summary>
	public TowerData Parent
	{
		get { return mParent; }
		set { mParent = value; }
	}

	private TowerItem mPrevLv;
	/// <summary>
	/// 征伐链表
	/// </summary>
	public TowerItem PrevLv
	{
		get { return mPrevLv; }
		set { mPrevLv = value; }
	}

	private TowerItem mNextLv;
	/// <summary>
	/// 征伐链表
	/// </summary>
	public TowerItem NextLv
	{
		get { return mNextLv; }
		set { mNextLv = value; }
	}

	private int mLvType;
	/// <summary>
	/// 关卡类型
	/// </summary>
	public int LvType
	{
		get { return mLvType; }
		set { mLvType = value; }
	}

	private int mLevelID;
	/// <summary>
	/// 关卡ID
	/// </summary>
	public int LevelID
	{
		get { return mLevelID; }
	}

	private int mFlags;
	/// <summary>
	/// 获得旗帜数量(0,1,2,3,4)
	/// </summary>
	public int Flags
	{
		get { return mFlags; }
		set { mFlags = value; }
	}

	private long mBrokeTimestamp;
	/// <summary>
	/// 关卡破碎时间
	/// </summary>
	public long BrokeTimestamp
	{
		get { return mBrokeTimestamp; }
		set { mBrokeTimestamp = value; }
	}

	private int mSecs;
	/// <summary>
	/// 旗帜恢复单位秒
	/// </summary>
	public int Secs
	{
		get { return mSecs; }
	}

	private int mDiamond;
	/// <summary>
	/// 立即修复需要的元宝
	/// </summary>
	public int Diamonds
	{
		get { return mDiamond; }
	}

	private int mRepairSecs;
	/// <summary>
	/// 旗帜修复时长
	/// </summary>
	public int RepairSecs
	{
		get { return mRepairSecs; }
	}

	/// <summary>
	/// 返回当前恢复至少1个需要的剩余元宝
	/// </summary>
	public int RemainDiamonds
	{
		get
		{
			// Example: 3000 s left with Secs 600 gives 5 units, times mDiamond; Secs must be
			// positive, since a zero divisor gives infinity or NaN and Convert.ToInt32 then
			// throws.
			double result = Math.Ceiling((Convert.ToDouble(RemainSecs) / Secs));
			return Convert.ToInt32(result) * mDiamond;
		}
	}

	/// <summary>
	/// 返回当前恢复至少1个的剩余秒数。如果超过24小时则没有单位补偿，直接为总时间。
	/// </summary>
	public long RemainSecs
	{
		get
		{
			// Convert.ToInt64 rounds to the nearest second. Example: broken at 1000, now 1600,
			// repair 3600 gives 3000 s left, and from 4600 onward it gives 0.
			long tempSecs = Convert.ToInt64(TimeSync.ServerTimeSeconds) - mBrokeTimestamp;
			return tempSecs >= mRepairSecs ? 0 : mRepairSecs - tempSecs;
		}
	}

	/// <summary>
	/// 返回恢复至少1个旗帜的剩余时间
	/// </summary>
	public DateTime RemainTime
	{
		get
		{
			// A duration held as DateTime ticks; 3000 s reads as 00:50:00 on the first day.
			DateTime dt = new DateTime(RemainSecs * TimeSync.TICK_PER_SECOND);
			return dt;
		}
	}

	private PlayerActor[] mEnemies;
	/// <summary>
	/// 敌人
	/// </summary>
	public PlayerActor[] Enemies
	{
		get
		{
			return mEnemies;
		}
	}

	private VirtualItem[][] mFlagRewards;
	/// <summary>
	/// 关卡各类型数量固定奖励
	/// </summary>
	public VirtualItem[][] FlagRewards
	{
		get
		{
			return mFlagRewards;
		}
	}

	private VirtualItem[] mNormalRewards;
	/// <summary>
	/// 通关奖励
	/// </summary>
	public VirtualItem[] NormalRewards
	{
		get
		{
			return mNormalRewards;
		}
	}


	/// <summary>
	/// Level n of tower type t: level id t * 1000 + n (the order TowerData.SortTowerItem checks), fought against
	/// the first wave of the n-th dungeon of the tower's scene, t + 60000.
	/// </summary>
	public TowerItem(int type, int level)
	{
		mLevelID = type * 1000 + level;
		// level must be between 1 and the scene's dungeon count, since it indexes DungeonItems
		// from 0.
		DungeonItem dungeon = GameMgr.Instance.LocalPlayerInfo.SceneMgr.GetSceneFromConfig(type + 60000).DungeonItems[level - 1];
		mEnemies = dungeon.RightMonstersCommon[0];
	}
}
