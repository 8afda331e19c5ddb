/*
 * Per-tab activity red point with no children. The host id packs an activity type and a sub type,
 * and each check passes that pair to the Lua ActivityData.GetTabRedPointState function, giving a
 * count of 1 or 0.
 */
using LuaInterface;
using UnityEngine;

public class ActivityTabRedPoint : BaseRedPoint
{
    public ActivityTabRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        ActivityTabRedPoint point = new ActivityTabRedPoint(ERedPointIDs.ERD_ACTIVITY_TYPE_TAB);

        return point;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[] { };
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

        // The low 8 bits give the activity type and the remaining bits the sub type: host id 515
        // (0x203) gives type 3 and sub type 2.
        int activityType = mRedHostID & 0xFF;
        int subType = mRedHostID >> 8;

        object[] rets = LuaScriptMgr.Instance.CallLuaFunction("ActivityData.GetTabRedPointState", mActivityDataMgr, activityType, subType);

        // When Lua returns no result, the count stays at the 0 set above.
        if (rets == null || rets.Length == 0)
            return;

        bool isRed =(bool)rets[0];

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
