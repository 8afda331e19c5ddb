/*
 * Computes the top fellow red point by asking RedPointMgr for the ERD_FELLOW_ITEM_LIST_COMBINE
 * point of each fellow that GetAllFellowNotHave(0) returns, counting the lit ones. That child ID
 * is the only entry in mChildID and is the one point this class queries.
 */
using System.Collections.Generic;

public class FellowRedPoint : BaseRedPoint
{
    public FellowRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        FellowRedPoint redpoint = new FellowRedPoint(ERedPointIDs.ERD_FELLOW_TOP);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE,
            
        };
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

        FellowData fellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;

        // A null list leaves the count at zero, because the loop condition tests for it.
        List<PlayerActor> _haveList = fellowData.GetAllFellowNotHave(0);
        for (int index = 0; _haveList != null && index < _haveList.Count && index >= 0; index++)
        {
            // Each fellow's ID is the host ID for the child point, so three lit fellows give a
            // count of three.
            if (RedPointMgr.Instance.CheckRedPointStatus(
                        ERedPointIDs.ERD_FELLOW_ITEM_LIST_COMBINE,
                        _haveList[index].ID))
            {
                ++mResStateRef;
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
