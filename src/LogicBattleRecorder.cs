/*
 * Records the key events of a battle so it can be saved, sent for verification and replayed step
 * by step. During a live battle the Record* methods append entries stamped with the battle index,
 * the field state and the frame within that state. ToJson writes these entries with the seed,
 * result code and start info, and the JSON constructor reads them back. For replay,
 * ResetToPlayRecord binds a battle and rewinds a cursor; CreateNextField and ProcessFrameRecord
 * then consume records as the battle reaches each stamp. Fighters share one index: left start
 * fighters first, then right ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogicBattleRecorder
{
    /// <summary>
    /// Values are written to JSON as their integer position, so reordering or inserting members
    /// changes how saved records are read back.
    /// </summary>
    public enum RecordType
    {
        FighterSpawn,               // 玩家出生
        FighterStartFighting,      // 开始战斗
        FighterSkill,           // 释放技能
        BattleEnd,              // 战斗结束
        FieldActive,            // Field激活
        UltraSkill,             // 终极技能
    }

    /// <summary>
    /// One recorded event. Its JSON form is an array of battle index, field state, state frame,
    /// type number and a parameter that depends on the type; the three stamps let replay decide
    /// when the event is due.
    /// </summary>
    public class Record
    {
        public int mBattleIdx;          // 战斗计数
        public int mFieldState;        // 当前Field状态
        public int mStateFrame;       // 当前Field状态下经历了多少帧
        public RecordType mRecordType;      

        public object mParams;          // 参数，根据类型不同而不同
                                                                // FighterSpawn：玩家出生：int FighterIdx, Vector3 Position, Vector3 Forward 
                                                                // FighterStartFighting;  开始战斗： int FighterIdx
                                                                // FighterSkill            释放技能： int FighterIdx, int SKillIdx
                                                                // UltraSkill           释放终极技能 : int TeamSide
                                                                // BattleEnd            战斗结束 ：int[]  MaxHp
                                                                // FieldActive           Field 激活 : Vector3 Position, Vector3 Forward
        public Record(LogicBattle battle, RecordType recType, object param)
        {
            // Stamps the event with the battle's current position. With no active field, the state
            // is 0 and the battle's overall FrameCount is used as the frame, so that frame value
            // has a different basis from records taken inside a field.
            mBattleIdx = battle.BattleIdx;
            mFieldState = battle.CurrentBattleField != null ? (int)battle.CurrentBattleField.CurrentState : 0;
            mStateFrame = battle.CurrentBattleField != null ? battle.CurrentBattleField.CurrentStateFrame : battle.FrameCount;
            mRecordType = recType;
            mParams = param;
        }


        public Record(JSONObject json)
        {
            // Reads the array by position, in the same order ToJson writes it; idx advances once
            // per element.
            int idx = 0;
            mBattleIdx = (int)json[idx++].n;
            mFieldState = (int)json[idx++].n;
            mStateFrame = (int)json[idx++].n;
            mRecordType = (RecordType)(int)json[idx++].n;

            JSONObject jsonParam = json[idx++];

            // The parameter's shape depends on the type; an unknown type number leaves mParams
            // null.
            switch (mRecordType)
            {
                case RecordType.FighterSpawn:
                    mParams = new RecordParamFighterSpawn(jsonParam);
                    break;
                case RecordType.FighterStartFighting:
                    mParams = (int)jsonParam.n;
                    break;
                case RecordType.FighterSkill:
                    mParams = new RecordParamFighterSkill(jsonParam);
                    break;
                case RecordType.BattleEnd:
                    // One life value per fighter in combined left-then-right order; an empty JSON
                    // array gives an empty int array.
                    int[] maxHps = new int[jsonParam.Count];
                    for (int i = 0; i < maxHps.Length; ++i)
                    {
                        maxHps[i] = (int)jsonParam[i].n;
                    }
                    mParams = maxHps;
                    break;
                case RecordType.FieldActive:
                    mParams = new RecordParamFieldActive(jsonParam);
                    break;
                case RecordType.UltraSkill:
                    mParams = jsonParam.i;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Writes the five-element array that the JSON constructor reads. mParams must hold the
        /// type that matches mRecordType, or the cast throws.
        /// </summary>
        public JSONObject ToJson()
        {
            JSONObject json = new JSONObject();
            json.Add(mBattleIdx);
            json.Add(mFieldState);
            json.Add(mStateFrame);
            json.Add((int)mRecordType);
            switch (mRecordType)
            {
                case RecordType.FighterSpawn:
                    json.Add(((RecordParamFighterSpawn)mParams).ToJson());
                    break;
                case RecordType.FighterStartFighting:
                    json.Add((int)mParams);
                    break;
                case RecordType.FighterSkill:
                    json.Add(((RecordParamFighterSkill)mParams).ToJson());
                    break;
                case RecordType.BattleEnd:
                    JSONObject maxHpsJson = new JSONObject();
                    int[] maxHps = (int[])mParams;
                    for (int i =0; i< maxHps.Length;++i)
                    {
                        maxHpsJson.Add(maxHps[i]);
                    }
                    json.Add(maxHpsJson);
                    break;
                case RecordType.FieldActive:
                    json.Add(((RecordParamFieldActive)mParams).ToJson());
                    break;
                case RecordType.UltraSkill:
                    json.Add((int)mParams);
                    break;
                default:
                    break;
            }

            return json;
        }
    }

    /// <summary>
    /// Parameter of a FighterSpawn record: the combined fighter index plus spawn position and
    /// facing.
    /// </summary>
    public struct RecordParamFighterSpawn
    {
        public int mFighterIdx;
        public Vector3 mPosition;
        public Vector3 mForward;
    
        public RecordParamFighterSpawn(int idx, Vector3 position, Vector3 forward)
        {
            mFighterIdx = idx;
            mPosition = position;
            mForward = forward;
        }

        /// <summary>
        /// Vectors are stored as integer thousandths (see Vector3ToJson), so a round trip keeps
        /// about three decimal places: x = 1.2346 is written as 1234 and read back as 1.234.
        /// </summary>
        public RecordParamFighterSpawn(JSONObject json)
        {
            mFighterIdx = (int)json[0].n;
            mPosition = Vector3FromJson(json[1], 0.001f);
            mForward = Vector3FromJson(json[2], 0.001f);
        }

        public JSONObject ToJson()
        {
            JSONObject json = new JSONObject();
            json.Add(mFighterIdx);
            json.Add(Vector3ToJson(mPosition));
            json.Add(Vector3ToJson(mForward));

            return json;
        }
    }

    /// <summary>
    /// Parameter of a FighterSkill record; during replay, mSkillType is the value passed to
    /// Fighter.CanDoSkill and DoSkill.
    /// </summary>
    public struct RecordParamFighterSkill
    {
        public int mFighterIdx;
        public int mSkillType;

        public RecordParamFighterSkill(int idx, int skillType)
        {
            mFighterIdx = idx;
            mSkillType = skillType;
        }

        public RecordParamFighterSkill(JSONObject json)
        {
            mFighterIdx = (int)json[0].n;
            mSkillType = (int)json[1].n;
        }

        public JSONObject ToJson()
        {
            JSONObject json = new JSONObject();
            json.Add(mFighterIdx);
            json.Add(mSkillType);

            return json;
        }
    }

    /// <summary>
    /// Parameter of a FieldActive record. CreateNextField uses it to rebuild the field with the
    /// same placement and size.
    /// </summary>
    public struct RecordParamFieldActive
    {
        public int mFieldId;
        public Vector3 mPosition;
        public Vector3 mForward;
        public Vector3 mSize;

        public RecordParamFieldActive(int id, Vector3 pos, Vector3 forward,  Vector3 size)
        {
            mFieldId = id;
            mPosition = pos;
            mForward = forward;
            mSize = size;
            // Logs the three vectors with three decimals, the precision they keep once they pass
            // through JSON.
            Log.D("field active:{0}, {1}, {2}", pos.ToString("f3"), forward.ToString("f3"), size.ToString("f3"));
        }

        public RecordParamFieldActive(JSONObject json)
        {
            mFieldId = (int)json[0].n;
            mPosition = Vector3FromJson(json[1], 0.001f);
            mForward = Vector3FromJson(json[2], 0.001f);
            mSize = Vector3FromJson(json[3], 0.001f);
        }

        public JSONObject ToJson()
        {
            JSONObject json = new JSONObject();
            json.Add(mFieldId);
            json.Add(Vector3ToJson(mPosition));
            json.Add(Vector3ToJson(mForward));
            json.Add(Vector3ToJson(mSize));

            return json;
        }
    }

    /// <summary>
    /// The battle being recorded or replayed. The JSON and start-info constructors leave it null
    /// until ResetToPlayRecord sets it.
    /// </summary>
    private LogicBattle mBattle;
    private LogicBattleStartInfo mStartInfo;
    /// <summary>
    /// Events in the order they happened. Replay depends on this order because it only ever looks
    /// at the record at mNextRecordIdx.
    /// </summary>
    private List<Record> mRecords;
    /// <summary>
    /// Replay cursor: the index of the next record not yet consumed.
    /// </summary>
    private int mNextRecordIdx;

    /// <summary>
    /// These start lists define the combined fighter index: left entries take 0..L-1 and right
    /// entries take L onward.
    /// </summary>
    private List<LogicBattleFighterStartInfo> mLeftFighterStartInfos;
    private List<LogicBattleFighterStartInfo> mRightFighterStartInfos;

    
    
    /// <summary>
    /// Loads a saved recording from the four-element array that ToJson produces: result code, start
    /// info, seed and records.
    /// </summary>
    public LogicBattleRecorder(JSONObject json)
    {
        ResultCode = (int)json[0].n;
        mStartInfo = new LogicBattleStartInfo(json[1], true);
        Seed = (int)json[2].n;
        JSONObject recordsJson = json[3];

        mRecords = new List<Record>();
        for (int i =0; i< recordsJson.Count; ++i)
        {
            mRecords.Add(new Record(recordsJson[i]));
        }


        mLeftFighterStartInfos = mStartInfo.GetLeftStartFighters();
        mRightFighterStartInfos = mStartInfo.GetRightStartFighters();
    }

    /// <summary>
    /// Builds a recorder that replays a given record list from actor data; the battle is attached
    /// later by ResetToPlayRecord.
    /// </summary>
    public LogicBattleRecorder(int sceneid, int dungeonid, PlayerActor[] leftActors, PlayerActor[] rightActors, int seed, List<Record> records)
    {
        mStartInfo = new LogicBattleStartInfo(sceneid, dungeonid, leftActors, rightActors, true);
        Seed = seed;
        mRecords = records;

         mLeftFighterStartInfos = mStartInfo.GetLeftStartFighters();
        mRightFighterStartInfos = mStartInfo.GetRightStartFighters();
    }

    /// <summary>
    /// Same as the constructor above, but also passes each side's captain id to the start info.
    /// </summary>
    public LogicBattleRecorder(int sceneid, int dungeonid, PlayerActor[] leftActors, PlayerActor[] rightActors, int leftCaptainId, int rightCaptainId, int seed, List<Record> records)
    {
        mStartInfo = new LogicBattleStartInfo(sceneid, dungeonid, leftActors, rightActors, leftCaptainId, rightCaptainId, true);
        Seed = seed;
        mRecords = records;

        mLeftFighterStartInfos = mStartInfo.GetLeftStartFighters();
        mRightFighterStartInfos = mStartInfo.GetRightStartFighters();
    }

    /// <summary>
    /// Starts live recording of a battle with an empty record list, taking the battle's start info
    /// and random seed.
    /// </summary>
    public LogicBattleRecorder(LogicBattle battle)
    {
        mBattle = battle;
        mStartInfo = battle.StartInfo;
        Seed = battle.RandSeed;
        mRecords = new List<Record>();

        mLeftFighterStartInfos = mStartInfo.GetLeftStartFighters();
        mRightFighterStartInfos = mStartInfo.GetRightStartFighters();
    }

    public LogicBattleStartInfo StartInfo { get { return mStartInfo; } }
    public List<Record> Records { get { return mRecords; } }

    /// <summary>
    /// Scales each component and truncates it toward zero into an int: (1.2346, 0, -0.5) with the
    /// default 1000 becomes [1234, 0, -500].
    /// </summary>
    public static JSONObject Vector3ToJson(Vector3 v, float multiply = 1000.0f)
    {
        JSONObject json = new JSONObject();
        json.Add((int)(v.x * multiply));
        json.Add((int)(v.y * multiply));
        json.Add((int)(v.z * multiply));

        return json;
    }
    /// <summary>
    /// Inverse of Vector3ToJson: [1234, 0, -500] with 0.001 gives (1.234, 0, -0.5).
    /// </summary>
    public static Vector3 Vector3FromJson(JSONObject json, float multiply = 0.001f)
    {
        return new Vector3(json[0].n * multiply, json[1].n * multiply, json[2].n * multiply);
    }

    /// <summary>
    /// Set by RecordBattleEnd or read from saved JSON; RecordBattleEnd shows how the value is
    /// composed.
    /// </summary>
    public int ResultCode { get; private set; }
    public bool IsDraw { get; private set; }
    /// <summary>
    /// The result recomputed from the replayed battle by CalculateReplayResult, using the same
    /// formula as ResultCode.
    /// </summary>
    public int ReplayResultCode { get; private set; }
    /// <summary>
    /// The battle's random seed, written to the error log when a replayed record cannot be applied.
    /// </summary>
    public int Seed { get; set; }
    public bool SwapReplay { get; set; }


    /// <summary>
    /// Set by RecordBattleEnd when the dungeon's CheckLevel is 2 or more. It is static, so it keeps
    /// the last such battle across all recorders.
    /// </summary>
    public static object LastBattleVerifyParam { get; set; }

    
    public static int[] LastBattleLeftLifeMillionPercents { get; set; } // 每个战士生命剩余的百万分比
    public static int[] LastBattleRightLifeMillionPercents { get; set; } // 每个战士生命剩余的百万分比

    /// <summary>
    /// Must be called before replay. It binds the battle that the replay methods dereference and
    /// rewinds the cursor to the first record.
    /// </summary>
    public void ResetToPlayRecord(LogicBattle battle)
    {
        mBattle = battle;
        mNextRecordIdx = 0;
    }

    /// <summary>
    /// Takes the record at the cursor as a FieldActive, builds the field from it and advances the
    /// cursor; the cursor must not be past the end of the list. If the record has another type, an
    /// error is logged, the cursor stays put and the field is built from bi alone. The stored
    /// vectors pass through PocHelper.RoundV3 with 100, and forward is normalized after rounding.
    /// </summary>
    public LogicBattleField CreateNextField(BattleInfo bi)
    {
        Record rec = mRecords[mNextRecordIdx];
        if (rec.mRecordType != RecordType.FieldActive)
        {
            Log.E("unexpect record type!");
            return new LogicBattleField(mBattle, bi);
        }

        RecordParamFieldActive param = (RecordParamFieldActive)rec.mParams;
        ++mNextRecordIdx;
        return new LogicBattleField(mBattle, bi, PocHelper.RoundV3(param.mPosition, 100f), PocHelper.RoundV3(param.mForward, 100f).normalized, PocHelper.RoundV3(param.mSize, 100f));
    }

    /// <summary>
    /// Consumes the run of records at the cursor that are due now and match expectedRecType, and
    /// returns how many were applied. A record is due when it belongs to the current battle and its
    /// field state is earlier than the current state, or equal with a frame no later than the
    /// current frame. The loop stops at the first record that is not due, has another type or fails
    /// ProcessRecord.
    /// </summary>
    public int ProcessFrameRecord(RecordType expectedRecType, Fighter expectFighter= null)
    {
        int battleIdx = mBattle.BattleIdx;
        int fieldState = (int)mBattle.CurrentBattleField.CurrentState;
        int fieldFrame = mBattle.CurrentBattleField.CurrentStateFrame;

        int ret = 0;
        while (mNextRecordIdx < mRecords.Count)
        {
            Record rec = mRecords[mNextRecordIdx];
            if (rec.mBattleIdx != battleIdx)
            {
                break;
            }
            // Example: at state 2, frame 10, a record stamped (1, 40) or (2, 10) is due, while (2,
            // 11) or (3, 0) waits.
            if (rec.mFieldState > fieldState)
            {
                break;
            }
            if (rec.mFieldState == fieldState && rec.mStateFrame > fieldFrame)
            {
                break;
            }
            if (rec.mRecordType != expectedRecType)
            {
                break;
            }

            // A failed record is not consumed, so the same record is offered again on the next
            // call.
            if (!ProcessRecord(rec, expectFighter))
            {
                break;
            }

            ++ret;
            ++mNextRecordIdx;
        }
        return ret;
    }

    /// <summary>
    /// Only logs. If the record at the cursor is already due and is not BattleEnd, it was missed in
    /// its frame; nothing is consumed or changed.
    /// </summary>
    public void CheckStateRecords()
    {
        int battleIdx = mBattle.BattleIdx;
        int fieldState = (int)mBattle.CurrentBattleField.CurrentState;
        int fieldFrame = mBattle.CurrentBattleField.CurrentStateFrame;
        if (mNextRecordIdx < mRecords.Count)
        {
            Record rec = mRecords[mNextRecordIdx];
            if (rec.mBattleIdx != battleIdx)
            {
                return;
            }
            if (rec.mFieldState > fieldState)
            {
                return;
            }
            if (rec.mFieldState == fieldState && rec.mStateFrame > fieldFrame)
            {
                return;
            }
            if (rec.mRecordType != RecordType.BattleEnd)
            {
                Log.E("battle idx {0}, state: {1}, frame {2}, has unprocessed record {3}",
                    battleIdx, fieldState, fieldFrame, rec.ToJson());
            }
        }
    }

    /// <summary>
    /// Returns null once every record has been consumed.
    /// </summary>
    public Record GetNextRecord()
    {
        return mNextRecordIdx >= mRecords.Count ? null : mRecords[mNextRecordIdx];
    }

    /// <summary>
    /// Advances the cursor by one without applying or checking the record. There is no bound check;
    /// past the end, GetNextRecord returns null.
    /// </summary>
    public void PopRecord()
    {
        ++mNextRecordIdx;
    }

    public void RecordFieldActive(LogicBattleField field)
    {
        // The field's BattleIdx is stored in the id slot. The stamp comes from mBattle's current
        // field, not from the field passed in.
        mRecords.Add(new Record(mBattle, RecordType.FieldActive, new RecordParamFieldActive(field.BattleIdx, field.Position, field.Forward, field.Size)));
    }

    /// <summary>
    /// A fighter found in neither start list gives -1 and is not recorded, so replay never sees it.
    /// </summary>
    public void RecordFighterSpawn(Fighter fighter)
    {
        int fighterIdx = GetFighterIdx(fighter);
        if (fighterIdx < 0)
        {
            return;
        }
        mRecords.Add(new Record(mBattle, RecordType.FighterSpawn, 
            new RecordParamFighterSpawn(fighterIdx, fighter.Position, fighter.Forward)));
    }

    /// <summary>
    /// Stores only the combined index. On replay, the fighter must be alive, ready and not already
    /// fighting before it is started.
    /// </summary>
    public void RecordFighterStartFighting(Fighter fighter)
    {
        int fighterIdx = GetFighterIdx(fighter);
        if (fighterIdx < 0)
        {
            return;
        }
        mRecords.Add(new Record(mBattle, RecordType.FighterStartFighting, fighterIdx));
    }

    public void RecordFighterSkill(Fighter fighter, int skillType)
    {
        int fighterIdx = GetFighterIdx(fighter);
        if (fighterIdx < 0)
        {
            return;
        }
        mRecords.Add(new Record(mBattle, RecordType.FighterSkill, new RecordParamFighterSkill(fighterIdx, skillType)));
    }

    /// <summary>
    /// Stores only the side. ProcessRecord applies it to the fighter passed as expectFighter, if
    /// that fighter is on this side.
    /// </summary>
    public void RecordUltraSkill(int teamSide)
    {
        mRecords.Add(new Record(mBattle, RecordType.UltraSkill, teamSide));
    }

    /// <summary>
    /// Captures each start fighter's current life in combined index order, fills the static life
    /// ratios, computes ResultCode and IsDraw, then appends the BattleEnd record. A start fighter
    /// not found among the battle's fighters keeps 0 in every array and adds nothing to the sums.
    /// </summary>
    public void RecordBattleEnd()
    {
        List<Fighter> fighters = mBattle.FighterMgr.AllFighters;
        int leftFighterMaxHp = 0;
        int rightFighterMaxHp = 0;
        int[] maxHps = new int[mLeftFighterStartInfos.Count + mRightFighterStartInfos.Count];
        LastBattleLeftLifeMillionPercents = new int[mLeftFighterStartInfos.Count];
        LastBattleRightLifeMillionPercents = new int[mRightFighterStartInfos.Count];
        for (int i =0; i< mLeftFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mLeftFighterStartInfos[i].actor; });
            if (fighter != null)
            {
                maxHps[i] = fighter.Life;
                // Life as millionths of MaxLife: 250 of 1000 gives 250000.
                LastBattleLeftLifeMillionPercents[i] = (int)(fighter.Life * 1000000.0 / fighter.MaxLife);
                leftFighterMaxHp += fighter.Life;
            }
        }
        for (int i = 0; i < mRightFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mRightFighterStartInfos[i].actor; });
            if (fighter != null)
            {
                maxHps[i+mLeftFighterStartInfos.Count] = fighter.Life;
                LastBattleRightLifeMillionPercents[i] = (int)(fighter.Life * 1000000.0 / fighter.MaxLife);
                rightFighterMaxHp += fighter.Life;
            }
        }
        // The life difference modulo 100000, plus the score in the 100000s. Left 350 and right 120
        // with score 2 give 230 + 200000 = 200230. C# % keeps the sign of the left operand, so
        // left 120 and right 350 give -230 + 200000 = 199770.
        ResultCode = (leftFighterMaxHp - rightFighterMaxHp) % 100000 + mBattle.BattleScore * 100000;

        // A non-positive score must not give a positive code: with score 0 and a difference of
        // 230, the code 230 becomes -99770.
        if (mBattle.BattleScore <= 0 && ResultCode > 0)
        {
            ResultCode -= 100000;
        }
        // IsDraw is only updated when draws are allowed. It is true when both sides still have
        // some life left in total.
        if (mStartInfo.allowDraw)
        {
            IsDraw = leftFighterMaxHp > 0 && rightFighterMaxHp > 0;
        }

        mRecords.Add(new Record(mBattle, RecordType.BattleEnd, maxHps));

        if (mBattle.Dungeon!= null && mBattle.Dungeon.CheckLevel >= 2)
        {
            LastBattleVerifyParam = ToVerifyParams();
        }
    }

    /// <summary>
    /// Checks, without moving the cursor, that the record at the cursor is BattleEnd and that each
    /// start fighter's current life equals the stored value at its combined index. A missing
    /// fighter or a different array length also fails the check.
    /// </summary>
    public bool CompareBattleEndData()
    {
        if (mNextRecordIdx >= mRecords.Count)
        {
            return false;
        }
        if (mRecords[mNextRecordIdx].mRecordType != RecordType.BattleEnd)
        {
            return false;
        }

        int[] maxHps = (int[] )mRecords[mNextRecordIdx].mParams;
        if (maxHps.Length != mLeftFighterStartInfos.Count + mRightFighterStartInfos.Count)
        {
            return false;
        }

        List<Fighter> fighters = mBattle.FighterMgr.AllFighters;
        for (int i = 0; i < mLeftFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mLeftFighterStartInfos[i].actor; });
            if (fighter == null ||maxHps[i] != fighter.Life)
            {
                return false;
            }
        }
        for (int i = 0; i < mRightFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mRightFighterStartInfos[i].actor; });
            int realIdx = i + mLeftFighterStartInfos.Count;
            if (fighter == null || maxHps[realIdx] != fighter.Life)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The layout read back by the JSON constructor: [ResultCode, start info, Seed, records].
    /// </summary>
    public JSONObject ToJson()
    {
        JSONObject json = new JSONObject();
        json.Add(ResultCode);
        json.Add(mStartInfo.ToJson(true));
        json.Add(Seed);
        JSONObject recordsJson = new JSONObject();
        for (int i = 0; i< mRecords.Count; ++i)
        {
            recordsJson.Add(mRecords[i].ToJson());
        }
        json.Add(recordsJson);

        return json;
    }

    /// <summary>
    /// Only the record array, identical to the fourth element of ToJson.
    /// </summary>
    public JSONObject GetRecordsJson()
    {
        JSONObject recordsJson = new JSONObject();
        for (int i = 0; i < mRecords.Count; ++i)
        {
            recordsJson.Add(mRecords[i].ToJson());
        }
        return recordsJson;
    }

    /// <summary>
    /// Jumps to the recorded outcome. It takes the life values from the last record, which must be
    /// BattleEnd, and writes them onto each start fighter that is spawned, not disposed and still
    /// really alive, after forcing it idle and clearing its buffs. It returns early when all
    /// records are consumed or the list is empty.
    /// </summary>
    public void Skip()
    {
        if (mNextRecordIdx >= mRecords.Count || mRecords.Count == 0)
        {
            return;
        }
        Record rec = mRecords[mRecords.Count-1];
        if (rec.mRecordType != RecordType.BattleEnd)
        {
            return;
        }

        int[] Hps = (int[])rec.mParams;

        List<Fighter> fighters = mBattle.FighterMgr.AllFighters;
        int leftAliveFighters = 0;
        for (int i = 0; i < mLeftFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mLeftFighterStartInfos[i].actor; });
            if (fighter != null && fighter.IsSpawned && !fighter.IsDisposed && fighter.IsRealAlive)
            {
                fighter.ForceIdle();
                fighter.StateData.BuffMgr.Clear();
                fighter.Life = Hps[i];
                if (fighter.IsAlive)
                {
                    ++leftAliveFighters;
                }
            }
        }
        int rightAliveFighters = 0;
        for (int i = 0; i < mRightFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mRightFighterStartInfos[i].actor; });
            int realIdx = i + mLeftFighterStartInfos.Count;
            if (fighter != null && fighter.IsSpawned && !fighter.IsDisposed && fighter.IsRealAlive)
            {
                fighter.ForceIdle();
                fighter.StateData.BuffMgr.Clear();
                fighter.Life = Hps[realIdx];
                if (fighter.IsAlive)
                {
                    ++rightAliveFighters;
                }
            }
        }

        // If both sides still have living fighters after the overwrite and the field is mid-fight
        // with no result, the field's timeout path is triggered to finish it.
        if (leftAliveFighters > 0 && rightAliveFighters > 0 && mBattle.CurrentBattleField!=null
            &&  mBattle.CurrentBattleField.CurrentState == LogicBattleFieldStateType.Fighting
            && mBattle.CurrentBattleField.Result == LogicBattleField.FightingResult.None)
        {
            mBattle.CurrentBattleField.OnTimeout();
        }
    }

    /// <summary>
    /// Maps a fighter to its combined index. TeamSide 0 searches the left list; any other side
    /// searches the right list and adds the left count. With 3 left fighters, the second right
    /// fighter gets 4. Returns -1 when the actor is in neither list.
    /// </summary>
    private int GetFighterIdx(Fighter fighter)
    {
        if (fighter.TeamSide == 0 )
        {
            for (int i = 0; i< mLeftFighterStartInfos.Count;++i)
            {
                if (mLeftFighterStartInfos[i].actor == fighter.Actor)
                {
                    return i;
                }
            }
            return -1;
        }
        for (int i = 0; i < mRightFighterStartInfos.Count; ++i)
        {
            if (mRightFighterStartInfos[i].actor == fighter.Actor)
            {
                return i + mLeftFighterStartInfos.Count;
            }
        }
        return -1;
    }

    /// <summary>
    /// Inverse of GetFighterIdx: with 3 left fighters, index 4 reads right entry 1. Returns null if
    /// no battle fighter has that actor.
    /// </summary>
    private Fighter GetFighterByIdx(int idx)
    {
        PlayerActor actor = idx >= mLeftFighterStartInfos.Count ? mRightFighterStartInfos[idx - mLeftFighterStartInfos.Count].actor : mLeftFighterStartInfos[idx].actor;
        return mBattle.FighterMgr.AllFighters.Find((a) => { return a.Actor == actor; });
    }

    /// <summary>
    /// Applies one record to the battle and returns false when it cannot be applied now, which
    /// leaves it unconsumed. When expectFighter is given, a record for a different fighter is
    /// refused. A null fighter passes, and the record counts as applied with no effect; types not
    /// handled here count as applied too.
    /// </summary>
    bool ProcessRecord(Record rec, object expectFighter)
    {
        switch (rec.mRecordType)
        {
            case RecordType.FighterSpawn:
                {
                    RecordParamFighterSpawn param = (RecordParamFighterSpawn)rec.mParams;
                    Fighter fighter = GetFighterByIdx(param.mFighterIdx);
                    if (expectFighter != null && fighter != expectFighter)
                    {
                        return false;
                    }

                    // A fighter that is already spawned or disposed cannot spawn again, so the
                    // record is held back.
                    if (fighter != null && (fighter.IsSpawned || fighter.IsDisposed))
                    {
                        Log.d("invalid fighter state!");
                        return false;
                    }

                    if (fighter != null)
                    {
                        fighter.Spawn(param.mPosition, param.mForward);
                    }
                }
                break;
            case RecordType.FighterStartFighting:
                {
                    Fighter fighter = GetFighterByIdx((int)rec.mParams);
                    if (expectFighter != null && fighter != expectFighter)
                    {
                        return false;
                    }

                    if (fighter != null)
                    {
                        // Starting is refused unless the fighter is alive, ready and not yet
                        // fighting; the seed is logged with the error.
                        if (!fighter.IsAlive
                            || !fighter.IsReadyToFight
                            || fighter.IsFighting)
                        {
                            Log.E("invalid fighter state! random value {0}", Seed);
                            return false;
                        }
                        fighter.OnFightingStart();
                    }
                }
                break;
            case RecordType.FighterSkill:
                {
                    RecordParamFighterSkill param = (RecordParamFighterSkill)rec.mParams;
                    Fighter fighter = GetFighterByIdx(param.mFighterIdx);
                    if (expectFighter != null && fighter != expectFighter)
                    {
                        return false;
                    }
                    if (fighter != null)
                    {
                        if (!fighter.CanDoSkill(param.mSkillType))
                        {
                            Log.E("invalid fighter state! random value {0}", Seed);
                            return false;
                        }
                        fighter.DoSkill(param.mSkillType);
                    }
                }
                break;
            case RecordType.UltraSkill:
                {
                    int teamSide = (int)rec.mParams;
                    // The record holds only the side, so the fighter must come from the caller.
                    // Without one, or with a fighter on the other side, the record waits.
                    Fighter fighter = (Fighter)expectFighter;
                    if (fighter == null || fighter.TeamSide != teamSide)
                    {
                        return false;
                    }

                    if (!fighter.CanDoSkill((int)SkillType.Ultra))
                    {
                        Log.E("cant play ultra skill record, random value {0}", Seed);
                        return false;
                    }
                    fighter.DoSkill((int)SkillType.Ultra);
                }
                break;
            default:
                break;
        }

        return true;
    }

    /// <summary>
    /// Packs the data for verification as an object array: the seed, ResultCode, and an array that
    /// holds a version marker, a fixed tag, both team codes and all records in the same JSON form
    /// ToJson uses.
    /// </summary>
    public object ToVerifyParams()
    {
        JSONObject json_records = new JSONObject(JSONObject.Type.ARRAY);
        int i;
        for( i = 0; i < mRecords.Count; i++ )
        {
            json_records.Add( mRecords[i].ToJson() );// records to json data
        }

        JSONObject json_team = new JSONObject(JSONObject.Type.ARRAY);
        json_team.Add( "version:1.01" ); // vesion mark for characters generation alogrithm, please modity to new one if u modify LogicBattle.GenCharacterStartCode 
        json_team.Add( "verifyteam" );
        json_team.Add( GenLeftTeamDataCode() ); // left characters data marker code
        json_team.Add( GenRightTeamDataCode() ); // right characters data marker code
        json_team.Add( json_records );

        return new object[]{
            Seed, // random seed
            ResultCode, // result
            json_team
        };
    }

    // gen a code which contains info of both characters and teams data
    public string GenLeftTeamDataCode()
    {
        // Concatenates each left fighter's id, life and four stats scaled by 0.1 through
        // LogicBattle.SafeToInt, with no separators. It then hashes the string with MD5Util.Encode
        // and keeps the first 5 characters.
        string code = string.Empty;
        foreach( LogicBattleFighterStartInfo info in mStartInfo.GetLeftStartFighters() )
        {
            string pub = info.actor.ID.ToString() +
                info.actor.Life.ToString() +
                LogicBattle.SafeToInt( info.actor.Attack, 0.1f ).ToString() +
                LogicBattle.SafeToInt( info.actor.Defense, 0.1f ).ToString() +
                LogicBattle.SafeToInt( info.actor.MagicAttack, 0.1f ).ToString() +
                LogicBattle.SafeToInt( info.actor.MagicDefense, 0.1f ).ToString();
            code += pub;
        }
        
        code = MD5Util.Encode(code);
        code = code.Substring(0, 5);
        return code;
    }

    // gen a code which contains info of both characters and teams data
    public string GenRightTeamDataCode()
    {
        // Builds the same kind of code as GenLeftTeamDataCode, from the right start fighters.
        string code = string.Empty;
        foreach (LogicBattleFighterStartInfo info in mStartInfo.GetRightStartFighters())
        {
            string pub = info.actor.ID.ToString() +
                info.actor.Life.ToString() +
                LogicBattle.SafeToInt( info.actor.Attack, 0.1f ).ToString() +
                LogicBattle.SafeToInt( info.actor.Defense, 0.1f ).ToString() +
                LogicBattle.SafeToInt( info.actor.MagicAttack, 0.1f ).ToString() +
                LogicBattle.SafeToInt( info.actor.MagicDefense, 0.1f ).ToString();
            
            code += pub;
        }
         code = MD5Util.Encode(code);
        code = code.Substring(0, 5);
        return code;
    }

    /// <summary>
    /// Recomputes the result from the replayed battle's fighters using the same formula and score
    /// adjustment as RecordBattleEnd. It stores the value in ReplayResultCode and logs it next to
    /// the recorded ResultCode. It does not touch IsDraw, the static life ratios or the records.
    /// </summary>
    public void CalculateReplayResult()
    {
        List<Fighter> fighters = mBattle.FighterMgr.AllFighters;
        int leftFighterMaxHp = 0;
        int rightFighterMaxHp = 0;
        int[] maxHps = new int[mLeftFighterStartInfos.Count + mRightFighterStartInfos.Count];
        for (int i = 0; i < mLeftFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mLeftFighterStartInfos[i].actor; });
            if (fighter != null)
            {
                maxHps[i] = fighter.Life;
                leftFighterMaxHp += fighter.Life;
            }
        }
        for (int i = 0; i < mRightFighterStartInfos.Count; ++i)
        {
            Fighter fighter = fighters.Find((a) => { return a.Actor == mRightFighterStartInfos[i].actor; });
            if (fighter != null)
            {
                maxHps[i + mLeftFighterStartInfos.Count] = fighter.Life;
                rightFighterMaxHp += fighter.Life;
            }
        }
        ReplayResultCode = (leftFighterMaxHp - rightFighterMaxHp) % 100000 + mBattle.BattleScore * 100000;

        if (mBattle.BattleScore <= 0 && ReplayResultCode > 0)
        {
            ReplayResultCode -= 100000;
        }

        Log.D("result code:{0}, replay result code:{1}", ResultCode, ReplayResultCode);
    }

    /// <summary>
    /// Drops every reference and clears the lists. Afterwards, methods that read mRecords or the
    /// start lists would throw, so the recorder cannot be reused.
    /// </summary>
    public void Clean()
    {
        mBattle = null;
        mStartInfo = null;
        mRecords.Clear();
        mRecords = null;
        if (mLeftFighterStartInfos != null)
        {
            mLeftFighterStartInfos.Clear();
        }
        mLeftFighterStartInfos = null;
        if (mRightFighterStartInfos != null)
        {
            mRightFighterStartInfos.Clear();
        }
        mRightFighterStartInfos = null;
    }
}
