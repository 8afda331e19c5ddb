/*
 * Lazily created singleton that caches danmu entries per dungeon and pages them in from the
 * server. RequestNext fetches the next batch from a per-dungeon cursor and appends it to that
 * dungeon's list. Pop removes the oldest entry and builds a DanmuData, with a color read from the
 * Lua table DanmuColors. A single in-flight flag is shared by every dungeon, so only one request
 * runs at a time.
 */
using UnityEngine;
using System.Collections.Generic;

public class DanmuDataManager
{
    /// <summary>
    /// Pairs a server entry with its position in the dungeon's server-side sequence.
    /// </summary>
    public struct DanmuDataWithSeq
    {
        public int seq;
        public ProtoGetDanmu.ProtoDanmuInfo danmuInfo;

        public DanmuDataWithSeq(int seq, ProtoGetDanmu.ProtoDanmuInfo danmuInfo)
        {
            this.seq = seq;
            this.danmuInfo = danmuInfo;
        }
    }

    /// <summary>
    /// Batch size, sent as the third request parameter.
    /// </summary>
    private const int max_request_count = 30;
    private static DanmuDataManager mInstance = null;

    private bool mIsRequesting;
    private Dictionary<int, List<DanmuDataWithSeq>> mDungeonDanmus = new Dictionary<int, List<DanmuDataWithSeq>>();
    /// <summary>
    /// Start position for each dungeon's next request, taken from the last successful response.
    /// </summary>
    private Dictionary<int, int> mDungeonNextStart = new Dictionary<int, int>();

    public bool IsRequesting
    {
        get
        {
            return mIsRequesting;
        }
    }

    public static DanmuDataManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DanmuDataManager();
            }
            return mInstance;
        }
    }
    
    public void RequestNext(int dungeonId)
    {
        // A call made while any request is pending is dropped, not queued.
        if(mIsRequesting)
        {
            return;
        }

        mIsRequesting = true;

        if (!mDungeonDanmus.ContainsKey(dungeonId))
        {
            mDungeonDanmus.Add(dungeonId, new List<DanmuDataWithSeq>());
            mDungeonNextStart[dungeonId] = 0;
        }

        // The list is captured now, and the callback appends to this same instance.
        List<DanmuDataWithSeq> danmus = mDungeonDanmus[dungeonId];
        int start = mDungeonNextStart[dungeonId];
        ProtocolProxy.Request<ProtoGetDanmu>("get_adventure_danmu", new int[]{
            dungeonId, start, max_request_count
        }, (response) =>
        {
            // Cleared on every response, so after a failed result the next call retries from the
            // unchanged cursor.
            mIsRequesting = false;
            if (response.Result == 0)
            {
                int nextStart = response.next_start_pos;
                mDungeonNextStart[dungeonId] = nextStart;

                int count = response.danmus.Length;
                // Sequence numbers end just before nextStart. For example, a request from 30 that
                // returns 30 entries with next_start_pos 60 labels them 30 to 59.
                int startSeq = nextStart - count;
                for (int i = 0; i < count; ++i)
                {
                    danmus.Add(new DanmuDataWithSeq(startSeq + i, response.danmus[i]));
                }
            }
        }, false);
    }

    public DanmuData Pop(int dungeonId)
    {
        if(!mDungeonDanmus.ContainsKey(dungeonId))
        {
            return null;
        }
        List<DanmuDataWithSeq> danmus = mDungeonDanmus[dungeonId];

        if(danmus.Count==0)
        {
            return null;
        }

        string nickname;
        Color headColor;
        nickname = danmus[0].danmuInfo.nickName;
        // The local player's own entries get MyColor; everyone else's are colored by VIP level.
        if (nickname == GameMgr.Instance.LocalPlayerInfo.NickName)
        {
            headColor = GetMyColor();
        }
        else
        {
            headColor = GetVipColor(danmus[0].danmuInfo.vipLevel);
        }
        DanmuData data = new DanmuData(nickname, danmus[0].danmuInfo.headId, headColor, danmus[0].danmuInfo.message);
        // Removing index 0 keeps the list first-in, first-out.
        danmus.RemoveAt(0);

        return data;
    }

    public int GetCount(int dungeonid)
    {
        if(!mDungeonDanmus.ContainsKey(dungeonid))
        {
            return 0;
        }

        return mDungeonDanmus[dungeonid].Count;
    }

    /// <summary>
    /// Calls the Lua function GetVipColor with the level as a double; any failure is logged and
    /// white is returned.
    /// </summary>
    private Color GetVipColor(int vipLevel)
    {
        try
        {
            LuaInterface.LuaTable table = LuaScriptMgr.Instance.GetLuaTable("DanmuColors");
            LuaInterface.LuaFunction getColor = table.RawGetFunc("GetVipColor");
            object[] o = getColor.Call((double)vipLevel);
            return (Color)o[0];
        }
        catch (System.Exception e)
        {
            Log.E("{0}:{1}", e.Message, e.StackTrace);
            return Color.white;
        }
    }

    private Color GetMyColor()
    {
        try
        {
            LuaInterface.LuaTable table = LuaScriptMgr.Instance.GetLuaTable("DanmuColors");
            return (Color)table["MyColor"];
        }
        catch (System.Exception e)
        {
            Log.E("{0}:{1}", e.Message, e.StackTrace);
            return Color.white;
        }
    }

    /// <summary>
    /// Drops all cached entries and cursors, so the next RequestNext for any dungeon starts at 0.
    /// </summary>
    public void Clear()
    {
        mDungeonDanmus.Clear();
        mDungeonNextStart.Clear();
    }
}
