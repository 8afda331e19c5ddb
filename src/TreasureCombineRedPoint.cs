/*
 * Marks a gem whose fragments can be combined: for the gem id in RedHostID it asks GemMgr for the
 * fragment list and sets mResStateRef to 1 when that list holds six or more entries. A null list
 * leaves 0, and there are no children.
 */
using System.Collections.Generic;

public class TreasureCombineRedPoint : BaseRedPoint
{
    public TreasureCombineRedPoint(int id) : base(id) { }

    static public BaseRedPoint Creator()
    {
        TreasureCombineRedPoint redPoint = new TreasureCombineRedPoint(ERedPointIDs.ERD_TREASURE_LIST_COMBINE);
        return redPoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[0];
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

        List<FragmentItem> fragmentItems = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetFragment(RedHostID);
        if (fragmentItems != null)
        {
            // The threshold counts list entries, so five entries stay 0.
            if (fragmentItems.Count >= 6)
            {
                mResStateRef++;
            }

        }
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
