/*
 * Records per-frame fighter actions for a battle and serialises the battle setup, plus those
 * records, into a positional JSON array. Fighters are identified by one flat index over both
 * teams, and vectors are stored as fixed-point integers. ToJson writes, in this order, the left
 * actors, the right actors, the left and right captain indices, the random seed and the record
 * list, so a reader must expect exactly that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimulateBattleInfo
{
    public PlayerActor[] mLeftActors;
    public PlayerActor[] mRightActors;
    /// <summary>
    /// Both captain indices stay at -1 until assigned.
    /// </summary>
    public int mLeftCaptainIdx = -1;
    public int mRightCaptainIdx = -1;
    public int mRandomSeed;

    private List<SimulateRecord> mRecords;

    public void Record(Fighter fighter, int frame, SimulateRecordType type, object param)
    {
        // The list is created lazily; RecordsToJson writes an empty array when nothing was
        // recorded.
        if (mRecords == null) mRecords = new List<SimulateRecord>();
        int idx = GetFighterIdx(fighter);
        // A fighter not found in either actor array is dropped without a record.
        if (idx < 0)
        {
            return;
        }

        mRecords.Add(new SimulateRecord(idx, frame, type, param));
    }

    /// <summary>
    /// Left actors take indices 0..L-1 and right actors follow them, e.g. with 3 left actors the
    /// second right actor (i = 1) gets 4. Actors are matched with ==, and TeamSide 0 selects left
    /// while any other value selects right.
    /// </summary>
    public int GetFighterIdx(Fighter fighter)
    {
        if (fighter.TeamSide == 0)
        {
            for (int i = 0; i < mLeftActors.Length; i++)
            {
                if (mLeftActors[i] == fighter.Actor)
                {
                    return i;
                }
            }
        }
        else
        {
            for (int i = 0; i < mRightActors.Length; i++)
            {
                if (mRightActors[i] == fighter.Actor)
                {
                    return mLeftActors.Length + i;
                }
            }
        }
        return -1;
    }

    public JSONObject ToJson()
    {
        var ret = new JSONObject();
        
        var arr = new JSONObject();
        for (int i = 0; i < mLeftActors.Length; i++)
        {
            arr.Add(mLeftActors[i].ToJson());
        }
        ret.Add(arr);

        arr = new JSONObject();
        for (int i = 0; i < mRightActors.Length; i++)
        {
            arr.Add(mRightActors[i].ToJson());
        }
        ret.Add(arr);

        
        ret.Add(mLeftCaptainIdx);
        ret.Add(mRightCaptainIdx);

        ret.Add(mRandomSeed);

        ret.Add(RecordsToJson());

        return ret;
    }

    private JSONObject RecordsToJson()
    {
        var ret = new JSONObject();

        if (mRecords == null) return ret;

        for (int i = 0; i < mRecords.Count; i++)
        {
            ret.Add(mRecords[i].ToJson());
        }

        return ret;
    }

    /// <summary>
    /// Stores each component as a rounded integer scaled by intPrecise, e.g. x = 1.23456 becomes
    /// 12346 and reads back as 1.2346, so precision is 1/intPrecise.
    /// </summary>
    private static JSONObject Vector3ToJson(Vector3 v, int intPrecise = 10000)
    {
        var ret = new JSONObject();
        ret.Add(Mathf.RoundToInt(v.x * intPrecise));
        ret.Add(Mathf.RoundToInt(v.y * intPrecise));
        ret.Add(Mathf.RoundToInt(v.z * intPrecise));
        return ret;
    }

    /// <summary>
    /// The reader must use the same intPrecise as the writer, or the values come back scaled.
    /// </summary>
    private static Vector3 Vector3FromJson(JSONObject json, int intPrecise = 10000)
    {
        var f = 1.0f / intPrecise;
        return new Vector3(json[0].n * f, json[1].n * f, json[2].n * f);
    }


    public class SimulateRecord
    {
        private int mFighterIdx;
        private int mFrame;
        private SimulateRecordType mType;
        private object mParam;

        public SimulateRecord(int fighterIdx, int frame, SimulateRecordType type, object param)
        {
            this.mFighterIdx = fighterIdx;
            this.mFrame = frame;
            this.mType = type;
            this.mParam = param;
        }

        /// <summary>
        /// The layout is [fighter index, frame, type]. ApplyForce appends a two-vector param, and
        /// other types write no fourth element.
        /// </summary>
        public JSONObject ToJson()
        {
            var ret = new JSONObject();
            ret.Add(mFighterIdx);
            ret.Add(mFrame);
            ret.Add((int)mType);
            switch (mType)
            {
                case SimulateRecordType.ApplyForce:
                    {
                        var paramJson = new JSONObject();
                        // ApplyForce requires mParam to be an object[] holding two Vector3 values;
                        // any other shape throws a cast exception here.
                        paramJson.Add(SimulateBattleInfo.Vector3ToJson((Vector3)((object[])mParam)[0]));
                        paramJson.Add(SimulateBattleInfo.Vector3ToJson((Vector3)((object[])mParam)[1]));
                        ret.Add(paramJson);
                    }
                    break;
            }

            return ret;
        }

    }
}
