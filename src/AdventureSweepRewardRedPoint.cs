/*
 * Leaf red point for the adventure sweep reward. Each check sets the count to 1 when the local
 * player's adventure data reports a claimable reward, and to 0 otherwise; AdventureRedPoint tests
 * the same condition itself.
 */
using LuaInterface;
using UnityEngine;

public class AdventureSweepRewardRedPoint : BaseRedPoint
{
    public AdventureSweepRewardRedPoint(int id) : base(id) { }

    public static BaseRedPoint Creator()
    {
        AdventureSweepRewardRedPoint point = new AdventureSweepRewardRedPoint(ERedPointIDs.EID_ADVENTURE_SWEEP_REWARD);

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

        if (GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData.IsCanGetReward())
        {
            mResStateRef++;
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
