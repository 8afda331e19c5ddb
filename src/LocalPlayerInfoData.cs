/*
 * Holds the local player's account, currencies, level and per-feature data objects, and runs the
 * login, server-list, notice and version requests that fill them. The constructor subscribes to
 * data-init, server-list, auth and notice events. Login runs from LoginFromPlatform through the
 * LoginRequestToOSS coroutine to OnLoginRequestToOSSCallBack, which stores the session.
 * OnGameServerLogin then parses the role record and calls RegisterRemoteMethods, whose push
 * handlers update fields and fire EventMgr events for the UI. Feature objects are created lazily
 * by their getters and torn down by InitDataState between sessions or by Dispose at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;



/// <summary>
/// 记录本地当前选择的服务器信息：设备唯一ID，服务器用户名(id)、密码等
/// </summary>
public class LocalPlayerInfoData
{
    // 客户端通关服前几关的开关
    public const bool SkipFirstBattleAndOpenAnim = true;
    // 精力值最大值
    public const int MAX_STAMINA = 10000;
    public const int DrawCardMaxLimit = 99999999;
    public const int TaskNotActiveLevel = 10;
    private const int oneday = 86400;
    /// <summary>
    /// The value is 8 * 3600 seconds. CanReqJoinGuild uses it as the wait after leaving a guild,
    /// and AutoShowDoubleBackTime doubles it to 57600 seconds (16 hours).
    /// </summary>
    private const int eightHour = 28800;

    public bool isBindingEG   = false;
    public bool isBindingEmall = false;

    #region Basic Login Member Variables
    private string mName = string.Empty;				// 用户名

    private string mPassword = string.Empty;			// 密码

    private string mSession = string.Empty;			    // session值
    //-----------------
    private string mPlatformId = string.Empty;			// 渠道统一标志

    /// <summary>
    /// Default ID until CurServer, SetCurServer or the "sid" field in OnGameServerLogin replaces
    /// it. It is also part of the PlayerPrefs keys built by EnterBaseBossBattleTimes and
    /// MainCityMinePlayerID, so changing it moves those values to other keys.
    /// </summary>
    private string mCurServerId = "100";		        // 当前服务器ID

    private string mDeviceUid = string.Empty;			// 设备唯一ID

    private long mID;
    #endregion

    private int mCid;
    private string mNickName = string.Empty;         // 昵称
    /// <summary>
    /// Every read and write of the SInt fields goes through an explicit int cast. The Level setter
    /// compares against this value, so a new value equal to it runs none of the setter's side
    /// effects.
    /// </summary>
    private SInt mLevel = (SInt)1;                  // 等级
    private bool mRealName = false;                 // 标记是否设置过新昵称
    private bool mIsSkipTutorial = false;           //是否跳过引导
    private bool mIsGetSkipState = false;           //是否已经从本地拿取了跳过状态
    private string mSdkSession = string.Empty;
    private string mToken;

    public SInt mCurrentExp;                       // 经验值
    public SInt mMaxExp;                           // 当前等级最大经验值

    /// <summary>
    /// Starts at -1 so that the first real assignment, even 0, differs from it and passes the
    /// change check in CurrentStamina. That check is what runs SyncShowStamina and fires the event.
    /// </summary>
    private SInt mCurrentStamina = (SInt)(-1);     // 精力值
    private string mShowGold;						//展现给玩家的银币
    private string mShowCredit;						//展现给玩家的金币
    private string mShowEnergy;						// 体力
    private string mShowStamina;					// 精力
    private SInt mGold;								// 银币
    private SInt mCredit;							// 金币
    private SInt mEnergy;							// 体力
    private SInt mMaxEnergy;						// 最大体力
    private SInt mArenaCoin;						// 竞技场银币
    private SInt mfriendPoint;						// 友情点
    private SInt mAlliCoin;							// 联盟铜币
    private SInt mWakeDust;							// 觉醒尘埃数
    private SInt mExpeditionCoin;					// 远征奖励之币
    private SInt mTreasureCoin;                     // 宝石分解币
    private SInt mShipFame;							// 商船声望
    private SInt mTreasureLowCoin;					// 低级灵魂结晶
    private SInt mTreasureHighCoin;					// 高级灵魂结晶
    private SInt mBlackMarketCoin;       // 黑市交易币
    private int mChangeNameNum = 0;                  // 改名次数
    private int mExpeditionScore;						//远征积分
    private SInt mTotalVipExp;							//额外V
    private SInt mTotalRecharge;						//总充值数
    /// <summary>
    /// Day of month stamped by the TodayRecharge setter. SDKPayedSync compares it with today's day
    /// to decide whether the daily recharge total restarts.
    /// </summary>
    private int mTodayDay = 0;                          // 当前日期
    /// <summary>
    /// Backs TodayDay, which OnGameServerLogin sets. It is separate from mTodayDay, which only
    /// TodayRecharge stamps.
    /// </summary>
    private int mTodayDay2 = 0;                         // 今日日期
    private int mTodayRecharge = 0;                     // 今日充值
    private int mDailyConsume = 0;                      // 今日消费
    private int mFirstPayState = 0;                     // 是否已经首冲
    private List<int> mVipBuyFlag;                   // vip子包
    private List<int> mVipPayFlag;                   // VIP赠送
    /// <summary>
    /// One busy flag shared by the gift-code, nickname, head, frame, might-upload and reward
    /// requests. While any of them is in flight, the others return without sending. Their callbacks
    /// clear it, and so do ResetNetState and InitDataState.
    /// </summary>
    private bool mbRequesting;							// 标志玩家信息请求状态
    /// <summary>
    /// Becomes true only at the end of OnGameServerLogin. The VIPLv assignment made while the role
    /// record is parsed therefore neither queues unseen VIP levels nor opens the VIP-up page.
    /// InitDataState sets it back to false.
    /// </summary>
    private bool mGetGameServerLogin = false;						// 标志玩家是否已经登录
    private bool mIsShowStaminaOverflow = false;                 // 是否弹出了精力溢出的界面
    private bool mGetSimpleStatus;
    private int mSweepNum = 0;                      // 扫荡一次最大次数

    private bool mbRequestingStaminaStatus;
    private bool mbStaminaStatusGot;
    private SInt mMaxStamina;							//最大精力
    private TimeSync mStaminaTimeClock;					// 耗时计
    private long mStaminaBuyTime;					//精力购买时间
    private SInt mMight;							// 武力值
    private int mPortraitIconID;					// 头像 ID
    private int mPortraitFrameIconID;				// 头像边框ID
    private ushort mLeadID;						//领队ID
    private ushort mLeadIconID;					//领队头像ID
    private SInt mEnchantAchievement;               //宝石鉴定器的成就
    private ushort mVIPLv;						//VIP等级
    /// <summary>
    /// Blocks a second LoginFromPlatform or RegisterFromPlatform while a login is pending. It is
    /// cleared on the failure paths of the coroutines and in OnLoginRequestToOSSCallBack.
    /// </summary>
    private bool isLogining;

    private int mServerCount;
    private int mDrawCardNum;
    private bool mShowNameA;
    private InventoryData mInventory;
    private TempInventoryData mTempInvetory;
    private FellowData mFellowInventory;
    private SignInMgr mSignInMgr;
    private ShopData mShop;
    private int mDanmuNum;
    private BookData mBook;
    private BookForFellow mBookAdd;
    private LotteryData mLottery;
    private ActivityLotteryData mActivityLottery;
    private EquipLotteryData mEquipLottery;
    private EquipDataNew mEquip;
    private FightTeamData mFightTeamData;
    private FunctionOpenData mFunctionOpen;
    private GemData mGemMgr;
    private SnatchData mSnatchData;
    private ShipData mShipData;
    private ExploreData mExploreData;
    private FriendData mFriend;
    private SevenDaysActivityData mSevenDaysActivityData;
    private ThirdWeekActivityData mThirdWeekActivityData;
    private FourthWeekActivityData mFourthWeekActivityData;
    private MonthCardData mMonthCardData;
    private LianTongPackageData mLianTongPackageData;
    private bool mbNetworkBroken;
    private VipData m_VipData;
    private VipChargeData mVipChargeData;
    private SceneData m_SceneData;
    private TheWorldOfAdventureData m_TheWorldOfAdventureData;
    private BattleResultData mBattleResultData;
    private BattleTeamData mTeamData;
    private GuildData m_GuildData;
    private GuildBattleData m_GuildBattleData;
    private BattleStartEndMgr mBattleStartEndMgr;
    private MailData mMail;
    private ExpeditionData mExpeditionData;
    private CrossServiceResourceData mCrossServiceResourceData;
    private bool mHasShowMainCityRole;
    private int mEndBattlePopPage;
    private int mEndBattleOpenPage;
    private bool mEndBattlePage;
    private bool mBattleLoseIsTowerMode;
    private int mSeaBattleVictoryActivityId;
    private int mSeaBattleVictoryActivityOverInfo;
    private bool mSeaBattleVictoryQuicklyFight;
    private TowerManager mTowerMgr;
    private float mLeftHeroTotalHarm;
    private int mStaminaBuyCnt;
    private int mGoldBuyCnt;
    private int mEnergyBuyCnt;
    private long mRegisterTime;
    private long mCurServerTime;
    private bool mIsChangeTaskState;
    private bool mIsChangeGuildTask;
    private bool mIsChangeGuildPersonalTask;
    private bool mIsChangeGuildDungeonTask;
    private bool mIsChangeSevenDayTaskState;
    private bool mIsChangePartyDayTaskState;
    private bool mIsChangeThirdWeekTaskState;
    private bool mIsChangeFourthWeekTaskState;
    public static int s_MaxVipLevel;
    public bool IsSubmitExaminServer;
    private bool mSyncItemList;
    private bool mSyncEquipItemList;
    private bool mSyncFellowList;
    private bool mSyncGemList;
    private bool mSyncTeamList;
    private bool mSyncHeadList;
    private bool mSyncFamilyList;
    private bool mSyncIllustrationsList;
    private bool mUnlockBook;
    private bool mDataReady;
    public bool HasUnNoticedNewMail;
    public string HasUnNoticedGuildInfo;
    private int mGuildInfoIndex;
    /// <summary>
    /// Makes Dispose run its teardown only once; later calls return at once.
    /// </summary>
    private bool mbDisposed;
    /// <summary>
    /// A negative value means the next-midnight target in JackBackTime has not been computed.
    /// InitDataState sets it back to -1 so the next role gets a fresh target.
    /// </summary>
    private long mJackBackTime = -1L;
    public int ShareFBState = -1;
    private string mLoginExtension = string.Empty;
    /// <summary>
    /// Holds -1 while no queued request is being replayed; otherwise it holds the request code that
    /// OnCheckAuth is currently replaying.
    /// </summary>
    private int curRequestType = -1;
    /// <summary>
    /// FIFO of request codes 0 to 6, added by the New* request methods while LORLERENDataMgr is
    /// disconnected. OnCheckAuth drains it in order after auth succeeds. A request made twice while
    /// disconnected is queued twice and replayed twice.
    /// </summary>
    private List<int> lorlerenRequestList = new List<int>();
    /// <summary>
    /// Server pages keyed by page index. For an old channel whose account is not an old account,
    /// the keys are shifted by the number of old-server pages, as in GetServer and
    /// NewGetServerList. A page is stored only once; a later response for the same key is dropped.
    /// </summary>
    private Dictionary<int, List<ServerData>> mAllServer = new Dictionary<int, List<ServerData>>();
    /// <summary>
    /// Roles the account already has on servers. ParseUserServer replaces the whole list on each
    /// successful response.
    /// </summary>
    private List<TeamData> mAllUser = new List<TeamData>();
    /// <summary>
    /// Recommended servers, kept in step with mRecommendServerIDList, which prevents duplicates.
    /// Both lists only grow until CleanServersData empties them.
    /// </summary>
    private List<ServerData> mRecommendServerList = new List<ServerData>();
    private List<string> mRecommendServerIDList = new List<string>();

    /// <summary>
    /// Creates the objects the early login screens need and gives the stamina clock its interval.
    /// It then subscribes seven handlers. Dispose removes exactly these seven, so any new
    /// subscription here needs a matching removal there.
    /// </summary>
    public LocalPlayerInfoData() {
        mInventory = new InventoryData();
        mTempInvetory = new TempInventoryData();
        mSignInMgr = new SignInMgr();
        mFellowInventory = new FellowData();
        mEquip = new EquipDataNew();
        mMonthCardData = new MonthCardData();
        mLianTongPackageData = new LianTongPackageData();
        mStaminaTimeClock = new TimeSync();
        mStaminaTimeClock.IntervalSec = TimeInfo.STAMINA;
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_DataInitialize, OnDataMgrInit);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenServerListResp, OnNewGetServerList);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenUserServerResp, OnNewGetUserServer);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenServerNoticeResp, OnNewGetServerNotice);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenRequestAuth, OnCheckAuth);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenSTClientLogin, OnSyncNtpFail);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenRecommendServerResp, OnRecommendServer);
    }

    /// <summary>
    /// Set only by OnLoginRequestToOSSCallBack: true on return code 1 and false otherwise.
    /// </summary>
    public bool LoginOSSSuccess {
        get;
        private set;
    }

    /// <summary>
    /// Wraps bGotJack, which SyncSendUserInfoList also sets from the server's return code.
    /// </summary>
    public bool GotJack {
        get { return bGotJack; }
        set { bGotJack = value; }
    }

    /// <summary>
    /// 战前需要的数据是否都已同步
    /// </summary>
    public bool DataReady {
        // Pre-battle readiness needs all seven list flags; the head list is not among them.
        // InitDataState clears the item, equip, fellow, gem and team flags, and leaves the family
        // and illustration flags as they were.
        get {
            return mSyncItemList && mSyncEquipItemList && mSyncFellowList && mSyncGemList && mSyncTeamList && mSyncFamilyList && mSyncIllustrationsList;
        }
    }

    public int ExpeditionScore {
        get { return mExpeditionScore; }
        set { mExpeditionScore = value; }
    }

    public int DailyConsume {
        get { return mDailyConsume; }
        set { mDailyConsume = value; }
    }

    public bool IsChangeTaskState {
        get { return mIsChangeTaskState; }
        set { mIsChangeTaskState = value; }
    }

    public bool IsChangeGuildTask {
        get { return mIsChangeGuildTask; }
        set { mIsChangeGuildTask = value; }
    }

    public bool IsChangeGuildPersonalTask {
        get { return mIsChangeGuildPersonalTask; }
        set { mIsChangeGuildPersonalTask = value; }
    }

    public bool IsChangeGuildDungeonTask {
        get { return mIsChangeGuildDungeonTask; }
        set { mIsChangeGuildDungeonTask = value; }
    }

    public bool IsChangeSevenDayTaskState {
        get { return mIsChangeSevenDayTaskState; }
        set { mIsChangeSevenDayTaskState = value; }
    }

    public bool IsChangeThirdWeekTaskState {
        get { return mIsChangeThirdWeekTaskState; }
        set { mIsChangeThirdWeekTaskState = value; }
    }

    public bool IsChangeFourthWeekTaskState {
        get { return mIsChangeFourthWeekTaskState; }
        set { mIsChangeFourthWeekTaskState = value; }
    }

    public bool IsChangePartyDayTaskState {
        get { return mIsChangePartyDayTaskState; }
        set { mIsChangePartyDayTaskState = value; }
    }

    // 角色创建时间
    public long PlayerRegisterTime {
        get { return mRegisterTime; }
    }

    /// <summary>
    /// Recomputed only while the dirty flag is set. RecalculateForcePower sets the value to 0 and
    /// clears the flag, so this getter returns 0.
    /// </summary>
    public long ForcePower {
        get {
            if(mForcePowerDirty) {
                RecalculateForcePower();
            }
            return mForcePower;
        }
    }

    /// <summary>
    /// 距离创建角色次日零点的剩余秒数
    /// </summary>
    public long JackBackTime {
        // Computes the target once and caches it. Take the registration timestamp, add one day,
        // convert to local time and drop the time of day, which gives midnight of the next local
        // day. Example: registration at 15:30 on day D gives 00:00 on D+1, and at 22:00 on D the
        // getter returns 7200 seconds. After midnight the result is negative.
        get {
            if(mJackBackTime < 0L) {
                DateTime nextDay = TimeSync.ToLocalTime(DateTimeUtil.fromUTP(PlayerRegisterTime).AddDays(1d));
                mJackBackTime = DateTimeUtil.toUTP(nextDay.Subtract(nextDay.TimeOfDay));
            }
            return mJackBackTime - DateTimeUtil.toUTP(TimeSync.LocalDateTime);
        }
    }

    // 当前服务器ID
    public ServerData CurServer {
        // Resolved lazily on first read. A locally saved server wins when its ServerType equals
        // ServerData.NetType. Otherwise the first recommended server is used. If neither exists
        // the field stays null, and the lookup runs again on the next read.
        get {
            if(mCurServer == null) {
                mCurServer = ServerData.GetLocalCurServerData();
                if(mCurServer != null && mCurServer.ServerType == ServerData.NetType) {
                    mCurServerId = mCurServer.ServerID;
                    return mCurServer;
                } else if(mRecommendServerList != null && mRecommendServerList.Count > 0) {
                    mCurServerId = mRecommendServerList[0].ServerID;
                    mCurServer = mRecommendServerList[0];
                } else {
                    mCurServer = null;
                }
            }
            return mCurServer;
        }
    }
    ServerData mCurServer = null;
    #region Properties

    /// <summary>
    /// Linear scan over every loaded page that returns the first server with a matching ID. It
    /// returns null when the ID is not in any loaded page, even if the server exists on a page not
    /// fetched yet.
    /// </summary>
    public ServerData GetServerById(string serverId) {
        if(mAllServer == null) return null;
        foreach(var kvp in mAllServer) {
            var list = kvp.Value;
            if(list == null || list.Count == 0) continue;
            for(int i = 0; i < list.Count; ++i) {
                var server = list[i];
                if(server.ServerID == serverId)
                    return server;
            }
        }
        return null;
    }

    /// <summary>
    /// Applies the same page shift as NewGetServerList for an old channel whose account is not old.
    /// Example: with 25 old servers and 10 rows per page, row 1 becomes row 3 through integer
    /// division. An unknown row or an out-of-range index returns null.
    /// </summary>
    public ServerData GetServer(int row, int index) {
        if(isOldChannel && !isOldAccount)
        {
            row += (m_oldServerIds.Count / Constants.SERVER_ROWS_PER_PAGE);
        }
        if(mAllServer.ContainsKey(row) &&
            (index >= 0 && index < mAllServer[row].Count)) {
            return mAllServer[row][index];
        } else
            return null;
    }

    public bool IsSkipTutorial {
        get {
            if(!mIsGetSkipState) {
                // The stored value is read once, under a key built from the current cid. Before
                // login the cid is 0, so an early read uses the key with 0. OnGameServerLogin
                // writes the in-memory value back under the real cid.
                mIsSkipTutorial = (1 == PlayerPrefs.GetInt("skipTutorial" + mCid, 0));
                mIsGetSkipState = true;
            }
            return mIsSkipTutorial;
        }
        set {
            // The setter changes only memory and marks the value as known, so a later getter does
            // not overwrite it from PlayerPrefs.
            if(!mIsGetSkipState || mIsSkipTutorial != value) {
                mIsSkipTutorial = value;
                mIsGetSkipState = true;
            }
        }
    }

    public bool IsOpenMainCityDanmu {
        get {
            // GetInt returns 0 for a missing key, so the main-city danmu is off until the key
            // holds 1.
            return 1 == PlayerPrefs.GetInt("MainCityOpenDanmu");
        }
    }

    public string Token {
        get { return this.mToken; }
    }

    public string SdkSession {
        get {
            return this.mSdkSession;
        }
    }

    //设置选择服务器
    public void SetCurServer(ServerData server) {
        // The server must not be null, because its ID is read at once. Save persists the
        // credentials and the server before the reconnection event is fired, so listeners that
        // reconnect see the new choice.
        mCurServer = server;
        mCurServerId = server.ServerID;

        Save();
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ReConnection, 0));
    }

    /// <summary>
    /// Created on first access. InitDataState and Dispose null it, so the next access after a
    /// relogin starts with a fresh object.
    /// </summary>
    public FightTeamData FightTeamData {
        get {
            if(mFightTeamData == null) {
                mFightTeamData = new FightTeamData();
            }

            return mFightTeamData;
        }
    }
    public GemData GemMgr {
        get {
            if(mGemMgr == null) {
                mGemMgr = new GemData();
            }

            return mGemMgr;
        }
    }

    public SnatchData SnatchMgr {
        get {
            if(mSnatchData == null) {
                mSnatchData = new SnatchData();
            }

            return mSnatchData;
        }
    }

    // 用户ID
    public long ID {
        get { return mID; }
    }

    // 联盟ID
    public  long GuildID {
        get { return mGuildId; }
        set { mGuildId = value; }
    }
    private  long mGuildId = 0;					// 0未加入联盟

    // 联盟名称
    public  string GuildName {
        get { return mGuildName; }
        set { mGuildName = value; }
    }
    private string mGuildName = "";

    public string ChampionGuildName {
        get { return mChampionGuildName; }
        set { mChampionGuildName = value; }
    }
    private string mChampionGuildName = "";

    public bool ShowChampionGuildName {
        get { return mShowChampionGuildName; }
        set { mShowChampionGuildName = value; }
    }
    private bool mShowChampionGuildName = false;

    public long GuildLeaveTime {
        get { return mLeaveGuildTime; }
        set { mLeaveGuildTime = value; }
    }
    private long mLeaveGuildTime = 0;
    public long StaminaBuyTime{
        get {return mStaminaBuyTime;}
        set {mStaminaBuyTime = value;} 
    }

    // 用户昵称
    public string Name {
        get { return mName; }
        set {
            if(mName != value) {
                mName = value;
            }
        }
    }

    public bool RealName {
        get { return mRealName; }
        set {
            if(mRealName != value) {
                mRealName = value;
            }
        }
    }

    // 竞技场奖励之币
    public int ArenaCoin {
        // Unlike Gold or Credit, this setter fires GoldChange on every assignment, even an
        // unchanged value, and it ignores NotifyEnabled. The same holds for the other currency
        // setters below.
        get { return (int)mArenaCoin; }
        set {
            mArenaCoin = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    // 联盟奖励之币
    public int AlliCoin {
        get { return (int)mAlliCoin; }
        set {
            mAlliCoin = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    // 黑市交易币
    public int BlackMarketCoin {
        get { return (int)mBlackMarketCoin; }
        set
        {
            mBlackMarketCoin = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    //  低级灵魂结晶
    public int TreasureLowCoin {
        get { return (int)mTreasureLowCoin; }
        set {
            mTreasureLowCoin = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    //  高级灵魂结晶
    public int TreasureHighCoin {
        get { return (int)mTreasureHighCoin; }
        set {
            mTreasureHighCoin = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    public int ChangeNameNum {
        get { return mChangeNameNum; }
        set { mChangeNameNum = value; }
    }

    // 好友点
    public int FrendPoint {
        get { return (int)this.mfriendPoint; }
        set {
            this.mfriendPoint = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    // 觉醒精华
    public  int WakeDust {
        get { return (int)mWakeDust; }
        set {
            mWakeDust = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    /// <summary>
    /// Fires the ship-trade event instead of GoldChange, so currency bars do not refresh on a fame
    /// change.
    /// </summary>
    public int ShipFame {
        get { return (int)mShipFame; }
        set {
            mShipFame = (SInt)value;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ShipTradeInfoChanged, 0));
        }
    }
    // 宝石分解币
    public int TreasureCoin {
        // Has no event at all; listeners learn of the change only when something else refreshes
        // them. The same holds for ExpeditonCoin and TotalVipExp.
        get { return (int)this.mTreasureCoin; }
        set {
            this.mTreasureCoin = (SInt)value;
        }
    }

    // 远征奖励币
    public int ExpeditonCoin {
        get { return (int)this.mExpeditionCoin; }
        set {
            this.mExpeditionCoin = (SInt)value;
        }
    }
    // 额外的VIP经验
    public SInt TotalVipExp {
        get { return mTotalVipExp; }
        set
        {
            mTotalVipExp = value;
        }
    }

    // 总充值
    public SInt TotalRecharge {
        get { return mTotalRecharge; }
        set
        {
            this.mTotalRecharge = value;
            // 刷新限量购买界面
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_OutOfLimitBuy, 0));
        }
    }

    /// <summary>
    /// Int-typed access to the same recharge field as TotalRecharge, with the same limited-purchase
    /// refresh event.
    /// </summary>
    public int TotalRechargeToLua
    {
        get { return (int)mTotalRecharge; }
        set
        {
            this.mTotalRecharge = (SInt)value;
            // 刷新限量购买界面
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_OutOfLimitBuy, 0));
        }
    }

    /// <summary>
    /// Also stamps today's day of month, which is what SDKPayedSync later compares to tell a
    /// payment on a new day from one on the same day.
    /// </summary>
    public int TodayRecharge {
        get { return mTodayRecharge; }
        set {
            mTodayRecharge = value;
            mTodayDay = TimeSync.LocalDateTime.Day;
        }
    }

    public int TodayDay {
        get { return mTodayDay2; }
        set { mTodayDay2 = value; }
    }

    public int EnterBaseBossBattleTimes {
        get {
            // The key joins the cid, the server ID and a fixed suffix. For cid 12 on server "100"
            // it is "12100enterBaseBossBatrleTimes". An unset key reads as 0.
            return PlayerPrefs.GetInt(Cid + "" + CurServerId + "enterBaseBossBatrleTimes");
        }
        set {
            PlayerPrefs.SetInt(Cid + "" + CurServerId + "enterBaseBossBatrleTimes", value);
        }
    }

    /// <summary>
    /// Returns 0 when the boss-scene table is not loaded.
    /// </summary>
    public int GetBaseBossSkipVipLv {
        get {
            var table = DataTableMgr.Instance.GetBossSceneTable();
            if(table == null) {
                return 0;
            }
            return table.SkipBattleVipLevel;
        }
    }

    public bool HasShowMainCityRole {
        get {
            return this.mHasShowMainCityRole;
        }
        set {
            this.mHasShowMainCityRole = value;
        }
    }

    /// <summary>
    /// 获取首冲状态
    /// </summary>
    public int FirstPayState {
        get { return this.mFirstPayState; }
        set { this.mFirstPayState = value; }
    }

    /// <summary>
    /// 获取VIP子包列表
    /// </summary>
    public List<int> PackageList {
        get { return mVipBuyFlag; }
        set { mVipBuyFlag = value; }
    }

    /// <summary>
    /// 获取VIP赠送礼包
    /// </summary>
    public List<int> VIPPayList {
        get { return mVipPayFlag; }
        set { mVipPayFlag = value; }
    }

    public int FellowLevelMax {
        // Taken from the role-level row for the current level; it is 0 when no row exists.
        get { return GetMaxFellowLevel((int)mLevel); }
    }

    #region Basic Login Properties

    /// <summary>
    /// 与服务器通讯交互通过密码验证由session密匙加密信息,来进行对玩家角色的验证
    /// </summary>
    public string Password {
        get { return mPassword; }
        set { mPassword = value; }
    }

    /// <summary>
    /// 通过平台用户登入验证成功来请求session密匙访问游戏服务器
    /// </summary>
    public string Session {
        get { return mSession; }
        set { mSession = value; }
    }

    public string LoginExtension
    {
        get { return mLoginExtension; }
        set { mLoginExtension = value; }
    }

    /// <summary>
    /// 角色ID账号
    /// </summary>
    public int Cid {
        get { return mCid; }
    }

    /// <summary>
    /// 设置请求渠道-1，真实请求渠道-0
    /// </summary>
    public string PlatformId {
        get { return mPlatformId; }
        set { mPlatformId = value; }
    }

    public string CurServerId {
        get { return mCurServerId; }
        set { mCurServerId = value; }
    }

    /// <summary>
    /// 设备唯一id
    /// </summary>
    public string DeviceUid
    {
        get { return mDeviceUid; }
        set { mDeviceUid = value; }
    }
    #endregion

    #region BASE_ATTRIBUTE
    /// <summary>
    /// 设置昵称
    /// </summary>
    public string NickName {
        get { return mNickName; }
        set {
            mNickName = value;
            // The nickname is stored every time, but the refresh event fires only while
            // NotifyEnabled is true.
            if(NotifyEnabled)
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
        }
    }

    public int SweepNum
    {
        get { return mSweepNum; }
        set { mSweepNum = value; }
    }

    /// <summary>
    /// 设置角色等级
    /// </summary>
    public int Level {
        get { return (int)mLevel; }
        set {
            // On a real change, the level's maxima for exp, stamina and energy are reloaded from
            // the role-level table. Each assignment can fire its own event. Only after that do the
            // level-up report and the red-point checks run.
            if((int)mLevel != value) {
                int oldLevel = (int)mLevel;
                mLevel = (SInt)value;
                MaxExp = GetMaxExp((int)mLevel);
                MaxStamina = GetMaxStamina((int)mLevel);
                MaxEnergy = GetMaxEnergy((int)mLevel);
                
				// A level-up is reported only when the new level rises from a positive old level
				// and is above the highest level ever set here. Example: 4 to 5, with 4 as the
				// highest, reports and records 5. A later drop to 4 and return to 5 does not
				// report again.
				if (oldLevel > 0 && (int)mLevel > oldLevel && (int)mLevel > mHasSetMaxLevel)
                {
                    GameMgr.Instance.updateRoleInfo(updateRoleDataType.ROLE_LEVEL_UP, string.Empty);
                }
                if ((int)mLevel > mHasSetMaxLevel )
                {
                    mHasSetMaxLevel = (int)mLevel;
                }
                //判断武将可升级
                RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_FELLOW_TOP);
                RedPointMgr.Instance.CheckRedPointStatus(ERedPointIDs.ERD_EQUIP_TOP);

                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
                // Fires on every change, up or down, regardless of NotifyEnabled, and the
                // achievement is reported with the new level each time.
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_MainLevelChange, 0));
                AchievementForApple.Instance.ReportArchivement(AchievementType.TeamLevel, (int)mLevel);
            }
        }
    }

    /// <summary>
    /// When false, the GoldChange events from NickName, Level, Gold, Credit, Energy,
    /// CurrentStamina, MaxStamina and MaxEnergy are suppressed. The other currency setters and
    /// VIPLv ignore it.
    /// </summary>
    public bool NotifyEnabled
    {
        get { return mNotifyEnabled; }
        set
        {
            mNotifyEnabled = value;
        }
    }
    private bool mNotifyEnabled = true;

    /// <summary>
    /// 是否结束战斗后返回主界面
    /// </summary>
    public bool EndBattleReturnToMainScene
    {
        get { return this.mEndBattleReturnToMainScene; }
        set { this.mEndBattleReturnToMainScene = value; }
    }
    private bool mEndBattleReturnToMainScene = true;

    /// <summary>
    /// 设置结束战斗弹出界面
    /// </summary>
    public int EndBattlePopPage {
        get { return this.mEndBattlePopPage; }
        set { this.mEndBattlePopPage = value; }
    }

    /// <summary>
    /// 设置结束战斗弹出界面参数
    /// </summary>
    public JSONObject EndBattlePopPageParam {
        get; set; }

    /// <summary>
    /// 设置结束战斗弹出界面
    /// </summary>
    public int EndBattleOpenPage {
        get { return this.mEndBattleOpenPage; }
        set { this.mEndBattleOpenPage = value; }
    }

    /// <summary>
    /// 设置结束战斗有没有过场页面
    /// </summary>
    public bool EndBattlePage {
        get { return this.mEndBattlePage; }
        set { this.mEndBattlePage = value; }
    }

    /// <summary>
    /// 战斗失败是否为爬塔模式
    /// </summary>
    public bool BattleLoseIsTowerMode {
        get { return this.mBattleLoseIsTowerMode; }
        set { this.mBattleLoseIsTowerMode = value; }
    }

    public bool IsShowPlot {
        get { return mShowPlot; }
        set { mShowPlot = value; }
    }
    private bool mShowPlot = true;

    /// <summary>
    /// 设置玩家经验
    /// </summary>
    public int CurrentExp {
        get { return (int)this.mCurrentExp; }
        set {
            this.mCurrentExp = (SInt)value;
        }
    }

    /// <summary>
    /// 设置玩家当前等级的最大经验
    /// </summary>
    public int MaxExp {
        get { return (int)mMaxExp; }
        set { this.mMaxExp = (SInt)value; }
    }

    /// <summary>
    /// 血战结束活动ID
    /// </summary>
    public int SeaBattleVictoryActivityId
    {
        get { return this.mSeaBattleVictoryActivityId; }
        set { this.mSeaBattleVictoryActivityId = value; }
    }


    /// <summary>
    /// 血战结束活动信息
    /// </summary>
    public int SeaBattleVictoryActivityOverInfo {
        get { return this.mSeaBattleVictoryActivityOverInfo; }
        set { this.mSeaBattleVictoryActivityOverInfo = value; }
    }

    /// <summary>
    /// 血战结束是否东山再起
    /// </summary>
    public bool SeaBattleVictoryQuicklyFight {
        get { return this.mSeaBattleVictoryQuicklyFight; }
        set { this.mSeaBattleVictoryQuicklyFight = value; }
    }

    /// <summary>
    /// 设置玩家银币
    /// </summary>
    public int Gold {
        get { return (int)mGold; }
        set {
            // Only a real change updates the display text and fires the event. Assigning the same
            // amount does nothing.
            if((int)mGold != value) {
                mGold = (SInt)value;
                SetShowGoldText();
                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }

    /// <summary>
    /// Amounts below 1,000,000 are shown in full. Larger ones are divided by MAX_STAMINA (10000)
    /// with integer division, and the localized MSG_WAN unit is appended. Example: 1,234,567
    /// becomes "123" followed by that unit, and 999,999 stays "999999".
    /// </summary>
    void SetShowGoldText(){
        if ((int)mGold < 1000000)
            mShowGold = mGold.ToString ();
        else {
            mShowGold = string.Concat (((int)mGold / MAX_STAMINA), KeywordsMgr.T ("MSG_WAN"));
        }
    }
    public string ShowGold
    {
        get{
            return mShowGold;
        }
    }

    /// <summary>
    /// 设置玩家金币
    /// </summary>
    public int Credit {
        get { return (int)mCredit; }
        set {
            if((int)mCredit != value) {
                mCredit = (SInt)value;
                SetShowCreditText();
                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }
    void SetShowCreditText()
    {
        // Same display rule as the gold text: below 1,000,000 in full, otherwise the amount
        // divided by 10000 plus the MSG_WAN unit.
        if ((int)mCredit < 1000000)
            mShowCredit = mCredit.ToString();
        else
        {
            mShowCredit = string.Concat(((int)mCredit / MAX_STAMINA), KeywordsMgr.T("MSG_WAN"));
        } 
    }
    public string ShowCredit
    {
        get{
            return mShowCredit;
        }
    }

    /// <summary>
    /// 设置体力信息
    /// </summary>
    public int Energy {
        get { return (int)mEnergy; }
        set {
            // The display text "current/max" is rebuilt on a change, so it stays in step with
            // MaxEnergy updates as well.
            if((int)mEnergy != value) {
                mEnergy = (SInt)value;
                SyncShowEnergy();
                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }
    /// <summary>
    /// 获取体力字段
    /// </summary>
    public string ShowEnergy {
        get { return this.mShowEnergy; }
    }

    public bool IsStaminaStatusGot {
        get { return mbStaminaStatusGot; }
    }

    public bool IsShowStaminaOverflow
    {
        get { return mIsShowStaminaOverflow; }
        set { mIsShowStaminaOverflow = value; }
    }

    /// <summary>
    /// 设置精力信息
    /// </summary>
    public int CurrentStamina {
        get { return (int)this.mCurrentStamina; }
        set {
            // Only a real change is applied. The -1 start value makes the first value from the
            // server count as a change.
            if((int)this.mCurrentStamina != value) {
                // A decrease while the player has a current guild item adds the amount spent to
                // guild vigour. Example: 60 to 45 adds 15. An increase adds nothing.
                if((int)this.mCurrentStamina > value && GuildMgr.CurGuildItem != null) {
                    GuildMgr.CurGuildItem.AddVigour((int)this.mCurrentStamina - value);
                }
                this.mCurrentStamina = (SInt)value;
                SyncShowStamina();
                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }

    public int MaxStamina {
        get { return (int)mMaxStamina; }
        set {
            // The stamina text shows both current and maximum, so it is rebuilt here as well.
            if((int)this.mMaxStamina != value) {
                this.mMaxStamina = (SInt)value;
                SyncShowStamina();
                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }

    /// <summary>
    /// 扭蛋券
    /// </summary>
    public int WishRoueletteReplaceNum {
        get { return Inventory.GetItemQuantity(79); }
    }

    /// <summary>
    /// 更新扭蛋数
    /// </summary>
    public int drawCardNum {
        get { return mDrawCardNum; }
        set {
            if(mDrawCardNum != value) { mDrawCardNum = value; }
        }
    }

    public int MaxEnergy {
        get { return (int)mMaxEnergy; }
        set {
            if((int)mMaxEnergy != value) {
                this.mMaxEnergy = (SInt)value;
                SyncShowEnergy();
                if(NotifyEnabled)
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }

    public string ShowStamina {
        get { return mShowStamina; }
    }

    public int PortraitIconID {
        get { return mPortraitIconID; }
        set { mPortraitIconID = value; }
    }

    public int PortraitFrameIconID {
        get { return mPortraitFrameIconID; }
        set { mPortraitFrameIconID = value; }
    }

    public TimeSync StaminaTimeClock {
        get { return this.mStaminaTimeClock; }
    }

    /// <summary>
    /// 设置自身武力值
    /// </summary>
    public SInt Might {
        get { return mMight; }
        set {
            mMight = value;
        }
    }

    public ushort LeadID {
        get { return mLeadID; }
        set { mLeadID = value; }
    }

    public ushort LeadIconID {
        get { return mLeadIconID; }
        set { mLeadIconID = value; }
    }

    public int EnchantAchievement
    {
        get { return (int)mEnchantAchievement; }
        set { mEnchantAchievement = (SInt)value; }
    }
    
    /// <summary>
    /// 商店购买的体力次数
    /// </summary>
    public int StaminaBuyCnt
    {
        get { return mStaminaBuyCnt; }
        set { mStaminaBuyCnt = value; }
    }

    /// <summary>
    /// 商店购买的银两次数
    /// </summary>
    public int GoldBuyCnt
    {
        get { return mGoldBuyCnt; }
        set { mGoldBuyCnt = value; }
    }

    /// <summary>
    /// 商店购买的疲劳度次数
    /// </summary>
    public int EnergyBuyCnt
    {
        get { return mEnergyBuyCnt; }
        set { mEnergyBuyCnt = value; }
    }

    public ushort VIPLv {
        get { return mVIPLv; }
        set {
            // After game-server login, every level passed on the way up is queued as not yet seen.
            // Example: 3 to 5 queues 4 and 5. A decrease queues nothing because the loop does not
            // run. The VIP config, sign-in state and VIP data are rebuilt on every change, and
            // both events fire whatever NotifyEnabled says.
            if(mVIPLv != value) {
                if(mGetGameServerLogin) {
                    for(int i = mVIPLv + 1; i <= value; i++) {
                        VIP.AddTempNoSeeVip(i);
                    }
                }
                mVIPLv = value;
                VIP.ConfigNoSeeVipList();
                SignIn.ReSetSignedState();
                VIP.SetVipData();
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_VipDataChanged, 0));
                // Opens the VIP-up page only after login, and only when it is not already open, so
                // one page covers several quick level changes.
                if(mGetGameServerLogin) {
                    if(!UIManager.Instance.FindPage(UIPageIDs.PAGE_ID_VIP_UP)) {
                        UIManager.Instance.OpenOverlapPage(UIPageIDs.PAGE_ID_VIP_UP, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// While true, Update holds back the queued daily-task tips; they wait in TaskMgr's list until
    /// this goes false.
    /// </summary>
    public bool IsShowDailyTaskTip {
        get { return mIsShowDailyTaskTip; }
        set { mIsShowDailyTaskTip = value; }
    }
    private bool mIsShowDailyTaskTip = false;

    /// <summary>
    /// 玩家出战武将们是否dirty
    /// </summary>
    public bool FightPowerDirty {
        get {
            return mFightPowerDirty;
        }
        // Marks the fight team's actor data dirty as well, so both the team's cached combat power
        // and the snapshot here are refreshed.
        set {
            this.mFightPowerDirty = value;
            FightTeamData.SetActorDataDirty();
        }
    }
    private bool mFightPowerDirty = false;

    /// <summary>
    /// 玩家阵容实际已经快照的战斗力 
    /// </summary>
    public int FightPower {
        // Returns 0 when there is no active team. The snapshot is refreshed from the team's
        // CombatPower only while the dirty flag is set; otherwise the last snapshot is returned
        // even if the team changed.
        get {
            if(FightTeamData.CurrentActiveTeamPrefab == null)
                return 0;
            if(mFightPowerDirty)
            {
                mFightPower = (int)FightTeamData.CurrentActiveTeamPrefab.CombatPower;
                mFightPowerDirty = false;
            }
            return mFightPower;
            }
        }
    private int mFightPower = 0;

    [NoToLua]
    public List<int[]> FetchFellowFightPowers()
    {
        // Returns an empty list when there is no active team, so callers can iterate it without a
        // null check.
        if (FightTeamData.CurrentActiveTeamPrefab == null)
            return new List<int[]>();
        return FightTeamData.CurrentActiveTeamPrefab.FetchFellowFightPowers();
    }

    /// <summary>
    /// Expects an active team. Empty slots and members without an actor are skipped, and the order
    /// follows the team slots.
    /// </summary>
    public PlayerActor[] TeamMembers {
        get {
            List<PlayerActor> actors = new List<PlayerActor>();
            for(int i = 0; i < FightTeamData.CurrentActiveTeamPrefab.TeamActors.Length; i++) {
                TeamMember member = FightTeamData.CurrentActiveTeamPrefab.TeamActors[i];
                if(member != null && member.Actor != null) {
                    actors.Add(member.Actor);
                }
            }
            return actors.ToArray();
        }
    }

    /// <summary>
    /// Returns the first captain found in slot order, or null when no member with an actor is the
    /// captain.
    /// </summary>
    public PlayerActor TeamCaptain {
        get {
            List<PlayerActor> actors = new List<PlayerActor>();
            for(int i = 0; i < FightTeamData.CurrentActiveTeamPrefab.TeamActors.Length; i++) {
                TeamMember member = FightTeamData.CurrentActiveTeamPrefab.TeamActors[i];
                if(member != null && member.Actor != null) {
                    if(member.IsCaptain) {
                        return member.Actor;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 同步战力值更高的英雄，防止竞技场状态的不一致
    /// </summary>
    public void SynStrongestHeroCombat()
    {
        // Each pair carries the fellow at index 0 and the power at index 1. The scan keeps the
        // first highest power, so ties go to the earlier pair. Example: powers 500, 900, 900 pick
        // index 1. Only that one pair is uploaded, and an empty list sends nothing.
        var changedFellowPowerPairs = FetchFellowFightPowers();
        int maxIdx = 0;
        for(int idx = 1;idx<changedFellowPowerPairs.Count;++idx)
        {
            if(changedFellowPowerPairs[idx][1] > changedFellowPowerPairs[maxIdx][1])
            {
                maxIdx = idx;
            }
        }
        if (changedFellowPowerPairs.Count > 0)
        {
            List<int[]> changedFellowUpdatePairs = new List<int[]>();
            changedFellowUpdatePairs.Add(changedFellowPowerPairs[maxIdx]);
            RequestUpdateChangedFellowPower(changedFellowUpdatePairs);
        }
    }
    #endregion

    /// <summary>
    /// Gold, Credit, stamina and Energy go through their setters, which refresh the display text
    /// and fire events. The other ids write the fields directly with no event. HONOR, LEAGUE_EXP
    /// and unknown ids are ignored.
    /// </summary>
    public void SetBaseData(int id, int count) {
        switch(id) {
            case (int)EItemID.GOLD:
                Gold = count;
                break;
            case (int)EItemID.DIAMOND:
                Credit = count;
                break;
            case (int)EItemID.STAMINA:
                CurrentStamina = count;
                break;
            case (int)EItemID.ENEGY:
                Energy = count;
                break;
            case (int)EItemID.HONOR:
                break;
            case (int)EItemID.PRESTIGE: //联盟币
                mAlliCoin = (SInt)count;
                break;
            case (int)EItemID.LEAGUE_EXP:
                break;
            case (int)EItemID.MEDAL_OF_HONOUR:
                mArenaCoin = (SInt)count;
                break;
            case (int)EItemID.TREASURE:
                mTreasureCoin = (SInt)count;
                break;
            case (int)EItemID.GemLowCoin:
                mTreasureLowCoin = (SInt)count;
                break;
            case (int)EItemID.GemHighCoin:
                mTreasureHighCoin = (SInt)count;
                break;
            case (int)EItemID.VIP_EXP: //VIP额外经验
                mTotalVipExp = (SInt)count;
                break;
            case (int)EItemID.SHIPFAME: //商船声望
                mShipFame = (SInt)count;
                break;
        }
    }

    /// <summary>
    /// 判断指定基础资源（银币，金币）是否足够
    /// 如果足够就直接保留指定资源(银币，金币)
    /// 如果不足则返回而不做任何修改
    /// 注意：资源足够返回真，资源不够返回假
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public bool SimulateCostBaseMoney(int id, int count) {
        // Only gold and diamond are supported. When enough is held, the amount is deducted through
        // the setter, which fires its event, and true is returned. Otherwise, or for any other id,
        // nothing changes and false is returned.
        if(id == (int)EItemID.GOLD) {
            if(Gold >= count) {
                Gold -= count;
                return true;
            }
            return false;
        } else if(id == (int)EItemID.DIAMOND) {
            if(Credit >= count) {
                Credit -= count;
                return true;
            }
            return false;
        }

        return false;
    }

    /// <summary>
    /// Unknown ids give 0. WAKE_DUST is readable here although SetBaseData has no case that writes
    /// it.
    /// </summary>
    public int GetBaseMoney(int id) {
        int money = 0;
        switch(id) {
            case (int)EItemID.GOLD:
                money = Gold;
                break;
            case (int)EItemID.DIAMOND:
                money = Credit;
                break;
            case (int)EItemID.STAMINA:
                money = CurrentStamina;
                break;
            case (int)EItemID.ENEGY:
                money = Energy;
                break;
            case (int)EItemID.PRESTIGE:
                money = (int)mAlliCoin;
                break;
            case (int)EItemID.MEDAL_OF_HONOUR:
                money = (int)mArenaCoin;
                break;
            case (int)EItemID.TREASURE:
                money = (int)mTreasureCoin;
                break;
            case (int)EItemID.SHIPFAME:
                money = (int)mShipFame;
                break;
            case (int)EItemID.WAKE_DUST:
                money = (int)mWakeDust;
                break;
            case (int)EItemID.GemLowCoin:
                money = (int)mTreasureLowCoin;
                break;
            case (int)EItemID.GemHighCoin:
                money = (int)mTreasureHighCoin;
                break;
            case (int)EItemID.VIP_EXP:
                money = (int)mTotalVipExp;
                break;
        }
        return money;
    }

    /// <summary>
    /// The caller supplies the type; only BASE is routed to base money, and every other type is
    /// treated as an inventory item.
    /// </summary>
    public int GetItemCount(int id, int type) {
        if(type == (int)EItemType.BASE) {
            return GetBaseMoney(id);
        }
        return Inventory.GetItemQuantity(id);
    }

    /// <summary>
    /// 通过道具Id获取数量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetItemCount(int id) {
        // The item type comes from the item table. Gems are counted as separate entries with this
        // ID, one per gem rather than a stored quantity. An ID missing from the table gives 0.
        ItemTable table = DataTableMgr.Instance.GetItemTable(id);
        if(table != null) {
            int type = table.ItemType;
            if(type == (int)EItemType.BASE) {
                return GetBaseMoney(id);
            } else if(type == (int)EItemType.GEM) {
                int count = 0;
                var gemItems = GemMgr.AllGems;
                for(int i = 0; i < gemItems.Count; ++i) {
                    if(gemItems[i].ID == id) {
                        count++;
                    }
                }
                return count;
            } else {
                return Inventory.GetItemQuantity(id);
            }
        }
        return 0;
    }
    /// <summary>
    /// 扣除道具
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public bool SimulateCostItem(int id, int type, int count) {
        // Base money follows SimulateCostBaseMoney. All other types are handed to the inventory,
        // which decides success.
        if(type == (int)EItemType.BASE) {
            return SimulateCostBaseMoney(id, count);
        } else {
        
            return Inventory.SimulateCostItem(id, count);
        }
    }

    public Dictionary<int, List<ServerData>> AllServerList
    {
        get { return mAllServer; }
    }

    /// <summary>
    /// Applies the same old-channel page shift as NewGetServerList. Returns a copy of the page, or
    /// null when that page is not loaded.
    /// </summary>
    public ServerData[] GetServersByRow(int rowNum)
    {
        if (isOldChannel)
        {
            string channel_account = Name;
            if (string.IsNullOrEmpty(channel_account))
            {
                channel_account = GetCacheAccount();
            }
            HashSet<string> accounts = new HashSet<string>();
            if (m_oldAccounts.ContainsKey(GameMgr.Instance.GetChannelId()))
            {
                accounts = m_oldAccounts[GameMgr.Instance.GetChannelId()];
            }
            if (!accounts.Contains(channel_account))
            {
                rowNum += (m_oldServerIds.Count / Constants.SERVER_ROWS_PER_PAGE);
            }
        }
        List<ServerData> serverList = null;
        if (mAllServer.ContainsKey(rowNum))
        {
            serverList = mAllServer[rowNum];
        }
        else
            return null;
        if (serverList == null)
            return null;
        return serverList.ToArray();
    }

    public int ServerCount
    {
        get { return mServerCount; }
    }

    public TeamData[] AllUserInfo
    {
        // Returns a copy, so callers cannot change the stored list through it.
        get { if (mAllUser != null) return mAllUser.ToArray(); else return null; }
    }

    public List<ServerData> RecommendServerList
    {
        get { return mRecommendServerList; }
    }
    #endregion


    #region Const
    /// <summary>
    /// Like the other lazy getters in this region, it creates the object on first access after
    /// InitDataState or Dispose nulled it.
    /// </summary>
    public InventoryData Inventory {
        get {
            if (mInventory == null)
            {
                mInventory = new InventoryData();
            }
            return mInventory;
        }
    }

    public MonthCardData MonthCard
    {
        get
        {
            if(mMonthCardData == null)
            {
                mMonthCardData = new MonthCardData();
            }
            return mMonthCardData;
        }
    }

    public LianTongPackageData LianTongPackage
    {
        get
        {
            if (mLianTongPackageData == null)
            {
                mLianTongPackageData = new LianTongPackageData();
            }
            return mLianTongPackageData;
        }
    }

    public TempInventoryData TempInventory
    {
        get
        {
            if (mTempInvetory == null)
            {
                mTempInvetory = new TempInventoryData();
            }
            return mTempInvetory;
        }
    }

    public EquipDataNew Equip
    {
        get
        {
            if (mEquip == null)
            {
                mEquip = new EquipDataNew();
            }
            return mEquip;
        }
    }

    public FunctionOpenData FunctionOpen
    {
        get
        {
            if (mFunctionOpen == null)
            {
                mFunctionOpen = new FunctionOpenData();
            }
            return mFunctionOpen;
        }
    }

    /// <summary>
    /// 签到数据类
    /// </summary>
    public SignInMgr SignIn
    {
        get
        {
            if (mSignInMgr == null)
            {
                mSignInMgr = new SignInMgr();
            }
            return mSignInMgr;
        }
    }

    public MailData Mail
    {
        get
        {
            if (mMail == null)
            {
                mMail = new MailData();
            }
            return mMail;
        }
    }

    public FellowData FellowInventory {
        get {
            if (mFellowInventory == null)
            {
                mFellowInventory = new FellowData();
            }
            return mFellowInventory;
        }
    }

    public ShopData Shop
    {
        get
        {
            if (mShop == null)
            {
                mShop = new ShopData();
            }
            return mShop;
        }
    }

    public ShipData Ship
    {
        get
        {
            if(mShipData == null)
            {
                mShipData = new ShipData();
            }
            return mShipData;
        }
    }

    /// <summary>
    /// 是否解锁图鉴
    /// </summary>
    public bool UnlockBook
    {
        get
        {
            // Asks UIManager whether the Book function is open. DispatchNotify reads this at two
            // levels to detect that the book was just unlocked.
            return UIManager.Instance.CheckFunction(FunctionID.Book);
        }
    }

    /// <summary>
    /// 是否设置过新昵称
    /// </summary>
    public bool ShowNameA
    {
        get { return this.mShowNameA; }
        set
        {
            if (mShowNameA != value)
            {
                mShowNameA = value;
            }
        }
    }

    /// <summary>
    /// 漂浮框
    /// </summary>
    public int DanmuNum {
        get {
            // The stored count is raw, but reads are reduced modulo 5. Example: 7 reads as 2.
            return mDanmuNum % 5;
        }
        set {
            if(mDanmuNum != value) {
                mDanmuNum = value;
            }
        }
    }


    /// <summary>
    /// 图鉴
    /// </summary>
    public BookData Book
    {
        get
        {
            if (mBook == null)
            {
                mBook = new BookData();
            }
            return mBook;
        }
    }

    /// <summary>
    /// 图鉴
    /// </summary>
    public BookForFellow BookAdd
    {
        get
        {
            if (mBookAdd == null)
            {
                this.mBookAdd     = new BookForFellow();
            }
            return this.mBookAdd;
        }
    }

    /// <summary>
    /// 获取七日狂欢活动信息
    /// 通过 SetAllActInfo 方法初始化数据
    /// </summary>
    public SevenDaysActivityData SevenDaysData
    {
        get
        {
            if (mSevenDaysActivityData == null)
            {
                mSevenDaysActivityData = new SevenDaysActivityData();
            }
            return mSevenDaysActivityData;
        }
    }
    /// <summary>
    /// 获取第三周活动信息
    /// 通过 SetAllActInfo 方法初始化数据
    /// </summary>
    public ThirdWeekActivityData ThirdWeekActivityData
    {
        get
        {
            if (mThirdWeekActivityData == null)
            {
                mThirdWeekActivityData = new ThirdWeekActivityData();
            }
            return mThirdWeekActivityData;
        }
    }
    /// <summary>
    /// 获取第四周活动信息
    /// 通过 SetAllActInfo 方法初始化数据
    /// </summary>
    public FourthWeekActivityData FourthWeekActivityData
    {
        get
        {
            if (mFourthWeekActivityData == null)
            {
                mFourthWeekActivityData = new FourthWeekActivityData();
            }
            return mFourthWeekActivityData;
        }
    }


    /// <summary>
    /// 探索数据
    /// </summary>
    public ExploreData Explore
    {
        get
        {
            if (mExploreData == null)
            {
                mExploreData = new ExploreData();
            }
            return mExploreData;
        }
    }

    public FriendData Friend {
        get {
            if(mFriend == null) {
                mFriend = new FriendData();
            }
            return mFriend;
        }
    }
    /// <summary>
    /// 抽卡信息管理类
    /// </summary>
    public LotteryData Lottery
    {
        get
        {
            if (mLottery == null)
            {
                mLottery = new LotteryData();
            }
            return mLottery;
        }
    }

    public ActivityLotteryData ActivityLottery {
        get {
            if(mActivityLottery == null) {
                mActivityLottery = new ActivityLotteryData();
            }
            return mActivityLottery;
        }
    }
    
    /// <summary>
    /// 装备抽卡
    /// </summary>
    public EquipLotteryData EquipLottery
    {
        get
        {
            if (mEquipLottery == null)
            {
                mEquipLottery = new EquipLotteryData();
            }
            return mEquipLottery;
        }
    }

    /// <summary>
    /// 进图相关信息
    /// </summary>
    public SceneData SceneMgr
    {
        get {
            if (this.m_SceneData == null) {
                m_SceneData = new SceneData();
            }
            return m_SceneData;
        }
    }

    /// <summary>
    /// 冒险地图
    /// </summary>
    public TheWorldOfAdventureData TheWorldOfAdventureData
    {
        get
        {
            if (this.m_TheWorldOfAdventureData == null)
            {
                m_TheWorldOfAdventureData = new TheWorldOfAdventureData();
            }
            return m_TheWorldOfAdventureData;
        }
    }

    /// <summary>
    /// 公会相关信息
    /// </summary>
    public GuildData GuildMgr
    {
        get
        {
            if (m_GuildData == null)
            {
                m_GuildData = new GuildData();
            }
            return m_GuildData;
        }
    }
    /// <summary>
    /// 公会战相关信息
    /// </summary>
    public GuildBattleData GuildBattleData
    {
        get
        {
            if (m_GuildBattleData == null)
            { 
                m_GuildBattleData = new GuildBattleData();
            }
            return m_GuildBattleData;
        }
    }
    /// <summary>
    /// VIP信息、VIP特权信息管理类
    /// </summary>
    public VipData VIP
    {
        get
        {
            if (m_VipData == null)
            {
                m_VipData = new VipData();
            }
            return m_VipData;
        }
    }

    /// <summary>
    /// 远征数据
    /// </summary>
    public ExpeditionData ExpeditionMgr
    {
        get
        {
            if (mExpeditionData == null)
            {
                mExpeditionData = new ExpeditionData();
            }
            return mExpeditionData;
        }
    }

    /// <summary>
    /// 跨服资源数据
    /// </summary>
    public CrossServiceResourceData CrossServiceResourceMgr
    {
        get
        {
            if (mCrossServiceResourceData == null)
            {
                mCrossServiceResourceData = new CrossServiceResourceData();
            }
            return mCrossServiceResourceData;
        }
    }

    /// <summary>
    /// VIP充值信息
    /// </summary>
    public VipChargeData VipChargeInfo
    {
        get
        {
            if (mVipChargeData == null)
            {
                mVipChargeData = new VipChargeData();
            }
            return mVipChargeData;
        }
    }
    /// <summary>
    /// 战斗结果数据
    /// </summary>
    public BattleResultData BattleResult
    {
        get
        {
            if (mBattleResultData == null)
            {
                mBattleResultData = new BattleResultData();
            }
            return mBattleResultData;
        }
    }

    /// <summary>
    /// 临时防守阵型
    /// </summary>
    public BattleTeamData TeamMgr
    {
        get
        {
            if (mTeamData == null)
            {
                mTeamData = new BattleTeamData();
            }
            return mTeamData;
        }
    }

    /// <summary>
    /// 战前战后的进度管理者、其中处理了进入战斗前需要同步玩家状态到服务器的请求action，玩家离开战斗状态时的请求处理以及玩家从战斗状态跳转到非战斗状态时的请求处理
    /// </summary>
    public BattleStartEndMgr BattleStartEndMgr
    {
        get
        {
            if (mBattleStartEndMgr == null)
            {
                mBattleStartEndMgr = new BattleStartEndMgr();
            }
            return mBattleStartEndMgr;
        }
    }

    public TowerManager TowerMgr
    {
        get
        {
            if (mTowerMgr == null)
            {
                mTowerMgr = new TowerManager();
            }
            return mTowerMgr;
        }
    }

    public float LeftHeroTotalHarm
    {
        get
        {
            return mLeftHeroTotalHarm;
        }
        set
        {
            mLeftHeroTotalHarm = value;
        }
    }
    #endregion

    #region network

    public bool IsNetworkBroken {
        get { return mbNetworkBroken; }
    }

    /// <summary>
    /// Missing keys load as empty strings. Only name, password and session are restored here; the
    /// server choice is read by CurServer.
    /// </summary>
    public void Load() {
        if(PlayerPrefs.HasKey("player.name"))
            mName = PlayerPrefs.GetString("player.name");
        else
            mName = string.Empty;

        if(PlayerPrefs.HasKey("player.passwd"))
            mPassword = PlayerPrefs.GetString("player.passwd");
        else
            mPassword = string.Empty;

        if(PlayerPrefs.HasKey("player.session"))
            mSession = PlayerPrefs.GetString("player.session");
        else
            mSession = string.Empty;

    }
    /// <summary>
    /// Writes the same three keys that Load reads, then the chosen server if one is resolved, then
    /// the defence team. The TeamMgr getter creates that team object if needed.
    /// </summary>
    public void Save() {
        PlayerPrefs.SetString("player.name", mName);
        PlayerPrefs.SetString("player.passwd", mPassword);
        PlayerPrefs.SetString("player.session", mSession);
        if(mCurServer != null) {
            mCurServer.SaveServerData();
        }
        TeamMgr.Save();
    }

    /// <summary>
    /// Clears both busy flags so that a callback that never arrived does not block later requests.
    /// </summary>
    public void ResetNetState()
    {
        mbRequesting = false;
        mbRequestingStaminaStatus = false;
    }

    [NoToLua]
    public void Update() {
        // Shows at most one queued daily-task tip per frame, oldest first, and only while the tip
        // flag is off.
        if(!IsShowDailyTaskTip) {
            if(TaskMgr.Instance.DailyTaskTipsList.Count > 0) {
                string taskName = TaskMgr.Instance.DailyTaskTipsList[0];
                TaskMgr.Instance.DailyTaskTipsList.RemoveAt(0);
                UIManager.Instance.ShowDailyTaskTip(taskName);
            }
        }
        mUpdateSec += Time.deltaTime;
        //每分钟同步一次自动化交易到岛信息到服务器
        if(Ship.ShipTrade.IsAutoInBackGround) {
            // Accumulates only while auto-trade runs in the background. After more than 60
            // seconds, trade state 100 sends an arrival request with 1 and state 101 sends one
            // with 2, and each resets the timer. In any other state the timer keeps running, so
            // the request goes out as soon as one of those states appears.
            mAutoTradeSeconds += Time.deltaTime;
            if(mAutoTradeSeconds > 60.0F) {
                if(Ship.ShipTrade.TradeState == 100) {
                    mAutoTradeSeconds = 0F;
                    Ship.ShipTrade.RequestShipTradeArrivedIsland(1);
                } else if(Ship.ShipTrade.TradeState == 101) {
                    mAutoTradeSeconds = 0F;
                    Ship.ShipTrade.RequestShipTradeArrivedIsland(2);
                }
            }
        }
    }


    private float mUpdateSec = 0;
    private float mAutoTradeSeconds = 0;
    /// <summary>
    /// Returns at once while a login is pending. An empty name or password is logged and ignored
    /// without setting the pending flag.
    /// </summary>
    public void LoginFromPlatform(string name, string password, string account_url) {
        if(isLogining)
            return;

        if(name == string.Empty || password == string.Empty) {
            Log.D("[ LoginFromPlatform ]No username or no password.{0}", string.Empty);
            return;
        }
        // Writes to GameMgr's player info rather than to this instance. GetURL signs GameMgr's
        // Name but puts this instance's fields in the query, so the two agree only when this
        // object is GameMgr.Instance.LocalPlayerInfo.
        GameMgr.Instance.LocalPlayerInfo.Name = name;
        GameMgr.Instance.LocalPlayerInfo.Password = password;
        isLogining = true;
        // The class has no base type, so the coroutine has to run on GameMgr.
        GameMgr.Instance.StartCoroutine(LoginRequestToOSS(account_url));
    }

    public void RegisterFromPlatform(string account_url)
    {
        if (isLogining)
            return;

        // The account name is "P" followed by the current timestamp digits, and the password is a
        // new GUID in its 32-hex-digit form without hyphens.
        string name = string.Format("P{0}", DateTimeUtil.toUTP(DateTime.Now));
        string password = Guid.NewGuid().ToString("N");

        if (name == string.Empty || password == string.Empty)
        {
            return;
        }

        GameMgr.Instance.LocalPlayerInfo.Name = name;
        GameMgr.Instance.LocalPlayerInfo.Password = password;

        // Reports the locally generated credentials at once through the local login event; nothing
        // is sent to the network from this method.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LocalLoginResultEvent, 0));

    }


    /// <summary>
    /// Builds the signed login query. The endpoint comes from column 1 of the login endpoint table
    /// for the platform, unless account_url is given.
    /// </summary>
    private string GetURL(string account_url) {
        string game_id = LoginParams.GAME_ID;
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string sign_key = LoginParams.SIGN_KEY;
        string server_url = LoginParams.LOGIN_ENDPOINTs[(int)LoginParams.PLATFORM, 1];
        if (!string.IsNullOrEmpty(account_url))
        {
            server_url = account_url;
        }

        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Append(game_id);
        strBuilder.Append(GameMgr.Instance.LocalPlayerInfo.Name);
        strBuilder.Append(timestamp.ToString());
        strBuilder.Append(sign_key);

        // Signs with MD5 over game ID, name, timestamp and sign key concatenated in that order,
        // keeping the 28 characters that start at index 2 of the encoded digest.
        string sign = MD5Util.Encode(strBuilder.ToString()).Substring(2, 28);

        string url =
            string.Format(
                "{0}?game={1}&user={2}&pwd={3}&timestamp={4}&sign={5}",
                server_url, game_id, mName, mPassword, timestamp, sign);
        return url;
    }

    /// <summary>
    /// Builds the same signed query as GetURL, but posts it to the fixed registration endpoint.
    /// </summary>
    private string GetRegisterURL(string account_url)
    {
        string game_id = LoginParams.GAME_ID;
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string sign_key = LoginParams.SIGN_KEY;
        string server_url = LoginParams.LOGIN_ENDPOINTs[(int)LoginParams.PLATFORM, 1];
        if (!string.IsNullOrEmpty(account_url))
        {
            server_url = account_url;
        }

        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Append(game_id);
        strBuilder.Append(GameMgr.Instance.LocalPlayerInfo.Name);
        strBuilder.Append(timestamp.ToString());
        strBuilder.Append(sign_key);

        string sign = MD5Util.Encode(strBuilder.ToString()).Substring(2, 28);

        string url =
            string.Format(
                "{0}?game={1}&user={2}&pwd={3}&timestamp={4}&sign={5}",
                "http://login.example/openid/openid_regist", game_id, mName, mPassword, timestamp, sign);
        return url;
    }

    /// <summary>
    /// The WWW object is released on every path. A transport error clears the pending login and
    /// reports code 2 with the relogin message. Return code 1 fires the local login event, and any
    /// other code is logged and reported as code 3.
    /// </summary>
    private IEnumerator RegisterRequestToOSS(string account_url)
    {

        string url = GetRegisterURL(account_url);
        var www = new WWW(url);
        mbNetworkBroken = false;

        yield return www;

        if (www.error != null)
        {
            isLogining = false;
            mbNetworkBroken = true;
            object[] param = { 2, KeywordsMgr.T("MSG_NETWORK_RELOGIN")  };
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LostConnection, param));
        }
        else
        {
            JSONObject json = new JSONObject(www.text);
            int return_code = (int)json["return_code"].n;
            if (return_code == 1)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LocalLoginResultEvent, 0));

            }
            else
            {
                mbNetworkBroken = true;
                Log.e(string.Format("[ RegisterRequestToOSS ]:www error:{0}/{1}", www.error, return_code));
                object[] param = { 3, www.error };
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LostConnection, param));
            }
        }

        ConfigData.ReleaseWWW(www);
    }

    /// <summary>
    /// The pending-login flag is cleared here only on a transport error. On a response,
    /// OnLoginRequestToOSSCallBack clears it for both success and failure.
    /// </summary>
    private IEnumerator LoginRequestToOSS(string account_url) {

        string url = GetURL(account_url);
        var www = new WWW(url);
        mbNetworkBroken = false;

        Log.D("[ LoginRequestToOSS ]Begin Loading from URL:{0}...", account_url);

        yield return www;

        if(www.error != null) {
            isLogining = false;
            mbNetworkBroken = true;
            Log.e(string.Format("[ LoginRequestToOSS ]:www error:{0}.", www.error));
            object[] param = { 2, www.error };
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LostConnection, param));
        } else {
            JSONObject json = new JSONObject(www.text);
            OnLoginRequestToOSSCallBack(json);

        }
        ConfigData.ReleaseWWW(www);
    }

    /// <summary>
    /// Expects [_, [role, serverTime, _, _, mailInfo], account?, flag?]. A null or empty response
    /// is ignored. Element 2 replaces Name when it is not empty. Element 3 sets
    /// IsSubmitExaminServer when odd: 3 gives true, 4 gives false.
    /// </summary>
    [NoToLua]
    public void OnGameServerLogin(JSONObject response) {
        if(response == null || response.Count == 0) {
            return;
        }
        if(response.Count >= 3)
        {
            string userName = response[2].str;
            if(!string.IsNullOrEmpty(userName))
            {
                Name = userName;
            }
        }
        if (response.Count >= 4)
        {
            int examinServer = response[3].i;
            IsSubmitExaminServer = (examinServer % 2) == 1;
        }

        // Fields read without a null check must be present in the role object. The ones checked
        // for null are optional and keep their previous value when missing.
        JSONObject roleData = response[1][0];
        if(roleData["cid"] != null) {
            // Once the real cid is known, a tutorial-skip choice made before login is persisted
            // under the key for that cid.
            mCid = (int)roleData["cid"].n;
            if(mIsGetSkipState) {
                PlayerPrefs.SetInt("skipTutorial" + mCid, (mIsSkipTutorial == true) ? 1 : 0);
            }
        }
        // 2016.05.09 角色也会带上SID，用于客户端联机区分离线区
        if (roleData.HasField("sid") && roleData["sid"] != null)
        {
            // The numeric sid is turned into a string by concatenation. Example: 105 becomes
            // "105".
            mCurServerId = string.Empty + roleData["sid"].n;
        }
        if(roleData["extra_vip_exp"] != null) {
            mTotalVipExp = (SInt)(int)roleData["extra_vip_exp"].n;
        }
        // Most fields below are written directly, with no events. CurrentExp, Energy,
        // CurrentStamina and VIPLv go through their setters, and the gold and credit texts are
        // rebuilt by hand because their fields bypass the setters.
        mFirstPayState = (int)roleData["firstpay"].n; // 是否已首充
        mID = roleData["id"].n;
        mName = roleData["account"].str;
        SetCacheAccount();
        if(roleData.HasField("session")) {
            GameMgr.Instance.submitRoleLoginData(roleData["session"].Print(false));
            mSdkSession = roleData["session"].Print(false);
        }
        mNickName = roleData["nick_name"].str;
        // The level passes through ushort before becoming SInt.
        mLevel = (SInt)(int)(ushort)roleData["level"].n;
        CurrentExp = (int)roleData["exp"].n;
        mGold = (SInt)(int)roleData["golds"].n;
        SetShowGoldText();
        mCredit = (SInt)(int)roleData["credits"].n;
        SetShowCreditText();
        Energy = (int)roleData["energy"].n;
        CurrentStamina = (int)roleData["stamina"].n;
        // Wake dust comes from the "treasure_coin" key. The treasure-coin field itself is zeroed
        // below.
        mWakeDust = (SInt)(int)roleData["treasure_coin"].n;
        mMight = (SInt)(int)roleData["might"].n;
        mPortraitIconID = (int)roleData["head_id"].n;
        //10-13 旧的loginserver 没带上这一项
        if(roleData["friend_point"] != null) {
            mfriendPoint = (SInt)(int)roleData["friend_point"].n;
        }
        mPortraitFrameIconID = (int)roleData["head_icon_id"].n;
        // The setter runs its full refresh here. Because mGetGameServerLogin is still false, no
        // VIP-up page is opened and no levels are queued.
        VIPLv = (ushort)roleData["vip_level"].n;
        mArenaCoin = (SInt)(int)roleData["rank_coin"].n;
        mAlliCoin = (SInt)(int)roleData["alli_coin"].n;
        if(roleData["treasure_split_score1"] != null) {
            mTreasureLowCoin = (SInt)(int)roleData["treasure_split_score1"].n;
        }
        if(roleData["treasure_split_score2"] != null) {
            mTreasureHighCoin = (SInt)(int)roleData["treasure_split_score2"].n;
        }
        if (roleData["change_nickname_times"] != null){
            mChangeNameNum = (int)roleData["change_nickname_times"].n;
        }
        if (roleData["ship_coin"] != null) {
            mShipFame = (SInt)(int)roleData["ship_coin"].n;
        }
        
        // Zeroed on every login; SetBaseData fills it later.
        mTreasureCoin = (SInt)0;
        mExpeditionCoin = (SInt)(int)roleData["coin"].n;
        mTotalRecharge = (SInt)(int)roleData["total_pay"].n;
        // Both lists are replaced, so a relogin starts from the server's lists. A missing array
        // leaves an empty list.
        mVipBuyFlag = new List<int>();
        var vips = roleData["package_list"];
        for( int i = 0; vips != null && i < vips.Count; i++) {
            mVipBuyFlag.Add((int)vips[i].n);
        }
        mVipPayFlag = new List<int>();
        var extraCharges = roleData["extra_charge"];
        for (int i = 0; extraCharges != null && i < extraCharges.Count; i++) {
            mVipPayFlag.Add((int)extraCharges[i].n);
        }

        JSONObject allianceJo;
        // Alliance layout is [id, name, _, leaveTime]; the leave time is read only when more than
        // three elements exist. If the alliance is missing, the previous guild ID and name are
        // kept.
        if(roleData["alliance"] != null && roleData["alliance"].Count > 0) {
            allianceJo = roleData["alliance"];
            mGuildId = allianceJo[0].l;
            mGuildName = allianceJo[1].str;
            if(allianceJo.Count > 3) {
                mLeaveGuildTime = allianceJo[3].l;
            }
        }
        if(roleData["token"] != null)
        {
            mToken = roleData["token"].str;
        }
        if(roleData["register_time"] != null)
        {
            mRegisterTime = roleData["register_time"].l;
            Log.w(string.Format("##### 获取角色创建时间{0}", mRegisterTime));
        }
        // The server clock is set before TeamMgr.Load and the TodayDay stamp so that both use
        // synchronized time.
        long serverTime = response[1][1].n;
        TimeSync.SetServerTime(serverTime);

        TeamMgr.Load();

        // The new-mail flag is read from the fifth element when it exists: value 1 in the second
        // slot of its first entry.
        if(response[1].Count >= 5) {
            JSONObject resp3 = response[1][4];
            if(resp3.Count >= 1) {
                JSONObject msgs = resp3[0];
                if(msgs.Count >= 2) {
                    Mail.HasNewMail = msgs[1].n == 1;
                }
            }
        }

        TodayDay = TimeSync.LocalDateTime.Day;
        GameMgr.Instance.InitChatMgr();
        // Push handlers are registered only after the role data is in place, so early pushes find
        // the fields they update.
        RegisterRemoteMethods();
        // From here on VIP changes count as live level-ups in the VIPLv setter.
        mGetGameServerLogin = true;

        GameMgr.Instance.tpSDKUpdateRole("LoginServer", "");

        CheckRetention();
    }

    /// <summary>
    /// On the first login on this device, records the server time and reports a first-login event.
    /// On later logins, counts whole calendar days between the first login day and today. Days 1 to
    /// 6 are each reported once, guarded by "D-n" keys. The keys are not tied to an account, so
    /// they count per device.
    /// </summary>
    private void CheckRetention()
    {
        int now_ts = (int)TimeSync.ServerTimeSeconds;

        if (!PlayerPrefs.HasKey("first_login_ts"))
        {
            PlayerPrefs.SetInt("first_login_ts", now_ts);
            PlayerPrefs.Save();
            GameMgr.Instance.submitFreeGameData("FirstLoginServer", string.Empty);
        }
        else
        {
            int fist_login_ts = PlayerPrefs.GetInt("first_login_ts");
            DateTime fist_login_time = DateTimeUtil.fromUTP(fist_login_ts);
            DateTime now_time = TimeSync.ServerDateTime;

            // Both times are cut to midnight so that the difference counts calendar days. Example:
            // first login at 23:50 on day D and a login at 00:10 on D+1 give 1.
            fist_login_time = fist_login_time.Subtract(fist_login_time.TimeOfDay);
            now_time = now_time.Subtract(now_time.TimeOfDay);

            int days = (int)now_time.Subtract(fist_login_time).TotalDays;

            if (days > 0 && days < 7 && !PlayerPrefs.HasKey("D-" + days.ToString()))
            {
                PlayerPrefs.SetInt("D-" + days.ToString(), 1);
                PlayerPrefs.Save();

                GameMgr.Instance.submitFreeGameData("Retention", days.ToString());
            }
        }
    }


    /// <summary>
    /// 注册网络回调
    /// </summary>
    private void RegisterRemoteMethods() {
        // Maps server push names to the handlers below. It runs after game-server login and in
        // InitForOffline.
        GameMgr.Instance.rpc.AddRemoteMethod("version_changed", NotifySysConfigChanged);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_multicast", DispatchNotify);
        GameMgr.Instance.rpc.AddRemoteMethod("shipping_trade_sync_robbed", ShipTradeRobSync);
        GameMgr.Instance.rpc.AddRemoteMethod("shipping_trade_sync_ship_list_change", ShipTradeShipListSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_broadcast", BroadcastMsgSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_rank_info", NewDalmMsg);
        GameMgr.Instance.rpc.AddRemoteMethod("broadcast_GM_notice", BroadcastGMMsgSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_credits_current", SDKPayedSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_vip_level", ExtraVipExpSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_daily_quest_changed", TaskChangeSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_alliance_honor_task_status_changed", GuildTaskChangeSync);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_ship_list", SyncShipList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_stamina_status", SyncStaminaStatus);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_month_card_info", SyncMonthCardInfo);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_item_list", SyncItemList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_equip_list", SyncEquipList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_fellow_list", SyncFellowList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_treasure_list", SyncTreasureList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_team_list", SyncTeamList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_equip_quest_changed", SyncPartyDayActivity);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_7day_quest_changed", SyncThirdOrFourWeekActivity);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_sysconfig", SyncSysConfig);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_user_info_list", SyncSendUserInfoList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_month_card_info_xiaowo", SyncXiaoWoInfo);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_head_list", SyncHeadList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_illustrations_combination", SyncIllustrationsList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_send_family_portrait", SyncFamilyList);
        GameMgr.Instance.rpc.AddRemoteMethod("sync_gm_ban", SyncGmBan);
        // The relic-fight manager registers its own push handlers in the same step.
        RelicFightMgr.Instance.RegisterRemoteMethods();
    }
    #endregion

    #region method
    /// <summary>
    /// 离线数据初始化
    /// </summary>
    public void InitForOffline() {
        // Offline mode uses fixed IDs, a random nickname and zero currencies. VIPLv and
        // CurrentStamina still go through their setters, so their refreshes and events run.
        mCid = 101;
        mID = 10000001;
        mName = "offlineplayer";
        mPassword = "1";
        mNickName = RandNameData.GetRandName();
        mLevel = (SInt)1;
        CurrentExp = 0;
        mGold = (SInt)0;
        mCredit = (SInt)0;
        VIPLv = 1;
        mArenaCoin = (SInt)0;
        mAlliCoin = (SInt)0;
        mPortraitIconID = 1;
        mPortraitFrameIconID = 1;
        mWakeDust = (SInt)0;
        CurrentStamina = 60;
        mExpeditionCoin = (SInt)0;
        SetShowCreditText();
        SetShowGoldText();
        mEnergy = (SInt)0;
        // The energy text is built by hand as just the current amount, without the "/max" that
        // SyncShowEnergy adds.
        mShowEnergy = string.Format("{0}", mEnergy);
        SyncShowStamina();
        // The server clock is taken from the device's UTC time, since no server answers in this
        // mode.
        TimeSync.SetServerTime(DateTimeUtil.toUTP(System.DateTime.UtcNow));
        RegisterRemoteMethods();
    }

    public void RequestSyncServerData() {
        // No response callback is given for this call.
        GameMgr.Instance.rpc.XorCall("request_sync_data", null, null);
    }

    public void RequestExchargeAppStore(string plat_id, string extension) {
        Log.w("app_store_exchange:{0},{1}", plat_id, extension);

        GameMgr.Instance.rpc.XorCall("app_store_exchange", new object[] { plat_id, extension }, OnRequestExchargeAppStore);
    }

    //NOTICE:不一定是强制处理，不同证书情况下需要对接服务端流水
    private void OnRequestExchargeAppStore(JSONObject response) {
        // On result 0, response[1] is an extension JSON whose "order" value is split on '_'. The
        // fourth segment is parsed as a VIP charge ID. Example: "a_b_c_12_x" gives 12. A non-zero
        // result shows the server error.
        int result = (int)response[0].n;
        
        if (result == 0)
        {
            string extension = response[1].ToString();
            Log.w("extension:{0}", extension);
            try
            {
                var json = new JSONObject(extension);
                if (json != null && json.HasField("order"))
                {
                    string orderId = json.GetField("order").str;
                    string[] orderArray = orderId.Split('_');
                    if (orderArray.Length > 3)
                    {
                        int vipId = 0;
                        if (int.TryParse(orderArray[3], out vipId))
                        {
                            if (mVipPayFlag == null)
                            {
                                mVipPayFlag = new List<int>();
                            }
                            // The charge ID is recorded once; repeated receipts for the same ID
                            // add no duplicate.
                            if (!mVipPayFlag.Contains(vipId))
                            {
                                mVipPayFlag.Add(vipId);
                            }
                            var table = DataTableMgr.Instance.GetVipChargeTable(vipId);
                            if (table != null)
                            {

                                JSONObject param = new JSONObject();
                                param.AddField("price", table.Price.ToString());
                                param.AddField("currency", "CNY");
                                param.AddField("orderId", orderId);
                                GameMgr.Instance.updateRoleInfo(updateRoleDataType.ROLE_PAY, param.Print(false));

                            }
                        }
                    }
                }
            }catch{
                // Any parse failure is logged and swallowed, so the finish-order report below
                // still runs.
                Log.W("OnRequestExchargeAppStore orderJs error!");
            }
            // Runs for every successful exchange, whether or not the order could be parsed.
            GameMgr.Instance.updateRoleInfo(updateRoleDataType.ROLE_FINISH_ORDER, extension);
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    public void RequestExchargeAndroid(string param) {

        GameMgr.Instance.rpc.XorCall("exchange_android", param, OnRequestExchargeAndroid);
    }

    /// <summary>
    /// Only failures are handled; a success shows nothing here.
    /// </summary>
    private void OnRequestExchargeAndroid(JSONObject response) {
        int result = (int)response[0].n;
        if (result != 0){
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    private void SyncSendUserInfoList(JSONObject response) {
        int result = (int)response[0].n;
        // True only for the can-reward return code; any other code turns the flag off.
        bGotJack = result == (int)LoginReturnCode.LOGIN_RETURN_CODE_CAN_REWARD;
    }

    /// <summary>
    /// Checks the local config for updates and removes stale local tables, then refreshes the
    /// multi-version table folders.
    /// </summary>
    private void SyncSysConfig(JSONObject response) {
        // 检查localSyscfg是否有更新，并删除本地数据表
        ConfigData.Instance.UpdateServerCfgFromServer();
        // 是否需要更新SysTable多版本文件夹
        ConfigData.Instance.UpdateSystableFromServer(true);
    }
    private void SyncShipList(JSONObject response) {
        Ship.SyncShipList(response);
    }

    /// <summary>
    /// 同步精力状态
    /// </summary>
    /// <param name="response"></param>
    private void SyncStaminaStatus(JSONObject response) {
        // The push layout is [[_, staminaBuyCount, buyTime], goldBuyCount, energyBuyCount], the
        // same layout OnRequestStaminaStatus reads from response[1].
        var data = response;
        int stamina = (int)data[0][1].n;
        long staminaBuyTime = data[0][2].n;

        int gold = (int)data[1].n;
        mEnergyBuyCnt = (int)data[2].n;

        mStaminaBuyCnt = stamina;
        mGoldBuyCnt =  gold;
        mbStaminaStatusGot = true;
    }

    /// <summary>
    /// 同步月卡状态
    /// </summary>
    /// <param name="response"></param>
    private void SyncMonthCardInfo(JSONObject response) {
        var data = response;
        // The month-card object parses the response itself; the open event follows so the UI can
        // show the card.
        MonthCard.SetCardInfo(response);

        
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_OpenMonthCard, 0));
    }

    /// <summary>
    /// 同步小窝月卡信息
    /// </summary>
    /// <param name="response"></param>
    private void SyncXiaoWoInfo(JSONObject response)
    {
        // 更新数据
        LianTongPackage.SetPackageInfo(response);
        

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.EGameEvent_OpenLiantongPackageCard, 0));

    }

    /// <summary>
    /// 同步道具列表
    /// </summary>
    private void SyncItemList(JSONObject response) {
        // The flag is set before CheckSyncDataReady runs, so this list counts toward readiness at
        // once. The equip, fellow, treasure and team handlers follow the same order.
        mSyncItemList = true;
        Inventory.SyncItemList(response);
        CheckSyncDataReady();
    }

    /// <summary>
    /// 同步头像列表
    /// </summary>
    private void SyncHeadList(JSONObject response) {
        // Replaces the head list completely. This flag is not part of DataReady.
        mHeadList = new List<int>();
        var head = response;
        for(int i = 0; i < head.Count; i++) {
            mHeadList.Add(head[i].i);
        }
        mSyncHeadList = true;
    }
    /// <summary>
    /// 同步装备物列表
    /// </summary>
    private void SyncEquipList(JSONObject response) {
        mSyncEquipItemList = true;
        Equip.SyncEquipItemList(response);
        CheckSyncDataReady();
    }

    /// <summary>
    /// 同步武将列表
    /// </summary>
    private void SyncFellowList(JSONObject response) {
        mSyncFellowList = true;
        FellowInventory.SyncFellowList(response);
        CheckSyncDataReady();
    }

    /// <summary>
    /// 同步宝石物列表
    /// </summary>
    private void SyncTreasureList(JSONObject response) {
        mSyncGemList = true;
        GemMgr.SyncGemInfo(response);
        CheckSyncDataReady();
    }

    /// <summary>
    /// 同步队伍列表
    /// </summary>
    private void SyncTeamList(JSONObject response) {
        mSyncTeamList = true;
        FightTeamData.SyncTeamInfo(response);
        CheckSyncDataReady();
    }

    private void SyncPartyDayActivity(JSONObject response)
    {
        Log.D("SyncPartyDayActivity");
        // Marks the party-day tasks as changed before handing the data over.
        mIsChangePartyDayTaskState = true;
        PartyDayActivityData.Instance.OnUpdateData(response);
    }

    /// <summary>
    /// The third-week window is tried first, so when both windows cover now, only the third week is
    /// updated. A window covers [start, end). If neither covers now, the push is dropped.
    /// </summary>
    private void SyncThirdOrFourWeekActivity(JSONObject response)
    {
        //优先处理第三周
        if (ThirdWeekActivityData.CalculationEndTime > TimeSync.LocalDateTime && ThirdWeekActivityData.CalculationStartTime <= TimeSync.LocalDateTime)
        {
            mIsChangeThirdWeekTaskState = true;
            ThirdWeekActivityData.OnUpdateData(response);
        }
        else if (FourthWeekActivityData.CalculationEndTime > TimeSync.LocalDateTime && FourthWeekActivityData.CalculationStartTime <= TimeSync.LocalDateTime)
        {
            mIsChangeFourthWeekTaskState = true;
            FourthWeekActivityData.OnUpdateData(response);
        }
    }

    /// <summary>
    /// 与后台通信，发现玩家可能是外挂所有程序强制退出
    /// </summary>
    /// <param name="response"></param>
    private void SyncGmBan(JSONObject response)
    {
        // Acts only on exactly three elements and only on the Revision action. A ban level above 2
        // shows the exit dialog, 1 or 2 the return-to-map dialog, and 0 or less nothing.
        if (response == null || response.Count != 3)
        {
            return;
        }
        int actionIndex = (int)response[0].n;
        int banLevel = (int)response[1].n;
        if (actionIndex != (int)ECheatType.Revision)
        {
            return;
        }
        else
        {
            if (banLevel > 2)
                UIManager.Instance.MessageDialog(KeywordsMgr.T("ADVENTURE_SHOW_BAN_LEVEL_3"), KeywordsMgr.T("ADVENTURE_SHOW_EXIT_GAME"), (btn) => { OnClickExitGame(btn); },true);
            else if (banLevel > 0)
                UIManager.Instance.MessageDialog(KeywordsMgr.T("ADVENTURE_SHOW_BAN_LEVEL_1"), KeywordsMgr.T("BTN_OK"), (btn) => { OnClickReturnToMap(btn); },true);
        }
    }

    /// <summary>
    /// Replaces the illustration list and sets its flag. Only the item, equip, fellow, treasure and
    /// team handlers call CheckSyncDataReady, so this flag takes effect at the next of those calls.
    /// </summary>
    private void SyncIllustrationsList(JSONObject response) {
        mIllustrationsList = new List<int>();
        var illustrations = response;
        Log.d("SyncIllustrationsList" + response);
        for(int i = 0; i < illustrations.Count; i++) {
            mIllustrationsList.Add(illustrations[i].i);
        }
        mSyncIllustrationsList = true;
    }

    /// <summary>
    /// Same handling as the illustration list, for the family list; it also waits for another
    /// handler's readiness check.
    /// </summary>
    private void SyncFamilyList(JSONObject response) {
        mFamilyList = new List<int>();
        var family = response;
        Log.d("SyncFamilyList" + response);
        for(int i = 0; i < family.Count; i++) {
            mFamilyList.Add(family[i].i);
        }
        mSyncFamilyList = true;
    }

    /// <summary>
    /// Only button code 0 returns to the map; other codes close the dialog and nothing else
    /// happens.
    /// </summary>
    private void OnClickReturnToMap(int btnCode) {
        if (btnCode == 0)
            TranscriptTool.Instance.ReturnToMainCityOrWorldMap(0, null);
    }

    private void OnClickExitGame(int btnCode) {
        if (btnCode == 0)
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ExitGame, 0));
    }

    /// <summary>
    /// 战前需要的信息是否准备完毕
    /// </summary>
    private void CheckSyncDataReady() {
        // Runs its body once per session. mDataReady latches the first time all flags agree, and
        // InitDataState sets it back. The event fires first, then the task, party-day and optional
        // week-activity requests go out.
        if(!mDataReady && DataReady) {
            mDataReady = true;
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_DataReadyStateChanged, 0));
            TaskMgr.Instance.RequestTaskList();
            PartyDayActivityData.Instance.RequestQuestStatus(null);
            // Both week checks return false as written, so these two requests are not sent.
            if (CheckThirdWeekActivated)
            {
                ThirdWeekActivityData.RequestQuestStatus(null);
            }
            if (CheckFourthWeekActivated)
            {
                FourthWeekActivityData.RequestQuestStatus(null);
            }
            AutoEquipAllFellows();
            BookAdd.UpdateLocalPlayerEquipBookAttr();
            GameMgr.Instance.submitFreeGameData("enter_game", string.Empty);
        }
    }

    /// <summary>
    /// Groups equipment by wearer into arrays of EES_Max slots, with slot EquipSeq - 1 because
    /// EquipSeq is 1-based. A later item in the same slot replaces an earlier one. Groups whose
    /// wearer GetFellow cannot find are skipped.
    /// </summary>
    private void AutoEquipAllFellows() {
        Dictionary<int, EquipItemNew[]> cachedMgr = new Dictionary<int, EquipItemNew[]>();
        foreach(var ei in Equip.AllEquipItem) {
            int fellowId = ei.WearFellow;
            if(!cachedMgr.ContainsKey(fellowId)) {
                cachedMgr[fellowId] = new EquipItemNew[(int)EEquipSeq.EES_Max];
            }
            cachedMgr[fellowId][ei.EquipSeq - 1] = ei;
        }

        foreach(var kvp in cachedMgr) {
            PlayerActor fellow = FellowInventory.GetFellow(kvp.Key);
            if(fellow != null) {
                fellow.WearEquip(kvp.Value);
            }
        }
    }
    #endregion


    #region callback
    // 获取额外VIP经验
    private void ExtraVipExpSync(JSONObject response) {
        // Expects [result, [vipLevel]] and applies the level through the VIPLv setter only on
        // result 0.
        Log.d("ExtraVipExpSync" + response.Print(false));
        int result = (int)response[0].n;
        var data = response[1];
        if(result == 0) {
            VIPLv = (ushort)data[0].n;
        }
    }

    /// <summary>
    /// 客户端刚通过版本号的请求告诉客户端要更新本地配置
    /// 但是只是更改本地表的名字
    /// 所以还需要进入游戏重新初始化数据源的时候 
    /// 访问当前存在的数据表并干掉服务器上没有的数据表
    /// </summary>
    private void NotifySysConfigChanged(JSONObject response) {
        // Reloads only the config data that differs from what is loaded.
        DataMgr.Instance.LoadDiffConfigData();
    }

    // SDK充值后调用
    private void SDKPayedSync(JSONObject response) {
        // Data is [credit, vipLevel, totalPay]. Each result fires the VIP-paid event with that
        // result. On success, credit, VIP level, recharge totals and first-pay state are updated,
        // and the credit gained is shown.
        int result = (int)response[0].n;
        var data = response[1];

        if(result == 0) {
            //通过弹出框弹出达到充值显示的功能
            LocalPlayerInfoData localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
            // The old credit is kept to compute the gain shown in the popup below.
            int originalCredit = localPlayerInfo.Credit;
            localPlayerInfo.Credit = (int)data[0].n;
            int newVipLevel = (ushort)data[1].n;
            // Reports a VIP-up only when the level rises.
            if(newVipLevel > VIPLv) {
                GameMgr.Instance.submitFreeGameData("vip_up", newVipLevel.ToString());
            }
            localPlayerInfo.VIPLv = (ushort)data[1].n;

            // The delta is taken before TotalRecharge is overwritten. Example: stored 300 and new
            // 360 give 60. On the same day it is added to TodayRecharge, so 100 becomes 160. On a
            // new day TodayRecharge is reset to 60 and the charity event fires.
            int update = (int)data[2].n - (int)localPlayerInfo.TotalRecharge;
            //新的一天需要清空筹充数量
            if(mTodayDay !=  TimeSync.LocalDateTime.Day) {
                localPlayerInfo.TodayRecharge = update;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_CharityPay, 0));
            } else {
                localPlayerInfo.TodayRecharge += update;
            }
            // The setter fires the limited-purchase refresh event.
            localPlayerInfo.TotalRecharge = (SInt)(int)data[2].n;
            if(GameMgr.Instance.LocalPlayerInfo.FirstPayState == 0) {
                GameMgr.Instance.LocalPlayerInfo.FirstPayState = 1;
            }
            // The popup appears only for a positive credit gain; a payment that only moves VIP or
            // totals shows none.
            VirtualItem virtualItem = VirtualItem.Creator(2);
            virtualItem.Count = localPlayerInfo.Credit - originalCredit;
            if(virtualItem.Count > 0) {
                UIMessage.Instance.MessagePopUp(KeywordsMgr.T("MSG_SHOP_BUY_SUCCESS"), virtualItem, 1f);
            }
        } else {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_VIP_RECHARGE_FAIL"));
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.EGameEvent_VIPPayed, result));
    }

    /// <summary>
    /// 玩家正在联盟战战斗，不接受而外的东西
    /// </summary>
    public bool GuildBattleFighting
    {
        get{
            return mGuildBattleFighting;
        }
    }
    /// <summary>
    /// Clears the guild-battle fighting flag, which GuildBattleFighting reports.
    /// </summary>
    public void ReSetGuildBattleState() {
        mGuildBattleFighting = false;
    }

    private bool mGuildBattleFighting = false;
    /// <summary>
    /// 免登录的透传处理
    /// </summary>
    private void DispatchNotify(JSONObject response) {
        //将所有透传信息进行转化，发出通知。界面上根据通知刷新
        Log.d("dispatch:" + response.Print(false));
        // The layout is [eventType, data]. Types 10 to 22, except 13, 14, 17 and 21, go to the
        // guild-battle data. TaskNotActiveLevel (10) serves as the lower bound. All other types go
        // to the switch below.
        int eventType = (int)response[0].n;
        //前端透传协议处理
        if(eventType >= LocalPlayerInfoData.TaskNotActiveLevel && eventType <= 22 && eventType !=  17 && eventType != 13 && eventType != 14 && eventType != 21) {
            GuildBattleData.DealServerMessage(eventType, response[1]);
        }
        //前端通知逻辑处理
        else {
            JSONObject data = response[1];
            switch(eventType) {
                case 0: //多登通知
                    // Case 0 shows a top-most dialog; closing it goes offline and relogs via
                    // CloseApplication.
                    UIManager.Instance.MessageMostTopDialog(KeywordsMgr.T("MSG_DISPATCH_ANOTHER_LOGIN"), KeywordsMgr.T("BTN_OK"),
                        CloseApplication, false);

                    UIManager.Instance.IsNetworkWarningPopup = true;
                    break;
                case 1: //用户升级通知
                    {
                        // Case 1 data is [oldLevel, newLevel, oldStamina, newStamina, items].
                        JSONObject changeData = new JSONObject();
                        changeData.AddField("oldlevel", (int)data[0].n);
                        changeData.AddField("newlevel", (int)data[1].n);
                        changeData.AddField("oldstamina", (int)data[2].n);
                        changeData.AddField("newstamina", (int)data[3].n);
                        JSONObject items = data[4];
                        // Level is stepped down and back up so UnlockBook can be read one level
                        // lower and at the current level. Each step runs the full Level setter
                        // with its table lookups and events.
                        Level -= 1;
                        bool oldState = UnlockBook;
                        Level += 1;
                        bool newState = UnlockBook;
                        int fightPowerChanged = 0;
                        // When the book has just unlocked, fight power is marked dirty and read
                        // again so the snapshot includes the book.
                        if(!oldState && newState) {
                            FightPowerDirty = true;
                            fightPowerChanged = FightPower;
                        }

                        Log.d("before:{0},after:{1},fightPower:{2}", oldState, newState, fightPowerChanged);
                        List<VirtualItem> items2 = new List<VirtualItem>();
                        for(int i = 0; i < items.Count; i++) {
                            int sortId = (int)items[i][0].n;
                            int id = (int)items[i][1].n;
                            int quantity = (int)items[i][2].n;

                            // Each reward entry is [sortId, id, quantity], and the quantity is
                            // added to what the inventory already holds. Example: 5 rewarded with
                            // 20 held gives a VirtualItem of 25.
                            quantity += Inventory.GetItemQuantity(id);
                            VirtualItem virtualItem = VirtualItem.Creator(id, sortId, quantity);
                            UIUtility.ReceiveReward(virtualItem);
                        }
                        changeData.AddField("items", items);
                        changeData.AddField("overlap", true);
                        // During battle the level-up data goes out as an event; otherwise the
                        // level-up page opens at once.
                        if(UIManager.Instance.CurrentPage != null && UIManager.Instance.CurrentPage.PageID == (int)PageType.PAGE_TYPE_BATTLE) {
                            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_RoleLevelUp, changeData));
                        } else {
                            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PLAYER_LEVEL_UP, changeData);
                        }
                    }
                    break;
                case 2: //新邮件
                    {
                        // Case 2: with the main screen present a popup shows now; otherwise
                        // HasUnNoticedNewMail keeps the notice for later. The mail flag and event
                        // are set either way.
                        GameObject mainScreen = GameObject.Find("GameUIRoot/UIMainScreen");
                        if(mainScreen != null) {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DISPATCH_NEW_MAIL"));
                        } else {
                            HasUnNoticedNewMail = true;
                        }
                        Mail.HasNewMail = true;
                        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.EGameEvent_MailStatusChanged, 0));
                    }
                    break;
                case 3: //联盟申请、加入、离开等
                    {
                        // Case 3 data is one number from 1 to 6.
                        GameObject mainScreen = GameObject.Find("GameUIRoot/UIMainScreen");
                        GameObject shipTradePage = GameObject.Find("GameUIRoot/UIShipTradePage");
                        GameObject shipSeaTradePage = GameObject.Find("GameUIRoot/UIShipTradeSeaPage");
                        bool bNotice = false;
                        // A notice is deferred when the main screen is missing, or when a
                        // ship-trade page covers it.
                        if(mainScreen == null ||
                            (mainScreen != null && (shipTradePage != null || shipSeaTradePage != null)))
                        {
                            bNotice = true;
                        }

                        // Code 1 is a join request: the popup shows, the current guild item gets a
                        // request flag, and the member check event fires.
                        if((int)data.n == 1) {
                            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DISPATCH_ASK_JOIN_GUILD"));
                            if(GuildMgr.CurGuildItem != null) {
                                GuildMgr.CurGuildItem.HasJoinRequest = true;
                            }
                            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GuildMemberCheck, 0));
                        } else if((int)data.n == 2) {
                            // Code 2 is a kick. mGuildInfoIndex 2 outranks codes 3 and 4, so a
                            // later position change or join approval does not replace this
                            // deferred text. The deferred text is stored only while a battle is
                            // running; outside battle the popup shows at once.
                            if (bNotice)
                            {
                                mGuildInfoIndex = 2;
                                if (BattleSystem.Instance != null)
                                HasUnNoticedGuildInfo = KeywordsMgr.T("MSG_DISPATCH_KICK_GUILD");
                            }
                            if (BattleSystem.Instance == null)
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DISPATCH_KICK_GUILD"));
                            }

                            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_KickEvent, 0));
                            GuildMgr.Clear();
                        } else if((int)data.n == 3) {
                            // Code 3 is a position change, deferred only if no kick is pending.
                            // Guild info is re-requested in battle and out of it, and the cached
                            // info is marked stale.
                            if(bNotice && mGuildInfoIndex != 2) {
                                mGuildInfoIndex = 3;
                                if (BattleSystem.Instance != null)
                                {
                                    HasUnNoticedGuildInfo = KeywordsMgr.T("MSG_DISPATCH_CHANGE_POSITION_GUILD");
                                    GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo();
                                }
                            }
                            if (BattleSystem.Instance == null)
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DISPATCH_CHANGE_POSITION_GUILD"));
                                GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo();
                            }
                            if(GuildMgr != null)
                            {
                                GuildMgr.HasGotGuildInfo = false;
                            }
                        } else if((int)data.n == 4) {
                            // Code 4 is a join approval; its deferred text is stored only when
                            // neither a kick nor a position change is pending.
                            if(bNotice && mGuildInfoIndex != 2 &&
                                mGuildInfoIndex != 3 && BattleSystem.Instance != null) {
                                HasUnNoticedGuildInfo = KeywordsMgr.T("MSG_DISPATCH_ALLOW_JOIN_GUILD");
                            }
                            if(BattleSystem.Instance == null)
                            {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_DISPATCH_ALLOW_JOIN_GUILD"));
                            }

                            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_AllowJoinGuild, 0));
                        } else if((int)data.n == 5 || (int)data.n == 6) {
                            // Codes 5 and 6 mark guild info stale and re-request it; only code 5
                            // shows the member-joined popup.
                            if(GuildMgr != null) {
                                GuildMgr.HasGotGuildInfo = false;
                            }
                            if((int)data.n == 5) {
                                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_MEMBER_JOIN"));
                            }
                            GameMgr.Instance.LocalPlayerInfo.GuildMgr.RequestGuildInfo();
                        }
                    }
                    break;
                // Types 4 and 5 are accepted and ignored.
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    // Type 6 turns on the temporary inventory indicator and refreshes the currency
                    // bar.
                    TempInventory.IsShowTempInventory = true;
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
                    break;
                case 7:
                    // Type 7 marks the guild building info stale so it is fetched again.
                    GuildItem guildItem = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem;
                    if(guildItem != null) {
                        guildItem.BuildingData.HasGotBuildingInfo = false;
                    }
                    break;
                case 8:
                    // Type 8 sets stamina through its setter, so guild vigour and the display
                    // follow.
                    CurrentStamina = (int)data[0].n;
                    break;
                case 17:
                    {
                        // Type 17 data is a plain string, shown as a popup.
                        UIManager.Instance.MessagePopUp(data.str);
                        break;
                    }
                case 21:
                    {
                        //初始化7天
                        if(mSevenDaysActivityData == null) {
                            // Type 21 data is [startTime, welfareBits, buyBitsArray]. The
                            // seven-day, third-week and fourth-week objects are created with the
                            // start time, or have it updated.
                            mSevenDaysActivityData = new SevenDaysActivityData(data[0].n);
                        } else {
                            mSevenDaysActivityData.StartTime = data[0].n;
                        }
                        //初始化第三周
                        if (mThirdWeekActivityData == null)
                        {
                            mThirdWeekActivityData = new ThirdWeekActivityData(data[0].n);
                        }
                        else
                        {
                            mThirdWeekActivityData.StartTime = data[0].n;
                        }
                        //初始化第四周
                        if (mFourthWeekActivityData == null)
                        {
                            mFourthWeekActivityData = new FourthWeekActivityData(data[0].n);
                        }
                        else
                        {
                            mFourthWeekActivityData.StartTime = data[0].n;
                        }

                        //初始化PartyDay活动(跳脱派对)
                        PartyDayActivityData.Instance.Initialize(data[0].n);

                        //设置领取状态
                        int canResStatus = (int)data[1].n;
                        JSONObject canResStatusArray = data[2];
                        // Day i reads the bit worth 2^(i+1), from 128 for day 6 down to 2 for day
                        // 0; the bit worth 1 is not read. Example: 6 (binary 110) marks days 1 and
                        // 0 as received and the others as not.
                        int diviNum = 128;
                        for(int i = 6; i >= 0; --i) {
                            SevenDaysItem sevenDayInfo = mSevenDaysActivityData.SevenDayInfos[i];
                            if(canResStatus >= diviNum) {
                                sevenDayInfo.IsGetWelfare = true;
                                canResStatus = canResStatus - diviNum;
                            } else {
                                sevenDayInfo.IsGetWelfare = false;
                            }
                            diviNum = diviNum / 2;
                        }
                        //设置购买状态
                        for(int i = 0; i < canResStatusArray.Count; i++) {
                            // Each element is written in binary, and bit j, counted from the least
                            // significant end, sets HalfPriceItems[j].isBuy. Example: 5 ("101")
                            // marks items 0 and 2 bought and item 1 not.
                            string resultStr = Convert.ToString(canResStatusArray[i].i, 2);
                            char[] resultArray = resultStr.ToCharArray();
                            SevenDaysItem sevenDayInfo = mSevenDaysActivityData.SevenDayInfos[i];
                            // Only as many items as there are binary digits are updated; items
                            // beyond the highest set bit keep their previous state.
                            int n = Mathf.Min(resultArray.Length, sevenDayInfo.HalfPriceItems.Count);
                            for(int j = 0; j < n; ++j) {
                                sevenDayInfo.HalfPriceItems[j].isBuy = resultArray[resultArray.Length - 1 - j] == '1';
                            }
                        }
                        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_SevenDaysTaskChange, 0));
                        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_SevenDaysDialChange, 0));
                    }
                    break;

                // Types 23 to 27 forward the data unchanged in type-specific events.
                case 23:
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_BattleTaskFinish, (int)data[0].n));
                    break;
                case 24:
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_BangPaiZhanBaoMing, 0));
                    break;
                case 25:
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_BangPaiZhanRemainCount, data));
                    break;
                case 26:
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_BangPaiZhanZongFen, data));
                    break;
                case 27:
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_BangPaiZhanUpdateData, data));
                    break;
                case 28:    // 商船被抢掠通知
                    // Type 28 updates the robbed count only while a cross-server ship exists.
                    if(CrossServiceResourceMgr.CurrentShip != null) {
                        CrossServiceResourceMgr.CurrentShip.BeRobbedSuccessNum = data[0].i;
                        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ShipTradeSeaBeRobbedNum, 0));
                    }
                    break;
                case 30:
                    // Type 30 hands the data to the initial-equip reward processing.
                    RewardProcess.ProcessInitEquip(data);
                    break;
                default:
                    // Any other type, including 9, 13, 14 and 29, lands here. Only code 17 in
                    // data[0] acts: the server shutdown runs and data[1] is logged.
                    int code = (int)data[0].n;
                    if(code == 17) {
                        GameMgr.Instance.ShutDownServer();
                        Log.w(data[1].str);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// TaskFinishSync runs first in every case, so the finished-task tip is queued even while the
    /// resurrection page is open. While that page is open the task list is requested again instead.
    /// </summary>
    private void TaskChangeSync(JSONObject response) {
        TaskFinishSync(response);
        if(!UIManager.Instance.FindPage(UINameConstDefine.Battle_New_Resurrection_Page)) {
            if(response == null || response.Count == 0) {
                return;
            }
            JSONObject data = response;
            int count = 0;
            int count1 = 0;
            int count2 = 0;
            // Arrays 0 and 1 only count as changes. Array 2 holds seven-day task IDs, and only IDs
            // in ShowTaskIDs count. Reading SevenDaysData creates that object if needed.
            if(data[0].Count > 0) {
                count = data[0].Count;
            }

            if(data[1].Count > 0) {
                count1 = data[1].Count;
            }
            if(data[2].Count > 0) {
                for(int i = 0; i < data[2].Count; i++) {
                    int sevenDaysTaskId = (int)data[2][i].n;
                    if(SevenDaysData.ShowTaskIDs.Contains(sevenDaysTaskId)) {
                        count2++;
                    }
                }
            }
            mIsChangeTaskState = count + count1 > 0;
            mIsChangeSevenDayTaskState = count2 > 0;
            if(mIsChangeTaskState) {
                // The Lua refresh is best-effort; any exception from the Lua side is ignored.
                try {
                    var mainTable = LuaScriptMgr.Instance.GetLuaTable("MainCity.Instance");
                    LuaScriptMgr.Instance.CallLuaFunction("MainCity.RefreshWishInfo", mainTable);
                } catch { }
            }
        } else {
            TaskMgr.Instance.RequestTaskList();
        }
    }

    /// <summary>
    /// Only the first ID in array 1 is looked up. Its task-info row must exist. When its TaskType
    /// is not 9, its name goes into the tip queue that Update shows.
    /// </summary>
    private void TaskFinishSync(JSONObject response)
    {
        if (response == null || response.Count == 0)
        {
            return;
        }
        JSONObject data = response;
        int count = 0;
        int count1 = 0;
        int count2 = 0;
        if (data[0].Count > 0)
        {
            count = data[0].Count;
        }
        if (data[1].Count > 0)
        {
            count1 = data[1].Count;
            if (DataTableMgr.Instance.GetTaskInfoTable((int)(data[1][0].i)).TaskType != 9)
            {
                string name = DataTableMgr.Instance.GetTaskInfoTable((int)(data[1][0].i)).Name;
                JSONObject json = new JSONObject();
                json.AddField("missionName", name);
                TaskMgr.Instance.SetDailyTaskTipsList(name);
            }
        }
        if (data[2].Count > 0)
        {
            count2 = data[2].Count;
        }
    }

    /// <summary>
    /// 任务状态改变通知
    /// </summary>
    /// <param name="response"></param>
    private void GuildTaskChangeSync(JSONObject response) {
        // While the activity-hall task page is closed, flags are set for later. Type 1 marks
        // personal tasks, 2 guild tasks and anything else dungeon tasks. While the page is open an
        // event refreshes it directly.
        if(!UIManager.Instance.FindPage(UINameConstDefine.UIActivityHallTaskPage)) {
            if(response == null || response.Count < 2) {
                return;
            }
            if((int)response[0].n == 1) //个人任务刷新
            {
                IsChangeGuildPersonalTask = true;
            } else if((int)response[0].n == 2) {
                mIsChangeGuildTask = true;
            } else {
                mIsChangeGuildDungeonTask = true;
            }
        } else {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.EGameEvent_GuildTask_Change, 0));
        }
    }

    /// <summary>
    /// 商船被抢通知
    /// </summary>
    /// <param name="response"></param>
    private void ShipTradeRobSync(JSONObject response) {
        // The layout is [robTime, _, kind, attackerName, goods, defenderName], with goods as [_,
        // id, count] entries. mShipData is used directly, so the ship data must already exist.
        // Each attacker name is recorded once.
        var res = response;
        var tradeData = mShipData.ShipTrade;
        RobInfoData robGoods = new RobInfoData();
        robGoods.RobTime = res[0].n;
        robGoods.AttackName = res[3].str;
        robGoods.DefenseName = res[5].str;
        int type = 0;
        if(!tradeData.RobMePeopleNameList.Contains(robGoods.AttackName)) {
            tradeData.RobMePeopleNameList.Add(robGoods.AttackName);
        }
        // Kind 1 is stored as type 1 and any other value as type 2. Only type 1 deducts goods
        // below.
        if(((int)res[2].n) == 1) {
            type = 1;
        } else {
            type = 2;
        }
        List<ShipGoodsItem> robGoodsList = new List<ShipGoodsItem>();
        JSONObject robData = res[4];
        for(int i = 0; i < robData.Count; i++) {
            ShipGoodsItem shipGoodsItem = new ShipGoodsItem((int)robData[i][1].n);
            shipGoodsItem.Count = (int)robData[i][2].n;
            robGoodsList.Add(shipGoodsItem);
        }

        robGoods.RobGoods = robGoodsList;
        robGoods.Type = type;

        tradeData.RobEvent = robGoods;
        // The event goes into the last log group, so RobLogList must hold at least one group.
        tradeData.RobLogList[tradeData.RobLogList.Count - 1].Add(robGoods);
        if(type == 1) {
            // Only the first goods entry is deducted. ID 35 comes out of TempCoinCount. Any other
            // ID reduces the carried count and weight. Example: 10 goods of weight 3 robbed of 4
            // leave 6 and 12 less weight. The entry is removed at zero or below.
            if((int)robData[0][1].n == 35) {
                tradeData.TempCoinCount -= (int)robData[0][2].n;
            } else {
                ShipGoodsItem goods = tradeData.GetCurrentGoodsByID((int)robData[0][1].n);
                if(goods != null) {
                    goods.Count -= (int)robData[0][2].n;
                    tradeData.CurrentWeight -= goods.Weight * (int)robData[0][2].n;
                    if(goods.Count <= 0) {
                        tradeData.CurrentGoods.Remove(goods);
                    }
                }
            }
        }
        // The red-point state moves 0 to 1 and 2 to 3; other states stay as they are.
        if(tradeData.ShowRedPointIndex == 2) {
            tradeData.ShowRedPointIndex = 3;
        } else if(tradeData.ShowRedPointIndex == 0) {
            tradeData.ShowRedPointIndex = 1;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.EGameEvent_ShipTradeRobSync, 0));
    }

    /// <summary>
    /// 商船请求列表变化通知
    /// </summary>
    /// <param name="response"></param>
    private void ShipTradeShipListSync(JSONObject response) {
        // The layout is [eventType, data]. Type 0 adds a ship, type 1 updates every entry with the
        // same player cid, and type 2 removes matching entries. Other types are ignored.
        int eventType = (int)response[0].n;
        JSONObject data = response[1];
        var tradeData = mShipData.ShipTrade;
        switch(eventType) {
            case 0:
            // The ship record is [cid, shipId, shipLevel, goods, speed, enterTime, restRobTimes,
            // robbedByMe, isHelper, iconId, name, fighting, level, guildName]. Index 10 is read
            // through TaskNotActiveLevel.
            TradeShipItemData shipItem = new TradeShipItemData((int)data[1].n, (int)data[2].n, false);
            shipItem.PlayerCid = (int)data[0].n;
            List<VirtualItem> mightGoods = new List<VirtualItem>();
            JSONObject mightItems = data[3];
            for(int i = 0; i < mightItems.Count; i++) {
                VirtualItem virtualItem = VirtualItem.Creator((int)mightItems[i][0].n);
                virtualItem.Count = (int)mightItems[i][1].n;
                mightGoods.Add(virtualItem);
            }
            shipItem.MightGoods = mightGoods;
            shipItem.Speed = (int)data[4].n;
            shipItem.EnterTime = data[5].n;
            shipItem.RestBeRobTimes = (int)data[6].n;
            shipItem.BeBobByMeTimes = (int)data[7].n;
            shipItem.PlayerIsHelper = ((int)data[8].n == 1) ? true : false;
            shipItem.PlayerIconId = (int)data[9].n;
            shipItem.PlayerName = data[TaskNotActiveLevel].str;
            shipItem.PlayerFighting = (int)data[11].n;
            shipItem.PlayerLevel = (int)data[12].n;
            shipItem.PlayerGuildName = data[13].str;
            tradeData.ShipsInChannel.Add(shipItem);
            break;
            case 1:
            for(int i = 0; i < tradeData.ShipsInChannel.Count; i++) {
                TradeShipItemData itemData = tradeData.ShipsInChannel[i];
                if(itemData.PlayerCid == (int)data[0].n) {
                    itemData.ShipItemID = (int)data[1].n;
                    itemData.ShipLevel = (int)data[2].n;
                    List<VirtualItem> mightGoods2 = new List<VirtualItem>();
                    JSONObject mightItems2 = data[3];
                    for(int j = 0; j < mightItems2.Count; j++) {
                        VirtualItem virtualItem2 = VirtualItem.Creator((int)mightItems2[j][0].n);
                        virtualItem2.Count = (int)mightItems2[j][1].n;
                        mightGoods2.Add(virtualItem2);
                    }
                    itemData.MightGoods = mightGoods2;
                    itemData.Speed = (int)data[4].n;
                    itemData.EnterTime = data[5].n;
                    itemData.RestBeRobTimes = (int)data[6].n;
                    itemData.BeBobByMeTimes = (int)data[7].n;
                    itemData.PlayerIsHelper = ((int)data[8].n == 1) ? true : false;
                    itemData.PlayerIconId = (int)data[9].n;
                    itemData.PlayerName = data[TaskNotActiveLevel].str;
                    itemData.PlayerFighting = (int)data[11].n;
                    itemData.PlayerLevel = (int)data[12].n;
                    itemData.PlayerGuildName = data[13].str;
                }
            }
            break;
            case 2:
            for(int i = 0; i < tradeData.ShipsInChannel.Count; i++) {
                TradeShipItemData itemData = tradeData.ShipsInChannel[i];
                if(itemData.PlayerCid == (int)data[0].n) {
                    tradeData.ShipsInChannel.Remove(itemData);
                }
            }
            break;
        }
    }

    /// <summary>
    /// 显示GM系统通知
    /// </summary>
    /// <param name="response"></param>
    private void BroadcastGMMsgSync(JSONObject response) {
        // Empty or null notices are only logged and do not start the GM notice.
        if(response == null || response.Count == 0) {
            Log.d("GM公告为空！");
        } else {
            BroadMessageMgr.Instance.StartGMNotice(response);
        }
    }

    /// <summary>
    /// 显示走马灯系统通知
    /// </summary>
    /// <param name="response"></param>
    private void BroadcastMsgSync(JSONObject response) {
        // Same empty check as the GM notice, for the scrolling marquee.
        if(response == null || response.Count == 0) {
            Log.d("走马灯消息为空！");
        } else {
            BroadMessageMgr.Instance.StartNotice(response);
        }
    }

    /// <summary>
    /// 战报系统通知
    /// </summary>
    /// <param name="response"></param>
    private void NewDalmMsg(JSONObject response) {
        // Same empty check, for the battle-report cards.
        if(response == null || response.Count == 0) {
            Log.d("达尔玛消息为空！");
        } else {
            NewDalmCard.Instance.AddMsg(response);
        }
    }

    /// <summary>
    /// The dialog's button code is ignored; the connection goes offline and a relogin starts.
    /// </summary>
    private void CloseApplication(int res) {
        GameMgr.Instance.rpc.SetStateOffLine();
        GameMgr.Instance.ReLogin();
    }
    #endregion

    [NoToLua]
    public void OnDataMgrInit(CoreEvent e) {
        // Data 0 means the data tables loaded. The level-based maxima are then recomputed, and
        // PlayerPrefs switches are copied from UI switch rows. Any other value is logged as a
        // failure.
        if((int)e.Data == 0) {
            MaxExp = GetMaxExp((int)mLevel);
            MaxStamina = GetMaxStamina((int)mLevel);
            MaxEnergy = GetMaxEnergy((int)mLevel);
            // Rows 2, 3 and 8 each become a PlayerPrefs flag that is 1 only when the row exists
            // with Status 1, and 0 otherwise.
            UISwitchTable table = DataTableMgr.Instance.GetUISwitchTable(2);
            if(table != null && table.Status == 1) {
                PlayerPrefs.SetInt("AdTalkingdata", 1);
            } else {
                PlayerPrefs.SetInt("AdTalkingdata", 0);
            }
            table = DataTableMgr.Instance.GetUISwitchTable(3);
            if(table != null && table.Status == 1) {
                PlayerPrefs.SetInt("AppsFlyer", 1);
            } else {
                PlayerPrefs.SetInt("AppsFlyer", 0);
            }

            table = DataTableMgr.Instance.GetUISwitchTable(8);
            if(table != null && table.Status == 1) {
                PlayerPrefs.SetInt("Reyun", 1);
            } else {
                PlayerPrefs.SetInt("Reyun", 0);
            }
            // Row 6 drives SignFlag, which CheckSignActivated reads. A missing row counts as off.
            table = DataTableMgr.Instance.GetUISwitchTable(6);
            if(table != null && table.Status == 1) {
                Log.d("签到按钮时间上开启状态为：" + (SignIn.OpenData.Ticks < TimeSync.LocalDateTime.Ticks) + "配置上开启状态为：" + table.Status);
                PlayerPrefs.SetInt("SignFlag", 1);
            } else if(table != null && table.Status == 0) {
                Log.d("签到按钮时间上开启状态为：" + (SignIn.OpenData.Ticks < TimeSync.LocalDateTime.Ticks) + "配置上开启状态为:" + table.Status);
                PlayerPrefs.SetInt("SignFlag", 0);
            } else {
                Log.d("签到按钮时间上开启状态为：" + (SignIn.OpenData.Ticks < TimeSync.LocalDateTime.Ticks) + "配置上开启状态为没有配");
                PlayerPrefs.SetInt("SignFlag", 0);
            }
        } else {
            Log.e("DataMgr Initialisation failed");
        }
    }

    #region Equip
    /// <summary>
    /// This and the lookups below return 0 when the role-level table has no row for the level.
    /// </summary>
    public int GetEquipLevelMax(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        if(data == null) {
            return 0;
        }
        return data.EquipMaxLevel;
    }
    #endregion

    #region Exp
    public int GetMaxExp(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        if(data == null) {
            return 0;
        }
        return data.Exp;
    }
    #endregion

    #region Stamina
    public int GetMaxStamina(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        if(data == null) {
            return 0;
        }
        return data.Stamina;
    }
    #endregion

    public int GetMaxEnergy(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        if(data == null) {
            return 0;
        }
        return data.Energy;
    }

    public int GetMaxFellowLevel(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        if(data == null) {
            return 0;
        }
        return data.FellowLevel;
    }

    public int GetStaminaReword(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        if(data == null) {
            return 0;
        }
        return data.Reward;
    }

    public bool IsLevelMax(int level) {
        RoleLevelTable data = DataTableMgr.Instance.GetRoleLevelTable(level);
        // A missing row or an Exp of 0 both count as the top level.
        return (data == null || data.Exp == 0) ? true : false;
    }
    private int mHasSetMaxLevel = 0;
    private int mMaxLevel = 0;

    /// <summary>
    /// The row count of role_level is cached. Because 0 marks "not computed", an empty table is
    /// counted again on every read.
    /// </summary>
    public int MaxLevel {
        get {
            if(mMaxLevel == 0) {
                mMaxLevel = GetMaxLevel();
            }
            return mMaxLevel;
        }
    }

    public int GetMaxLevel() {
        int level = 0;
        var table = DataTableMgr.Instance.GetTableByName("role_level");
        level = table.Count;
        return level;
    }

    #region newnetwork
    private string mNoticeTitle = string.Empty;
    private string mNoticeContent = string.Empty;

    //
    //上传oss id 和 密码，获得session.
    //
    private void OnLoginRequestToOSSCallBack(JSONObject response) {
        // The result event fires first with the raw status. Status 1 stores the session. Both
        // branches then fire LostConnection with a code, where 0 means success, so listeners of
        // that event handle login success and failure alike.
        int status = (int)response["return_code"].n;
        Log.D("[OnLoginRequestToOSSCallBack]: {0} ", status);

        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_OSSLoginResult, status));

        if(status == 1) {
            isLogining = false;
            LoginOSSSuccess = true;
            GameMgr.Instance.LocalPlayerInfo.Session = response["sessionkey"].str;
            object[] param1 = { 0, null };
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LostConnection, param1));
        } else {
            isLogining = false;
            LoginOSSSuccess = false;
            int return_code = (int)response["return_code"].n; //获取的session丢失，也会出现这样的问题
            Log.d("return_code:" + return_code + "username error ");
            object[] param = { return_code, null };
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_LostConnection, param));
        }
    }

    public string NoticeTitle {
        get { return mNoticeTitle; }
    }

    public string NoticeContent
    {
        get
        {
            // Escaped sequences are turned back on every read, and the result is written to the
            // field. Example: a backslash followed by n becomes a newline, and "<\/" becomes "</".
            mNoticeContent = mNoticeContent.Replace("\\n", "\n");
            mNoticeContent = mNoticeContent.Replace("<\\/", "</");
            return mNoticeContent;
        }
    }


    /// <summary>
    /// 旧的（PHP）serverlist 接口函数
    /// </summary>
    /// <param name="index">1</param>
    /// <param name="openui">是否打开服务器列表</param>
    /// <returns></returns>
    public IEnumerator getServerList(int index, bool openui) {
        // Reuses the last server-list URL. The second overload stores that URL, so that overload
        // must have run once before this one.
        yield return GameMgr.Instance.StartCoroutine(getServerList(index, openui, mServerListUrl));
    }

    private string mServerListUrl = string.Empty;

    /// <summary>
    /// 新serverlist接口
    /// </summary>
    /// <param name="index"></param>
    /// <param name="openui"></param>
    /// <returns></returns>
    public IEnumerator getServerList(int index, bool openui, string servlist_url) {
        mServerListUrl = servlist_url;

        // A page already loaded reports success at once without a request.
        if(mAllServer.ContainsKey(index)) {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 0));
            yield break;
        }

        mServerListUrl = servlist_url; //shouldn't be removed; VERY IMPORTANT!
        // The parsed page is stored under mCurrentIndex when the response arrives, so only one
        // page request should be in flight at a time.
        mCurrentIndex = index;
        int rows = Constants.SERVER_ROWS_PER_PAGE;
        string version = Constants.GetVersionString();
        string partner_id = Constants.GetPartnerId();
        string sign_key = LoginParams.SIGN_KEY_SERVERLIST;
        string server_url = LoginParams.LOGIN_ENDPOINTs[(int)LoginParams.PLATFORM, 0];
        long ts = DateTimeUtil.toUTP(DateTime.Now);
        if(!string.IsNullOrEmpty(servlist_url)) {
            server_url = servlist_url;
        }
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Append(index.ToString());
        strBuilder.Append(rows.ToString());
        strBuilder.Append(version);
        strBuilder.Append(partner_id);
        strBuilder.Append(ts.ToString());
        strBuilder.Append(sign_key);

        // Signs with MD5 over index, rows, version, partner ID, timestamp and key, keeping 24
        // characters from index 3 of the encoded digest.
        string sign = MD5Util.Encode(strBuilder.ToString()).Substring(3, 24);
        string url =
            string.Format(
                "{0}server_list?current_page={1}&page_row={2}&version={3}&partner_id={4}&timestamp={5}&sign={6}", server_url,
                index, rows, version, partner_id, ts, sign);

        mbNetworkBroken = false;

        Log.d("Loading from URL:{0}...", url);

        var www = new WWW(url);
        yield return www;
        // A transport error reports code 1; a response of any kind goes to ParseServerList, which
        // reports its own codes.
        if(www.error != null) {
            mbNetworkBroken = true;
            Log.w("[ getServerList ]:www error:{0}.", www.error);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 1));
        } else {
            ParseServerList(www.text);
        }
        ConfigData.ReleaseWWW(www);
    }

    public  IEnumerator getServerNotice(string url) {
   
        // Runs at most once per session; the flag is shared with NewGetServerNotice, so either
        // path blocks the other.
        if (bRequestedServerNotice) yield break;
        bRequestedServerNotice = true;

        string version = Constants.GetVersionString();
        string partner_id = Constants.GetPartnerId();
        string sign_key = LoginParams.SIGN_KEY_SERVERLIST;
        long ts = DateTimeUtil.toUTP(DateTime.Now);

        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Append(partner_id);
        strBuilder.Append(version);
        strBuilder.Append(ts.ToString());
        strBuilder.Append(sign_key);
        string sign = MD5Util.Encode(strBuilder.ToString()).Substring(3, 24);

        // A base URL without a trailing slash gets one before "server_notice".
        string real_url = string.Format("{0}server_notice?version_id={1}&partner_id={2}&timestamp={3}&sign={4}", (url.EndsWith("/") ? url : (url + "/")), version, partner_id, ts, sign);

        Log.d("Loading from URL:{0}...", real_url);

        var www = new WWW(real_url);
        yield return www;

        if(www.error != null) {
            Log.w("[ getServerNotice ]:www error:{0}.", www.error);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ServerNotice, 1));
        } else {
            ParseServerNotice(www.text);
        }
        ConfigData.ReleaseWWW(www);
    }

    /// <summary>
    /// Uses Name as it is, and column 2 of the endpoint table unless a URL is given. The signature
    /// covers account, version, partner ID, timestamp and key.
    /// </summary>
    public IEnumerator GetUserServer(string servlist_url) {
        string user_account = Name;
        string version = Constants.GetVersionString();
        string partnerid = Constants.GetPartnerId();
        long timestamp = DateTimeUtil.toUTP(DateTime.Now);
        string sign_key = LoginParams.SIGN_KEY_SERVERLIST;
        string server_url = LoginParams.LOGIN_ENDPOINTs[(int)LoginParams.PLATFORM, 2];
        if(!string.IsNullOrEmpty(servlist_url)) {
            server_url = servlist_url;
        }
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.Append(user_account);
        strBuilder.Append(version);
        strBuilder.Append(partnerid);
        strBuilder.Append(timestamp);
        strBuilder.Append(sign_key);
        string sign = MD5Util.Encode(strBuilder.ToString()).Substring(3, 24);

        string url = string.Format("{0}get_user_server?user_account={1}&version={2}&partner_id={3}&timestamp={4}&sign={5}",
            server_url, user_account, version, partnerid, timestamp, sign);

        mbNetworkBroken = false;
        Log.w("user server url:" + url);
        var www = new WWW(url);
        yield return www;
        if(www.error != null) {
            mbNetworkBroken = true;
            Log.E("[ GetUserServer ]:www error:{0}.", www.error);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetUserServer, 1));
        } else {
            ParseUserServer(www.text);
        }
        ConfigData.ReleaseWWW(www);
    }
    #endregion


    private void OnSyncNtpFail(CoreEvent e) {
        int syncNtpResult = (int)e.Data;
        // Code 2 is the gateway's time-check failure and is logged. Every code pops the
        // connection-lost dialog.
        if(syncNtpResult == 2) {
            Log.w("网关服务器校验时间失败");
        }
        GameMgr.Instance.PopConnectLostDlg(false);
    }

    /// <summary>
    /// Data 0 means auth succeeded. The queue is then drained in order, and each code goes to its
    /// request: 0 user and notice info, 1 server list, 2 user servers, 3 notice, 4 user info, 5
    /// version check, 6 recommended servers. Any other value reports a server-list failure and
    /// leaves the queue for the next successful auth.
    /// </summary>
    private void OnCheckAuth(CoreEvent e) {
        int type = (int)e.Data;

        if(type == 0) {
            curRequestType = -1;
            while(lorlerenRequestList.Count > 0) {
                curRequestType = lorlerenRequestList[0];
                lorlerenRequestList.RemoveAt(0);

                if(curRequestType == 0) {
                    NewGetServerUserNoticeInfo();
                } else if(curRequestType == 1) {
                    // Replays with mCurrentIndex, the page index that NewGetServerList stored
                    // before it queued the request.
                    NewGetServerList(mCurrentIndex);
                } else if(curRequestType == 2) {
                    NewGetUserServer();
                } else if(curRequestType == 3) {
                    NewGetServerNotice();
                } else if(curRequestType == 4) {
                    NewGetServerUserInfo();
                } else if(curRequestType == 5) {
                    NewRequestVersionChecking();
                } else if(curRequestType == 6) {
                    NewGetRecommendServer();
                }
                curRequestType = -1;
            }
        } else {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 1));
        }
    }

    /// <summary>
    /// While disconnected, the check is queued and a reconnect starts. Otherwise the response and
    /// failure listeners are added for this one check, and each handler removes them when it runs.
    /// </summary>
    public void NewRequestVersionChecking() {
        if(!LORLERENDataMgr.Instance.Connected) {
            curRequestType = 5;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }

        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingResp, OnVersionCheckingResponse);
        EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingFailed, OnVersionCheckingFailed);
        LORLERENDataMgr.Instance.RequestPackageUpdate();
    }

    /// <summary>
    /// Removes all three listeners so a failure at either step ends the check cleanly.
    /// </summary>
    private void OnVersionCheckingFailed(CoreEvent evt) {
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingResp, OnVersionCheckingResponse);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingFailed, OnVersionCheckingFailed);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenRequestPackageListResp, OnVersionCheckPackageListResp);
    }

    private void OnVersionCheckingResponse(CoreEvent evt) {
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingResp, OnVersionCheckingResponse);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingFailed, OnVersionCheckingFailed);

        // Data is [needsUpdate, message]. true asks for a resource update. false goes on to the
        // package-list comparison with new listeners.
        object[] checkRet = (object[])evt.Data;
        bool ret = (bool)checkRet[0];
        string msg = (string)checkRet[1];

        if(ret) {
            LORLERENDataMgr.Instance.Reset();
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_CONTENT_UPDATE"), KeywordsMgr.T("BTN_OK"), OnVersionCheckingDialogReturn, false);
        } else {
            EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenRequestPackageListResp, OnVersionCheckPackageListResp);
            EventMgr.Instance.AddEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingFailed, OnVersionCheckingFailed);
            LORLERENDataMgr.Instance.RequestPackageList();
        }
    }

    private void OnVersionCheckPackageListResp(CoreEvent evt) {
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenRequestPackageListResp, OnVersionCheckPackageListResp);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenVersionCheckingFailed, OnVersionCheckingFailed);

        // Data is [package, version]. TryParse leaves 0 when the version string is not numeric.
        object[] ret = (object[])evt.Data;
        string hotUpdatePackage = (string)ret[0];
        string ver = (string)ret[1];
        Int32 oldVer = 1;
        Int32.TryParse(ver, out oldVer);

        string assetVers = ChannelsConfig.VERSION_ASSETBUNDLE;
        // The local number is the last dot-separated part of the asset-bundle version. Example:
        // "1.2.37" gives 37. Only a server number above it, such as 38, shows the update dialog.
        string[] vers = assetVers.Split('.');
        Int32 newVer = 1;
        if(vers != null && vers.Length > 0) {
            Int32.TryParse(vers[vers.Length - 1], out newVer);
        }

        LORLERENDataMgr.Instance.Reset();

        if(oldVer > newVer) {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_CONTENT_UPDATE"), KeywordsMgr.T("BTN_OK"), OnVersionCheckingDialogReturn, false);
        }  
    }

    private void OnVersionCheckingDialogReturn(int btn) {
        GameMgr.Instance.ForceDoResUpdate();
    }

    #region OldServerControlItem

    public int OldServerCount
    {
        get { return m_oldServerIds.Count; }
    }

    /// <summary>
    /// Filled by doOldAccuntInfoInitialize. Old channels see the servers split by whether the
    /// account is listed in m_oldAccounts for that channel.
    /// </summary>
    private HashSet<int> m_oldServerIds = new HashSet<int>();
    private Dictionary<string, HashSet<string>> m_oldAccounts = new Dictionary<string, HashSet<string>>();
    private HashSet<string> m_oldChannels = new HashSet<string>();

    public bool isOldChannel
    {
        get
        {
            return m_oldChannels.Contains(GameMgr.Instance.GetChannelId());
        }
    }

    /// <summary>
    /// True only when the current channel is old and lists this account. The account is Name, or
    /// the cached account when Name is empty.
    /// </summary>
    public bool isOldAccount
    {
        get
        {
            string channel_account = Name;
            if (string.IsNullOrEmpty(channel_account))
            {
                channel_account = GetCacheAccount();
            }
            return m_oldChannels.Contains(GameMgr.Instance.GetChannelId()) && m_oldAccounts.ContainsKey(GameMgr.Instance.GetChannelId())&& m_oldAccounts[GameMgr.Instance.GetChannelId()].Contains(channel_account);
        }
    }

    public void InitOldAccountInfo()
    {
        //初始化旧账号信息
        GameMgr.Instance.StartCoroutine(doOldAccuntInfoInitialize());
    }

    /// <summary>
    /// Reloads the "hotservlist" bundle fresh. If its text asset is missing, the previous sets
    /// stay. The JSON holds oldServerIds (numbers), oldChannels (strings) and oldAccounts (an
    /// object mapping each channel to its account strings).
    /// </summary>
    public IEnumerator doOldAccuntInfoInitialize()
    {
        if (ResMgr.Instance.GetAssetBundle("hotservlist"))
        {
            ResMgr.Instance.ReleasePackage("hotservlist");
        }

        yield return ResMgr.Instance.LoadCommonAsset("hotservlist");
        TextAsset ta = ResMgr.Instance.LoadTextAsset("hotservlist", "oldServerList.bytes");
        if (ta != null)
        {
            m_oldServerIds = new HashSet<int>();
            m_oldAccounts = new Dictionary<string, HashSet<string>>();
            m_oldChannels = new HashSet<string>();

            JSONObject hots = new JSONObject(ta.text);
            if (hots.HasField("oldServerIds"))
            {
                JSONObject server_ids = hots["oldServerIds"];
                for (int j = 0; j < server_ids.Count; j++)
                {
                    m_oldServerIds.Add((int)server_ids[j].n);
                }
            }

            if (hots.HasField("oldChannels"))
            {
                JSONObject channels = hots["oldChannels"];
                for (int j = 0; j < channels.Count; j++)
                {
                    m_oldChannels.Add(channels[j].str);
                }
            }

            if (hots.HasField("oldAccounts"))
            {
                JSONObject accounts = hots["oldAccounts"];
                for (int j = 0; j < accounts.Count; j++)
                {
                    // Keys and values are read by position from the object's parallel key and
                    // value lists.
                    string key = accounts.keys[j];
                    JSONObject Json_acc = accounts.list[j];
                    HashSet<string> acc = new HashSet<string>();
                    for (int k = 0; k < Json_acc.Count; k++)
                    {
                        acc.Add(Json_acc[k].str);
                    }
                    m_oldAccounts.Add(key, acc);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// 请求用户信息，存放到playerInfo中
    /// </summary>
    public void NewGetServerUserInfo() {
        // Queues code 4 while disconnected. Once connected, it asks for page 1, the recommended
        // servers and the user's servers together.
        if(!LORLERENDataMgr.Instance.Connected) {
            curRequestType = 4;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }
        NewGetServerList(1);
        NewGetRecommendServer();
        NewGetUserServer();
    }

    /// <summary>
    /// 请求服务器，用户，公告信息存放到playerInfo中
    /// </summary>
    public void NewGetServerUserNoticeInfo() {
        if(!LORLERENDataMgr.Instance.Connected) {
            curRequestType = 0;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }

        NewGetServerList(1);
        NewGetUserServer();
        NewGetRecommendServer();

        // The notice is requested only when ShowNoticeToday allows it for this account.
        if(ShowNoticeToday) {
            NewGetServerNotice();
        }
    }

    /// <summary>
    /// Empties every server cache so the next requests fetch them again. mServerCount is left as it
    /// was.
    /// </summary>
    public void CleanServersData() {
        mAllServer.Clear();
        mAllUser.Clear();
        mRecommendServerIDList.Clear();
        mRecommendServerList.Clear();
    }

    public void NewGetServerList(int index) {
        // For an old channel whose account is not old, the page index is shifted past the
        // old-server pages. Example: 25 old servers at 10 rows per page adds 2.
        if (isOldChannel)
        {
            string channel_account = Name;
            if (string.IsNullOrEmpty(channel_account))
            {
                channel_account = GetCacheAccount();
            }
            HashSet<string> accounts = new HashSet<string>();
            if (m_oldAccounts.ContainsKey(GameMgr.Instance.GetChannelId()))
            {
                accounts = m_oldAccounts[GameMgr.Instance.GetChannelId()];
            }
            if (!accounts.Contains(channel_account))
            {
                index += (m_oldServerIds.Count / Constants.SERVER_ROWS_PER_PAGE);
            }
        }
        // A page already cached reports success at once, before any connection check.
        if (mAllServer.ContainsKey(index))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 0));
            return;
        }

        // Stored before the connection check so that a queued replay and the response parser both
        // see this index.
        mCurrentIndex = index;

        if (!LORLERENDataMgr.Instance.Connected)
        {
            curRequestType = 1;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }
        LORLERENDataMgr.Instance.RequestServerList(index);
    }

    /// <summary>
    /// Data is [code, content]; a non-zero code reports failure 1.
    /// </summary>
    private void OnNewGetServerList(CoreEvent e) {
        object[] qrt = (object[])e.Data;
        int ret = (int)qrt[0];
        if(ret != 0) {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 1));
        } else {
            string content = (string)qrt[1];
            ParseServerList(content);
        }
    }

    /// <summary>
    /// With return code 1, the page is built from server_info and stored only if its key is still
    /// free. Any code of 0 or less is logged and reported as 2. A missing code reports 1. Positive
    /// codes other than 1 report nothing. loadCache suppresses all events.
    /// </summary>
    private void ParseServerList(string content, bool loadCache = false)
    {
        Log.w("ParseServerList: {0}", content);

        var data = new JSONObject(content);
        if (data.HasField("return_code"))
        {
            if (data["return_code"].n == 1)
            {
                var si = data["server_info"];
                if (isOldChannel)
                {
                    string channel_account = Name;
                    if (string.IsNullOrEmpty(channel_account))
                    {
                        channel_account = GetCacheAccount();
                    }
                    HashSet<string> accounts = new HashSet<string>();
                    if (m_oldAccounts.ContainsKey(GameMgr.Instance.GetChannelId()))
                    {
                        accounts = m_oldAccounts[GameMgr.Instance.GetChannelId()];
                    }
                    // A non-old account on an old channel sees only non-old servers, and the total
                    // drops by the old-server count. Example: total_row 120 with 20 old gives 100.
                    // ServerID must be numeric for int.Parse.
                    if (!accounts.Contains(channel_account))
                    {
                        List<ServerData> serverList = new List<ServerData>();
                        for (int i = 0; i < si.Count; i++)
                        {
                            ServerData server = new ServerData(si[i]);

                            if (!m_oldServerIds.Contains(int.Parse(server.ServerID)))
                            {
                                serverList.Add(server);
                            }
                        }
                        if (!mAllServer.ContainsKey(mCurrentIndex))
                        {
                            mAllServer.Add(mCurrentIndex, serverList);
                        }
                        mServerCount = (int)data["total_row"].n - m_oldServerIds.Count;
                    }
                    else
                    {

						// An old account sees only the old servers, and the total is their count
						// whatever total_row says.
						mServerCount = m_oldServerIds.Count;

						List<ServerData> serverList = new List<ServerData>();
						for (int i = 0; i < si.Count; i++)
						{
							ServerData server = new ServerData(si[i]);

							if (m_oldServerIds.Contains(int.Parse(server.ServerID)))
							{
								serverList.Add(server);
							}
						}
						if (!mAllServer.ContainsKey(mCurrentIndex))
						{
							mAllServer.Add(mCurrentIndex, serverList);
						}
                    }
                }
                else
                {
                    List<ServerData> serverList = new List<ServerData>();
                    for (int i = 0; i < si.Count; i++)
                    {
                        ServerData server = new ServerData(si[i]);
                        serverList.Add(server);
                    }
                    if (!mAllServer.ContainsKey(mCurrentIndex))
                    {
                        mAllServer.Add(mCurrentIndex, serverList);
                    }
                    mServerCount = (int)data["total_row"].n;
                }
                if (!loadCache)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 0));
                }
            }
            else if (data["return_code"].n <= 0)
            {
                Log.E(data["return_msg"].str);
                if (!loadCache)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 2));
                }
            }
        }
        else
        {
            Log.w("return_code<0");
            if (!loadCache)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetServerList, 1));
            }
        }
    }

    public void NewGetRecommendServer() {
        if(!LORLERENDataMgr.Instance.Connected) {
            curRequestType = 6;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }
        LORLERENDataMgr.Instance.RequestRecommendServer();
    }
    private void OnRecommendServer(CoreEvent e) {
        object[] qrt = (object[])e.Data;
        int ret = (int)qrt[0];
        if(ret != 0) {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_Recommend_Server, 1));
        } else {
            string content = (string)qrt[1];
            ParseRecommendServerList(content);
        }
    }

    /// <summary>
    /// Follows the same old-channel filter as ParseServerList and keeps only servers flagged as
    /// recommended. It appends across calls, and the ID list drops duplicates.
    /// </summary>
    private void ParseRecommendServerList(string content, bool loadCache = false) {
        Log.w("ParseRecommendServerList: {0}", content);
        var data = new JSONObject(content);
        if(data.HasField("return_code")) {
            if(data["return_code"].n == 1) {
                var si = data["server_info"];
                if (isOldChannel)
                {
                    string channel_account = Name;
                    if (string.IsNullOrEmpty(channel_account))
                    {
                        channel_account = GetCacheAccount();
                    }
                    HashSet<string> accounts = new HashSet<string>();
                    if (m_oldAccounts.ContainsKey(GameMgr.Instance.GetChannelId()))
                    {
                        accounts = m_oldAccounts[GameMgr.Instance.GetChannelId()];
                    }
                    if (!accounts.Contains(channel_account))
                    {
                        for (int i = 0; i < si.Count; i++)
                        {
                            ServerData server = new ServerData(si[i]);
                            if (server.ServerRecommed && !mRecommendServerIDList.Contains(server.ServerID) && !m_oldServerIds.Contains(int.Parse(server.ServerID)))
                            {
                                mRecommendServerIDList.Add(server.ServerID);
                                mRecommendServerList.Add(server);
                            }
                        }
                    }
                    else
                    {
						for (int i = 0; i < si.Count; i++)
						{
							ServerData server = new ServerData(si[i]);
							if (server.ServerRecommed && !mRecommendServerIDList.Contains(server.ServerID) && m_oldServerIds.Contains(int.Parse(server.ServerID)))
							{
								mRecommendServerIDList.Add(server.ServerID);
								mRecommendServerList.Add(server);
							}
						}
                    }
                }
                else
                {
                    for (int i = 0; i < si.Count; i++)
                    {
                        ServerData server = new ServerData(si[i]);
                        if (server.ServerRecommed && !mRecommendServerIDList.Contains(server.ServerID))
                        {
                            mRecommendServerIDList.Add(server.ServerID);
                            mRecommendServerList.Add(server);
                        }
                    }
                }

                if(!loadCache) {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_Recommend_Server, 0));
                }
            } else if(data["return_code"].n <= 0) {
                Log.E(data["return_msg"].str);
                if(!loadCache) {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_Recommend_Server, 2));
                }
            }
        } else {
            Log.w("return_code<0");
            if(!loadCache) {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_Recommend_Server, 1));
            }
        }
    }

    public void NewGetUserServer() {
        if(!LORLERENDataMgr.Instance.Connected) {
            curRequestType = 2;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }
        string user_account = Name;
        // Falls back to the account cached at the last login when Name is empty, as it is before
        // login.
        if(user_account == null || user_account == string.Empty) {
            user_account = GetCacheAccount();
        }
        LORLERENDataMgr.Instance.RequestUserServer(user_account);
    }
    private void OnNewGetUserServer(CoreEvent e) {
        object[] qrt = (object[])e.Data;
        int ret = (int)qrt[0];
        if(ret != 0) {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetUserServer, 1));
        } else {
            string content = (string)qrt[1];
            ParseUserServer(content);
        }
    }

    private void ParseUserServer(string content, bool loadCache = false) {
        Log.w("ParseUserServer:{0}", content);

        var data = new JSONObject(content);
        if(data.HasField("return_code")) {
            if(data["return_code"].n == 1) {
                var si = data["server_info"];
                // Replaced on success only; failures keep the previous roles.
                mAllUser = new List<TeamData>();
                for(int i = 0; i < si.Count; i++) {
                    TeamData teamData = new TeamData(si[i]);
                    mAllUser.Add(teamData);
                }
                if(!loadCache) {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetUserServer, 0));
                }
            } else if(data["return_code"].n <= 0) {
                Log.E("[GetUserServer] get user server error! Error Message: {0}", data["return_msg"].str);
                if(!loadCache) {
                    EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetUserServer, 2));
                }
            }
        } else {
            if(!loadCache) {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GetUserServer, 1));
            }
        }

    }

    /// <summary>
    /// force skips the once-per-session guard and is kept for ParseServerNotice, so the notice
    /// shows even when ShowNoticeToday is false. That flag is cleared after one forced show.
    /// </summary>
    public void NewGetServerNotice(bool force)
    {
        bForceNextShowNotice = force;
        if (bRequestedServerNotice && !bForceNextShowNotice) return;

        if (!LORLERENDataMgr.Instance.Connected)
        {
            curRequestType = 3;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }
        bRequestedServerNotice = true;
        LORLERENDataMgr.Instance.RequestServerNotice();
    }

    private bool bRequestedServerNotice;
    private int mCurrentIndex = 0;
    private bool bForceNextShowNotice = false;

    public void NewGetServerNotice() {
        if (bRequestedServerNotice) return;

        if (!LORLERENDataMgr.Instance.Connected)
        {
            curRequestType = 3;
            lorlerenRequestList.Add(curRequestType);
            LORLERENDataMgr.Instance.Reconnect(Constants.GetVersionString());
            return;
        }
        bRequestedServerNotice = true;
        LORLERENDataMgr.Instance.RequestServerNotice();
    }
    private void OnNewGetServerNotice(CoreEvent e) {
        object[] qrt = (object[])e.Data;
        int ret = (int)qrt[0];
        if(ret != 0) {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ServerNotice, 1));
        } else {
            string content = (string)qrt[1];
            ParseServerNotice(content);
        }
    }

    /// <summary>
    /// A negative return code is logged. Otherwise there must be a non-empty server_notice array.
    /// Its first item's current_time is stored on GameMgr for ShowNoticeToday, and the event
    /// carries a new parse of the content.
    /// </summary>
    private void ParseServerNotice(string content) {
        var json = new JSONObject(content);
        if(json != null && json.HasField("return_code") && json["return_code"].i < 0) {
            Log.D("server notice error:{0}", json["return_msg"].str);
        } else if(json != null && json.HasField("server_notice") && json.GetField("server_notice").Count > 0) {
            GameMgr.Instance.OssNoticeServerTime = json.GetField("server_notice")[0].GetField("current_time").str;
            if (GameMgr.Instance.LocalPlayerInfo.ShowNoticeToday || bForceNextShowNotice)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_ServerNotice, new JSONObject(content)));
                if(bForceNextShowNotice)
                {
                    bForceNextShowNotice = false;
                }
            }
        } else {
            Debug.LogError("Server Notice Json Object Is Not Correct !!!");
        }
    }
    

    /// <summary>
    /// 请求精力状态
    /// </summary>
    public void RequestStaminaStatus() {
        // Has its own busy flag, separate from mbRequesting, so stamina checks do not block the
        // other requests.
        if(mbRequestingStaminaStatus) {
            return;
        }

        mbRequestingStaminaStatus = true;
        GameMgr.Instance.rpc.Call("stamina_status", null, OnRequestStaminaStatus);
    }

    /// <summary>
    /// 精力状态的回调
    /// </summary>
    /// <param name="response"></param>
    private void OnRequestStaminaStatus(JSONObject response) {
        // The flag is cleared before the result is checked, so a failed result still allows a
        // retry.
        mbRequestingStaminaStatus = false;

        int result = (int)response[0].n;
        if(result == 0) {
            var data = response[1];

            int stamina = (int)data[0][1].n;

            long staminaBuyTime = data[0][2].n;

            int gold = (int)data[1].n;
            mEnergyBuyCnt = (int)data[2].n;

            mStaminaBuyCnt = stamina;
            Log.d("mStaminaBuyCount" + stamina);
            mGoldBuyCnt = gold;
            mbStaminaStatusGot = true;
        }
    }

    /// <summary>
    /// 字符串参数的请求方法async,{"code":xxx}
    /// </summary>
    /// <param name="code"></param>
    public void RequestSendGiftCode(string code) {
        // Uses the shared busy flag; a second call before the callback is dropped silently.
        if(mbRequesting) {
            return;
        }
        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("gift_code_use", code, OnRequestSendGiftCode);
    }

    /// <summary>
    /// 处理空容器之类产生的错误信息
    /// </summary>
    /// <param name="response"></param>
    private void OnRequestSendGiftCode(JSONObject response) {
        mbRequesting = false;
        int result = (int)response[0].n;
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GiftInfo, result));
    }

    /// <summary>
    /// 修改昵称
    /// </summary>
    /// <param name="newName"></param>
    public void RequestChangeNickName(string newName) {
        if(mbRequesting) {
            return;
        }

        mbRequesting = true;
        // The requested name is kept until the callback, which applies it only on success.
        TargeName = newName;
        GameMgr.Instance.rpc.Call("change_nickname", new object[] { newName }, OnRequestChangeNickName);
    }

    private string TargeName = string.Empty;

    private void OnRequestChangeNickName(JSONObject response) {
        mbRequesting = false;
        int result = (int)response[0].n;
        if(result == 0) {
            // On success a numeric second element becomes the new credit balance, and the rename
            // counter goes up.
            if(response[1].type == JSONObject.Type.NUMBER || response[1].type == JSONObject.Type.LONG) {
                Credit = response[1].i;
            }
            NickName = TargeName;
            mChangeNameNum++;
            //E_T_LOG_ROLE_TYPE 角色事件类型 里面有改名的类型需要发送oss
            GameMgr.Instance.updateRoleInfo(updateRoleDataType.ROLE_CHANGE_NAME, string.Empty);
        } else if(result == (int)SendGiftReturnCode.SEND_GIFT__RETURN_CODE_ROLE_NAME_HAS_EXIST) {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_PLAYERINFO_REPEATED_NAME"));
        }
    }

    /// <summary>
    /// Success fires the nickname event with 0 and failure with the error code. NickName is not set
    /// here.
    /// </summary>
    public void RequestCreateNickName(string newName) {
        if(mbRequesting) {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.Call("create_nickname", new object[] { newName }, OnRequestCreateNickName);
    }

    private void OnRequestCreateNickName(JSONObject response) {
        mbRequesting = false;
        int result = (int)response[0].n;
        if(result == 0) {
            GameMgr.Instance.updateRoleInfo(updateRoleDataType.ROLE_CHANGE_NAME, string.Empty);
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_NickName, 0));
        } else {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_NickName, result));
        }
    }

    /// <summary>
    /// 更改头像
    /// </summary>
    private int NewPortraitId = 0;
    private int NewFrameId = 0;
    /// <summary>
    /// The chosen ID is kept and applied only when both the status and the inner result are 0.
    /// </summary>
    public void RequestChangeHeadId(int newId) {
        if(mbRequesting) {
            return;
        }

        mbRequesting = true;
        NewPortraitId = newId;
        GameMgr.Instance.rpc.Call("change_head_id", new object[] { newId }, OnRequestChangeHeadId);
    }

    private void OnRequestChangeHeadId(JSONObject response) {
        mbRequesting = false;
        int status = (int)response[0].n;
        if(status == 0) {
            int result = (int)response[1].n;
            if(result == 0) {
                mPortraitIconID = NewPortraitId;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }
    /// <summary>
    /// 修改头像框
    /// </summary>
    public void RequestChangeHeadFrame(int newFrame) {
        // Same two-level success check as the head change, applied to the portrait frame.
        if(mbRequesting) {
            return;
        }

        mbRequesting = true;
        NewFrameId = newFrame;
        GameMgr.Instance.rpc.Call("change_head_frame", new object[] { newFrame }, OnRequestChangeHeadFrame);
    }

    private void OnRequestChangeHeadFrame(JSONObject response) {
        mbRequesting = false;
        int status = (int)response[0].n;
        if(status == 0) {
            int result = (int)response[1].n;
            if(result == 0) {
                mPortraitFrameIconID = NewFrameId;
                EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_GoldChange, 0));
            }
        }
    }

    /// <summary>
    /// 请求上传武力值updateMigh
    /// {"might":xx}
    /// </summary>
    public void RequestUpdateFightPower() {
        // Uploads the current FightPower snapshot; the callback only clears the busy flag.
        if(mbRequesting) {
            return;
        }

        mbRequesting = true;
        if(GameMgr.Instance != null && GameMgr.Instance.rpc != null) {
            GameMgr.Instance.rpc.DesCall("update_might", new object[] { FightPower }, OnRequestUpdateFightPower);
        }
    }

    private void OnRequestUpdateFightPower(JSONObject response) {
        mbRequesting = false;
    }

    /// <summary>
    /// 请求上传武力值(明确的英雄)
    /// {"fellow_might_update":xx}
    /// </summary>
    [NoToLua]
    public void RequestUpdateChangedFellowPower(List<int[]> changedFellowPowerPairs) {
        // Each [fellowId, power] pair becomes a two-element object array. The call has no callback
        // and does not touch the busy flag.
        object[] gs = new object[changedFellowPowerPairs.Count];
        for(int i = 0; i < gs.Length; i++) {
            gs[i] = new object[] { changedFellowPowerPairs[i][0], changedFellowPowerPairs[i][1] };
        }
        GameMgr.Instance.rpc.XorCall("fellow_might_update", gs, null);
    }

    /// <summary>
    /// 作弊等级上传
    /// </summary>
    public void SendCheat(ECheatType type) {
        // The cheat type goes up as its integer value, with no callback.
        int t = (int)type;
        GameMgr.Instance.rpc.XorCall("addCheatList", t, null);
    }

    #region Dispose
    // 初始化DataMgr状态
    public void InitDataState() {
        // Resets per-session state for a relogin. Most feature objects are disposed and nulled, so
        // the lazy getters rebuild them. Unlike Dispose, it keeps the constructor's event
        // subscriptions.
        if(mEquip != null) {
            mEquip.Dispose();
            mEquip = null;
        }
        if(mInventory != null) {
            mInventory.Dispose();
            mInventory = null;
        }
        if(mTempInvetory != null) {
            mTempInvetory.Dispose();
            mTempInvetory = null;
        }
        if(mFellowInventory != null) {
            mFellowInventory.Dispose();
            mFellowInventory = null;
        }
        if(mMonthCardData != null) {
            mMonthCardData.Dispose();
            mMonthCardData = null;
        }
        if(mLianTongPackageData != null) {
            mLianTongPackageData.Dispose();
            mLianTongPackageData = null;
        }
        if(mFightTeamData != null) {
            mFightTeamData.Dispose();
            mFightTeamData = null;
        }
        if(mSignInMgr != null) {
            mSignInMgr.Dispose();
            mSignInMgr = null;
        }

        if(mLottery != null) {
            mLottery.Dispose();
            mLottery = null;
        }
        if (mActivityLottery != null) {
            mActivityLottery.Dispose();
            mActivityLottery = null;
        }
        if(mEquipLottery != null) {
            mEquipLottery.Dispose();
            mEquipLottery = null;
        }
        if(mShipData != null) {
            mShipData.Dispose();
            mShipData = null;
        }
        // Scene and adventure data are replaced at once with fresh objects instead of being
        // nulled.
        if(m_SceneData != null) {
            m_SceneData.Dispose();
            m_SceneData = new SceneData();
        }
        if(m_TheWorldOfAdventureData != null) {
            m_TheWorldOfAdventureData.Dispose();
            m_TheWorldOfAdventureData = new TheWorldOfAdventureData();
        }
        if(m_GuildData != null) {
            m_GuildData.Dispose();
            m_GuildData = null;
        }
        if(mGemMgr != null) {
            mGemMgr.Dispose();
            mGemMgr = null;
        }
        if(mSnatchData != null) {
            mSnatchData.Dispose();
            mSnatchData = null;
        }
        if(mShop != null) {
            mShop.Dispose();
            mShop = null;
        }
        if(mBook != null) {
            mBook.Dispose();
            mBook = null;
        }
        if(mThirdWeekActivityData != null) {
            mThirdWeekActivityData.Dispose();
            mThirdWeekActivityData = null;
        }
        if(mFourthWeekActivityData != null) {
            mFourthWeekActivityData.Dispose();
            mFourthWeekActivityData = null;
        }
        if(mSevenDaysActivityData != null) {
            mSevenDaysActivityData.Dispose();
            mSevenDaysActivityData = null;
        }
        if(mExpeditionData != null) {
            mExpeditionData.Dispose();
            mExpeditionData = null;
        }
        if(mCrossServiceResourceData != null) {
            mCrossServiceResourceData.Dispose();
            mCrossServiceResourceData = null;
        }
        // These four are dropped without Dispose, and their getters recreate them on next access.
        mExploreData = null;
        m_VipData = null;
        mMail = null;
        mFunctionOpen = null;
        TaskMgr.Instance.IsTaskListGot = false;
        if(RedPointMgr.Instance != null) {
            RedPointMgr.Instance.CleanData();
        }

        // Lua-side singletons are cleared together with the C# data so both sides start the next
        // session empty.
        CleanLuaState();

        mbRequesting = false;
        mbRequestingStaminaStatus = false;
        mSyncItemList = false;
        mSyncEquipItemList = false;
        mSyncFellowList = false;
        mSyncGemList = false;
        mSyncTeamList = false;
        // The jack-back target, the login flag and the readiness latch are reset so the next role
        // computes and reports them again.
        mJackBackTime = -1L;
        mGetGameServerLogin = false;
        mIsShowStaminaOverflow = false;
        mDataReady = false;
    }

    /// <summary>
    /// For each of three Lua singletons, the instance is fetched through its GetInstance function
    /// and passed to its cleanup function. A missing table is skipped. All click listeners are
    /// removed afterwards.
    /// </summary>
    private void CleanLuaState() {
        LuaTable areanLuaTbl = LuaScriptMgr.Instance.GetLuaTable("ArenaData");
        if(areanLuaTbl != null) {
            LuaFunction function = areanLuaTbl.RawGetFunc("GetInstance");
            LuaTable luaTable = (LuaTable)function.Call()[0];
            LuaScriptMgr.Instance.CallLuaFunction("ArenaData.CleanAreanData", luaTable);
        }

        LuaTable activityDataLuaTbl = LuaScriptMgr.Instance.GetLuaTable("ActivityData");
        if(activityDataLuaTbl != null) {
            LuaFunction function = activityDataLuaTbl.RawGetFunc("GetInstance");
            LuaTable luaTable = (LuaTable)function.Call()[0];
            LuaScriptMgr.Instance.CallLuaFunction("ActivityData.CleanData", luaTable);
        }

        LuaTable storyLuaTbl = LuaScriptMgr.Instance.GetLuaTable("StoryHistory");
        if(storyLuaTbl != null) {
            LuaFunction function = storyLuaTbl.RawGetFunc("GetInstance");
            LuaTable luaTable = (LuaTable)function.Call()[0];
            LuaScriptMgr.Instance.CallLuaFunction("StoryHistory.CleanData", luaTable);
        }

        EventMgr.Instance.RemoveAllListenerByType((int)ECompEventType.ECET_Click);
    }

    /// <summary>
    /// 释放对象，清理类属性
    /// </summary>
    public void Dispose() {
        // Removes the seven constructor subscriptions and then tears everything down. The battle
        // start/end manager is disposed but keeps its reference. The party-day singleton is
        // disposed too.
        if(mbDisposed) {
            return;
        }
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_DataInitialize, OnDataMgrInit);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenServerListResp, OnNewGetServerList);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenUserServerResp, OnNewGetUserServer);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenServerNoticeResp, OnNewGetServerNotice);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenRequestAuth, OnCheckAuth);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenSTClientLogin, OnSyncNtpFail);
        EventMgr.Instance.RemoveEventListener((int)EGameEvent.GameEvent_LorlerenRecommendServerResp, OnRecommendServer);

        CleanLuaState();

        if(mBattleStartEndMgr != null) {
            mBattleStartEndMgr.Dispose();
        }

        if(mGemMgr != null) {
            mGemMgr.Dispose();
            mGemMgr = null;
        }
        if(mEquip != null) {
            mEquip.Dispose();
            mEquip = null;
        }
        if(mInventory != null) {
            mInventory.Dispose();
            mInventory = null;
        }
        if(mTempInvetory != null) {
            mTempInvetory.Dispose();
            mTempInvetory = null;
        }
        if(mFellowInventory != null) {
            mFellowInventory.Dispose();
            mFellowInventory = null;
        }
        if(mFightTeamData != null) {
            mFightTeamData.Dispose();
            mFightTeamData = null;
        }
        if(mMonthCardData != null) {
            mMonthCardData.Dispose();
            mMonthCardData = null;
        }
        if(mLianTongPackageData != null) {
            mLianTongPackageData.Dispose();
            mLianTongPackageData = null;
        }

        if(mSignInMgr != null) {
            mSignInMgr.Dispose();
            mSignInMgr = null;
        }

        if(mSnatchData != null) {
            mSnatchData.Dispose();
            mSnatchData = null;
        }

        if(mLottery != null) {
            mLottery.Dispose();
            mLottery = null;
        }
        if (mActivityLottery != null) {
            mActivityLottery.Dispose();
            mActivityLottery = null;
        }
        if(mEquipLottery != null) {
            mEquipLottery.Dispose();
            mEquipLottery = null;
        }
        if(mShipData != null) {
            mShipData.Dispose();
            mShipData = null;
        }
        if(m_SceneData != null) {
            m_SceneData.Dispose();
            m_SceneData = null;
        }
        if(m_TheWorldOfAdventureData != null) {
            m_TheWorldOfAdventureData.Dispose();
            m_TheWorldOfAdventureData = null;
        }
        if(m_GuildData != null) {
            m_GuildData.Dispose();
            m_GuildData = null;
        }
        if(mShop != null) {
            mShop.Dispose();
            mShop = null;
        }
        if(mBook != null) {
            mBook.Dispose();
            mBook = null;
        }
        if(mThirdWeekActivityData != null) {
            mThirdWeekActivityData.Dispose();
            mThirdWeekActivityData = null;
        }
        if(mFourthWeekActivityData != null) {
            mFourthWeekActivityData.Dispose();
            mFourthWeekActivityData = null;
        }
        if(mSevenDaysActivityData != null) {
            mSevenDaysActivityData.Dispose();
            mSevenDaysActivityData = null;
        }
        if(mExpeditionData != null) {
            mExpeditionData.Dispose();
            mExpeditionData = null;
        }
        if(mCrossServiceResourceData != null) {
            mCrossServiceResourceData.Dispose();
            mCrossServiceResourceData = null;
        }

        PartyDayActivityData.Instance.Dispose();
        
        mbDisposed = true;
    }
    #endregion

    /// <summary>
    /// 同步显示精力
    /// </summary>
    private void SyncShowStamina() {
        // At MAX_STAMINA (10000) or above, the current value is wrapped in a red color tag.
        // Otherwise the text is plain "current/max". Example: 45 of 60 shows "45/60".
        if(CurrentStamina >= MAX_STAMINA) {
            mShowStamina = string.Format("<color={0}>{1}</color>", ColorInfo.red, CurrentStamina) + "/" + mMaxStamina;
        } else {
            mShowStamina = CurrentStamina + "/" + mMaxStamina;
        }
    }

    private void SyncShowEnergy() {
        mShowEnergy = mEnergy + "/" + mMaxEnergy;
    }

    /// <summary>
    /// Reads the field rather than the getter, so it returns empty instead of creating the fellow
    /// data.
    /// </summary>
    public string GetFellowMemberPrefabName(int fellowId) {
        if(mFellowInventory == null) {
            return string.Empty;
        }
        PlayerActor actor = mFellowInventory.GetFellow(fellowId);
        return actor == null ? string.Empty : actor.AvatarData.prefab;
    }

    /// <summary>
    /// 玩家是否已经加入联盟
    /// </summary>
    public bool HasJointedGuild {
        get { return GuildMgr.HasJoinedGuild(); }
    }

    private bool bGotJack = false;

    // 请求领取新春滚服
    public void RequestGetJack() {
        // Uses the shared busy flag. The callback processes rewards on result 0 and fires the
        // reward event with any result.
        if(mbRequesting) {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("get_reward_second_day", null, OnRequestGetJack);
    }

    private void OnRequestGetJack(JSONObject response) {
        int result = (int)response[0].n;

        if(result == 0) {
            JSONObject data = response[1];
            RewardProcess.ProcessJsonReward(data);
        }

        mbRequesting = false;
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)EGameEvent.GameEvent_JackReward, result));
    }

    #region OnceActive
    /// <summary>
    /// 一次性的获得首次打开新春滚服界面获得礼包
    /// </summary>
    /// <returns></returns>
    public bool HasOpenJackPage() {
        // One-time flags keyed by the user ID live in PlayerPrefs, so they survive restarts but
        // are separate per account.
        string key = "OpenJackPage_" + ID;
        return PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) > 0;
    }

    public void SetOpenJackPage() {
        string key = "OpenJackPage_" + ID;
        PlayerPrefs.SetInt(key, 1);
    }
    /// <summary>
    /// 第一次打开血战
    /// </summary>
    /// <returns></returns>
    public bool HasGuideSeaBattleFight() {
        string key = "seaBattle_FirstBomb_" + ID;
        return PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) > 0;
    }

    public bool HasGuideSeaBattleFightFullOpen() {
        string key = "seaBattle_FullOpen_" + ID;
        return PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) > 0;
    }

    public void SetSeaBattleFinishGuideForFirstBomb() {
        string key = "seaBattle_FirstBomb_" + ID;
        PlayerPrefs.SetInt(key, 1);
    }

    public void SetSeaBattleFinishGuideForFullOpen()
    {
        string key = "seaBattle_FullOpen_" + ID;
        PlayerPrefs.SetInt(key, 1);
    }
    #endregion
    /// <summary>
    /// 二次编辑弹出时间
    /// </summary>
    public void SetShowDoubleBackTime() {
        string key = "preShowDoubleBack_" + ID;
        // The device clock stamps this time. AutoShowDoubleBackTime later compares it with
        // TimeSync.LocalDateTime.
        string value = DateTimeUtil.toUTP(DateTime.Now).ToString();
        PlayerPrefs.SetString(key, value);
    }
    /// <summary>
    /// The account is cached only when it is not empty, so a logout does not erase the last one.
    /// </summary>
    public void SetCacheAccount() {
        string key = "preCacheAccount";
        if(mName != null && mName != string.Empty) {
            PlayerPrefs.SetString(key, mName);
        }
    }
    public string GetCacheAccount() {
        string key = "preCacheAccount";
        if(PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key);
        } else {
            return string.Empty;
        }
    }
    public string GetShowDoubleBackTime() {
        string key = "preShowDoubleBack_" + ID;
        if(PlayerPrefs.HasKey(key)) {
            return PlayerPrefs.GetString(key);
        } else {
            return string.Empty;
        }
    }
    private float lastCheckTime;
    /// <summary>
    /// 二次编辑弹出
    /// </summary>
    /// <returns></returns>
    public bool AutoShowDoubleBackTime() {
        // Never during a story or tutorial. Otherwise it checks at most once every 7200 seconds of
        // game time, plus on the first call. It returns true when no time is recorded, the text
        // cannot be parsed, 16 hours have passed, or the month or day is greater. Example:
        // recorded 23:00 and now 07:00 the next day gives 8 hours but a greater day, so true.
        if(GameMgr.Instance.IsDoingStory || GameMgr.Instance.DoingTutorial) {
            return false;
        }
        if(Time.time - lastCheckTime > 7200f || lastCheckTime < 0.0001) {
            lastCheckTime = Time.time;
            string timeStr = GetShowDoubleBackTime();
            if(string.IsNullOrEmpty(timeStr)) {
                return true;
            }
            long timeT = 0;
            if(long.TryParse(timeStr, out timeT)) {
                
                DateTime serverTime = TimeSync.LocalDateTime;
                long serverTimestamp = DateTimeUtil.toUTP(serverTime);
                long diff = serverTimestamp - timeT;
                if(diff >= eightHour * 2)  //16小时
                {
                    return true;
                } else {
                    DateTime oldRecordTime = DateTimeUtil.fromUTP(timeT);
                    if(serverTime.Month > oldRecordTime.Month || serverTime.Day > oldRecordTime.Day) {
                        return true;
                    }
                    return false;
                }
            } else {
                return true;
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// 检测是否有武将可以
    /// 联结答谢等
    /// </summary>
    public bool IsAShowTeamMemberRelation(int heroId) {
        // Falls back to the first team prefab when none is active. Returns true when any actor has
        // the hero as a relation that is not yet activated.
        var team = FightTeamData.CurrentActiveTeamPrefab != null
            ? FightTeamData.CurrentActiveTeamPrefab
            : FightTeamData.FightTeamPrefabs[0];

        if(team == null) {
            return false;
        }
        for(int i = 0; i < team.Actors.Length; ++i) {
            var actor = team.Actors[i];
            if(actor.IsARelationHero(heroId)) {
                if(!actor.ActivatedRelationItem(heroId)) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检测申请加入联盟的时间间隔
    /// 退出联盟8个小时后才能再次申请。
    /// </summary>
    /// <returns></returns>
    public bool CanReqJoinGuild() {
        // A leave time of 0 means the player never left. The elapsed time has 60 seconds
        // subtracted. Example: left 3 hours ago gives 10740 seconds, so 18060 seconds remain and
        // are shown. When the elapsed time is 0 or less, "8" plus the hour word is shown instead.
        if(mLeaveGuildTime == 0) {
            return true;
        }
        long diff = (int)(TimeSync.ServerTimeSeconds - mLeaveGuildTime) - 60; //此处请求自动延迟1分钟
        if(diff >= eightHour) {
            return true;
        }
        string mess = "8" + KeywordsMgr.T("MSG_HOUR");
        if(diff > 0) {
            mess = DateTimeUtil.convertSeconds2TimeStr(eightHour - (int)diff);
        }
        UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("MSG_GUILD_EXIT_BEFORE_ENTER_LEFT_TIME"), mess));
        return false;
    }

    #region VIP and Recharge
    /// <summary>
    /// 获取额外元宝(提示用)，距离下一VIP等级需要的额外元宝
    /// </summary>
    /// <returns></returns>
    public int GetLeftRechargeToNextVip() {
        int value = 0;
        // The next VIP level's credit threshold minus total recharge and extra VIP exp. Example:
        // 1000 - 600 - 100 = 300. It is 0 at the top level because no next row exists, and
        // negative when the threshold is already passed.
        var nextVipInfo = DataTableMgr.Instance.GetRoleVipLevelTable(mVIPLv + 1);
        if(nextVipInfo != null) {
            int nextLv = nextVipInfo.Credits;
            value = nextLv - (int)TotalRecharge - (int)TotalVipExp;
        }
        return value;
    }
    #endregion
    public bool CheckPartyDayActivated {
        get {
            return PartyDayActivityData.Instance.CheckOpened();
        }
    }


    /// <summary>
    /// 检查VIP礼包
    /// </summary>
    /// <returns></returns>
    public bool CheckDiamondVIPActivated() {
        var virtipConfig = DataTableMgr.Instance.GetTableByName("svip_config");
        if(virtipConfig != null) {
            // Only the first row in enumeration order decides the result; later rows are never
            // examined.
            foreach(KeyValuePair<int, TableBase> pair in virtipConfig) {
                var actTable = (SVIPConfigTable)pair.Value;
                if(actTable.enable == 1) {
                    if(actTable.vipLevel <= mVIPLv) {
                        Log.d("actTable.vipLevel" + actTable.vipLevel + " mVIPLv:" + mVIPLv);
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// 签到活动是否有效
    /// </summary>
    /// <returns></returns>
    public bool CheckSignActivated {
        get {
            // True only when SignFlag is 1 and the sign-in open date is already in the past.
            if(PlayerPrefs.GetInt("SignFlag") == 1) {
                DateTime openData = SignIn.OpenData;
                return openData.Ticks < TimeSync.LocalDateTime.Ticks;
            } else {
                return false;
            }
        }
    }
    
    /// <summary>
    /// 第三周活动是否开启
    /// </summary>
    public bool CheckThirdWeekActivated
    {
        get
        {
            //暂时关闭该活动
            return false;
        }
    }
    /// <summary>
    /// 第四周活动是否开启
    /// </summary>
    public bool CheckFourthWeekActivated
    {
        get
        {
            //暂时关闭该活动
            return false;
        }
    }
    /// <summary>
    /// 检查武将是否可用
    /// </summary>
    /// <param name="actorId"></param>
    /// <returns></returns>
    public bool IsFightMember(int actorId) {
        // Reads the fellow field directly, so the fellow data must already exist. True for team
        // members, or for fellows whose state is not 0.
        PlayerActor actor = mFellowInventory.GetFellow(actorId);
        return (FightTeamData.IsMember(actorId) ||
            ((actor != null) && (actor.FellowState != 0)));
    }

    /// <summary>
    /// 是否显示今日公告
    /// </summary>
    public bool ShowNoticeToday {
        // The stored value under the account's key is "flag/timestamp". An empty value or no
        // notice time shows the notice. Flag 0 shows it. Otherwise it shows only when the notice
        // time's date is past the stored time. Any parse error shows it.
        get {
            DateTime serverDateTime;

            string val = PlayerPrefs.GetString(mName + "_notice_show");
            if(string.IsNullOrEmpty(val)) {
                return true;
            }

            if(string.IsNullOrEmpty(GameMgr.Instance.OssNoticeServerTime)) {
                return true;
            }
            serverDateTime = Convert.ToDateTime(GameMgr.Instance.OssNoticeServerTime);

            bool ret;
            try {
                var status = val.Split('/');
                if(int.Parse(status[0]) == 0) {
                    ret = true;
                } else {
                    DateTime dt = serverDateTime.Date;
                    DateTime dt2 = DateTimeUtil.fromUTP(int.Parse(status[1]));

                    // Example: hidden at a notice time of 10:00 on day D stores D 10:00. A later
                    // notice dated D gives midnight of D, which is not later, so it is hidden. One
                    // dated D+1 is later, so it shows.
                    ret = dt.Ticks > dt2.Ticks;
                }
            } catch {
                ret = true;
            }

            return ret;
        }
        set {
            // false stores "1/" plus the current notice time as a timestamp. true clears the
            // value, so the notice shows again.
            var noticeTime = Convert.ToDateTime(GameMgr.Instance.OssNoticeServerTime);
            if(false == value) {
                PlayerPrefs.SetString(mName + "_notice_show", "1/" + DateTimeUtil.toUTP(noticeTime).ToString());
            } else {
                PlayerPrefs.SetString(mName + "_notice_show", string.Empty);
            }
        }
    }

    /// <summary>
    /// 检查当前时间是否满足给定的约束
    /// </summary>
    public bool CheckMultiGetActivityTime(int[] weekList, List<int>[] timeRange) {
        int day;
        DateTime now = TimeSync.LocalDateTime;
        // DayOfWeek counts Sunday as 0, so Sunday becomes 7, giving Monday 1 to Sunday 7. The
        // modulo leaves values 0 to 6 unchanged.
        day = (int)now.DayOfWeek;
        day = (day + 7) % 7;
        if(day == 0) {
            day = 7;
        }
        bool mark = false;
        for(int i = 0; i < weekList.Length; i++) {
            if(weekList[i] == day) {
                mark = true;
                break;
            }
        }
        if(mark) {
            // Each range is [startHour, endHour), compared with the local hour; ranges with fewer
            // than two entries are skipped. Example: weekList {6, 7} with [12, 14] is true on
            // Saturday at 13:30 and false at 14:00.
            for(int i = 0; timeRange != null && i < timeRange.Length; i++) {
                List<int> time = timeRange[i];
                if(time.Count > 1) {
                    if(time[0] <= TimeSync.LocalDateTime.Hour) {
                        if(time[1] > TimeSync.LocalDateTime.Hour) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same day and hour rules as the array overload, for list inputs.
    /// </summary>
    public bool CheckMultiGetActivityTime(List<int> weekList, List<List<int>> timeRange) {
        int day;
        DateTime now = TimeSync.LocalDateTime;
        day = (int)now.DayOfWeek;
        day = (day + 7) % 7;
        if(day == 0) {
            day = 7;
        }
        if(weekList.Contains(day)) {
            for(int i = 0; timeRange != null && i < timeRange.Count; i++) {
                List<int> time = timeRange[i];
                if(time.Count > 1) {
                    if(time[0] <= TimeSync.LocalDateTime.Hour) {
                        if(time[1] > TimeSync.LocalDateTime.Hour) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Requires a festival entry that has started. The first active multi-drop activity supplies
    /// the group; if none is active, group 0 is looked up. Type 0 means the current scene's type.
    /// The first matching row returns Profit + 1, so Profit 1 gives 2. A sweep also needs
    /// SweepValid 1. No match returns 0.
    /// </summary>
    public int CheckMultiGetState(int type = 0, bool isSweep = false) {
        FestivalEntryTable fesEntry = DataTableMgr.Instance.GetCurrentFestivalEntry();
        if(fesEntry != null && DateTimeUtil.compareCurrentTo(fesEntry.StartTime) >= 0) {
            var actTable = DataTableMgr.Instance.GetTableByName("activities_summary");
            if(actTable != null) {
                int groupId = 0;
                foreach(KeyValuePair<int, TableBase> pair in actTable) {
                    var activity = (ActivitiesSummaryTable)pair.Value;
                    if(activity.ActivityType == (int)EM_DOUBLE_TYPE.EMF_MULT_DROP_DOUBLE) {
                        if(DateTimeUtil.compareCurrentTo(activity.StartTime) >= 0 && DateTimeUtil.compareCurrentTo(activity.EndTime) < 0)
                        {
                            groupId = activity.ActivityGroupId;
                            break;
                        }
                    }
                }

                {
                    var mdTable = DataTableMgr.Instance.GetMultipleProfitDropInfoTable(groupId);
                    if(mdTable != null) {
                        if(type == 0 && SceneMgr.CurSceneItem != null) {
                            type = SceneMgr.CurSceneItem.Type;
                        }
                        int funId = FunctionOpen.GetFunctionID(type);
                        for(int i = 0; i < mdTable.data.Length; i++) {
                            stMultipleProfitDropInfoParam mul = mdTable.data[i];
                            if(mul.FunctionID == funId &&
                                CheckMultiGetActivityTime(mul.WeekList, mul.TimeRange)) {
                                if((isSweep && mul.SweepValid == 1) || !isSweep) {
                                    return (int)(mul.Profit + 1);
                                }
                            }
                        }
                    }
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Same group choice as CheckMultiGetState, but every row active right now is listed, whatever
    /// its function, as the function description followed by the formatted multiplier.
    /// </summary>
    public string[] GetMultiGetStringList() {
        List<string> list = new List<string>();
        FestivalEntryTable fesEntry = DataTableMgr.Instance.GetCurrentFestivalEntry();
        if(fesEntry != null && DateTimeUtil.compareCurrentTo(fesEntry.StartTime) >= 0) {
            var actTable = DataTableMgr.Instance.GetTableByName("activities_summary");
            if(actTable != null) {
                int groupId = 0;
                foreach(KeyValuePair<int, TableBase> pair in actTable) {
                    var activity = (ActivitiesSummaryTable)pair.Value;
                    if(activity.ActivityType == (int)EM_DOUBLE_TYPE.EMF_MULT_DROP_DOUBLE) {
                        if(DateTimeUtil.compareCurrentTo(activity.StartTime) >= 0 && DateTimeUtil.compareCurrentTo(activity.EndTime) < 0)
                        {
                            groupId = activity.ActivityGroupId;
                            break;
                        }
                    }
                }

                {
                    var mdTable = DataTableMgr.Instance.GetMultipleProfitDropInfoTable(groupId);
                    if(mdTable != null) {
                        for(int i = 0; i < mdTable.data.Length; i++) {
                            stMultipleProfitDropInfoParam mul = mdTable.data[i];
                            if(CheckMultiGetActivityTime(mul.WeekList, mul.TimeRange)) {
                                list.Add(DataTableMgr.Instance.GetFunctionOpenDescription(mul.FunctionID) + string.Format(KeywordsMgr.T("MSG_ACTIVITY_MULTI"), (mul.Profit + 1)));
                            }
                        }
                    }
                }
            }
        }
        return list.ToArray();
    }
    private List<int> mHeadList;
    private List<int> mFamilyList;
    public bool HasHead(int id) {
        return (mHeadList != null) && mHeadList.Contains(id);
    }

    /// <summary>
    /// No duplicate check: adding the same ID twice stores it twice, while HasHead still just tests
    /// membership.
    /// </summary>
    public void AddHead(int id) {
        if(mHeadList == null) {
            mHeadList = new List<int>();
        }
        mHeadList.Add(id);
    }

    private int mMainCityMinePlayerID = 0;
    private List<int> mIllustrationsList;
    public int MainCityMinePlayerID {
        get {
            // An unset or zero key falls back to 9001. The key is built the same way as in
            // EnterBaseBossBattleTimes.
            return PlayerPrefs.GetInt(Cid + "" + CurServerId + "MainCityShowPlayer") != 0 ? PlayerPrefs.GetInt(Cid + "" + CurServerId + "MainCityShowPlayer") : 9001;
        }
        set {
            PlayerPrefs.SetInt(Cid + "" + CurServerId + "MainCityShowPlayer", value);
        }
    }
    public bool HasIlluStrations(int id) {
        return (mIllustrationsList != null) && mIllustrationsList.Contains(id);
    }

    public void AddIllustrations(int id) {
        if(mIllustrationsList == null) {
            mIllustrationsList = new List<int>();
        }
        mIllustrationsList.Add(id);
    }

    public bool HasFamily(int id) {
        return (mFamilyList != null) && mFamilyList.Contains(id);
    }

    public void AddFamily(int id) {
        if(mFamilyList == null) {
            mFamilyList = new List<int>();
        }
        mFamilyList.Add(id);
    }
    /// <summary>
    /// 随机一个主城中可以拜访的Id
    /// </summary>
    /// <returns></returns>
    public static int RandomFellowID() {
        // Collects role IDs strictly between 9000 and 9500, then picks an index from 0 up to but
        // excluding the fellow-table count. That count must not exceed the number of IDs
        // collected.
        int count = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellowCountFromTable();
        List<int> ids = new List<int>();
        var roleTable = DataTableMgr.Instance.GetTableByName("role");
        foreach(KeyValuePair<int, TableBase> pair in roleTable) {
            if(pair.Key < 9500 && pair.Key > 9000)
                ids.Add(pair.Key);
        }
        return ids[UnityEngine.Random.Range(0, count)];
    }

    private long mForcePower = 0;

    private bool mForcePowerDirty = true;
    /// <summary>
    /// Sets the value to 0 and clears the dirty flag, so ForcePower reads 0 until something else
    /// assigns it.
    /// </summary>
    public void RecalculateForcePower() {
        mForcePower = 0;
        mForcePowerDirty = false;
    }
}
