/*
 * Holds the client-side state of one guild: its settings, member and join-request lists,
 * achievement and honour task data, building info and guild dungeon progress. Settings arrive as
 * positional JSON arrays through the constructor or SetGuildInfo, and the rest comes through
 * paired Request.../On... methods that send a server call and handle its reply. All these request
 * methods share the mbRequesting flag. A request returns early (or returns 1) while the flag is
 * set, sets it before sending, and its callback clears it first. So this object has at most one
 * call in flight. Several setters cascade: GuildLevel reloads member caps, AchievementLevel
 * reloads achievement data, and IconId/ColorId rebuild the flag. Most callbacks report back by
 * dispatching a CoreEvent that carries the server result code.
 */
using System;
using System.Collections.Generic;

public class GuildItem {
    /// <summary>
    /// Join-type codes stored in mJoinType; GetJoinLimiteDes maps each of the three to its own
    /// keyword key and any other value to an empty string.
    /// </summary>
    public const int JoinTypeFree = 1;

    public const int JoinTypeLimite = 2;

    public const int JoinTypeForbiden = 3;

    /// <summary>
    /// Values for the type argument of RequestSetGuild: with 1 a successful reply applies the two
    /// ids as icon and color, with 2 as join type and minimum level.
    /// </summary>
    public const int SET_TYPE_ICON = 1;

    public const int SET_TYPE_LIMITE = 2;

    public long Id;

    public int Type;

    /// <summary>
    /// Set from server data in SetGuildInfo or the constructor, or by a successful RequestSetGuild
    /// with SET_TYPE_LIMITE.
    /// </summary>
    private int mMinLevel;

    public string Name;

    private int mIconId;

    private int mColorId;

    public int FrameId;

    public int OnLineMemberCount;

    public int ChairmanId;

    private string mAnno;

    /// <summary>
    /// Raw join-type code from the server or from RequestSetGuild; compare it with the JoinType
    /// constants.
    /// </summary>
    private int mJoinType;

    public int GuildIndex;

    /// <summary>
    /// Only stored and returned through HasSendJoinRequest; nothing in this class sets it.
    /// </summary>
    private bool mHasSendJoinRequest;

    /// <summary>
    /// Member count assigned from outside through StickMemberNum; IsFull compares this value, not
    /// the length of mAllMember, against the cap.
    /// </summary>
    private int mStickMemberNum;

    /// <summary>
    /// Running counts of members with Position 2 and Position 3. AddMember and OnRequestAssignPos
    /// adjust them, and ClearMember leaves them unchanged.
    /// </summary>
    private int mCurrentViceNumber;

    private int mCurrentManagerNumber;

    /// <summary>
    /// Caps read from the alliance hall table for the current guild level by InitGuildLevelInfo; if
    /// the table has no row for a level, the previous caps stay.
    /// </summary>
    private int mMaxMemberNum;

    private int mViceNumber;

    private int mManagerNumber;

    private int mRanking;

    /// <summary>
    /// Token returned by a successful alliance_enter_scene reply and sent back in the
    /// alliance_end_scene call, so the end call depends on a prior successful start.
    /// </summary>
    private string mToken = string.Empty;

    public bool HasJoinRequest;

    /// <summary>
    /// Pairs of building id and construction degree rebuilt by SetBuildInfo; BuildingData wraps
    /// this list when it is first read.
    /// </summary>
    public List<BuildInfo> mBuildInfo;

    /// <summary>
    /// Entries of mAchievementDic for the current level and the level after it; either stays null
    /// when the table has no such level.
    /// </summary>
    private GuildAchievementData mCurrentAchievementInfo;

    private GuildAchievementData mNextAchievementInfo;

    /// <summary>
    /// Cached entry of the local player in mAllMember, filled on first read of CurrentMember or by
    /// SortGuildMember, and reset by Clear.
    /// </summary>
    private GuildMemberData mCurrentMember;

    private int mGuildLevel;

    private int mTodayContribution;

    private int mContribution;

    /// <summary>
    /// Starts at 1, so assigning 1 through the AchievementLevel setter does not reload achievement
    /// data; the lazy getters load it on first read instead.
    /// </summary>
    private int mAchievementLevel = 1;

    private List<VirtualItem> mAlliance_reward;

    private List<VirtualItem> mBattleReword = new List<VirtualItem>();

    /// <summary>
    /// Loaded guild members in display order; SortMember, SortGuildMember and SortByHonor all
    /// reorder this list in place.
    /// </summary>
    private List<GuildMemberData> mAllMember = new List<GuildMemberData>();

    private List<GuildMemberData> mRequestMemberList = new List<GuildMemberData>();

    private List<BoxData> mChests;

    /// <summary>
    /// Achievement data for every row of the alliance_achievement table, built once by
    /// SetCurrentAchievementInfo and rebuilt after Clear empties it.
    /// </summary>
    private Dictionary<int, GuildAchievementData> mAchievementDic = new Dictionary<int, GuildAchievementData>();

    private List<GuildDungeonItem> mDungeons;

    private GuildDungeonInfo mCurrentGuildDungeonInfo;

    /// <summary>
    /// Guild activity entries; element 2 of each entry must start with a nine-character member id
    /// for SetDynamicInfo to work.
    /// </summary>
    private List<string[]> mDynamicInfo = new List<string[]>();

    private GuildContrabuteData mBuildingData;

    private GuildTrainingData mTrainingData;

    /// <summary>
    /// Selected dungeon for RequestStartGuildDungeon and RequestEndGuildDungeon; the scene type is
    /// one-based, so type 1 selects mDungeons[0].
    /// </summary>
    private int mCurrentSceneType;

    private int mCurrentSceneID;

    private int mCurrentDungeonID;

    /// <summary>
    /// Remaining enemy health as a fraction of full health in units of 1/10000, set by
    /// RequestEndGuildDungeon.
    /// </summary>
    private float mEndBattleScale;

    private bool mCurrentWon;

    /// <summary>
    /// Harm value the local player dealt in the last ended dungeon, sent in the end call.
    /// </summary>
    private long mHarm;

    private int mRank;

    private int mEffortValue;

    private bool mIsGetAchievementDailyReward;

    private bool mIsCanGetHonourWeeklyReward;

    /// <summary>
    /// Task lists filled by the task-list callbacks and reordered by the matching SortAll...
    /// methods.
    /// </summary>
    private List<GuildDungeonTaskItem> mGuildDungeonTask;

    private List<PersonalHonourTaskItem> mHonourPersonalTask;

    private List<GuildHonourTaskItem> mHonourGuildTask;

    /// <summary>
    /// Honour score boxes keyed by the score each one needs, not by box id;
    /// OnProtoAllianceReceiveBoxReward therefore searches the values by id.
    /// </summary>
    private Dictionary<int, BoxData> mHonourBoxs;

    /// <summary>
    /// Box id of the claim in flight, remembered so the reply can mark that box as claimed.
    /// </summary>
    private int mGetBoxID;

    private GuildFlagItem mFlag;

    /// <summary>
    /// Busy flag shared by every Request... method in this class; it is set before each call and
    /// cleared first in the callbacks.
    /// </summary>
    private bool mbRequesting;

    /// <summary>
    /// Notice text waiting for the server reply; it is copied into mAnno only if the reply reports
    /// success.
    /// </summary>
    private string RequestingNotice;

    /// <summary>
    /// Audit decision and applicant id remembered by RequestAudit for use in OnRequestAudit.
    /// </summary>
    private int mResult;

    private long mid;

    /// <summary>
    /// Arguments of the pending alliance_setting call, read back by OnRequestSetGuild to decide
    /// which fields change.
    /// </summary>
    private int Set_Type;

    private int Set_ID_Type;

    private int Set_ID_Level;

    /// <summary>
    /// Member targeted by the pending kick, removed from mAllMember when the reply succeeds.
    /// </summary>
    private long KickedMemberID;

    /// <summary>
    /// Member and operation code of the pending alliance_manager call; OnRequestAssignPos switches
    /// on the code from 11 to 14.
    /// </summary>
    private long SetPosMemberID;

    private int AssignType;

    /// <summary>
    /// Gives a guild created without data the same default icon name and color that SetFlag falls
    /// back to.
    /// </summary>
    public GuildItem() {
        this.mFlag.IconName = "Flaglogo08";
        this.mFlag.Color = "#F74737FF";
    }

    /// <summary>
    /// Reads ten positional values in a fixed order: id, chairman, name, icon, color, join type,
    /// notice, minimum level, guild level and achievement level. A server change to that order
    /// shifts every field.
    /// </summary>
    public GuildItem(JSONObject data) {
        int index = 0;
        // Read as a number, cast to int and widened into the long field.
        this.Id = (int)data[index++].n;
        this.ChairmanId = (int)data[index++].n;
        this.Name = data[index++].str;
        this.mIconId = (int)data[index++].n;
        this.mColorId = (int)data[index++].n;
        this.mJoinType = (int)data[index++].n;
        this.mAnno = data[index++].str;
        this.mMinLevel = (int)data[index++].n;
        // Assigned through the properties so the member caps and achievement data are loaded as a
        // side effect; SetFlag runs last so it sees the icon and color ids just read.
        this.GuildLevel = (int)data[index++].n;
        this.AchievementLevel = (int)data[index++].n;
        this.SetFlag();
    }

    /// <summary>
    /// 对成员列表根据类型排序
    /// </summary>
    /// <param name="type">需要排序的类型（对应GuildMemberData里的SortType值)</param>
    /// <param name="order">要排序的顺序，True为逆序</param>
    public void SortMember(int type, bool order) {
        // SortType and ReversedOrder are static on GuildMemberData, so these settings stay in
        // force for every later Sort of any member list until something changes them.
        GuildMemberData.SortType = type;
        GuildMemberData.ReversedOrder = order;
        this.mAllMember.Sort();
    }

    public int Vigour {
        get;
        private set;
    }

    /// <summary>
    /// True only when the externally set member count exactly equals the level cap; a count above
    /// the cap gives false.
    /// </summary>
    public bool IsFull {
        get {
            return this.mStickMemberNum == this.MaxMemberNum;
        }
    }

    public float EndBattleScale {
        get {
            return this.mEndBattleScale;
        }
    }

    /// <summary>
    /// Built lazily from mBuildInfo. SetBuildInfo sets the cache to null, so the next read wraps
    /// the new list.
    /// </summary>
    public GuildContrabuteData BuildingData {
        get {
            if (this.mBuildingData == null) {
                this.mBuildingData = new GuildContrabuteData(this.mBuildInfo);
            }
            return this.mBuildingData;
        }
    }

    public GuildTrainingData TrainingData {
        get {
            if (this.mTrainingData == null) {
                this.mTrainingData = new GuildTrainingData();
            }
            return this.mTrainingData;
        }
    }

    /// <summary>
    /// Reloads current and next achievement data only when the level actually changes.
    /// </summary>
    public int AchievementLevel {
        get {
            return this.mAchievementLevel;
        }
        set {
            if (this.mAchievementLevel != value) {
                this.mAchievementLevel = value;
                this.SetCurrentAchievementInfo();
            }
        }
    }

    public int EffortValue {
        get {
            return this.mEffortValue;
        }
    }

    public bool IsGetAchievementDailyReward {
        get {
            return this.mIsGetAchievementDailyReward;
        }
    }

    public bool IsCanGetHonourWeeklyReward {
        get {
            return this.mIsCanGetHonourWeeklyReward;
        }
    }

    /// <summary>
    /// This getter and the next three create and store an empty collection on first read. Adding to
    /// the returned collection therefore persists, unlike GulidDungeons and Alliance_reward.
    /// </summary>
    public List<PersonalHonourTaskItem> HonourPersonalTask {
        get {
            if (this.mHonourPersonalTask == null) {
                this.mHonourPersonalTask = new List<PersonalHonourTaskItem>();
            }
            return this.mHonourPersonalTask;
        }
        set {
            this.mHonourPersonalTask = value;
        }
    }

    public List<GuildDungeonTaskItem> GuildDungeonTask {
        get {
            if (this.mGuildDungeonTask == null) {
                this.mGuildDungeonTask = new List<GuildDungeonTaskItem>();
            }
            return this.mGuildDungeonTask;
        }
        set {
            this.mGuildDungeonTask = value;
        }
    }

    public List<GuildHonourTaskItem> HonourGuildTask {
        get {
            if (this.mHonourGuildTask == null) {
                this.mHonourGuildTask = new List<GuildHonourTaskItem>();
            }
            return this.mHonourGuildTask;
        }
        set {
            this.mHonourGuildTask = value;
        }
    }

    public Dictionary<int, BoxData> HonourBoxs {
        get {
            if (this.mHonourBoxs == null) {
                this.mHonourBoxs = new Dictionary<int, BoxData>();
            }
            return this.mHonourBoxs;
        }
        set {
            this.mHonourBoxs = value;
        }
    }

    /// <summary>
    /// The getter triggers a load when the field is null. If the level is missing from the table,
    /// the load leaves it null and every read tries again.
    /// </summary>
    public GuildAchievementData CurrentAchievementInfo {
        get {
            if (this.mCurrentAchievementInfo == null) {
                this.SetCurrentAchievementInfo();
            }
            return this.mCurrentAchievementInfo;
        }
    }

    public GuildAchievementData NextAchievementInfo {
        get {
            if (this.mNextAchievementInfo == null) {
                this.SetCurrentAchievementInfo();
            }
            return this.mNextAchievementInfo;
        }
    }

    public int Rank {
        get {
            return this.mRank;
        }
        set {
            this.mRank = value;
        }
    }

    public long Harm {
        get {
            return this.mHarm;
        }
        set {
            this.mHarm = value;
        }
    }

    public bool CurrentWon {
        get {
            return this.mCurrentWon;
        }
        set {
            this.mCurrentWon = value;
        }
    }

    public int CurrentSceneType {
        get {
            return this.mCurrentSceneType;
        }
        set {
            this.mCurrentSceneType = value;
        }
    }

    public int CurrentSceneID {
        get {
            return this.mCurrentSceneID;
        }
        set {
            this.mCurrentSceneID = value;
        }
    }

    public int CurrentDungeonID {
        get {
            return this.mCurrentDungeonID;
        }
        set {
            this.mCurrentDungeonID = value;
        }
    }

    /// <summary>
    /// Returns a new array copy of the chest list, so changing the array does not change the stored
    /// list, though the BoxData objects are shared.
    /// </summary>
    public BoxData[] Chest {
        get {
            return this.mChests.ToArray();
        }
    }

    public GuildFlagItem Flag {
        get {
            return this.mFlag;
        }
    }

    public GuildDungeonInfo CurrentGuildDungeonInfo {
        get {
            return this.mCurrentGuildDungeonInfo;
        }
        set {
            this.mCurrentGuildDungeonInfo = value;
        }
    }

    /// <summary>
    /// When no list is stored, returns a fresh list that is not kept. Callers must assign through
    /// the setter first, as OnRequestAllianceSceneList does, before adding.
    /// </summary>
    public List<GuildDungeonItem> GulidDungeons {
        get {
            if (this.mDungeons == null) {
                return new List<GuildDungeonItem>();
            }
            return this.mDungeons;
        }
        set {
            this.mDungeons = value;
        }
    }

    public bool IsRequesting {
        get {
            return this.mbRequesting;
        }
        set {
            this.mbRequesting = value;
        }
    }

    /// <summary>
    /// Counts finished entries; gives 0 when the list has never been created.
    /// </summary>
    public int GetFinishPersonalTaskNum() {
        int ret = 0;
        if (mHonourPersonalTask != null) {
            for (int i = 0; i < mHonourPersonalTask.Count; ++i) {
                if (mHonourPersonalTask[i].IsFinish) {
                    ++ret;
                }
            }
        }
        return ret;
    }

    public int GetFinishGuildDungeonTaskNum() {
        int ret = 0;
        if (mGuildDungeonTask != null) {
            for (int i = 0; i < mGuildDungeonTask.Count; ++i) {
                if (mGuildDungeonTask[i].IsFinish) {
                    ++ret;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// On first use or after Clear, fills the dictionary with one GuildAchievementData per key of
    /// the alliance_achievement table. It then looks up the current level and the next one.
    /// TryGetValue writes null when a key is missing, so at level 3 with keys 1 to 5 both are set,
    /// and at level 5 the next entry is null.
    /// </summary>
    private void SetCurrentAchievementInfo() {
        if (this.mAchievementDic.Count == 0) {
            Dictionary<int, TableBase> allAchievementSetting = DataTableMgr.Instance.GetTableByName("alliance_achievement");

            foreach (KeyValuePair<int, TableBase> info in allAchievementSetting) {
                AllianceAchievementTable item = (AllianceAchievementTable)info.Value;
                this.mAchievementDic.Add(info.Key, new GuildAchievementData(info.Key));
            }
        }

        this.mAchievementDic.TryGetValue(this.mAchievementLevel, out this.mCurrentAchievementInfo);
        this.mAchievementDic.TryGetValue(this.mAchievementLevel + 1, out this.mNextAchievementInfo);
    }

    /// <summary>
    /// Empties collections and disposes members but leaves scalar fields such as counts, level, ids
    /// and mbRequesting unchanged. Emptying mAchievementDic makes the next achievement lookup
    /// reload the table.
    /// </summary>
    public void Clear() {
        this.mBattleReword.Clear();
        this.ClearMember();
        this.mRequestMemberList.Clear();
        this.mAchievementDic.Clear();
        this.mDynamicInfo.Clear();
        this.mCurrentMember = null;

        if (this.mAlliance_reward != null)
            this.mAlliance_reward.Clear();

        if (this.mDungeons != null)
            this.mDungeons.Clear();
    }

    /// <summary>
    /// Same positional layout and side effects as the JSON constructor, for refreshing an existing
    /// instance.
    /// </summary>
    public void SetGuildInfo(JSONObject data) {
        int index = 0;
        this.Id = (int)data[index++].n;
        this.ChairmanId = (int)data[index++].n;
        this.Name = data[index++].str;
        this.mIconId = (int)data[index++].n;
        this.mColorId = (int)data[index++].n;
        this.mJoinType = (int)data[index++].n;
        this.mAnno = data[index++].str;
        this.mMinLevel = (int)data[index++].n;
        this.GuildLevel = (int)data[index++].n;
        this.AchievementLevel = (int)data[index++].n;
        this.SetFlag();
    }

    /// <summary>
    /// Copies the member, vice and manager caps for the given level from the alliance hall table.
    /// </summary>
    public void InitGuildLevelInfo(int level) {
        AllianceHallTable allianceHallInfo = DataTableMgr.Instance.GetAllianceHallTable(level);

        if (allianceHallInfo != null) {
            this.mMaxMemberNum = allianceHallInfo.MaxMember;
            this.mViceNumber = allianceHallInfo.ViceNumber;
            this.mManagerNumber = allianceHallInfo.ManagerNumber;
        }
    }

    /// <summary>
    /// Looks up both the icon and the color in the same table, each by its own id. A missing row
    /// falls back to the fixed defaults that the parameterless constructor also uses.
    /// </summary>
    private void SetFlag() {
        AllianceIconAndColorTable info = DataTableMgr.Instance.GetAllianceIconAndColorTable(this.mIconId);
        if (info != null) {
            this.mFlag.IconName = info.EntryValue;
        } else {
            this.mFlag.IconName = "Flaglogo08";
        }

        info = DataTableMgr.Instance.GetAllianceIconAndColorTable(this.mColorId);
        if (info != null) {
            this.mFlag.Color = info.EntryValue;
        } else {
            this.mFlag.Color = "#F74737FF";
        }

    }

    /// <summary>
    /// Vigour has a private setter, so this is the only way its value changes; negative points
    /// lower it.
    /// </summary>
    public void AddVigour(int point) {
        this.Vigour += point;
    }

    /// <summary>
    /// 副本建设度。
    /// </summary>
    /// <param name="data">服务器传过来的建设度</param>
    public void SetBuildInfo(JSONObject data) {
        // Drops the cached building wrapper so that the next BuildingData read wraps the refreshed
        // list.
        this.mBuildingData = null;
        if (this.mBuildInfo == null) {
            this.mBuildInfo = new List<BuildInfo>();
        } else {
            this.mBuildInfo.Clear();
        }

        // Each element of data is a two-value array: building id first, construction degree
        // second.
        for (int i = 0; i < data.Count; ++i) {
            BuildInfo info = default(BuildInfo);
            info.ID = (int)data[i][0].n;
            info.ConstructionDegree = (int)data[i][1].n;
            this.mBuildInfo.Add(info);
        }
    }

    public int TodayContribution {
        get {
            return this.mTodayContribution;
        }
        set {
            this.mTodayContribution = value;
        }
    }

    public int Contribution {
        get {
            return this.mContribution;
        }
        set {
            this.mContribution = value;
        }
    }

    public List<VirtualItem> Alliance_reward {
        get {
            if (this.mAlliance_reward == null) {
                return new List<VirtualItem>();
            }
            return this.mAlliance_reward;
        }
        set {
            this.mAlliance_reward = value;
        }
    }

    public bool HasSendJoinRequest {
        get {
            return this.mHasSendJoinRequest;
        }
        set {
            this.mHasSendJoinRequest = value;
        }
    }

    public string Anno
    {
        get
        {
            // A null or empty notice is replaced by the localized default and stored. After the
            // first read mAnno holds that text, not the empty value.
            if (string.IsNullOrEmpty(this.mAnno))
                this.mAnno = KeywordsMgr.T("MSG_GUILD_ANNO_DEFAULT");
            return this.mAnno;
        }
        set
        {
            this.mAnno = value;
        }
    }

    public int MinLevel {
        get {
            return this.mMinLevel;
        }
        set {
            this.mMinLevel = value;
        }
    }

    public int IconId {
        get {
            return this.mIconId;
        }
        set {
            this.mIconId = value;
            this.SetFlag();
        }
    }

    public int ColorId {
        get {
            return this.mColorId;
        }
        set {
            this.mColorId = value;
            this.SetFlag();
        }
    }

    /// <summary>
    /// Reloads the caps on every assignment, even when the level is unchanged.
    /// </summary>
    public int GuildLevel {
        get {
            return this.mGuildLevel;
        }
        set {
            this.mGuildLevel = value;
            this.InitGuildLevelInfo(this.mGuildLevel);
        }
    }

    public int JoinType {
        get {
            if (this.mJoinType == 0) {
                return 0;
            }
            return this.mJoinType;
        }
        set {
            this.mJoinType = value;
        }
    }

    /// <summary>
    /// Returns the localized text for a join-type code; unknown codes, 0 included, give an empty
    /// string.
    /// </summary>
    public string GetJoinLimiteDes(int type) {
        string content = string.Empty;

        switch (type) {
            case JoinTypeFree:
                content = KeywordsMgr.T("MSG_GUILD_JOINTYPE0");
                break;

            case JoinTypeLimite:
                content = KeywordsMgr.T("MSG_GUILD_JOINTYPE1");
                break;

            case JoinTypeForbiden:
                content = KeywordsMgr.T("MSG_GUILD_JOINTYPE2");
                break;
        }

        return content;
    }

    /// <summary>
    /// Number of loaded member entries, which can differ from the externally set StickMemberNum.
    /// </summary>
    public int MemberNum {
        get {
            return this.mAllMember.Count;
        }
    }

    public int StickMemberNum {
        get {
            return this.mStickMemberNum;
        }
        set {
            this.mStickMemberNum = value;
        }
    }

    public int CurrentViceNumber {
        get {
            return this.mCurrentViceNumber;
        }
        set {
            this.mCurrentViceNumber = value;
        }
    }

    public int CurrentManagerNumber {
        get {
            return this.mCurrentManagerNumber;
        }
        set {
            this.mCurrentManagerNumber = value;
        }
    }

    public int MaxMemberNum {
        get {
            return this.mMaxMemberNum;
        }
    }

    public int ViceNumber {
        get {
            return this.mViceNumber;
        }
    }

    public int ManagerNumber {
        get {
            return this.mManagerNumber;
        }
    }

    /// <summary>
    /// ToArray copies only the outer array; the inner string arrays are the stored ones, so editing
    /// them changes the stored entries.
    /// </summary>
    public string[][] DynamicInfo {
        get {
            return this.mDynamicInfo.ToArray();
        }
    }

    public Dictionary<int, GuildAchievementData> AchievementDic {
        get {
            return this.mAchievementDic;
        }
        set {
            this.mAchievementDic = value;
        }
    }

    /// <summary>
    /// For each entry, reads the first nine characters of element 2 as a member id. If that member
    /// is loaded, those nine characters are replaced by the member's name. For "100000001 joined"
    /// and a member named Name, the result is "Name joined". long.Parse throws on non-digits, and
    /// Substring throws when the text is shorter than nine characters.
    /// </summary>
    public void SetDynamicInfo() {
        for (int i = 0; i < mDynamicInfo.Count; i++) {
            string memberIDTemp = this.mDynamicInfo[i][2].Substring(0, 9);
            GuildMemberData memberData = GetMember(long.Parse(memberIDTemp));
            if (memberData != null) {
                this.mDynamicInfo[i][2] = memberData.Name + this.mDynamicInfo[i][2].Substring(9, this.mDynamicInfo[i][2].Length - 9);
            }
        }
    }

    public void ClearDynamicInfo() {
        this.mDynamicInfo.Clear();
    }

    public void AddDynamicInfo(string[] str) {
        this.mDynamicInfo.Add(str);
    }

    public void ClearRequestJoinList() {
        this.mRequestMemberList.Clear();
    }

    /// <summary>
    /// Removes entries of the join-request list whose ID equals the given id.
    /// </summary>
    public void RemoveJoinListMember(long id) {
        for (int i = 0; i < this.mRequestMemberList.Count; i++) {
            if (this.mRequestMemberList[i].ID == id) {
                this.mRequestMemberList.RemoveAt(i);
            }
        }
    }

    public GuildMemberData[] GetRequestMemberList() {
        return this.mRequestMemberList.ToArray();
    }

    /// <summary>
    /// Linear search of the join-request list; returns null when no entry has that id.
    /// </summary>
    public GuildMemberData GetRequestMember(long id) {
        for (int i = 0; i < this.mRequestMemberList.Count; i++) {
            if (this.mRequestMemberList[i].ID == id) {
                return this.mRequestMemberList[i];
            }
        }
        return null;
    }

    public VirtualItem[] BattleReword {
        get {
            return this.mBattleReword.ToArray();
        }
    }

    /// <summary>
    /// Finds the local player in mAllMember by id on first read and calls InitBySelf on every read.
    /// This relies on the local player being among the loaded members.
    /// </summary>
    public GuildMemberData CurrentMember {
        get {
            if (this.mCurrentMember == null) {
                this.mCurrentMember = GetMember(GameMgr.Instance.LocalPlayerInfo.ID);
            }
            this.mCurrentMember.InitBySelf();
            return this.mCurrentMember;
        }
        set {
            this.mCurrentMember = value;
        }
    }

    /// <summary>
    /// 获取公會所有成員。
    /// </summary>
    /// <returns>公會所有成員。</returns>
    public GuildMemberData[] AllMember {
        get {
            return this.mAllMember.ToArray();
        }
    }

    /// <summary>
    /// Leaves the local player at index 0, then online members by CombatPower descending, then
    /// offline members by LastOnLine descending. Values are written back into mAllMember by index,
    /// which assumes the local player appears exactly once, so the three groups fill the whole
    /// list. The static SortType set here stays at 2 or 5 afterwards.
    /// </summary>
    public void SortGuildMember() {
        List<GuildMemberData> OnlineMembers = new List<GuildMemberData>();
        List<GuildMemberData> OfflineMembers = new List<GuildMemberData>();
        GuildMemberData[] allMemberArray = new GuildMemberData[this.mAllMember.Count];

        this.mAllMember.CopyTo(allMemberArray);

        for (int i = 0; i < allMemberArray.Length; ++i) {
            GuildMemberData member = allMemberArray[i];

            // Each read of CurrentMember also runs InitBySelf on the cached entry.
            if (member.ID != CurrentMember.ID) {
                if (true == member.OnLine) {
                    OnlineMembers.Add(member);
                    GuildMemberData.SortType = 2;
                    OnlineMembers.Sort();
                } else {
                    OfflineMembers.Add(member);
                    GuildMemberData.SortType = 5;
                    GuildMemberData.ReversedOrder = false;
                    OfflineMembers.Sort();
                }
            } else {
                this.mCurrentMember = member;
            }
        }

        // Writes over the existing slots in place instead of rebuilding the list, so the list
        // length never changes.
        this.mAllMember[0] = this.mCurrentMember;

        // Exchange sort: each slot i swaps with any later member of higher power. For example,
        // powers [5,9,7] become [9,5,7] and then [9,7,5]. This order replaces whatever the earlier
        // Sort calls produced.
        for (int i = 0; i < OnlineMembers.Count - 1; ++i) {
            for (int j = i + 1; j < OnlineMembers.Count; ++ j) {
                GuildMemberData curTemp = OnlineMembers[i];
                GuildMemberData nextTemp = OnlineMembers[j];

                if (curTemp.CombatPower < nextTemp.CombatPower) { 
                    GuildMemberData memberTemp = curTemp;
                    OnlineMembers[i] = nextTemp;
                    OnlineMembers[j] = memberTemp;
                }
            }
        }

        for (int i = 0; i < OnlineMembers.Count; ++i) {
            this.mAllMember[i + 1] = OnlineMembers[i];
        }

        for (int i = 0; i < OfflineMembers.Count - 1; ++i) {
            for (int j = i + 1; j < OfflineMembers.Count; ++j) {
                GuildMemberData curTemp = OfflineMembers[i];
                GuildMemberData nextTemp = OfflineMembers[j];

                // Same exchange sort on LastOnLine, putting the larger value first.
                if (curTemp.LastOnLine < nextTemp.LastOnLine) {
                    GuildMemberData memberTemp = curTemp;
                    OfflineMembers[i] = nextTemp;
                    OfflineMembers[j] = memberTemp;
                }
            }
        }

        for (int i = 0; i < OfflineMembers.Count; ++i) {
            // Offline members start after the local player and all online members.
            this.mAllMember[i + 1 + OnlineMembers.Count] = OfflineMembers[i];
        }
    }

    /// <summary>
    /// Orders all members by Honour, highest first, with the same exchange sort, then numbers
    /// HonourRank from 1. Swaps happen only on strictly lower honour, yet ties can still change
    /// relative order: [A5,B5,C9] ends as [C9,B5,A5].
    /// </summary>
    public void SortByHonor() {
        for (int i = 0; i < this.mAllMember.Count - 1; ++i) {
            for (int j = i + 1; j < this.mAllMember.Count; ++j) {
                GuildMemberData curTemp = this.mAllMember[i];
                GuildMemberData nextTemp = this.mAllMember[j];
                if (curTemp.Honour < nextTemp.Honour) {
                    GuildMemberData memberTemp = curTemp;
                    this.mAllMember[i] = nextTemp;
                    this.mAllMember[j] = memberTemp;
                }
            }
        }

        for (int i = 0; i < this.mAllMember.Count; ++i) {
            this.mAllMember[i].HonourRank = i + 1;
        }
    }

    /// <summary>
    /// Disposes each member before emptying the list; vice, manager and online counts are left
    /// unchanged.
    /// </summary>
    public void ClearMember() {
        for (int i = 0; i < this.mAllMember.Count; ++i) {
            this.mAllMember[i].Dispose();
        }
        this.mAllMember.Clear();
    }

    /// <summary>
    /// Position 2 counts toward the vice count and Position 3 toward the manager count; online
    /// members also raise OnLineMemberCount.
    /// </summary>
    public void AddMember(GuildMemberData member) {
        this.mAllMember.Add(member);
        if (member.Position == 2) {
            this.mCurrentViceNumber++;
        } else if (member.Position == 3) {
            this.mCurrentManagerNumber++;
        }
        if (member.OnLine)
            this.OnLineMemberCount++;
    }

    /// <summary>
    /// Removes only the first member with the given id, disposing it and lowering OnLineMemberCount
    /// if it was online.
    /// </summary>
    private void DeleteMember(long id) {
        for (int i = 0; i < this.mAllMember.Count; i++) {
            GuildMemberData memberData = this.mAllMember[i];
            if (memberData.ID == id) {
                if (memberData.OnLine)
                    this.OnLineMemberCount--;
                memberData.Dispose();
                this.mAllMember.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search by id over loaded members; returns null when absent.
    /// </summary>
    public GuildMemberData GetMember(long id) {
        for (int i = 0; i < this.mAllMember.Count; i++) {
            if (this.mAllMember[i].ID == id) {
                return this.mAllMember[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Orders tasks as finished-but-unclaimed first, then unfinished, then claimed, keeping the
    /// earlier relative order inside each group. The list is copied before Clear because it is
    /// refilled from the three buckets. mGuildDungeonTask must not be null here.
    /// </summary>
    public void SortAllGuildDungeonTask() {
        List<GuildDungeonTaskItem>notFinishList = new List<GuildDungeonTaskItem>();
        List<GuildDungeonTaskItem>notGetRewadList = new List<GuildDungeonTaskItem>();
        List<GuildDungeonTaskItem>getRewadList = new List<GuildDungeonTaskItem>();
        GuildDungeonTaskItem[] tasks = new GuildDungeonTaskItem[mGuildDungeonTask.Count];
        mGuildDungeonTask.CopyTo(tasks);
        for (int i = 0; i < tasks.Length; i++) {
            GuildDungeonTaskItem item = tasks[i];
            if (!item.IsFinish) {
                notFinishList.Add(item);
            } else if (!item.IsGetReward) {
                notGetRewadList.Add(item);
            } else {
                getRewadList.Add(item);
            }
        }
        mGuildDungeonTask.Clear();
        for (int i = 0; i < notGetRewadList.Count; i++) {
            mGuildDungeonTask.Add(notGetRewadList[i]);
        }
        for (int i = 0; i < notFinishList.Count; i++) {
            mGuildDungeonTask.Add(notFinishList[i]);
        }
        for (int i = 0; i < getRewadList.Count; i++) {
            mGuildDungeonTask.Add(getRewadList[i]);
        }
    }

    /// <summary>
    /// Same three-bucket reorder as SortAllGuildDungeonTask, applied to the personal honour tasks.
    /// </summary>
    public void SortAllHonourPersonalTask() {
        List<PersonalHonourTaskItem>notFinishList = new List<PersonalHonourTaskItem>();
        List<PersonalHonourTaskItem>notGetRewadList = new List<PersonalHonourTaskItem>();
        List<PersonalHonourTaskItem>getRewadList = new List<PersonalHonourTaskItem>();
        PersonalHonourTaskItem[] tasks = new PersonalHonourTaskItem[mHonourPersonalTask.Count];
        mHonourPersonalTask.CopyTo(tasks);
        for (int i = 0; i < tasks.Length; i++) {
            PersonalHonourTaskItem item = tasks[i];
            if (!item.IsFinish) {
                notFinishList.Add(item);
            } else if (!item.IsGetReward) {
                notGetRewadList.Add(item);
            } else {
                getRewadList.Add(item);
            }
        }
        mHonourPersonalTask.Clear();
        for (int i = 0; i < notGetRewadList.Count; i++) {
            mHonourPersonalTask.Add(notGetRewadList[i]);
        }
        for (int i = 0; i < notFinishList.Count; i++) {
            mHonourPersonalTask.Add(notFinishList[i]);
        }
        for (int i = 0; i < getRewadList.Count; i++) {
            mHonourPersonalTask.Add(getRewadList[i]);
        }
    }

    /// <summary>
    /// Same three-bucket reorder, applied to the guild honour tasks.
    /// </summary>
    public void SortAllHonourPublicTask() {
        List<GuildHonourTaskItem>notFinishList = new List<GuildHonourTaskItem>();
        List<GuildHonourTaskItem>notGetRewadList = new List<GuildHonourTaskItem>();
        List<GuildHonourTaskItem>getRewadList = new List<GuildHonourTaskItem>();
        GuildHonourTaskItem[] tasks = new GuildHonourTaskItem[mHonourGuildTask.Count];
        mHonourGuildTask.CopyTo(tasks);
        for (int i = 0; i < tasks.Length; i++) {
            GuildHonourTaskItem item = tasks[i];
            if (!item.IsFinish) {
                notFinishList.Add(item);
            } else if (!item.IsGetReward) {
                notGetRewadList.Add(item);
            } else {
                getRewadList.Add(item);
            }
        }
        mHonourGuildTask.Clear();
        for (int i = 0; i < notGetRewadList.Count; i++) {
            mHonourGuildTask.Add(notGetRewadList[i]);
        }
        for (int i = 0; i < notFinishList.Count; i++) {
            mHonourGuildTask.Add(notFinishList[i]);
        }
        for (int i = 0; i < getRewadList.Count; i++) {
            mHonourGuildTask.Add(getRewadList[i]);
        }
    }

    /// <summary>
    /// Returns 1 without sending while another call is pending, 0 once the call is sent. The text
    /// is held in RequestingNotice until the reply arrives.
    /// </summary>
    public int RequestSetNotice(string notice) {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        this.RequestingNotice = notice;

        GameMgr.Instance.rpc.Call("alliance_update_anno", new object[] {
            notice
        }, new SelreNo.SelreNoCallback(this.OnRequestSetNotice));
        return 0;
    }

    /// <summary>
    /// Applies the pending notice only when the result is 0. The event is dispatched with the
    /// result either way, so listeners must check it.
    /// </summary>
    private void OnRequestSetNotice(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            this.mAnno = RequestingNotice;
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_CHANGE_ANNO, result));
    }

    /// <summary>
    /// No return value, so a call made while busy is dropped silently.
    /// </summary>
    public void RequestAllianceSceneList() {
        if (this.mbRequesting) {
            return;
        }
        this.mbRequesting = true;

        GameMgr.Instance.rpc.Call("alliance_scene_list", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestAllianceSceneList));
    }

    /// <summary>
    /// On success, response[1] is an object keyed "1" to "N". Each value is an array: three dungeon
    /// ids, the current dungeon id, state, rest count, seconds for the timer, and count. The list
    /// is replaced with a fresh one, and the event fires only on success.
    /// </summary>
    private void OnRequestAllianceSceneList(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            JSONObject data = response[1];
            this.GulidDungeons = new List<GuildDungeonItem>();
            for (int i = 0; i < data.Count; ++i) {
                // Keys are the one-based position as text, so entry i is read from key "i+1".
                JSONObject dungeonJson = data.GetField("" + (i + 1));
                GuildDungeonItem item = new GuildDungeonItem();
                for (int j = 0; j < 3; j++) {
                    item.DungeonIDs[j] = dungeonJson[0][j].n;
                }
                item.DungeonID = dungeonJson[1].n;
                item.State = (int)dungeonJson[2].n;
                item.RestNumbers = (int)dungeonJson[3].n;
                item.StartTime = new TimeSync();
                item.StartTime.LastTimeSeconds = dungeonJson[4].n + 1;
                item.Count = (int)dungeonJson[5].n;
                SceneSettingTable settingTable = DataTableMgr.Instance.GetSceneSettingTable((int)item.DungeonID);
                if (settingTable != null) {
                    item.Diff = settingTable.SceneDiff;
                    // Each nonzero chest id at position k records the one-based index k+1 and a
                    // BoxData. For example, Chest [0,a,0,b] gives BoxIndex [2,4] with two chests,
                    // and RequestEndGuildDungeon matches these indexes against BattleIndex.
                    for (int k = 0; k < settingTable.Chest.Count; k++) {
                        int boxID = settingTable.Chest[k];
                        if (boxID != 0) {
                            item.BoxIndex.Add(k + 1);
                            BoxData box = new BoxData(boxID);
                            item.Chests.Add(box);
                        }
                    }
                }
                // Settings are looked up by the one-based dungeon position and then by the first
                // of the three dungeon ids; when missing, the caps and interval keep their
                // defaults.
                AllianceSceneSettingTable allianceSceneSetting = DataTableMgr.Instance.GetAllianceSceneSettingTable(i + 1);
                AllianceSceneSettingTable.allianceSceneSetting singleSetting;
                if (allianceSceneSetting != null && allianceSceneSetting.Items.TryGetValue((int)item.DungeonIDs[0], out singleSetting)) {
                    item.MaxPeopleNumber = singleSetting.LimitNumber;
                    item.MaxEnterTimes = singleSetting.DareNumber;
                    // ContinuedTime is in hours and IntervalSec in seconds, so 2 becomes 7200.
                    item.StartTime.IntervalSec = singleSetting.ContinuedTime * 3600;
                }
                // Runs after the interval is set, so the adjustment uses the table's interval when
                // one was found.
                item.StartTime.AdjustLastTime();
                this.GulidDungeons.Add(item);
            }
            EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GET_GUILD_DUNGEON_LIST, result));
        }
    }

    public void RequestOpenGuildDungeon(int type, int dungeonID) {
        if (this.mbRequesting) {
            return;
        }
        this.mbRequesting = true;

        GameMgr.Instance.rpc.Call("alliance_open_scene", new object[] {
            type,
            dungeonID
        }, new SelreNo.SelreNoCallback(this.OnRequestOpenGuildDungeon));
    }

    /// <summary>
    /// On success stores the new contribution from response[1][0] and reloads the dungeon list.
    /// mbRequesting is already cleared, so that chained request is not blocked. No event is
    /// dispatched here.
    /// </summary>
    private void OnRequestOpenGuildDungeon(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            this.mContribution = (int)response[1][0].n;
            RequestAllianceSceneList();
        }
    }

    /// <summary>
    /// Sends the scene type, scene id and dungeon id set beforehand, plus the team for the local
    /// player's current scene type.
    /// </summary>
    public void RequestStartGuildDungeon() {
        if (this.mbRequesting) {
            return;
        }
        this.mbRequesting = true;
        LocalPlayerInfoData target = GameMgr.Instance.LocalPlayerInfo;
        GameMgr.Instance.rpc.Call("alliance_enter_scene", new object[] {
            this.mCurrentSceneType,
            this.mCurrentSceneID,
            this.mCurrentDungeonID,
            target.TeamMgr.GetTeamByType(target.SceneMgr.CurSceneItem.Type)
        }, new SelreNo.SelreNoCallback(this.OnRequestStartGuildDungeon));
    }

    /// <summary>
    /// Keeps the token for the end call and signals the start only on success.
    /// </summary>
    private void OnRequestStartGuildDungeon(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            this.mToken = response[1].str;
            EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_DUNGEON_START, result));
        }
    }

    /// <summary>
    /// mCurrentWon is reset first and set to true only for won == 1. For each enemy id in
    /// EmeryInfo, whose value is remaining health, the NPC table and a created actor give full
    /// health. The per-enemy entry sent is [id, remaining*10000/full].
    /// </summary>
    public void RequestEndGuildDungeon(int won) {
        if (this.mbRequesting) {
            return;
        }
        this.mbRequesting = true;
        this.mCurrentWon = false;
        LocalPlayerInfoData target = GameMgr.Instance.LocalPlayerInfo;

        long totleHp = 0;
        long leftHP = 0;
        List<long[]> npc = new List<long[]>();
        List<long> vs = new List<long> ();
        // The keys are copied into a list so they can be read by index inside the loop.
        Dictionary<long, long>.KeyCollection keys = this.mCurrentGuildDungeonInfo.EmeryInfo.Keys;

        foreach (long key in keys) {
            vs.Add(key);
        }
        for (int i = 0; i < this.mCurrentGuildDungeonInfo.EmeryInfo.Count; i++) {
            NpcTable outNpcTable = DataTableMgr.Instance.GetNpcTable((int)vs[i]);

            if (outNpcTable != null) {
                NpcBaseData npcData = new NpcBaseData((int)vs[i]);
                PlayerActor outPlayer = PlayerActor.CreatePlayerActor(npcData.fellowId, npcData);
                // Full health scales Life by currentLife in units of 1/10000: Life 1000 with
                // currentLife 5000 gives 1000*1.5 = 1500.
                long hp = (long)(outPlayer.Life * (1f + outPlayer.NpcData.currentLife / 10000f));
                totleHp += hp;
                leftHP += this.mCurrentGuildDungeonInfo.EmeryInfo[vs[i]];
                long[] str = new long[2] {
                vs[i],
                this.mCurrentGuildDungeonInfo.EmeryInfo[vs[i]] * 10000 / hp
            };
                npc.Add(str);
            }
        }
        // Unfought stages count 10000 each, plus the remaining-health share of the current stage.
        // With 5 stages, BattleIndex 2 and 300 of 1200 health left, this gives 3*10000+2500 =
        // 32500 out of 50000, and 6500 is sent. It is computed before the win branch advances
        // BattleIndex.
        long barrierValue = (this.mDungeons[this.mCurrentSceneType - 1].GuildDungeonInfo.Count - this.mDungeons[this.mCurrentSceneType - 1].BattleIndex) * 10000 + (leftHP * 10000 / totleHp);
        long totleBarrierValue = this.mDungeons[this.mCurrentSceneType - 1].GuildDungeonInfo.Count * 10000;

        if (won == 1) {
            // Runs only on a win. mCurrentSceneType is one-based, so type 1 reads mDungeons[0]. A
            // chest is marked claimable when the stage index matches one of the one-based BoxIndex
            // entries; then the stage index moves on by one.
            for (int i = 0; i < this.mDungeons[this.mCurrentSceneType - 1].BoxIndex.Count; i++) {
                if (this.mDungeons[this.mCurrentSceneType - 1].BattleIndex == this.mDungeons[this.mCurrentSceneType - 1].BoxIndex[i]) {
                    this.mDungeons[this.mCurrentSceneType - 1].Chests[i].State = 1;
                }
            }
            this.mDungeons[this.mCurrentSceneType - 1].BattleIndex++;

            this.mCurrentWon = true;
        }

        // Long division truncates before the conversion to float, so 300*10000/1200 gives exactly
        // 2500 and fractions are dropped.
        this.mEndBattleScale = leftHP * 10000 / totleHp;
        this.mHarm = (long)GameMgr.Instance.LocalPlayerInfo.LeftHeroTotalHarm;
        // Argument order is fixed by the server call: scene type, scene id, dungeon id, 1, team,
        // token, harm, progress ratio, health scale, per-enemy pairs and the won flag.
        GameMgr.Instance.rpc.Call("alliance_end_scene", new object[] {
            this.mCurrentSceneType,
            this.mCurrentSceneID,
            this.mCurrentDungeonID,
            1,
            target.TeamMgr.GetTeamByType(target.SceneMgr.CurSceneItem.Type),
            this.mToken,
            this.mHarm,
            barrierValue * 10000 / totleBarrierValue,
            this.mEndBattleScale,
            npc.ToArray(),
            won
        }, new SelreNo.SelreNoCallback(this.OnRequestEndGuildDungeon));
    }

    /// <summary>
    /// Only clears the busy flag; the reply is not read and no event is dispatched.
    /// </summary>
    private void OnRequestEndGuildDungeon(JSONObject response) {
        this.mbRequesting = false;
    }

    public int RequestJoinList() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        // Sent with a null parameter object instead of an empty array.
        GameMgr.Instance.rpc.Call("alliance_request_list", (JSONObject)null, new SelreNo.SelreNoCallback(this.OnRequestJoinList));
        return 0;
    }

    /// <summary>
    /// On success clears the join list of the guild manager's current guild item, then fills this
    /// object's list from response[1]. HasJoinRequest is lowered when the list ends up empty but is
    /// never raised here. The event fires with the result either way.
    /// </summary>
    private void OnRequestJoinList(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.ClearRequestJoinList();
            JSONObject members = response[1];
            for (int i = 0; i < members.Count; i++) {
                GuildMemberData memberData = new GuildMemberData();
                memberData.InitForJoinList(members[i]);
                this.mRequestMemberList.Add(memberData);
            }
            if (this.mRequestMemberList.Count <= 0)
                this.HasJoinRequest = false;
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_Join_List_Guild, result));
    }

    /// <summary>
    /// Remembers the applicant id and decision so the callback can add the member or find the
    /// request entry.
    /// </summary>
    public int RequestAudit(long id, int result) {
        if (this.mbRequesting) {
            return 1;
        }

        this.mResult = result;
        this.mid = id;
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_join_audit", new object[] {
            id,
            result
        }, new SelreNo.SelreNoCallback(this.OnRequestAudit));
        return 0;
    }

    /// <summary>
    /// When the decision sent was 1 and the server accepts, response[1] becomes a new member added
    /// to the guild. Otherwise the pending request is looked up by the remembered id. Either way,
    /// that request entry is removed, even when the result is not 0.
    /// </summary>
    private void OnRequestAudit(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        GuildMemberData newMember = null;
        if (result == 0) {
            if (this.mResult == 1) {
                newMember = new GuildMemberData(response[1]);
                if (newMember != null) {
                    AddMember(newMember);
                }
            }
            Log.d("OnRequestAudit successe");
        }

        if (newMember == null) {
            newMember = GetRequestMember(this.mid);
        }
        if (newMember != null) {
            RemoveJoinListMember(newMember.ID);
        }
        if (this.mRequestMemberList.Count <= 0)
            this.HasJoinRequest = false;

        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_Guild_Audit_Member, result));
    }

    public int RequestSendEmail(string str) {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_send_email", new object[] {
            str
        }, new SelreNo.SelreNoCallback(this.OnRequestSendEmail));
        return 0;
    }

    /// <summary>
    /// No local state changes; the event carries the result code.
    /// </summary>
    private void OnRequestSendEmail(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_SEND_GUILD_MAIL_SUCCESS, result));
    }

    public void RequestDissolve() {
        if (this.mbRequesting) {
            return;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_dissolve", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestDissolve));
    }

    /// <summary>
    /// On success empties this guild, clears the guild manager and resets the local player's guild
    /// id and name. Both branches dispatch the same event, so listeners distinguish success by the
    /// result code.
    /// </summary>
    private void OnRequestDissolve(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Clear();
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.Clear();
            GameMgr.Instance.LocalPlayerInfo.GuildID = 0;
            GameMgr.Instance.LocalPlayerInfo.GuildName = string.Empty;
            EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_CLOSE_GUILD, result));
        } else {
            EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_CLOSE_GUILD, result));
        }
    }

    /// <summary>
    /// Remembers the arguments so the callback can apply them after the server accepts; returns 1
    /// when busy.
    /// </summary>
    public int RequestSetGuild(int type, int ID_Type, int ID_Level) {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        this.Set_Type = type;
        this.Set_ID_Type = ID_Type;
        this.Set_ID_Level = ID_Level;
        GameMgr.Instance.rpc.Call("alliance_setting", new object[] {
            type,
            ID_Type,
            ID_Level
        }, new SelreNo.SelreNoCallback(this.OnRequestSetGuild));
        return 0;
    }

    /// <summary>
    /// Icon and color go through their properties, so SetFlag runs once for each. The join type and
    /// minimum level are written straight to the fields.
    /// </summary>
    private void OnRequestSetGuild(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            if (this.Set_Type == SET_TYPE_ICON) {
                this.IconId = this.Set_ID_Type;
                this.ColorId = this.Set_ID_Level;
            } else if (this.Set_Type == SET_TYPE_LIMITE) {
                this.mJoinType = this.Set_ID_Type;
                this.mMinLevel = this.Set_ID_Level;
            }
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_SETTING, result));
    }

    public int RequestKickMemberOut(long memberId) {
        if (this.mbRequesting) {
            return 1;
        }

        this.mbRequesting = true;
        this.KickedMemberID = memberId;
        GameMgr.Instance.rpc.Call("alliance_clean", new object[] {
            memberId
        }, new SelreNo.SelreNoCallback(this.OnRequestKickMemberOut));
        return 0;
    }

    /// <summary>
    /// The member is removed locally only when the server reports success; the event fires either
    /// way.
    /// </summary>
    private void OnRequestKickMemberOut(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            Log.d("OnRequestKickMemberOut succede");
            DeleteMember(this.KickedMemberID);
        }

        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_KICK_MEMBER, result));
    }

    public int RequestAssignPos(int setType, long memberId) {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        this.SetPosMemberID = memberId;
        this.AssignType = setType;
        GameMgr.Instance.rpc.Call("alliance_manager", new object[] {
            setType,
            memberId
        }, new SelreNo.SelreNoCallback(this.OnRequestAssignPos));
        return 0;
    }

    /// <summary>
    /// Code 11 makes the target Position 1 and the local player Position 4. Code 12 makes the
    /// target 2, code 13 makes it 3, and code 14 makes it 4. The vice and manager counts follow the
    /// old and new positions. A member missing locally returns before the event is dispatched.
    /// </summary>
    private void OnRequestAssignPos(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            GuildMemberData memberData = GetMember(this.SetPosMemberID);
            if (memberData == null) {
                Log.e("the member you want to use was null");
                return;
            }
            if (this.AssignType == 11) {
                if (memberData.Position == 2) {
                    this.mCurrentViceNumber--;
                } else if (memberData.Position == 3) {
                    this.mCurrentManagerNumber--;
                }
                CurrentMember.Position = 4;
                memberData.Position = 1;
            } else if (this.AssignType == 12) {
                if (memberData.Position == 3) {
                    this.mCurrentManagerNumber--;
                }
                this.mCurrentViceNumber++;
                memberData.Position = 2;
            } else if (this.AssignType == 13) {
                if (memberData.Position == 2) {
                    this.mCurrentViceNumber--;
                }
                this.mCurrentManagerNumber++;
                memberData.Position = 3;
            } else if (this.AssignType == 14) {
                if (memberData.Position == 2) {
                    this.mCurrentViceNumber--;
                } else if (memberData.Position == 3) {
                    this.mCurrentManagerNumber--;
                }
                memberData.Position = 4;
            }
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_ASSIGN_POS, result));
    }

    public int RequestAllianceDailyRewardStatus() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_achievement_daily_rewards_status", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestAllianceDailyRewardStatus));
        return 0;
    }

    /// <summary>
    /// On success reads response[1][0]; the value 1 means the daily achievement reward has already
    /// been taken.
    /// </summary>
    private void OnRequestAllianceDailyRewardStatus(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            JSONObject data = response[1];
            if (data != null && data.Count > 0) {
                this.mIsGetAchievementDailyReward = (int)data[0].n == 1;
            }
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_ACHIEVEMENT_FRESH_STATUS, result));
    }

    /// <summary>
    /// Uses the typed ProtocolProxy path, whose reply delivers reward items directly.
    /// </summary>
    public int RequestAllianceReceiveDailyReward() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        ProtocolProxy.Request<ProtoSimpleGetItem>("alliance_achievement_receive_daily_rewards",
            new object[] { }, OnProtoAllianceDailyReward, false);
        return 0;
    }

    /// <summary>
    /// On success marks the daily reward as taken and hands the items to RewardProcess; the event
    /// carries the result either way.
    /// </summary>
    private void OnProtoAllianceDailyReward(ProtoSimpleGetItem response) {
        this.mbRequesting = false;
        if (response.Result == 0) {
            this.mIsGetAchievementDailyReward = true;
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_ACHIEVEMENT_FRESH_STATUS, response.Result));
    }

    public int RequestAllianceWeeklyRewardStatus() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_honor_weekly_rewards_status", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestAllianceWeeklyRewardStatus));
        return 0;
    }

    /// <summary>
    /// On success, a first value of 1 in response[1] means the weekly honour reward can be claimed.
    /// </summary>
    private void OnRequestAllianceWeeklyRewardStatus(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            JSONObject data = response[1];
            if (data != null && data.Count > 0) {
                this.mIsCanGetHonourWeeklyReward = (int)data[0].n == 1;
            }
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_HONOR_FRESH_STATUS, result));
    }

    public int RequestAllianceReceiveWeeklyReward() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        ProtocolProxy.Request<ProtoSimpleGetItem>("alliance_honor_receive_weekly_rewards",
            new object[] { }, OnProtoAllianceWeeklyReward, false);
        return 0;
    }

    /// <summary>
    /// A successful claim lowers the can-claim flag and processes the reward items.
    /// </summary>
    private void OnProtoAllianceWeeklyReward(ProtoSimpleGetItem response) {
        this.mbRequesting = false;
        if (response.Result == 0) {
            this.mIsCanGetHonourWeeklyReward = false;
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_HONOR_FRESH_STATUS, response.Result));
    }

    public int RequestAllianceDungeonTaskList() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_honor_scene_task_list", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestAllianceDungeonTaskList));
        return 0;
    }

    /// <summary>
    /// response[1] maps task id strings to objects that map subtask id strings to arrays: current
    /// value, a finished flag, and at [3][0] a reward flag. The &amp;&amp; reads that flag only for
    /// finished tasks. Keys must parse as integers. The list is rebuilt, sorted and then signalled.
    /// </summary>
    private void OnRequestAllianceDungeonTaskList(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            GameMgr.Instance.LocalPlayerInfo.IsChangeGuildDungeonTask = false;
            JSONObject data = response[1];
            if (this.mGuildDungeonTask == null) {
                this.mGuildDungeonTask = new List<GuildDungeonTaskItem>(data.Count);
            } else {
                this.mGuildDungeonTask.Clear();
            }
            List<string> strTaskIDArr = data.keys;
            for (int i = 0; i < strTaskIDArr.Count; i++) {
                string taskIDStr = strTaskIDArr[i];
                int taskID = int.Parse(taskIDStr);
                JSONObject taskItemArr = data[taskIDStr];
                List<string> strSubTaskIDArr = taskItemArr.keys;
                for (int j = 0; j < strSubTaskIDArr.Count; j++) {
                    string subTaskIDStr = strSubTaskIDArr[j];
                    int subTaskID = int.Parse(subTaskIDStr);
                    GuildDungeonTaskItem item = new GuildDungeonTaskItem(taskID, subTaskID);
                    JSONObject taskItem = taskItemArr[subTaskIDStr];
                    item.CurValue = (int)taskItem[0].n;
                    item.IsFinish = (int)taskItem[1].n == 1;
                    item.IsGetReward = item.IsFinish && (int)taskItem[3][0].n == 1;
                    this.mGuildDungeonTask.Add(item);
                }
            }
            SortAllGuildDungeonTask();
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_GUILD_DUNGEON_TASK_FRESH, result));
    }

    public int RequestAllianceHonourDailyTaskList() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_honor_daily_task_list", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestAllianceHonourDailyTaskList));
        return 0;
    }

    /// <summary>
    /// Each task array holds the task id, a status where 2 means the reward was taken, and the
    /// current value. The list is rebuilt, then sorted.
    /// </summary>
    private void OnRequestAllianceHonourDailyTaskList(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            GameMgr.Instance.LocalPlayerInfo.IsChangeGuildPersonalTask = false;
            JSONObject data = response[1];
            if (this.mHonourPersonalTask == null) {
                this.mHonourPersonalTask = new List<PersonalHonourTaskItem>(data.Count);
            } else {
                this.mHonourPersonalTask.Clear();
            }
            for (int i = 0; i < data.Count; i++) {
                JSONObject item = data[i];
                PersonalHonourTaskItem taskItem = new PersonalHonourTaskItem((int)item[0].n);
                taskItem.CurValue = (int)item[2].n;
                taskItem.IsGetReward = (int)item[1].n == 2;
                this.mHonourPersonalTask.Add(taskItem);
            }
            SortAllHonourPersonalTask();
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_PERSONAL_TASK_FRESH, result));
    }

    public int RequestAllianceHonourPublicTaskList() {
        if (this.mbRequesting) {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.Call("alliance_honor_public_task_list", new object[] {
        }, new SelreNo.SelreNoCallback(this.OnRequestAllianceHonourPublicTaskList));
        return 0;
    }

    /// <summary>
    /// response[1] holds the effort value, the task arrays, the claimed task ids and the claimed
    /// score-box ids. A box already claimed gets State 2, one whose Score the effort reaches gets
    /// 1, and any other gets 0. With effort 120 and unclaimed scores 100 and 200, those give 1 and
    /// 0. Two rows with the same Score make Dictionary.Add throw.
    /// </summary>
    private void OnRequestAllianceHonourPublicTaskList(JSONObject response) {
        this.mbRequesting = false;
        int result = (int)response[0].n;
        if (result == 0) {
            GameMgr.Instance.LocalPlayerInfo.IsChangeGuildTask = false;
            JSONObject data = response[1];
            this.mEffortValue = (int)data[0].n;
            JSONObject guildTaskItemArr = data[1];
            if (this.mHonourGuildTask == null) {
                this.mHonourGuildTask = new List<GuildHonourTaskItem>(guildTaskItemArr.Count);
            } else {
                this.mHonourGuildTask.Clear();
            }
            JSONObject boxArr = data[2];
            List<int> getBox = new List<int>(boxArr.Count);
            for (int i = 0; i < boxArr.Count; i++) {
                getBox.Add((int)boxArr[i].n);
            }
            for (int i = 0; i < guildTaskItemArr.Count; i++) {
                JSONObject item = guildTaskItemArr[i];
                GuildHonourTaskItem taskItem = new GuildHonourTaskItem((int)item[0].n);
                taskItem.CurValue = (int)item[2].n;
                taskItem.IsGetReward = getBox.Contains((int)item[0].n);
                this.mHonourGuildTask.Add(taskItem);
            }
            
            JSONObject scoreBoxItemArr = data[3];
            List<int> getScore = new List<int>(scoreBoxItemArr.Count);
            for (int i = 0; i < scoreBoxItemArr.Count; i++) {
                getScore.Add((int)scoreBoxItemArr[i].n);
            }
            if (this.mHonourBoxs == null) {
                this.mHonourBoxs = new Dictionary<int, BoxData>();
            } else {
                this.mHonourBoxs.Clear();
            }

            Dictionary<int, TableBase> allScore = DataTableMgr.Instance.GetTableByName("alliance_honor_public_task_score_box");
            foreach (KeyValuePair<int, TableBase> info in allScore) {
                AllianceHonorPublicTaskScoreBoxTable item = (AllianceHonorPublicTaskScoreBoxTable)info.Value;
                BoxData boxInfo = new BoxData(info.Key);
                if (getScore.Contains(info.Key)) {
                    boxInfo.State = 2;
                } else if (this.mEffortValue >= item.Score) {
                    boxInfo.State = 1;
                } else {
                    boxInfo.State = 0;
                }
                this.mHonourBoxs.Add(item.Score, boxInfo);
            }
            SortAllHonourPublicTask();
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_GUILD_TASK_FRESH, result));
    }

    /// <summary>
    /// Remembers the box id so the reply can mark the right box; returns 1 when busy.
    /// </summary>
    public int RequestAllianceReceiveBoxReward(int boxID) {
        if (this.mbRequesting) {
            return 1;
        }
        this.mGetBoxID = boxID;
        this.mbRequesting = true;
        ProtocolProxy.Request<ProtoSimpleGetItem>("alliance_honor_public_task_receive_score_box_rewards",
            boxID, OnProtoAllianceReceiveBoxReward, false);
        return 0;
    }

    /// <summary>
    /// On success processes the items and marks the box whose ID matches as claimed; the search
    /// runs over the values because the dictionary is keyed by score.
    /// </summary>
    private void OnProtoAllianceReceiveBoxReward(ProtoSimpleGetItem response) {
        this.mbRequesting = false;
        if (response.Result == 0) {
            RewardProcess.ProcessReward(RewardFrom.Unknown, response.items);
            foreach (BoxData info in this.mHonourBoxs.Values) {
                if (info.ID == this.mGetBoxID) {
                    info.State = 2;
                    break;
                }
            }
        }
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(GameEventIDs.EID_GUILD_GUILD_TASK_FRESH, response.Result));
    }
}
