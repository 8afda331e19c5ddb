/*
 * Top-level activity red point whose only child is the activity type tab node. Each check resets
 * the count, gets the Lua ActivityData singleton, asks it for GetRedPointState, and sets the count
 * to 1 when that reports true.
 */
using LuaInterface;
using UnityEngine;

public class ActivityRedPoint : BaseRedPoint
{
    public ActivityRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        ActivityRedPoint point = new ActivityRedPoint(ERedPointIDs.ERD_ACTIVITY_TOP);

        return point;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Children are set after base.Initialize, so ChildIDs is null until Initialize has run.
        mChildID = new int[] { ERedPointIDs.ERD_ACTIVITY_TYPE_TAB };
    }

    protected override void RegisterEventListner()
    {
        base.RegisterEventListner();
    }

    public override void InitRedPointStatus()
    {
        base.InitRedPointStatus();
    }

    public override void CheckRedPointStatus()
    {
        base.CheckRedPointStatus();

        mResStateRef = 0;

        LuaTable mLuaClass = LuaScriptMgr.Instance.GetLuaTable("ActivityData");
        LuaFunction main = mLuaClass.RawGetFunc("GetInstance");
        LuaTable mActivityDataMgr = (LuaTable)main.Call()[0];
        
        // The instance is passed as the first argument so the Lua function receives its self
        // table, and the first return value is cast straight to bool.
        LuaFunction fun = mActivityDataMgr.RawGetFunc("GetRedPointState");
        bool isRed = (bool)fun.Call(new object[] { mActivityDataMgr })[0];

        if (isRed)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
