/*
 * Red point for the free gold draw in the tavern. The count becomes 1 only when the Tavern
 * function is unlocked, free gold draws remain, and a TimeSync built from the last free gold time
 * and the LOTTERY_GOLD interval returns at least 1 from AdjustLastTime.
 */
using LuaInterface;
using UnityEngine;

public class DrawCardGoldRedPoint : BaseRedPoint
{
    public DrawCardGoldRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        DrawCardGoldRedPoint point = new DrawCardGoldRedPoint(ERedPointIDs.EID_DRAWCARD_GOLD);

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
        if (!(UIManager.Instance.CheckFunction(FunctionID.Tavern)))
        {
            return;
        }

        LotteryData lotteryData = GameMgr.Instance.LocalPlayerInfo.Lottery;
        if (lotteryData.FreeGoldCount == 0)
        {
            return;
        }

        TimeSync timeSync = new TimeSync();
        timeSync.LastTimeSeconds = lotteryData.FreeGoldLastTime;
        timeSync.IntervalSec = TimeInfo.LOTTERY_GOLD;

        // A negative free count gets past the == 0 return above but is rejected by the > 0 test
        // here.
        if (timeSync.AdjustLastTime() >= 1 && lotteryData.FreeGoldCount > 0)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
