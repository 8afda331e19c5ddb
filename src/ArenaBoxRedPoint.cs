//ArenaBoxRedPoint
using UnityEngine;
using LuaInterface;

public class ArenaBoxRedPoint : BaseRedPoint
{
    /// <summary>
    /// This field is static, so every ArenaBoxRedPoint shares one Lua data instance. Each check
    /// overwrites it with the local or cross-server instance, so it holds whichever host was
    /// checked last.
    /// </summary>
    public static LuaTable mArenaDataMgr = null;
    public static LuaTable ArenaDataMgr
    {
        // Fetches the local ArenaData instance when the shared field is null, for example after
        // Dispose.
        get
        {
            if (mArenaDataMgr == null)
            {
                LuaTable mLuaClass = LuaScriptMgr.Instance.GetLuaTable("ArenaData");
                LuaFunction main = mLuaClass.RawGetFunc("GetInstance");
                mArenaDataMgr = (LuaTable)main.Call()[0];
            }
            return mArenaDataMgr;
        }
    }
    public override void Dispose()
    {
        // Clearing the shared instance makes the next ArenaDataMgr access fetch a fresh one.
        mArenaDataMgr = null;
        base.Dispose();
    }
    public ArenaBoxRedPoint(int id) : base(id) { }
    public static BaseRedPoint Creator()
    {
        ArenaBoxRedPoint point = new ArenaBoxRedPoint(ERedPointIDs.ERD_ARENA_BOX);
        return point;
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;
        // Host id 0 selects the local arena, gated by the Arena function; any other id selects the
        // cross-server arena data, gated by CrossServiceArena. A locked function returns with the
        // count at 0.
        if (mRedHostID == 0)
        {
            if (!UIManager.Instance.CheckFunction(FunctionID.Arena))
            {
                return;
            }

            LuaTable mLuaClass = LuaScriptMgr.Instance.GetLuaTable("ArenaData");
            LuaFunction main = mLuaClass.RawGetFunc("GetInstance");
            mArenaDataMgr = (LuaTable)main.Call()[0];
        }
        else
        {
            if (!UIManager.Instance.CheckFunction(FunctionID.CrossServiceArena))
            {
            return;
            }

            LuaTable mLuaClass = LuaScriptMgr.Instance.GetLuaTable("GlobalArenaData");
            LuaFunction main = mLuaClass.RawGetFunc("GetInstance");
            mArenaDataMgr = (LuaTable)main.Call()[0];
        }

        if (ArenaDataMgr == null)
        {
            return;
        }

        int fight = 0;          // 当天战斗场次
        int curBox = 0;         // 当前奖励箱子领取最大值
        int serCurBox = 0;      // 当前箱子领取值（战斗后，服务器赋值）
        int maxBox = 0;         // 最大箱子领取次数

        // A missing Lua function ends the check with the count still 0, and a missing or empty
        // return leaves that value at its default of 0.
        LuaFunction fun = ArenaDataMgr.RawGetFunc("GetFightCnt");
        if (fun == null) 
        {
            return;
        }
        object[] rets = fun.Call(new object[] { ArenaDataMgr });
        if (rets != null && rets.Length > 0)
        {
            fight = int.Parse(rets[0].ToString());
        }

        LuaFunction fun1 = ArenaDataMgr.RawGetFunc("GetCurBoxKey");
        if (fun1 == null)
        {
            return;
        }
        object[] rets1 = fun1.Call(new object[] { ArenaDataMgr });
        if (rets1 != null && rets1.Length > 0)
        {
            curBox = int.Parse(rets1[0].ToString());
        }

        LuaTable baseInfoTable = (LuaTable)ArenaDataMgr["MyBaseInfo"];
        if (baseInfoTable == null)
        {
            return;
        }

        if (baseInfoTable["curBox"] != null)
        {
            serCurBox = int.Parse(baseInfoTable["curBox"].ToString());
        }
        if (ArenaDataMgr["BoxCount"] != null)
        {
            maxBox = int.Parse(ArenaDataMgr["BoxCount"].ToString());
        }

        // The box shows when the day's fights reach the current box threshold and the server box
        // value does not pass the box total. For example, fight 5, curBox 3, serCurBox 2 and
        // maxBox 4 give 1. A missing BoxCount leaves maxBox at 0, so serCurBox must then be 0 or
        // less.
        if (fight >= curBox && serCurBox <= maxBox)
        {
            mResStateRef = 1;
        }
    }
}
