//ArenaRecordRedPoint
using UnityEngine;
using LuaInterface;

/// <summary>
/// Red point for new arena battle records. Each check asks the chosen arena data for HaveNewRecord
/// and sets the count to 1 for a new record, else 0. ChildIDs stays null because Initialize is not
/// overridden.
/// </summary>
public class ArenaRecordRedPoint : BaseRedPoint
{
    public ArenaRecordRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        ArenaRecordRedPoint point = new ArenaRecordRedPoint(ERedPointIDs.ERD_ARENA_RECORD);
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
        // Host id 0 selects the local ArenaData gated by Arena, and any other id selects
        // GlobalArenaData gated by CrossServiceArena. The instance is fetched fresh on each check
        // rather than kept in a field.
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

        // The function is invoked with the data instance as its first argument, and its first
        // result is cast directly to bool.
        LuaFunction fun = mArenaDataMgr.RawGetFunc("HaveNewRecord");
        bool haveRecord = (bool)fun.Call(new object[] { mArenaDataMgr })[0];

        if (haveRecord)
        {
            mResStateRef = 1;
        }
        else
        {
            mResStateRef = 0;
        }
    }
}
