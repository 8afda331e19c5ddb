/*
 * Holds one guild's live state in a guild battle and the per-member data it owns. GuildBattleItem
 * keeps guild-level facts (support, victories, deaths) and a dictionary of GuildBattleMemberData
 * keyed by member ID. The Deal*Msg methods apply server pushes to that dictionary. Each
 * GuildBattleMemberData smooths its on-screen position toward server targets and drives the
 * member's RPCs: move, start fight, end fight, relay fight data and enter field. Those RPCs share
 * one mbRequesting flag, so a member has at most one call in flight, and a ConnectEvt event clears
 * that flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildBattleItem : System.IComparable<GuildBattleItem>
{
    private bool mbRequesting;

    private int mID;
    private string mName;
    private int mActivePoint;
    // default false, show in rank list
    private bool mActiveNow;
    private int mFightForce;
    // is this guild supported, default false
    private bool mSupport;
    // how many guilds supported this guild, default zero
    private int mSupportCount;
    // how many times this guild won , default zero
    private int mVictorytCount;
    // battle ranking, idex from one
    private int mRank;
    private int mLevel = 1;
    private int mEnemyGuildID;
    // how many people die now
    private int mPeopleDie;
    /// <summary>
    /// Keyed by member ID; created in both constructors, so the null checks in InitMember and
    /// AddMember only matter if Init was skipped.
    /// </summary>
    private Dictionary<int, GuildBattleMemberData> mMembers;

    public int IconID;

    public GuildBattleItem()
    {
        Init();
    }
    /// <summary>
    /// Only this constructor marks the guild active; the parameterless one leaves mActiveNow false
    /// until InitBattleInfo succeeds.
    /// </summary>
    public GuildBattleItem(int id)
    {
        mID = id;
        mActiveNow = true;
        Init();
    }

    // unique number 
    public int ID
    {
        get { return mID; }
    }

    public int EnemyGuildID
    {
        get { return mEnemyGuildID; }
    }

    // active point can change , started points
    public int ActivePoint
    {
        get { return mActivePoint; }
    }

    // get guild name
    public string Name
    {
        get { return mName; }
        set { mName = value; }
    }

    // current guild active now , true mean y
    public bool ActiveNow
    {
        get { return mActiveNow; }
    }

    // the is guild has competency qualification
    public bool Active
    {
        // The required win count grows through the week, read from the battle data's day. Friday
        // needs at least one win, Saturday two, Sunday three; Thursday and other days need only
        // mActiveNow.
        get
        {
            System.DayOfWeek day = GameMgr.Instance.LocalPlayerInfo.GuildBattleData.Date;

            switch (day)
            {
                // 周四显示最后一名或之上
                case System.DayOfWeek.Thursday:
                    return mActiveNow;

                // 前五名
                case System.DayOfWeek.Friday:
                    return mActiveNow && VictorytCount > 0;

				// 前三名
				case System.DayOfWeek.Saturday:
                    return mActiveNow && VictorytCount > 1;

				case System.DayOfWeek.Sunday:
                    return mActiveNow && VictorytCount > 2;

                default:
                    return mActiveNow;
            }
        }
        
    }

    // 战斗力
    public int FightForce
    {
        get { return mFightForce; }
    }

    // is current guild supported now
    public bool Support
    {
        get { return mSupport; }
        set { mSupport = value; }
    }

    public bool SupportRight
    {
        get
        {
            // Compares against the DayOfWeek number minus four. Thursday (4) gives 0, so one win
            // is enough; Friday (5) gives 1, so two wins are needed.
            return Support && VictorytCount > (int)GameMgr.Instance.LocalPlayerInfo.GuildBattleData.Date - 4;
        }
    }

    // how many guild supported
    public int SupportCount
    {
        get { return mSupportCount; }
        set { mSupportCount = value; }
    }

    // how many times this guild won
    public int VictorytCount
    {
        get { return mVictorytCount; }
        set { mVictorytCount = value; }
    }

    // battle ranking, idex from one
    public int Rank
    {
        get { return mRank; }
    }

    // level
    public int Level
    {
        get { return mLevel; }
        set { mLevel = value; }
    }

    // how many people die now
    public int PeopleDie
    {
        get { return mPeopleDie; }
        set { mPeopleDie = value; }
    }

    // how many people alive now
    public int PeopleAlive
    {
        // Counts members not alive, so mPeopleDie must be current; SetPeopleSurviveData recounts
        // it and DealOtherMemberBattleResultMsg adds one per death.
        get { return mMembers.Count - PeopleDie; }
    }

    // set PeopleSurvive
    public void SetPeopleSurviveData()
    {
        mPeopleDie = 0;
        foreach (KeyValuePair<int, GuildBattleMemberData> pair in mMembers)
        {
            if (!pair.Value.Alive)
            {
                mPeopleDie++;
            }
        }
    }

    // get member by id
    public GuildBattleMemberData GetMember(int id)
    {
        GuildBattleMemberData ret;
        if (mMembers.TryGetValue(id, out ret))
        {
            return ret;
        }
        return null;
    }

    public GuildBattleMemberData[] Members
    {
        // Builds a new array on each read, in the dictionary's enumeration order, so callers may
        // keep it but later joins are not reflected.
        get
        {
            GuildBattleMemberData[] ret = new GuildBattleMemberData[mMembers.Count];
            int i = 0;

            foreach (KeyValuePair<int, GuildBattleMemberData> pair in mMembers)
            {
                ret[i] = pair.Value;
                i++;
            }

            return ret;
        }
    }

    private void Init()
    {
        mMembers = new Dictionary<int, GuildBattleMemberData>();
    }

    public void InitBattleInfo(JSONObject data)
    {
        // Expects at least six entries in the order id, name, fight force, support count,
        // victories, supported flag; shorter or null data blanks the name and ID and marks the
        // guild inactive.
        if (data != null && data.Count >= 6)
        {
            mID = (int)data[0].n;
            mName = data[1].str;
            mFightForce = (int)data[2].n;
            mSupportCount = (int)data[3].n;
            mVictorytCount = (int)data[4].n;
            mSupport = data[5].b;

            mActiveNow = true;
        }
        else
        {
            mName = string.Empty;
            mID = 0;
            mActiveNow = false;
        }
    }

    /// <summary>
    /// Each entry in param becomes a new member tagged with guildID. A member whose ID matches the
    /// local player is also handed to the battle data as the player's own record. A repeated ID
    /// overwrites the earlier object.
    /// </summary>
    public void InitMember(JSONObject param, int guildID)
    {
        if (param != null && param.Count > 0)
        {
            if (mMembers == null)
            {
                mMembers = new Dictionary<int, GuildBattleMemberData>();
            }

            for (int i = 0; i < param.Count; i++)
            {
                GuildBattleMemberData data = new GuildBattleMemberData();
                data.Init(param[i]);
                data.GuildID = guildID;

                if (GameMgr.Instance.LocalPlayerInfo.ID == data.ID)
                {
                    GameMgr.Instance.LocalPlayerInfo.GuildBattleData.SetMySelfData(data);
                }

                if (!mMembers.ContainsKey(data.ID))
                {
                    mMembers.Add(data.ID, data);
                }
                else
                {
                    mMembers[data.ID] = data;
                    Log.d("member data Changed , Member ID:{0}", data.ID);
                }
            }
        }
    }

    /// <summary>
    /// Ignores a member whose ID is already present, so the first object stays, unlike InitMember,
    /// which overwrites.
    /// </summary>
    public void AddMember(GuildBattleMemberData member)
    {
        if (mMembers == null)
        {
            mMembers = new Dictionary<int, GuildBattleMemberData>();
        }

        if (!mMembers.ContainsKey(member.ID))
        {
            mMembers.Add(member.ID, member);
        }
    }

    public void LoseBatlte()
    {
        mActiveNow = false;
    }

    /// <summary>
    /// param is [userID, state]; unknown users are skipped, and the State setter notifies the
    /// member's ship controller.
    /// </summary>
    public void DealPlayerStateMsg(JSONObject param)
    {
        if (param.Count >= 2)
        {
            int userID = (int)param[0].n;
            int state = (int)param[1].n;
            if (mMembers.ContainsKey(userID))
            {
                mMembers[userID].State = state;
            }
        }
    }

    /// <summary>
    /// param is [userID, [x, y]]; it sets only the target position, and UpDatePos later moves the
    /// shown position toward it.
    /// </summary>
    public void DealPosMsg(JSONObject param)
    {
        if (param.Count >= 2)
        {
            int userID = (int)param[0].n;
            JSONObject pos = param[1];

            if (pos.Count >= 2 && mMembers.ContainsKey(userID))
            {
                mMembers[userID].SetPos((int)pos[0].n, (int)pos[1].n);
            }
        }
    }

    /// <summary>
    /// Reads entries 1 to 4 as id, name, [x, y] and ship ID. A known ID is re-initialised in place,
    /// so the same object, and any ShipController set on it, is kept.
    /// </summary>
    public void DealNewPlayerMsg(JSONObject param, int guildID)
    {
        if (param.Count >= 5)
        {
            int id = (int)param[1].n;
            string name = param[2].str;
            JSONObject posJson = param[3];
            int shipID = (int)param[4].n;

            GuildBattleMemberData member;

            if (!mMembers.ContainsKey(id))
            {
                member = new GuildBattleMemberData();
                member.Init(id, name, new Vector2((int)posJson[0].n, (int)posJson[1].n),shipID);
                member.GuildID = guildID;
                mMembers.Add(member.ID, member);
            }
            else
            {
                member = mMembers[id];
                member.Init(id, name, new Vector2((int)posJson[0].n, (int)posJson[1].n),shipID);
                member.GuildID = guildID;
            }
        }
    }

    /// <summary>
    /// Only hides the member's ship; the member stays in the dictionary and its state is unchanged.
    /// </summary>
    public void DealMemberLeaveFieldMsg(JSONObject param)
    {
        if (param == null || param.Count < 2)
        {
            return;
        }

        int id = (int)param[1].n;
        GuildBattleMemberData member;
        if (mMembers.TryGetValue(id, out member))
        {
            if (member.ShipController != null)
            {
                member.ShipController.Hide();
            }
        }
    }

    /// <summary>
    /// The member at param[0] gets kill count, contribution and up to five HP values. The member at
    /// param[1] is set to state 1 (StateDie) and added to the death count. The event then carries
    /// both IDs.
    /// </summary>
    public void DealOtherMemberBattleResultMsg(JSONObject param)
    {
        if (param != null && param.Count >= 4)
        {
            GuildBattleMemberData member;
            if (mMembers.TryGetValue((int)param[0].n, out member))
            {
                member.Killed = (int)param[2].n;
                member.Contribute = (int)param[3].n;

                JSONObject hpJson = param[4];
                for (int i = 0; i < hpJson.Count; i++)
                {
                    // TeamHP has five slots, so further values are dropped.
                    if (i >= 5)
                    {
                        break;
                    }

                    member.TeamHP[i] = (int)hpJson[i].n;
                }
            }

            if (mMembers.TryGetValue((int)param[1].n, out member))
            {
                member.State = 1;
                mPeopleDie++;
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent(
                EGuildBattleEvent.SyncResultInfo,
                new object[] {(int)param[0].n, (int)param[1].n }));
        }
    }

    /// <summary>
    /// Subtracts this count from the other's, so the higher SupportCount sorts first. For example,
    /// this 3 and other 7 give 4, placing this after the other.
    /// </summary>
    public int CompareTo(GuildBattleItem other)
    {
        if (other.SupportCount == this.SupportCount)
        {
            return 0;
        }
        return other.SupportCount - this.SupportCount;
    }
}

/// <summary>
/// Holds one member's battle record, its smoothed map position and its battle RPCs.
/// </summary>
public class GuildBattleMemberData
{
    private const int RangeX = 450;
    private const int RangeY = 300;

    /// <summary>
    /// Start anchors for the two sides; SetPos(bool) adds a random offset within RangeX by RangeY
    /// to one of them.
    /// </summary>
    private static Vector2 StartPosA = new Vector2(-100, 0);
    private static Vector2 StartPosB = new Vector2(900, 0);

    // 6 start pos, left bottom
    public const int StartLeft = 1;
    // 9 start pos ,left top
    public const int StartRight = 2;

    public const int StateFree = 0;
    public const int StateDie = 1;
    public const int StateFighting = 2;
    // has quit battlefield
    public const int StateQuit = 4;
    public const int StateProtect = 8;

    public int BattleRank;
    public ShipCtrl ShipController { get; set; }

    private bool mbRequesting;
    private string mName;
    private int mShipID;

    private int mID;
    private int mLevel;
    private int mKilled;
    private int mState;

    /// <summary>
    /// mOldPos is the position being shown, which moves toward mPos, the latest target set by the
    /// server or input.
    /// </summary>
    private Vector2 mOldPos;
    private Vector2 mPos;
    private int mStartPos;
    /// <summary>
    /// Units per second used by UpDatePos; the State setter raises it to 200 when the state becomes
    /// 1, and InitBySelf resets it to 100.
    /// </summary>
    private int mSpeed = 100;
    private bool mbMoved;

    private int mContribute;

    private List<PlayerActor> mTeamData;
    public int GuildID;

    // has gotten data from server
    private bool mbHasGotData;

    // the enemy's ID , when this is my enermy
    private int EnemyIDUse;
	// wheather this is started by self , when battle end
	private bool mbStartBySelf;

    /// <summary>
    /// Set from unscaled time when a fight starts and written first into mBattleParam.
    /// </summary>
    private int mSeed;
    /// <summary>
    /// Five HP slots filled from server arrays; the own copy and the enemy's copy both go into
    /// mBattleParam.
    /// </summary>
    public int[] TeamHP = new int[5];
    private int[] LifeRemain = new int[5];
    /// <summary>
    /// Built by PrepareTeamData after a successful start-fight response; RequestSendBattleMsg sends
    /// it, so it must run after that response.
    /// </summary>
    private JSONObject mBattleParam;
    private int mBattleResult;

    /// <summary>
    /// Subscribes for reconnects so a pending request flag cannot stay set; DisPose removes the
    /// listener.
    /// </summary>
    public GuildBattleMemberData()
    {
        EventMgr.Instance.AddEventListener(EGuildBattleEvent.ConnectEvt, OnConnectEvt);
    }

    public int ShipID
    {
        get { return mShipID; }
        set { mShipID = value; }
    }

    public string Name
    {
        get { return mName; }
    }

    // state of player
    public int State
    {
        get { return mState; }
        // Every assignment, including the one in Init, notifies the ship controller when one is
        // attached.
        set
        {
            mState = value;
            if (mState == 1)
            {
                mSpeed = 200;
            }
            if (ShipController != null)
            {
                ShipController.OnStateChange();
            }
        }
    }

    public int Killed
    {
        get { return mKilled; }
        set { mKilled = value; }
    }

    // player id
    public int ID
    {
        get { return mID; }
    }

    public Vector2 OldPos
    {
        get { return mOldPos; }
    }

    public Vector2 Pos
    {
        get { return mPos; }
    }

    public bool Alive
    {
        // States 0, 2 and 8 count as alive; 1 (die), 4 (quit) and any other value do not.
        get
        {
            if (mState == StateFree || mState == StateFighting || mState == StateProtect)
            {
                return true;
            }

            return false;
        }
    }

    public int Contribute
    {
        get { return mContribute; }
        set { mContribute = value; }
    }

    public bool Requesting
    {
        get { return mbRequesting; }
    }

    /// <summary>
    /// Sets only the target and flags a pending move for RequestMove; the shown position catches up
    /// through UpDatePos.
    /// </summary>
    public void SetPos(float x, float y)
    {
        mPos.x = x;
        mPos.y = y;
        mbMoved = true;
    }

    // has gotten self data
    public void InitBySelf()
    {
        // Builds the local player's record at StartPosA with no spread and marks data as received,
        // so UpDatePos and RevertPos take effect.
        LocalPlayerInfoData info = GameMgr.Instance.LocalPlayerInfo;
        mID = (int)info.ID;
        mLevel = info.Level;
        mName = info.Name;

        mOldPos = StartPosA;
        mPos = mOldPos;
        mSpeed = 100;

        mbHasGotData = true;
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its maximum. With up true, x falls in 900 to 1349 and
    /// y in 0 to 299; otherwise x falls in -100 to 349.
    /// </summary>
    public void SetPos(bool up)
    {
        if (up)
        {
            mOldPos = new Vector2(StartPosB.x + Random.Range(0, RangeX), StartPosB.y + Random.Range(0, RangeY));
            mStartPos = StartRight;
        }
        else
        {
            mOldPos = new Vector2(StartPosA.x + Random.Range(0, RangeX), StartPosA.y + Random.Range(0, RangeY));
            mStartPos = StartLeft;
        }

        mPos = mOldPos;
    }

    // has gotten other player data
    public void Init(int id, string name, Vector2 pos, int shipid)
    {
        // Target and shown positions are not synced here, so the member glides from its previous
        // shown position to pos.
        mID = id;
        mName = name;
        mPos = pos;
        State = StateFree;

        mbHasGotData = true;

        // The local player's ship comes from its active ship, not the message, and is left
        // unchanged if none is active.
        if (mID == GameMgr.Instance.LocalPlayerInfo.ID)
        {
            if (GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip != null)
            {
                ShipID = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ID;
            }
        }
        else
        {
            ShipID = shipid;
        }
    }

    public void Init(JSONObject param)
    {
        // Expects at least seven entries: id, name, state, kills, [x, y], contribution and HP
        // list. An optional eighth entry is the ship ID. Both positions are set together, so no
        // glide follows.
        if (param != null && param.Count >= 7)
        {
            mID = (int)param[0].n;
            mName = param[1].str;
            State = (int)param[2].n;
            mKilled = (int)param[3].n;
            JSONObject posJson = param[4];
            if (posJson.Count >= 2)
            {
                mPos = new Vector2((int)posJson[0].n, (int)posJson[1].n);
                mOldPos = mPos;
            }
            mContribute = (int)param[5].n;

            JSONObject heroJosn = param[6];
            if (heroJosn != null && heroJosn.Count > 0)
            {
                for (int i = 0; i < heroJosn.Count; i++)
                {
                    if (i >= TeamHP.Length)
                    {
                        return;
                    }

                    TeamHP[i] = (int)heroJosn[i].n;
                }
            }

            if (param.Count >= 8)
            {
                if (mID == GameMgr.Instance.LocalPlayerInfo.ID)
                {
                    if (GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip != null)
                    {
                        ShipID = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ID;
                    }
                }
                else
                {
                    ShipID = (int)param[7].n;
                }
            }

            mbHasGotData = true;
        }
    }

    public bool NeedUpdatePos()
    {
        // A gap of one unit or less on both axes counts as arrived and clears the pending-move
        // flag, so RequestMove sends nothing further.
        if (Mathf.Abs(mPos.x - mOldPos.x) <= 1 &&
            Mathf.Abs(mPos.y - mOldPos.y) <= 1)
        {
            mbMoved = false;
            return false;
        }

        return true;
    }

    public void UpDatePos(float deltatime)
    {
        // Nothing moves until data has arrived through InitBySelf or an Init overload.
        if (mbHasGotData)
        {
            // Example: speed 100 and dt 0.02 give offset 2. With deltaX 50, afterMulX is 1 and the
            // scale is min(2/1, 50), which is 2, so x moves 2 units.
            float offset = mSpeed * deltatime;
            float deltaX = mPos.x - mOldPos.x;
            float afterMulX = 0;
            float timescaleX = 1;
            if (Mathf.Abs(deltaX) >= 1)
            {
                afterMulX = deltatime * deltaX;
                // The ratio rescales dt*dx so the step length equals offset on that axis, or the
                // remaining gap if that is shorter.
                timescaleX = Mathf.Min(offset / Mathf.Abs(afterMulX), 1 / deltatime);
            }

            float deltaY = mPos.y - mOldPos.y;
            float afterMulY = 0;
            if (Mathf.Abs(deltaY) >= 1)
            {
                afterMulY = deltatime * (mPos.y - mOldPos.y);
                // The Y axis reuses the X scale and takes the smaller one, so the longer axis
                // moves exactly offset and the other moves in proportion. With deltaX 50 and
                // deltaY 20, x moves 2 and y moves 0.8. Axes under one unit apart do not move.
                timescaleX = Mathf.Min(offset / Mathf.Abs(afterMulY), timescaleX);
            }

            mOldPos.x += afterMulX * timescaleX;
            mOldPos.y += afterMulY * timescaleX;
        }
    }

    /// <summary>
    /// Snaps both the shown and the target position, so no glide follows; it is ignored until data
    /// has arrived.
    /// </summary>
    public void RevertPos(Vector2 pos)
    {
        if (mbHasGotData)
        {
            mOldPos = pos;
            mPos = pos;
        }
    }

    /// <summary>
    /// Sends the target, not the shown position, and only once per move flag. The flag is cleared
    /// when NeedUpdatePos sees arrival, not when the reply arrives.
    /// </summary>
    public void RequestMove()
    {
        if (mbRequesting)
        {
            return;
        }

        if (!mbMoved)
        {
            return;
        }

        mbRequesting = true;

        GameMgr.Instance.rpc.Call("alliance_war_move", new object[] { GameMgr.Instance.LocalPlayerInfo.GuildID, new object[] { mPos.x, mPos.y } }, OnRequestMove);
    }

    private void OnRequestMove(JSONObject response)
    {
        mbRequesting = false;
    }

    /// <summary>
    /// Remembers the enemy and that this side started the fight, so the later end call goes to the
    /// server.
    /// </summary>
    public void RequestStartFight(int enemyID)
    {
        if (mbRequesting)
        {
            return;
        }

		mbStartBySelf = true;
        mbRequesting = true;
        EnemyIDUse = enemyID;

        GameMgr.Instance.rpc.Call("alliance_war_fight", 
            new object[] { GameMgr.Instance.LocalPlayerInfo.GuildID, enemyID }, OnRequestStartFight);
    }

    // request start , when other player want to start a fight with me
    private void OnRequestStartFight(JSONObject response)
    {
        mbRequesting = false;

        // Result code 0 means the fight started; any other code is passed on in the
        // RequestStartBattle event.
        int ret = (int)response[0].n;

        // start battle success
        if (ret == 0)
        {
            List<PlayerActor> actorTeamData = new List<PlayerActor>();

            JSONObject battleParam = response[1];

            if (battleParam != null)
            {
                JSONObject actorData = battleParam[0];

                for (int i = 0; i < actorData.Count; i++)
                {
                    Log.d("actorData : {0}", actorData[i].Print(false));

                    PlayerActor actor = PlayerActor.CreatePlayerActor(actorData[i]);
                    if (actor != null)
                    {
                        actorTeamData.Add(actor);
                    }
                }

                if (battleParam[1] != null && battleParam[1].Count > 0 &&
                    battleParam[1][0] != null && battleParam[1][0].Count > 0)
                {
                    // The ship record is read as [id, level, ?, ?, quality, parts]; its attributes
                    // are applied to every parsed actor.
                    JSONObject shipJson = battleParam[1][0][0];

                    Log.d("shipDAta:{0}", shipJson.Print(false));

                    if (shipJson != null && shipJson.Count > 0)
                    {
                        int shipid = (int)shipJson[0].n;
                        int level = (int)shipJson[1].n;
                        int quality = (int)shipJson[4].n;

                        ShipItem ship = new ShipItem(shipid, level, quality);
                        JSONObject shippartJsn = shipJson[5];
                        ship.InitShipPart(shippartJsn);

                        for (int i = 0; i < actorTeamData.Count; i++)
                        {
                            actorTeamData[i].ShipAdd.SetAtt(ship);
                        }

                    }
                }

            }

            // The enemy must be in the enemy guild's member list, because its TeamHP is read as
            // the defender HP.
            GuildBattleMemberData otherData =GameMgr.Instance.LocalPlayerInfo.GuildBattleData
                .EnemyGuildItem.GetMember(EnemyIDUse);

            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem = new SceneItem(80001, SceneData.SCENE_TYPE_GUILD_FIGHT);
            GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon = new DungeonItem(80001, 8000101);

            PlayerActor[] selfActorData = GameMgr.Instance.LocalPlayerInfo.FightTeamData.
                CurrentActiveTeamPrefab.Actors;

            // Milliseconds of unscaled time, rounded; for example 12.3456 s becomes 12346.
            mSeed = Mathf.RoundToInt(Time.unscaledTime * 1000);
            int[] enemyHp = otherData.TeamHP;
            PrepareTeamData(TeamHP, enemyHp, out mBattleParam);
            EventMgr.Instance.DispatchEvent(new CoreEvent(EGuildBattleEvent.RequestStartBattle, 0));
        }
        else
        {
			mbStartBySelf = false;
            EventMgr.Instance.DispatchEvent(new CoreEvent(EGuildBattleEvent.RequestStartBattle, ret));
        }
    }

    /// <summary>
    /// Builds [seed, [own HP], [enemy HP], [[units], [ship]]] from the active team. Each unit is
    /// [id, [level, star, angle, quality, [[attr, value]], [skill levels]], [[equip, level,
    /// refines]], [[gem, [main, fight], level]]]. Null actors, skills and equipment slots are
    /// skipped.
    /// </summary>
    private void PrepareTeamData(int[] myhp, int[] enemyhp, out JSONObject param)
    {
        PlayerActor[] mySelfActorData = GameMgr.Instance.LocalPlayerInfo.FightTeamData.
                CurrentActiveTeamPrefab.Actors;

        param = new JSONObject(JSONObject.Type.ARRAY);

        param.Add(mSeed);

        JSONObject attHp = new JSONObject(JSONObject.Type.ARRAY);
        param.Add(attHp);
        for (int i = 0; i < myhp.Length;i++)
        {
            attHp.Add(myhp[i]);
        }

        JSONObject defHp = new JSONObject(JSONObject.Type.ARRAY);
        param.Add(defHp);
        for (int i = 0; i < enemyhp.Length; i++)
        {
            defHp.Add(enemyhp[i]);
        }

        JSONObject teamData = new JSONObject(JSONObject.Type.ARRAY);
        param.Add(teamData);
        JSONObject teamUnitData = new JSONObject(JSONObject.Type.ARRAY);
        teamData.Add(teamUnitData);


        // unit data
        for (int i = 0; i < mySelfActorData.Length;i++)
        {
            if (mySelfActorData[i] == null)
            {
                continue;
            }

            JSONObject unitData = JSONObject.Create(JSONObject.Type.ARRAY);
            teamUnitData.Add(unitData);

            // id
            unitData.Add(mySelfActorData[i].ID);

            JSONObject detailData = new JSONObject(JSONObject.Type.ARRAY);
            unitData.Add(detailData);
            // level , star , angle , quality
            detailData.Add(mySelfActorData[i].Level);
            detailData.Add(mySelfActorData[i].Star);
            detailData.Add(mySelfActorData[i].Angle);
            detailData.Add(mySelfActorData[i].Quality);

            // prepare att data
            JSONObject attData = JSONObject.Create(JSONObject.Type.ARRAY);
            detailData.Add(attData);

            int[] attrID = new int[] {4,5,7,6,8};
            if (mySelfActorData[i].PotentialData != null)
            {
                for (int j = 0; j < attrID.Length; j++)
                {
                    JSONObject attDataElement = new JSONObject(JSONObject.Type.ARRAY);
                    attDataElement.Add(attrID[j]);
                    attDataElement.Add(mySelfActorData[i].PotentialData.GetAttr(attrID[j]));
                    attData.Add(attDataElement);
                }
            }

            // skill level
            JSONObject skillLevelData = new JSONObject(JSONObject.Type.ARRAY);
            detailData.Add(skillLevelData);
            if (mySelfActorData[i].SkillInSeq != null)
            {
                for (int j = 0; j < mySelfActorData[i].SkillInSeq.Length; j++)
                {
                    if (mySelfActorData[i].SkillInSeq[j] != null)
                    {
                        skillLevelData.Add(mySelfActorData[i].SkillInSeq[j].Level);
                    }
                }
            }

            // equip data
            JSONObject eqiupData = new JSONObject(JSONObject.Type.ARRAY);
            unitData.Add(eqiupData);
            // Only the first six equipment slots are read.
            for (int j = 0; j < 6;j++)
            {
                if (mySelfActorData[i].EquipmentNew[j] == null)
                {
                    continue;
                }

                JSONObject eqiupElement = new JSONObject();
                eqiupData.Add(eqiupElement);
                eqiupElement.Add(mySelfActorData[i].EquipmentNew[j].EquipID);
                eqiupElement.Add(mySelfActorData[i].EquipmentNew[j].EquipLevel);
                eqiupElement.Add(mySelfActorData[i].EquipmentNew[j].EquipRefineCount);
            }

            // artifact
            JSONObject artifact = new JSONObject(JSONObject.Type.ARRAY);
            unitData.Add(artifact);
            // The artifact list always holds one inner array, which stays empty when the actor has
            // no gem.
            JSONObject artifactData = JSONObject.Create(JSONObject.Type.ARRAY);
            artifact.Add(artifactData);
            if (mySelfActorData[i].Gem != null)
            {
                artifactData.Add(mySelfActorData[i].Gem.GemID);
                JSONObject blessData = new JSONObject(JSONObject.Type.ARRAY);
                artifactData.Add(blessData);
                blessData.Add(mySelfActorData[i].Gem.BlessMainAttr);
                blessData.Add(mySelfActorData[i].Gem.BlessFightAttr);
                artifactData.Add(mySelfActorData[i].Gem.Level);
            }
        }


        // ship data
        JSONObject shipTeamData = new JSONObject(JSONObject.Type.ARRAY);
        teamData.Add(shipTeamData);

        ShipItem ship = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip;
        // Layout is [ID, ShipID, Name, 1, level, [[part ID, part level]]]; with no active ship the
        // array stays empty.
        if (ship != null)
        {
            shipTeamData.Add(ship.ID);
            shipTeamData.Add(ship.ShipID);
            shipTeamData.Add(ship.Name);
            shipTeamData.Add(1);
            shipTeamData.Add(ship.ShipLevel);

            JSONObject shippartdata = new JSONObject(JSONObject.Type.ARRAY);
            shipTeamData.Add(shippartdata);

            for (int i = 0; i < ship.ShipParts.Count; i++)
            {
                JSONObject partdata = new JSONObject(JSONObject.Type.ARRAY);
                shippartdata.Add( partdata);
                partdata.Add(ship.ShipParts[i].ID);
                partdata.Add(ship.ShipParts[i].ShipPartLevel);
            }
        }

        Log.d("print Data : {0}",param.Print(false));
    }

    public void RequestEndBattle(int result)
    {
        if (mbRequesting)
        {
            return;
        }

        // Any result other than 1 marks this member dead before the request.
        if (result != 1)
        {
            State = StateDie;
        }

		// When the other side started the fight, no RPC is sent; listeners get a success code at
		// once.
		if (!mbStartBySelf) {

			EventMgr.Instance.DispatchEvent(new CoreEvent(EGuildBattleEvent.RequestEndBattle, 0));

			return;
		}

        mbRequesting = true;
		mbStartBySelf = false;
		Log.d("come here ");
        GameMgr.Instance.rpc.Call("alliance_war_fight_end", 
            new object[] { GameMgr.Instance.LocalPlayerInfo.GuildID, EnemyIDUse, result, LifeRemain }, OnRequestEndBattle);
    }

    private void OnRequestEndBattle(JSONObject response)
    {
        Log.d("OnRequestEndBattle:{0}", response.Print(false));
        mbRequesting = false;
        int ret = (int)response[0].n;
        EventMgr.Instance.DispatchEvent(new CoreEvent(EGuildBattleEvent.RequestEndBattle, ret));
    }

    /// <summary>
    /// Sends mBattleParam, which exists only after a successful start-fight response.
    /// </summary>
    public void RequestSendBattleMsg()
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        Log.d("request DAta : {0},Length:{1}", mBattleParam.Print(false), mBattleParam.Print(false).Length);
        GameMgr.Instance.rpc.Call("alliance_war_transmit_fight_msg",
            new object[] { GameMgr.Instance.LocalPlayerInfo.GuildID, EnemyIDUse, mBattleResult, LifeRemain, mBattleParam }, OnRequestSendBattleMsg);
    }

    private void OnRequestSendBattleMsg(JSONObject response)
    {
        Log.d("OnRequestSendBattleMsg:{0}", response.Print(false));
        mbRequesting = false;
    }

    // request start battle in guild
    public void RequestEnterGuildBattleField()
    {
        if (mbRequesting)
        {
            return;
        }
        if (GameMgr.Instance.LocalPlayerInfo. Ship.ActiveShip != null)
        {
            ShipID = GameMgr.Instance.LocalPlayerInfo.Ship.ActiveShip.ID;
        }

        mbRequesting = true;

        // Sends the shown position truncated to integers, together with the ship ID refreshed
        // above from the active ship.
        GameMgr.Instance.rpc.Call("alliance_war_enter_scene", 
            new object[] { GameMgr.Instance.LocalPlayerInfo.GuildID, new object[] { (int)OldPos.x, (int)OldPos.y }, ShipID }, OnRequestEnterField);
    }

    private void OnRequestEnterField(JSONObject response)
    {
        mbRequesting = false;
        int ret = (int)response[0].n;    // result
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_GUILD_BATTLE_ENTER_FIELD, ret));
    }

    /// <summary>
    /// Removes the reconnect listener added in the constructor and drops the team list; the member
    /// should not be used afterwards.
    /// </summary>
    public void DisPose()
    {
        if (mTeamData != null)
        {
            mTeamData.Clear();
        }

        EventMgr.Instance.RemoveEventListener(EGuildBattleEvent.ConnectEvt, OnConnectEvt);
        mTeamData = null;
    }
    void OnConnectEvt(CoreEvent evt)
    {
        mbRequesting = false;
    }
}
