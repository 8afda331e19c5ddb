/*
 * Red point for the free diamond draw in the tavern. The count becomes 1 only when the Tavern
 * function is unlocked, free diamond draws remain, and a TimeSync built from the last free draw
 * time and the LOTTERY_DIAMOND interval returns at least 1 from AdjustLastTime.
 */
using LuaInterface;
using UnityEngine;

public class DrawCardDiamondRedPoint : BaseRedPoint
{
    public DrawCardDiamondRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        DrawCardDiamondRedPoint point = new DrawCardDiamondRedPoint(ERedPointIDs.EID_DRAWCARD_DIAMOND);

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
        if (lotteryData.FreeDiamondCount == 0)
        {
            return;
        }

        TimeSync timeSync = new TimeSync();
        timeSync.LastTimeSeconds = lotteryData.FreeDiamondLastTime;
        timeSync.IntervalSec = TimeInfo.LOTTERY_DIAMOND;

        // A negative free count passes the == 0 check above but fails the > 0 test here.
        if (timeSync.AdjustLastTime() >= 1 && lotteryData.FreeDiamondCount > 0)
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
