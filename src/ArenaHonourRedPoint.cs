//ArenaHonourRedPoint
using UnityEngine;
using LuaInterface;

/// <summary>
/// Red point for arena honour rewards. Initialize is not overridden, so ChildIDs stays null. Each
/// check asks the chosen arena data for HaveHonourReward and sets the count to 1 or 0.
/// </summary>
public class ArenaHonourRedPoint : BaseRedPoint
{
    public ArenaHonourRedPoint(int id) : base(id) { }
    public static BaseRedPoint Creator()
    {
        ArenaHonourRedPoint point = new ArenaHonourRedPoint(ERedPointIDs.ERD_ARENA_HOUNOUR);
        return point;
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        LuaTable mArenaDataMgr = null;
        // Host id 0 uses the local ArenaData singleton behind the Arena function; any other id
        // uses GlobalArenaData behind CrossServiceArena. The instance is fetched on every check
        // and not cached.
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

        if (mArenaDataMgr == null)
        {
            return;
        }

        // The instance is passed as self, and the first return value is cast directly to bool.
        LuaFunction fun = mArenaDataMgr.RawGetFunc("HaveHonourReward");
        bool haveReward = (bool)fun.Call(new object[]{ mArenaDataMgr })[0];

        if (haveReward)
        {
            mResStateRef = 1;
        }
        else
        {
            mResStateRef = 0;
        }
    }
}
