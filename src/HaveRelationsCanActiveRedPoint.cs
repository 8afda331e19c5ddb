/*
 * Lights a fellow's relation marker when any of its current relations can be activated. The host
 * ID is the fellow ID. Each current RelationItem is checked through RedPointMgr on the
 * EID_RELATION_CAN_ACTIVE point, keyed by both that fellow ID and the relation's RelationItemID.
 */
using System.Collections.Generic;

public class HaveRelationsCanActiveRedPoint : BaseRedPoint
{
    public HaveRelationsCanActiveRedPoint(int id)
        : base(id)
    { }

    public static BaseRedPoint Creator()
    {
        HaveRelationsCanActiveRedPoint redpoint = new HaveRelationsCanActiveRedPoint(ERedPointIDs.EID_HAVE_RELATIONS_CAN_ACTIVE);

        return redpoint;
    }

    public override void Initialize()
    {
        base.Initialize();
        mChildID = new int[]
        {
            ERedPointIDs.EID_RELATION_CAN_ACTIVE,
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

        PlayerActor fellowActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mRedHostID);

        // An unknown fellow ID leaves the count at zero.
        if (fellowActor != null)
        {
            List<RelationItem> _curRelationItems = fellowActor.FellowRelation.CurRelationItems;
            for (int i = 0; i < _curRelationItems.Count; i++)
            {
                if (RedPointMgr.Instance.CheckRedPointStatus(
                    ERedPointIDs.EID_RELATION_CAN_ACTIVE,
                    mRedHostID,
                    _curRelationItems[i].RelationItemID)
                    )
                {
                    // One activatable relation is enough, so the loop breaks and the count stays
                    // at most one.
                    ++mResStateRef;
                    break;
                }
            }
        }
        
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
